// Stand-in for the index engine that SearchEngine drives: its documents, and the writer and reader
// of an index folder, which keeps every document in its file "segments". Written from
// SearchEngine's calls; compiled into the ZalvaVo library.
using System.Collections;
using System.IO;

namespace ZalvaVo
{
	/// <summary>
	/// A field of an engine document.
	/// </summary>
	public sealed class Field
	{
		internal string name;
		internal string value;
		internal bool isStored;
		internal bool isIndexed;
		/// <summary>The terms of an indexed field, read by the writer's analyzer.</summary>
		internal string[] terms;

		/// <summary>A field whose value comes back with results when stored, and is searchable when indexed.</summary>
		public Field(string name, string value, bool isStored, bool isIndexed)
		{
			this.name = name;
			this.value = value;
			this.isStored = isStored;
			this.isIndexed = isIndexed;
		}
	}

	/// <summary>
	/// An engine document: its fields in the order added.
	/// </summary>
	public sealed class Document
	{
		internal ArrayList fields = new ArrayList();
		internal bool isDeleted;

		/// <summary>Add a field.</summary>
		public void Add(Field field)
		{
			fields.Add(field);
		}
	}

	/// <summary>
	/// The documents of an index folder, deleted ones included, read from its "segments" file.
	/// </summary>
	internal sealed class Segments
	{
		internal string file;
		internal ArrayList documents = new ArrayList();

		/// <summary>Read the index in path, or with create, make the folder and start an empty index.</summary>
		internal Segments(string path, bool create)
		{
			file = Path.Combine(path, "segments");
			if (create)
			{
				Directory.CreateDirectory(path);
				return;
			}
			using (BinaryReader input = new BinaryReader(File.OpenRead(file)))
			{
				for (int d = input.ReadInt32(); d > 0; d--)
				{
					Document document = new Document();
					document.isDeleted = input.ReadBoolean();
					for (int f = input.ReadInt32(); f > 0; f--)
					{
						Field field = new Field(input.ReadString(), null, input.ReadBoolean(), input.ReadBoolean());
						if (field.isStored)
						{
							field.value = input.ReadString();
						}
						if (field.isIndexed)
						{
							field.terms = new string[input.ReadInt32()];
							for (int t = 0; t < field.terms.Length; t++)
							{
								field.terms[t] = input.ReadString();
							}
						}
						document.Add(field);
					}
					documents.Add(document);
				}
			}
		}

		internal void Save()
		{
			using (BinaryWriter output = new BinaryWriter(File.Create(file)))
			{
				output.Write(documents.Count);
				foreach (Document document in documents)
				{
					output.Write(document.isDeleted);
					output.Write(document.fields.Count);
					foreach (Field field in document.fields)
					{
						output.Write(field.name);
						output.Write(field.isStored);
						output.Write(field.isIndexed);
						if (field.isStored)
						{
							output.Write(field.value);
						}
						if (field.isIndexed)
						{
							output.Write(field.terms.Length);
							foreach (string term in field.terms)
							{
								output.Write(term);
							}
						}
					}
				}
			}
		}

		/// <summary>The number of documents that are not deleted.</summary>
		internal int LiveCount()
		{
			int count = 0;
			foreach (Document document in documents)
			{
				if (!document.isDeleted)
				{
					count++;
				}
			}
			return count;
		}
	}

	/// <summary>
	/// Adds documents to an index; what it adds is saved when it is closed.
	/// </summary>
	public sealed class IndexWriter
	{
		internal Segments segments;
		internal IAnalyzer analyzer;

		/// <summary>Open the index in path, or with create, make a new empty one there.</summary>
		public IndexWriter(string path, IAnalyzer analyzer, bool create)
		{
			segments = new Segments(path, create);
			this.analyzer = analyzer;
		}

		/// <summary>Add a document, its indexed fields split into terms by the analyzer.</summary>
		public void AddDocument(Document document)
		{
			foreach (Field field in document.fields)
			{
				if (field.isIndexed)
				{
					ArrayList tokens = analyzer.Tokenize(field.value);
					field.terms = new string[tokens.Count];
					for (int t = 0; t < tokens.Count; t++)
					{
						field.terms[t] = ((Token)tokens[t]).text;
					}
				}
			}
			segments.documents.Add(document);
		}

		/// <summary>The number of documents that are not deleted.</summary>
		public int DocCount()
		{
			return segments.LiveCount();
		}

		/// <summary>Drop the deleted documents for good.</summary>
		public void Optimize()
		{
			for (int d = segments.documents.Count - 1; d >= 0; d--)
			{
				if (((Document)segments.documents[d]).isDeleted)
				{
					segments.documents.RemoveAt(d);
				}
			}
		}

		/// <summary>Save the index.</summary>
		public void Close()
		{
			segments.Save();
		}
	}

	/// <summary>
	/// Reads an index and deletes from it; its deletions are saved when it is closed.
	/// </summary>
	public sealed class IndexReader
	{
		internal Segments segments;
		internal bool isChanged;

		private IndexReader(string path)
		{
			segments = new Segments(path, false);
		}

		/// <summary>Open the index in path.</summary>
		public static IndexReader Open(string path)
		{
			return new IndexReader(path);
		}

		/// <summary>The number of documents that are not deleted.</summary>
		public int NumDocs()
		{
			return segments.LiveCount();
		}

		/// <summary>Delete every document whose indexed field holds the term.</summary>
		/// <returns>How many documents were deleted</returns>
		public int Delete(Term term)
		{
			int count = 0;
			foreach (Document document in segments.documents)
			{
				if (!document.isDeleted && term.Frequency(document) > 0)
				{
					document.isDeleted = true;
					count++;
				}
			}
			isChanged |= count > 0;
			return count;
		}

		/// <summary>Bring back every deleted document.</summary>
		public void UndeleteAll()
		{
			foreach (Document document in segments.documents)
			{
				document.isDeleted = false;
			}
			isChanged = true;
		}

		/// <summary>Whether any document is deleted.</summary>
		public bool HasDeletions()
		{
			return segments.LiveCount() < segments.documents.Count;
		}

		/// <summary>Every field name in the index, once.</summary>
		public ICollection GetFieldNames()
		{
			ArrayList names = new ArrayList();
			foreach (Document document in segments.documents)
			{
				foreach (Field field in document.fields)
				{
					if (!names.Contains(field.name))
					{
						names.Add(field.name);
					}
				}
			}
			return names;
		}

		/// <summary>Save the deletions, if any were made.</summary>
		public void Close()
		{
			if (isChanged)
			{
				segments.Save();
			}
		}
	}
}
