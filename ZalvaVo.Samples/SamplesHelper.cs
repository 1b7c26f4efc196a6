/*
 * Builds sample search documents, fills an on-disk index with them once, and reads them back.
 * CreateIndex checks the location from GetIndexLocation and, only when no index exists there,
 * opens a SearchEngine on it and adds each document from CreateDocumentList. The using block
 * disposes the engine once the adds finish. Every listed document carries magic "1", which is what
 * RetrieveDocuments searches. CreateDocument builds a separate single document, and
 * PrintDocumentValues prints what one field name holds in a document.
 */
using System;
using System.Collections;
using System.IO;

namespace ZalvaVo.Samples
{
    public class SamplesHelper
    {
        /// <summary>
        /// Builds one document that mixes field kinds. Only title, author and publisher are marked
        /// INDEX, and the rest are STORE. The name category is added five times with different
        /// values, which gives PrintDocumentValues a field with several values to list.
        /// </summary>
        public static SearchDocument CreateDocument()
        {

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
            d.AddField(new DocumentField("category", "Internet", FieldAttributes.STORE));
            d.AddField(new DocumentField("category", ".NET", FieldAttributes.STORE));
            d.AddField(new DocumentField("category", "Software Development", FieldAttributes.STORE));
            d.AddField(new DocumentField("category", "Microsoft Development", FieldAttributes.STORE));
            d.AddField(new DocumentField("magic", "1", FieldAttributes.STORE));
            return d;

        }

        /// <summary>The folder dataStore under the current folder, where the samples keep their index.</summary>
        public static string GetIndexLocation()
        {
            return Path.Combine(Environment.CurrentDirectory, "dataStore");
        }

        /// <summary>Create the sample index if not existing, so that each sample sees what the one before left.</summary>
        public static void CreateIndex()
        {
            // The early return leaves an existing index untouched, so only the first run adds the
            // books and later runs work on whatever earlier samples left.
            if (SearchEngine.IndexExists(GetIndexLocation()))
            {
                return;
            }
            using (SearchEngine engine = new SearchEngine(GetIndexLocation(), true))
            {
                foreach (SearchDocument doc in CreateDocumentList())
                {
                    engine.Add(doc);
                }
            }
        }

        /// <summary>The sample books, every field indexed; each also has magic "1", which finds them all.</summary>
        public static ArrayList CreateDocumentList()
        {
            string[] names = { "id", "title", "author", "publisher", "price", "description" };
            // Each row is one book, and its columns line up with names by position: column f
            // becomes field names[f]. Adding a field therefore needs a name in names and a column
            // at the same place in every row.
            string[,] books = {
                { "1", "Applied Microsoft .NET Framework Programming", "Jeffrey Richter", "Microsoft Press", "49",
                  "How the Microsoft common language runtime loads, runs and manages code, for programmers who build on the .NET Framework." },
                { "2", "Programming Microsoft Visual Basic .NET", "Francesco Balena", "Microsoft Press", "59",
                  "Visual Basic .NET programming from the language basics to Windows Forms and ADO.NET data access." },
                { "3", "Programming C#", "Jesse Liberty", "O'Reilly", "39",
                  "A programming guide to the C# language and the .NET Framework classes." },
                { "4", "Inside C#", "Tom Archer", "Microsoft Press", "79",
                  "The C# language from the inside: types, memory, attributes and interoperability." },
                { "5", "Essential .NET", "Don Box", "Addison-Wesley", "44",
                  "The common language runtime explained: assemblies, types, objects and the code that Microsoft compilers produce." } };
            ArrayList list = new ArrayList();
            // GetLength(0) is the row count, five here. Each of the five documents gets six fields
            // from its row plus magic.
            for (int b = 0; b < books.GetLength(0); b++)
            {
                SearchDocument d = new SearchDocument();
                for (int f = 0; f < names.Length; f++)
                {
                    d.AddField(new DocumentField(names[f], books[b, f], FieldAttributes.INDEX));
                }
                // This field is added after the loop so it is not tied to a column. It gives every
                // document the same value, which RetrieveDocuments relies on.
                d.AddField(new DocumentField("magic", "1", FieldAttributes.INDEX));
                list.Add(d);
            }
            return list;
        }

        /// <summary>Search every document through magic "1" and print how many were retrieved and each id and title.</summary>
        public static void RetrieveDocuments(SearchEngine engine)
        {
            // The query text "1" is looked up in field magic. Because every document from
            // CreateDocumentList has that value, one query covers all of them.
            SearchResults results = engine.ExecuteSearch("1", "magic");
            Console.WriteLine(" Total retrieved documents are: " + results.Count);
            foreach (SearchResult result in results)
            {
                // Each result is read by field name, so id and title must have been added to the
                // indexed documents, as CreateDocumentList does.
                Console.WriteLine("  " + result["id"] + " " + result["title"]);
            }
        }

        public static void PrintDocumentValues(SearchDocument document, string fieldName)
        {
            string[] vals = document.GetValues(fieldName);
            // A null from GetValues is reported and ends the method before vals.Length is read,
            // which would otherwise throw.
            if (vals == null)
            {
                Console.WriteLine("\tNo value(s) for field '" + fieldName + "'");
                return;
            }

            int i;
            Console.WriteLine(" Total value(s) for field '" + fieldName + "' :" + vals.Length);
            // Each value is printed after its zero-based position, so the first value appears as
            // 0.
            for (i = 0; i < vals.Length; i++)
            {
                Console.WriteLine("\t" + i + ":" + vals[i]);
            }
        }
    }
}
