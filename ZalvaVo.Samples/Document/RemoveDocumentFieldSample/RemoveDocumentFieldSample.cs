/*
 * Console sample that builds a document with SamplesHelper, prints the count and values of its
 * "category" fields, removes that field by name, and prints the same report again for comparison.
 */
using System;
using ZalvaVo.Samples;

namespace ZalvaVo.Samples.Document
{
  class RemoveDocumentFieldSample
  {
    [STAThread]
		private static void Main(string[] args)
		{
      Console.WriteLine("\nSample: RemoveDocumentField");
      
      SearchDocument document = null;
      document = SamplesHelper.CreateDocument();
      string targetField = "category";
      
      Console.WriteLine("before:");
      Console.WriteLine("\ttotal fields with '" + targetField + "' name are: " + document.GetFields(targetField).Length);
      Console.WriteLine("\tdocument values for "+targetField);
      SamplesHelper.PrintDocumentValues(document, targetField);
      
      // The removal sits between two identical reports, so the before and after output can be
      // compared.
      document.RemoveField(targetField);
      
      Console.WriteLine("\nafter:");
      DocumentField[] searchFields = document.GetFields(targetField);
      // A null result from GetFields is reported as zero fields.
      if (searchFields != null) {
        Console.WriteLine("\ttotal fields with '" + targetField + "' name are: " + searchFields.Length);
      } else {
        Console.WriteLine("\ttotal fields with '" + targetField + "' name are: " + 0);
      }
      Console.WriteLine("\tdocument values for "+targetField);
      SamplesHelper.PrintDocumentValues(document, targetField);

      Console.WriteLine("Ok");
    }
  }
}
