/*
 * Builds one book record in memory as a SearchDocument, adding named string fields, each with a
 * combination of FieldAttributes flags, then prints Ok. Nothing is stored, searched or read back.
 * CreateDocument only returns an empty document, and Main does not call it.
 */
using System;
using ZalvaVo;


namespace ZalvaVo.Samples.Document
{
	class CreateDocumentSample
	{
		[STAThread]
		static void Main(string[] args)
		{
			Console.WriteLine("\nCreateDocument Sample");

			SearchDocument doc=null;

			doc=new SearchDocument();
			// Flags are combined with the bitwise OR operator, so one field can carry several
			// attributes at once.
			doc.AddField(new DocumentField("id","1", FieldAttributes.Searchable | FieldAttributes.Hidden ));
			// Only title, author and publisher also get Query and OrderBy. Every other field is
			// Searchable and Hidden.
			doc.AddField(new DocumentField("title","Applied Microsoft .NET Framework Programming", FieldAttributes.Searchable | FieldAttributes.Query | FieldAttributes.OrderBy));
			doc.AddField(new DocumentField("author","Jeffrey Richter", FieldAttributes.Searchable | FieldAttributes.Query | FieldAttributes.OrderBy));
			doc.AddField(new DocumentField("edition","paperback", FieldAttributes.Searchable | FieldAttributes.Hidden));
			doc.AddField(new DocumentField("publisher","Microsoft Press",FieldAttributes.Searchable | FieldAttributes.Query | FieldAttributes.OrderBy));
			doc.AddField(new DocumentField("year","2002",FieldAttributes.Searchable | FieldAttributes.Hidden ));
			doc.AddField(new DocumentField("isbn","0735614229",FieldAttributes.Searchable | FieldAttributes.Hidden ));
			doc.AddField(new DocumentField("rating","4",FieldAttributes.Searchable | FieldAttributes.Hidden ));
			doc.AddField(new DocumentField("price","49",FieldAttributes.Searchable | FieldAttributes.Hidden ));
			doc.AddField(new DocumentField("category","Computers",FieldAttributes.Searchable | FieldAttributes.Hidden ));
			// The name category is added five times, each time with its own value.
			doc.AddField(new DocumentField("category","Internet",FieldAttributes.Searchable | FieldAttributes.Hidden ));
			doc.AddField(new DocumentField("category",".NET",FieldAttributes.Searchable | FieldAttributes.Hidden ));
			doc.AddField(new DocumentField("category","Software Development",FieldAttributes.Searchable | FieldAttributes.Hidden ));
			doc.AddField(new DocumentField("category","Microsoft Development",FieldAttributes.Searchable | FieldAttributes.Hidden ));
			doc.AddField(new DocumentField("magic","1",FieldAttributes.Searchable | FieldAttributes.Hidden ));

			// This is reached only after every AddField call has returned without throwing.
			Console.WriteLine("Ok");
		}

		/// <summary>
		/// The returned document has no fields.
		/// </summary>
		public static SearchDocument CreateDocument()
		{
			SearchDocument document=new SearchDocument();

			return(document);
		}

	}
}
