/*
 * Builds the sample index, searches its title field with a query containing asterisk patterns, and
 * prints each hit's index, score, title and highlight text.
 */
using System;

using ZalvaVo;

using ZalvaVo.Samples;

namespace ZalvaVo.Samples.Highlight
{
    internal class HighlightWholeText
    {
        [STAThread]
        static void Main(string[] args)
        {
            Console.WriteLine("\nSample: HighlightWholeText");

            SamplesHelper.CreateIndex();

            string query = "Micro* prog*";
            string fields = "title";

            HighlightingSettings highlightingSettings = null;
            // The highlight comes from the description field, not the searched title field, with
            // the two bracket strings passed as markers.
            highlightingSettings = new HighlightingSettings("description", "[", "]");

            // Results are read inside the using block, before the engine is disposed.
            using (SearchEngine searchEngine = new SearchEngine(SamplesHelper.GetIndexLocation()))
            {
                SearchResults searchResults = searchEngine.ExecuteSearch(query, fields);

                // Settings are attached after the search and before the loop reads
                // ResultHighlight.
                searchResults.HighlightingSettings = highlightingSettings;

                foreach (SearchResult result in searchResults)
                {
                    Console.WriteLine(
                        result["ResultIndex"] + " " +
                        result["ResultScore"] +
                        "\ntitle: " + result["title"] +
                        "\nhighlight: " + result["ResultHighlight"]);

                    Console.WriteLine();
                }
            }

            Console.WriteLine("Ok");
        }
    }
}
