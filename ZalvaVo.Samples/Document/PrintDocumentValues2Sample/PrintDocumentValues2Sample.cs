/*
 * Builds a sample document, then prints every value of each of its fields to the console, or a
 * notice for a field that has none.
 */
namespace ZalvaVo.Samples.Document
{
    using System;

    internal class PrintDocumentValues2Sample
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Console.WriteLine("\nSample: PrintDocumentValues2");
            ZalvaVo.SearchDocument document = null;
            document = SamplesHelper.CreateDocument();
            foreach (string fieldName in document.FieldNames)
            {
                string[] values = document.GetValues(fieldName);
                // A null array is the no-value case. Checking it first keeps the Length and
                // indexing below from failing on null.
                if (values == null)
                {
                    Console.WriteLine("\tNo value(s) for field '" + fieldName + "'");
                }
                else
                {
                    Console.WriteLine(" Total value(s) for field '" + fieldName + "' :" + values.Length);
                    for (int i = 0; i < values.Length; i++)
                    {
                        // Indexes start at zero, so a field with two values prints lines for 0 and
                        // 1.
                        Console.WriteLine("\t" + i + " : " + values[i]);
                    }
                }
            }
            Console.WriteLine("Ok");
        }
    }
}
