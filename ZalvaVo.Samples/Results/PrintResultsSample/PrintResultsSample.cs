/*
 * Builds the sample index, then runs one query against it and prints each hit's position, score,
 * id and title to the console.
 */
using System;

using ZalvaVo;

using ZalvaVo.Samples;

namespace ZalvaVo.Samples.Results
{
    class PrintResultsSample
    {
        [STAThread]
        static void Main(string[] args)
        {
            Console.WriteLine("\nSample: PrintResults");

            // Create the search index.
            SamplesHelper.CreateIndex();

            string searchQuery = ".NET";
            string defaultField = "title";

            // The index must already exist here, so CreateIndex has to run first; the using block
            // disposes the engine after the loop.
            using (SearchEngine searchEngine = new SearchEngine(SamplesHelper.GetIndexLocation()))
            {
                SearchResults res = searchEngine.ExecuteSearch(searchQuery, defaultField);
                foreach (SearchResult item in res)
                {
                    // Each result's values are read by key.
                    Console.WriteLine(item["ResultIndex"] + " " + item["ResultScore"] + " :" + item["id"] + " " + item["title"]);
                }
            }

            Console.WriteLine("Ok");
        }
    }
}
