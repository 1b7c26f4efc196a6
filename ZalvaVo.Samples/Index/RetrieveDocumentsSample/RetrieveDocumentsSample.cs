/*
 * Builds a sample index, opens it with a search engine, prints the document count, then runs one
 * search and prints each hit's id and title.
 */
using System;
using ZalvaVo;

namespace ZalvaVo.Samples.Index
{
    class RetrieveDocumentsSample
    {
        [STAThread]
        static void Main(string[] args)
        {
            Console.WriteLine("\nSample: RetrieveDocuments");
            // The index is built first, so the engine's location is filled before it is opened.
            SamplesHelper.CreateIndex();

            // The using block disposes the engine when the block ends.
            using (SearchEngine searchEngine = new SearchEngine(SamplesHelper.GetIndexLocation()))
            {
                Console.WriteLine(" Total documents are: " + searchEngine.Count);
                
                SearchResults retrievedDocuments = searchEngine.ExecuteSearch("1", "magic");
                Console.WriteLine(" Total retrieved documents are: " + retrievedDocuments.Count);

                foreach (SearchResult document in retrievedDocuments)
                {
                    // Each result's fields are read by name.
                    Console.WriteLine("  " + document["id"] + " " + document["title"]);
                }
            }
            Console.WriteLine("Ok");
        }
    }
}
