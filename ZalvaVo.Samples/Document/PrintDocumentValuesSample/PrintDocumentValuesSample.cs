/*
 * Builds a sample document through the helper, reads all values of its "category" field, and
 * prints how many there are and each value with its index to the console.
 */
using System;

using ZalvaVo;

namespace ZalvaVo.Samples.Document
{
	/// <summary>
	/// This sample shows how to get document search values.
	/// </summary>
	class PrintDocumentValuesSample
	{
		[STAThread]
		static void Main(string[] args)
		{
			System.Console.WriteLine("\nSample: PrintDocumentValues");

			SearchDocument document = null;
			document = SamplesHelper.CreateDocument();

			string fieldname = "category";

			string[] fieldvalues = document.GetValues(fieldname);

			// A null result means the field has no values, so the sample reports that and returns
			// before reading Length.
			if (fieldvalues == null)
			{
				System.Console.WriteLine("\tNo value(s) for field '" + fieldname + "'");
				return;
			}
			
			System.Console.WriteLine(" Total value(s) for field '" + fieldname + "' :" + fieldvalues.Length);
			
			// Indexes start at 0, so the first value prints as "0 : value".
			for (int i = 0; i < fieldvalues.Length; i++)
			{
				System.Console.WriteLine("\t" + i + " : " + fieldvalues[i]);
			}

			System.Console.WriteLine("Ok");
			return;		
		}
	}
}
