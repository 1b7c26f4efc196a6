using System;

using ZalvaVo;
using ZalvaVo.Samples;

namespace ZalvaVo.Samples.Index
{
    class IndexDocumentsSample
    {
        
        [STAThread]
        static void Main(string[] args)
        {
            Console.WriteLine("\nSample: IndexDocuments");

            
            // configure the index Location
            
            string indexLocation = SamplesHelper.GetIndexLocation();

            // initialize the index search engine with 2 arguments,
            // the indexPath, and bool, true if you want to create a new index
            using (SearchEngine engine = new SearchEngine(indexLocation, true))
            {
                

                foreach (SearchDocument doc in SamplesHelper.CreateDocumentList())
                {
                    // call Add to add each SearchDocument to the index
                    engine.Add(doc);
                }
                // Count is read inside the using block after every Add, so it covers the whole
                // sample set; once the engine is disposed at the closing brace it can no longer be
                // queried.
                Console.WriteLine(" Total documents in index are: " + engine.Count);
                // Optimization runs once, after all adds, rather than per document.
                engine.OptimizeIndex();
            }
            // Printed only after disposal completes without an exception.
            Console.WriteLine("Ok");
        }

    }
}
