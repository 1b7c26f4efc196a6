/*
 * Creates a sample document through SamplesHelper, then prints its field count, the length of its
 * FieldNames array and each name, exiting early when Fields is null.
 */
using System;
using ZalvaVo.Samples;
using ZalvaVo;

namespace ZalvaVo.Samples.Document
{
	class PrintDocumentInfoSample
	{
		[STAThread]
		static void Main(string[] args)
		{
			Console.WriteLine("\nSample: PrintDocumentInfo");

			SearchDocument doc = null;
			doc = SamplesHelper.CreateDocument();

			// A null Fields array counts as an empty document, so the counts below are skipped.
			if(doc.Fields==null)
			{
				Console.WriteLine("\tempty document");
				return;
			}

			Console.WriteLine("\ttotal fields are:"+doc.Fields.Length);
			Console.WriteLine("\tunique field names:"+doc.FieldNames.Length);
			Console.WriteLine("\tunique field names are:");

			foreach(String fieldName in doc.FieldNames)
			{
				Console.WriteLine("\t  "+fieldName);
			}

			Console.WriteLine("Ok");
		}
	}
}
