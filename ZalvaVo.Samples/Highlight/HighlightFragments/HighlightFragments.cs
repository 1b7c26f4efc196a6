/*
 * Builds the sample index, searches it with a wildcard query and prints each hit's index, score,
 * title and highlighted fragments from its description field.
 */
using System;
using System.Web;
using ZalvaVo;

namespace ZalvaVo.Samples.Highlight
{
	class HighlightFragments
	{
		[STAThread]
		static void Main(string[] args)
		{
			Console.WriteLine("\nSample: HighlightFragments");
			SamplesHelper.CreateIndex();
			
			String query = "Micro* prog*";
			String defaultField = "title";
			HighlightingSettings hs = null;

			hs = new HighlightingSettings("description", "[", "]", 3, 40);
			using (SearchEngine se = new SearchEngine(SamplesHelper.GetIndexLocation()))
			{
				// Query terms without a field prefix are matched against defaultField, here title.
				SearchResults sr = se.ExecuteSearch(query, defaultField);
				// Settings are attached after the search and before the loop reads
				// ResultHighlight.
				sr.HighlightingSettings = hs;
				foreach (SearchResult r in sr)
				{
					Console.WriteLine(r["ResultIndex"] + " " + r["ResultScore"] +
						"\ntitle: " + r["title"] +
						"\nhighlight: " + r["ResultHighlight"]);
					Console.WriteLine();
				}
			}
			Console.WriteLine("Ok");
		}
	}
}
