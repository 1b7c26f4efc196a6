/*
 * Creates a sample document through the helper and prints each field's name and value,
 * tab-separated, to the console.
 */
using System;
using ZalvaVo;

namespace ZalvaVo.Samples.Document
{ 
	internal class PrintDocument2Sample
	{
		[STAThread]
		private static void Main(string[] args)
		{ 
			Console.WriteLine("\nSample: PrintDocument2");
	
			SearchDocument doc = null;
			doc = SamplesHelper.CreateDocument();

			// Fields print in the collection's enumeration order.
			foreach(DocumentField field in doc.Fields)
			{
				Console.WriteLine("\t" + field.Name + ":\t" + field.Value);
			}

			Console.WriteLine("Ok");
		}
	}
}
