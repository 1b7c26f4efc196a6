/*
 * Builds the sample index, searches the title field for ".NET", and prints each hit's index,
 * score, id and title to the console.
 */
using System;

namespace ZalvaVo.Samples.Results {
	class PrintResults2Sample {
		[STAThread]
		static void Main(string[] args) {
			Console.WriteLine("\nSample: PrintResults2");

			SamplesHelper.CreateIndex();

			string queryString = ".NET";
			string defaultField = "title";

			using (SearchEngine engine
				= new SearchEngine(SamplesHelper.GetIndexLocation())) {
				SearchResults results = engine.ExecuteSearch(queryString, defaultField);
				// Results are enumerated inside the using block, before the engine is disposed.
				foreach (SearchResult result in results) {
					Console.WriteLine(result.Index + " "
					                  + result.Score + " :"
					                  + result["id"] + " "
					                  + result["title"]);
				}
			}

			Console.WriteLine("Ok");
		}
	}
}
