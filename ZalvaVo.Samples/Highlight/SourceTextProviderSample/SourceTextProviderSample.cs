/*
 * Runs a search sample where highlighting gets its source text from a custom provider rather than
 * from a single field. The index is built first, then a wildcard search runs over the title field,
 * the provider-backed settings are attached to the results, and each result's index, score, title
 * and highlight are printed.
 */
using System; using System.Text; 
using ZalvaVo; 
 
namespace ZalvaVo.Samples.Highlight { 
    class MySourceTextProvider : HighlightingSettings.ISourceTextProvider { 
        /// <summary>
        /// Concatenates title, one space, then description; with title "A" and description "B" the
        /// returned text is "A B".
        /// </summary>
        public string GetSourceText(SearchResult result) { 
            StringBuilder stringBuilder = new StringBuilder(); 
            stringBuilder.Append(result["title"]); 
            stringBuilder.Append(" "); 
            stringBuilder.Append(result["description"]); 
            return stringBuilder.ToString();
            } 
        } 
    class SourceTextProviderSample { 
        [STAThreadAttribute] 
        private static void Main(string[] args) { 
            Console.WriteLine("\nSample: SourceTextProvider"); 
            SamplesHelper.CreateIndex();
 
            // perform search 
            string searchString = "Micro* prog*"; 
            string fields = "title";
 
            // create highlighting settings 
            HighlightingSettings settings = null; 
            settings = new HighlightingSettings(new MySourceTextProvider(), "[", "]");
 
            using (SearchEngine engine = new SearchEngine(SamplesHelper.GetIndexLocation())) { 
                SearchResults searchResults = engine.ExecuteSearch(searchString, fields); 
                
                // set the highlighting settings 
                searchResults.HighlightingSettings = settings;
 
                foreach (SearchResult result in searchResults) { 
                    Console.WriteLine
                        (result["ResultIndex"] + " " 
                        + result["ResultScore"] 
                        + "\ntitle: " + result["title"] 
                        + "\nhighlight: " + result["ResultHighlight"]); 
                    Console.WriteLine();
                    } 
                } 
            Console.WriteLine("Ok"); 
            } 
        }
    }
