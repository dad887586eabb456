/*
 * Divides 1000 by each array element in parallel, prints the quotients in no fixed order, and
 * reports the divide-by-zero failures that PLINQ gathers into an AggregateException.
 */
using System;
using System.Linq;

namespace PLINQ_Exceptions {
    class Program {
        static void Main(string[] args) {
            int[] x = { 5, 1, 2, 7, 4, 0, 6, 2, 9, 0 };

            // Execution is deferred, so the divisions run inside ForAll, which keeps the zeros'
            // exceptions within the try.
            ParallelQuery<int> query = x.AsParallel().Select(item => 1000 / item);

            try {
                query.ForAll(item => Console.WriteLine(item));
            } catch (AggregateException ag) {
                foreach (var item in ag.InnerExceptions) {
                    Console.WriteLine(item.Message);
                }
            }

            Console.WriteLine("Presse algo para sair");
            Console.ReadLine();
        }
    }
}
