/*
 * Builds a SearchEngine on the samples' index location with the flag set to true, disposes it
 * immediately, then prints Ok.
 */
using System;
using ZalvaVo;

namespace ZalvaVo.Samples.Index {
    class CreateNewIndexSample {
        [STAThread]
        static void Main(string[] args) {
            Console.WriteLine("\nSample: CreateNewIndex");
            Console.WriteLine("Create new index in " + SamplesHelper.GetIndexLocation());
            SearchEngine Engine = new SearchEngine(SamplesHelper.GetIndexLocation(), true);
            // Disposing right after construction releases the engine before Ok is printed.
            Engine.Dispose();
            Console.WriteLine("Ok");
        }
    }
}
