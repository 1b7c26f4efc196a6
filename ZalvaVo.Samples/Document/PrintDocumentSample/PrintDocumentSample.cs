/*
 * Console sample that builds a document through SamplesHelper and prints each field's name and
 * value, then Ok.
 */
using System;
using ZalvaVo;

namespace ZalvaVo.Samples.Document
{

    class PrintDocumentSample
    {
        [STAThread()]
        static void Main(string[] args)
        {
            Console.WriteLine("\nSample: PrintDocument");

            SearchDocument adocument = null;
            adocument = SamplesHelper.CreateDocument();

            // Enumerating the document yields its DocumentField entries, giving one tab-indented
            // line per field.
            foreach (DocumentField afield in adocument)
            {
                Console.WriteLine("\t" + afield.Name + ":\t" + afield.Value);
            }
            Console.WriteLine("Ok");
        }
    }
}
