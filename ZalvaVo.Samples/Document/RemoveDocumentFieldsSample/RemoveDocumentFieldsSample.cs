using System;
using ZalvaVo;

namespace ZalvaVo.Samples.Document
{
	/// <summary>
	/// This sample shows how to remove fields from document.
	/// See remarks in <see cref="SearchDocument.RemoveFields"/>.
	/// </summary>
	class RemoveDocumentFieldsSample
	{
		/// <summary>
		/// STAThread marks the console thread as single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Console.WriteLine("\nSample: RemoveDocumentFields");
			
			// creates a SearchDocument instance
			SearchDocument doc = null;
			doc = SamplesHelper.CreateDocument();

			// one call to removes fields by name
			string fieldName = "category";
			Console.WriteLine("before:");
			// logs document total fields with category name
			Console.WriteLine("\ttotal fields with '"+fieldName+"' name are: "+doc.GetFields(fieldName).Length);
			Console.WriteLine("\tdocument values for "+fieldName);
			SamplesHelper.PrintDocumentValues(doc,fieldName);
			
			doc.RemoveFields(fieldName); // removes "category" fields
			
			// document.GetFields(fieldName) returns null
			// if document doesnt have fields with fieldName name
			DocumentField[] searchFields;
			Console.WriteLine("\nafter:");
			// The null check is needed here, since after removal GetFields returns null rather
			// than an empty array.
			if((searchFields = doc.GetFields(fieldName))!=null)
				Console.WriteLine("\ttotal fields with '"+fieldName+"' name are: "+searchFields.Length);
			else
				Console.WriteLine("\ttotal fields with '"+fieldName+"' name are: 0");
			Console.WriteLine("\tdocument values for "+fieldName);
			SamplesHelper.PrintDocumentValues(doc,fieldName); // nothing be printed

			Console.WriteLine("Ok");
		}
	}
}
