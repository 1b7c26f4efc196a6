// Stand-in for the index engine that SearchEngine drives: terms, queries, the query parser, the
// searcher and its hits. Written from SearchEngine's calls; compiled into the ZalvaVo library.
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace ZalvaVo
{
	/// <summary>
	/// A term of a field; in a query, every term from text to last, both inclusive, compared as text.
	/// </summary>
	public sealed class Term
	{
		internal string field;
		internal string text;
		internal string last;

		/// <summary>The term text of the field.</summary>
		public Term(string field, string text) :
			this(field, text, text)
		{
		}

		internal Term(string field, string text, string last)
		{
			this.field = field;
			this.text = text;
			this.last = last;
		}

		internal bool Holds(string term)
		{
			return String.CompareOrdinal(term, text) >= 0 && String.CompareOrdinal(term, last) <= 0;
		}

		/// <summary>The terms of this one that the document's indexed field holds, as often as it holds them.</summary>
		internal IEnumerable Held(Document document)
		{
			foreach (Field f in document.fields)
			{
				if (f.isIndexed && f.name == field)
				{
					foreach (string term in f.terms)
					{
						if (Holds(term))
						{
							yield return term;
						}
					}
				}
			}
		}

		/// <summary>How often the document's indexed field holds a term of this one.</summary>
		internal int Frequency(Document document)
		{
			int count = 0;
			foreach (string term in Held(document))
			{
				count++;
			}
			return count;
		}
	}

	/// <summary>
	/// Matches the documents that hold any of its terms.
	/// </summary>
	public class Query
	{
		internal ArrayList terms = new ArrayList();

		/// <summary>The query with each of its terms replaced by the terms of it that the reader holds.</summary>
		public Query Rewrite(IndexReader reader)
		{
			Query rewritten = new Query();
			Hashtable seen = new Hashtable();
			foreach (Term term in terms)
			{
				foreach (Document document in reader.segments.documents)
				{
					foreach (string held in term.Held(document))
					{
						string key = term.field + ":" + held;
						if (!seen.Contains(key))
						{
							seen[key] = held;
							rewritten.terms.Add(new Term(term.field, held));
						}
					}
				}
			}
			return rewritten;
		}
	}

	/// <summary>
	/// Reads queries: words in the default field, field:word, word* (a prefix) and
	/// field:[low TO high]; clauses apart by spaces match any of them.
	/// </summary>
	public sealed class QueryParser
	{
		/// <summary>Read the query; its words are split into terms by the analyzer.</summary>
		public static Query Parse(string query, string defaultField, IAnalyzer analyzer)
		{
			Query parsed = new Query();
			foreach (Match clause in Regex.Matches(query, @"(?:(\w+):)?(?:\[(\S+) TO (\S+)\]|(\S+))"))
			{
				string field = clause.Groups[1].Success ? clause.Groups[1].Value : defaultField;
				string word = clause.Groups[4].Value;
				if (clause.Groups[2].Success)
				{
					parsed.terms.Add(new Term(field, clause.Groups[2].Value.ToLowerInvariant(), clause.Groups[3].Value.ToLowerInvariant()));
				}
				else if (word.EndsWith("*"))
				{
					// Every term that starts with the prefix lies between it and it followed by the last character.
					string prefix = word.TrimEnd('*').ToLowerInvariant();
					parsed.terms.Add(new Term(field, prefix, prefix + Char.MaxValue));
				}
				else
				{
					foreach (Token token in analyzer.Tokenize(word))
					{
						parsed.terms.Add(new Term(field, token.text));
					}
				}
			}
			return parsed;
		}
	}

	/// <summary>
	/// Searches the documents of a reader.
	/// </summary>
	public sealed class IndexSearcher
	{
		internal IndexReader reader;

		/// <summary>A searcher over the reader's documents.</summary>
		public IndexSearcher(IndexReader reader)
		{
			this.reader = reader;
		}

		/// <summary>The documents that are not deleted and hold a term of the query, best first.</summary>
		public Hits Search(Query query)
		{
			ArrayList documents = reader.segments.documents;
			int live = reader.NumDocs();
			float[] scores = new float[documents.Count];
			foreach (Term term in query.terms)
			{
				int[] frequencies = new int[documents.Count];
				int holders = 0;
				for (int d = 0; d < documents.Count; d++)
				{
					Document document = (Document)documents[d];
					frequencies[d] = document.isDeleted ? 0 : term.Frequency(document);
					if (frequencies[d] > 0)
					{
						holders++;
					}
				}
				// A term counts more the more often a document holds it and the fewer documents do.
				float rarity = (float)(1 + Math.Log((double)live / (holders + 1)));
				for (int d = 0; d < documents.Count; d++)
				{
					scores[d] += frequencies[d] * rarity;
				}
			}
			return new Hits(documents, scores);
		}

		/// <summary>Nothing to release: the reader is closed by its owner.</summary>
		public void Close()
		{
		}
	}

	/// <summary>
	/// The stored fields and scores of the documents that a search found, best first.
	/// </summary>
	public sealed class Hits
	{
		internal ArrayList documents = new ArrayList();
		internal ArrayList scores = new ArrayList();

		/// <summary>Keep the stored fields of every document with a score, scaled so that the best is at most 1.</summary>
		internal Hits(ArrayList found, float[] foundScores)
		{
			float best = 1;
			foreach (float score in foundScores)
			{
				best = Math.Max(best, score);
			}
			for (int d = 0; d < found.Count; d++)
			{
				if (foundScores[d] <= 0)
				{
					continue;
				}
				Document stored = new Document();
				foreach (Field field in ((Document)found[d]).fields)
				{
					if (field.isStored)
					{
						stored.Add(field);
					}
				}
				// Equal scores keep the order of the index.
				int at = scores.Count;
				while (at > 0 && (float)scores[at - 1] < foundScores[d] / best)
				{
					at--;
				}
				scores.Insert(at, foundScores[d] / best);
				documents.Insert(at, stored);
			}
		}

		/// <summary>The number of hits.</summary>
		public int Length()
		{
			return documents.Count;
		}

		/// <summary>The stored fields of hit n.</summary>
		public Document Doc(int n)
		{
			return (Document)documents[n];
		}

		/// <summary>The score of hit n.</summary>
		public float Score(int n)
		{
			return (float)scores[n];
		}
	}
}
