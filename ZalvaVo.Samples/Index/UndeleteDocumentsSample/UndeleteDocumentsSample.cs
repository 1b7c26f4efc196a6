/*
 * Builds the sample index, opens it, and prints the document count and documents three times: at
 * the start, after deleting the documents whose "id" is "2" or "4", and after calling UndeleteAll,
 * so the three outputs can be compared.
 */
namespace ZalvaVo.Samples.Index 
{
    using System;
	using ZalvaVo;


	internal class UndeleteDocumentsSample
	{
        [STAThread()]
        static void Main(string[] args)
		{
			Console.WriteLine( "\nSample: UndeleteDocuments" );
			
			SamplesHelper.CreateIndex();
			
			// The using block disposes the engine before "Ok" is printed.
			using( SearchEngine searchEngine = new SearchEngine( SamplesHelper.GetIndexLocation() ) )
			{
				Console.WriteLine(" Total documents in index are: " + searchEngine.Count );

				// Let's get all the documents back
				SamplesHelper.RetrieveDocuments( searchEngine );
				
				Console.WriteLine( "\nDelete 2 documents" );
				searchEngine.Delete( "id", "2" );
				searchEngine.Delete( "id", "4" );				

				Console.WriteLine(" Total documents in index are: " + searchEngine.Count );
				
				SamplesHelper.RetrieveDocuments( searchEngine );
					
				Console.WriteLine( "\nUndelete all" );
				// The count printed next shows what this call restored compared with the count
				// after the deletes.
				searchEngine.UndeleteAll();

				Console.WriteLine(" Total documents in index are: " + searchEngine.Count );
				
				SamplesHelper.RetrieveDocuments( searchEngine );
			}

			Console.WriteLine( "Ok" );
		}
	}
}
