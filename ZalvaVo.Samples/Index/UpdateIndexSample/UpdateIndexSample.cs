using System;
using System.Collections;
using ZalvaVo;

namespace ZalvaVo.Samples.Index
{
	/// <summary>
	/// Doubles the price of every "magic" match by deleting and re-adding it.
	/// </summary>
	internal class UpdateIndexSample
	{
		[STAThread]
		static void Main(string[] args)
		{
			Console.WriteLine("\nSample: UpdateIndex");

			SamplesHelper.CreateIndex();

			// This is the bit that updates the prices
			ArrayList toUpdate = new ArrayList();
			using (SearchEngine engine = new SearchEngine(SamplesHelper.GetIndexLocation())) 
			{
				Console.WriteLine("Price before");
				SearchResults results = engine.ExecuteSearch("1", "magic");
				foreach (SearchResult result in results) 
				{
					Console.WriteLine("   " + result["id"] + " " + result["price"]);
				}
				
				// Double the price in each result's document and keep the 
				// document for adding back
				foreach (SearchResult result in results) 
				{
					SearchDocument document = result.Document;
					DocumentField priceField = document.GetField("price");
					// Each matched price is doubled as a double, so "12.5" becomes 25.
					// Double.Parse and ToString both use the current culture, and Parse throws on
					// a non-numeric price.
					double price = 2*Double.Parse(priceField.Value);
					priceField.Value = price.ToString();
					// The field is removed and added back rather than edited in place, so the
					// document carries the changed price when it is re-added.
					document.RemoveField("price");
					document.AddField(priceField);
					toUpdate.Add(document);
					
					// Delete the older document with this ID
					engine.Delete("id", document["id"]);
				}

				// Add new documents that we have retrieved above, but updated 
				// their fields
				foreach (SearchDocument document in toUpdate)
				{
					// Adding happens only after every match is deleted and all prices are changed.
					engine.Add(document);
				}
				Console.WriteLine("Price after");
				results = engine.ExecuteSearch("1", "magic");
				foreach (SearchResult result in results) 
				{
					Console.WriteLine("   " + result["id"] + " " + result["price"]);
				}
			}
			Console.WriteLine("Ok"); 
		}
	}
}
