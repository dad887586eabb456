/*
 * Times a parallel filter of 1 to 10 where each check blocks a second, logging the threads doing
 * the work.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace PLINQ_CSharp
{
    class Program
    {
        static void Main(string[] args)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            var numbers = Enumerable.Range(1, 10).AsParallel();
            // Lazy: Compute runs during the foreach, inside the timing; without AsOrdered, output
            // order may vary.
            var result = numbers.Where(num => Compute(num) % 2 == 0);

            foreach (var item in result)
            {
                Console.WriteLine("{0} na Thread {1}", item, Thread.CurrentThread.GetHashCode());
            }
            sw.Stop();
            Console.WriteLine("Concluído {0}", sw.Elapsed);
            Console.ReadKey();
        }

        public static int Compute(int num)
        {
            Console.WriteLine("Calculando {0} na Thread {1}", num, Thread.CurrentThread.GetHashCode());
            // Slows each element so the parallel speedup shows.
            Thread.Sleep(1000);
            return num;
        }

    }
}
