/*
 * Console sample that makes sure the sample index exists, opens a search engine on it, lists its
 * count and documents, deletes two documents by their "id" field values, then lists the count and
 * documents again for comparison.
 */
namespace ZalvaVo.Samples.Index {
    #region Using directives

    using System;

    #endregion

    internal class DeleteDocumentsSample {
        #region methods

        [STAThread]
        private static void Main(string[] args) {
            Console.WriteLine(String.Format("\nSample: DeleteDocuments"));

            //Create the sample index if not existing
            SamplesHelper.CreateIndex();

            // The using block disposes the engine once both listings are done, before "Ok" is
            // printed.
            using (SearchEngine searchEngineInstance = new SearchEngine(SamplesHelper.GetIndexLocation())) {
                Console.WriteLine(" Total documents in index are: " + searchEngineInstance.Count);
                SamplesHelper.RetrieveDocuments(searchEngineInstance);

                //Delete the documents with id 2 and 4
                Console.WriteLine("\nDelete 2 documents");
                searchEngineInstance.Delete("id", "2");
                searchEngineInstance.Delete("id", "4");

                Console.WriteLine(" Total documents in index are: " + searchEngineInstance.Count);
                SamplesHelper.RetrieveDocuments(searchEngineInstance);
            }

            Console.WriteLine("Ok");
        }

        #endregion
    }
}
