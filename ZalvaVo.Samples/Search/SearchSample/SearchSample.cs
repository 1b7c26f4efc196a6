using System;
using ZalvaVo;
using ZalvaVo.Samples;

namespace ZalvaVo.Samples.Search {

  class SearchSample {
    [STAThread]
    static void Main(string[] args) { 

      Console.WriteLine("\nSample: Search");

      // prepare the index
      SamplesHelper.CreateIndex();
      
      // The engine is disposed when the queries end, before "Ok" is printed.
      using (SearchEngine engine = new SearchEngine(SamplesHelper.GetIndexLocation())) {

        ExecuteSearch(engine, ".NET", "title"); // search for .NET
        ExecuteSearch(engine, "C#", "title"); // search for C#
        ExecuteSearch(engine, "author:Balena", "author"); // search for books written by Balena
        // The range is written in the query string itself, so the default field passed after it
        // only covers terms that name no field.
        ExecuteSearch(engine, "price:[49 TO 79]", "price"); // search for books between $49 and $79
      }

      Console.WriteLine("Ok");
    }


    public static void ExecuteSearch(SearchEngine engine, string queryString, string defaultField) {

      Console.WriteLine("Search for: " + queryString);
      // Terms in the query that name no field are matched against defaultField.
      SearchResults results = engine.ExecuteSearch(queryString, defaultField);

      // we iterate through the results
      foreach (SearchResult result in results) {
        Console.WriteLine(result["ResultScore"] + " :" + result["id"] + " " + result["title"]);
      }
      Console.WriteLine("");
    }
  }
}
