using System;

using ZalvaVo.Samples.Document;

namespace ZalvaVo.Samples.Document
{
    public class SamplesHelper
    {
        public static SearchDocument CreateDocument()
        {

            // The id is only stored while title, author and publisher are indexed.
            SearchDocument d = new SearchDocument();
            d.AddField(new DocumentField("id", "1", FieldAttributes.STORE));
            d.AddField(new DocumentField("title", "Applied Microsoft .NET Framework Programming", FieldAttributes.INDEX));
            d.AddField(new DocumentField("author", "Jeffrey Richter", FieldAttributes.INDEX));
            d.AddField(new DocumentField("edition", "paperback", FieldAttributes.STORE));
            d.AddField(new DocumentField("publisher", "Microsoft Press", FieldAttributes.INDEX));
            d.AddField(new DocumentField("year", "2002", FieldAttributes.STORE));
            d.AddField(new DocumentField("isbn", "0735614229", FieldAttributes.STORE));
            d.AddField(new DocumentField("rating", "4", FieldAttributes.STORE));
            d.AddField(new DocumentField("price", "49", FieldAttributes.STORE));
            d.AddField(new DocumentField("category", "Computers", FieldAttributes.STORE));
            // A second "category" field is added under the same name rather than replacing the
            // first, so GetValues("category") can return all five values in the order added.
            d.AddField(new DocumentField("category", "Internet", FieldAttributes.STORE));
            d.AddField(new DocumentField("category", ".NET", FieldAttributes.STORE));
            d.AddField(new DocumentField("category", "Software Development", FieldAttributes.STORE));
            d.AddField(new DocumentField("category", "Microsoft Development", FieldAttributes.STORE));
            // Stored with value "1"; nothing shown reads it.
            d.AddField(new DocumentField("magic", "1", FieldAttributes.STORE));
            return d;

        }

        public static void PrintDocumentValues(SearchDocument document, string fieldName)
        {
            string[] vals = document.GetValues(fieldName);
            // A null array is the only case reported as missing; an empty array would print a
            // total of 0 and no rows.
            if (vals == null)
            {
                Console.WriteLine("\tNo value(s) for field '" + fieldName + "'");
                return;
            }

            int i;
            Console.WriteLine(" Total value(s) for field '" + fieldName + "' :" + vals.Length);
            for (i = 0; i < vals.Length; i++)
            {
                // Indexes start at 0, so the five categories print as 0 through 4.
                Console.WriteLine("\t" + i + ":" + vals[i]);
            }
        }
    }
}
