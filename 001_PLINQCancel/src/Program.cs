/*
 * Takes square roots of 1 through 30,000,000 in a parallel query on a separate thread, while the
 * main thread waits for Enter and then cancels that query through the shared token source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace PLINQ_Cancel
{
    class Program
    {
        static void Main(string[] args)
        {
            var range = Enumerable.Range(1, 30000000);
            var tokenSource = new CancellationTokenSource();

            var thSquareRoots = new Thread(() =>
            {
                Console.WriteLine("Iniciando o processamento...");

                try
                {
                    // ToList runs the query; cancellation observed mid-run throws
                    // OperationCanceledException instead of returning a partial list.
                    List<double> doubles = range.AsParallel()
                        .WithCancellation(tokenSource.Token)
                        .Select(n => Math.Sqrt(n))
                        .ToList();

                    Console.WriteLine("Processamento encerrado {0} raízes quadrada ", doubles.Count);
                }
                catch (OperationCanceledException)
                {
                    Console.WriteLine("Cancelada");
                }
                catch (AggregateException ae)
                {
                    foreach (var e in ae.InnerExceptions)
                    {
                        Console.WriteLine(e.Message);
                    }
                }
            });

            thSquareRoots.Start();

            Console.WriteLine("Pressione Enter para Parar");
            Console.ReadLine();

            // If the query already finished, this has no effect; the worker is a foreground
            // thread, so the process stays alive until it ends.
            tokenSource.Cancel();
        }
    }
}
