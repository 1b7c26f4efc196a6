/*
 * Doubles a sample document's "price" value and prints that field before and after, putting the
 * changed field back by removing it and then adding it again.
 */
using System;
using ZalvaVo;
using ZalvaVo.Samples;

namespace ZalvaVo.Samples.Document
{
  class UpdateDocumentSample
  {
	[STAThread]
    static void Main(string[] args)
    {
        Console.WriteLine("\nUpdateDocument Sample");

        SearchDocument document = null;

        // создаем документ
        document = SamplesHelper.CreateDocument();
 
        // выбираем поле "price"
		Console.WriteLine("\nbefore:");
		SamplesHelper.PrintDocumentValues(document,"price");

        // The parse below throws a FormatException if the stored text is not a number; for
        // example, a price of "10" is stored back as "20".
        DocumentField field = document.GetField("price");

        // получаем значение поля и удваиваем его						
        double dValue = 2 * double.Parse(field.Value);

        // изменяем значение поля "price"
        field.Value = dValue.ToString();
		
		document.RemoveField("price"); 		
		document.AddField(field);
		
		Console.WriteLine("\nafter:");
		SamplesHelper.PrintDocumentValues(document,"price");

        Console.WriteLine("Ok");
    }
  }
}
