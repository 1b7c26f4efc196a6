using System;
using System.Collections;
using System.Text;
namespace ZalvaVo
{
	/// <summary>
	/// How <see cref="SearchResult"/>'s "ResultHighlight" marks the words that were searched.
	/// </summary>
	/// <remarks>
	/// <p>A word is marked when its term, read by the engine's analyzer, is among the terms of the
	/// query, whatever field the query searched.</p>
	/// </remarks>
	public sealed class HighlightingSettings
	{
		/// <summary>
		/// Gives the text to highlight for a result.
		/// </summary>
		public interface ISourceTextProvider
		{
			/// <summary>The text to highlight.</summary>
			string GetSourceText(SearchResult result);
		}

		#region MEMBERS
		internal string field;
		internal ISourceTextProvider provider;
		internal string pre;
		internal string post;
		internal int fragments;
		internal int fragmentSize;
		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Highlight the whole text of a field.
		/// </summary>
		/// <param name="field">The field whose text is highlighted</param>
		/// <param name="pre">Written before each marked word</param>
		/// <param name="post">Written after each marked word</param>
		public HighlightingSettings(string field, string pre, string post) :
			this(field, pre, post, 0, 0)
		{
		}

		/// <summary>
		/// Highlight only the best pieces of the text of a field, in text order, joined by "...".
		/// </summary>
		/// <param name="field">The field whose text is highlighted</param>
		/// <param name="pre">Written before each marked word</param>
		/// <param name="post">Written after each marked word</param>
		/// <param name="fragments">The most pieces given</param>
		/// <param name="fragmentSize">About how many characters a piece has</param>
		public HighlightingSettings(string field, string pre, string post, int fragments, int fragmentSize)
		{
			this.field = field;
			this.pre = pre;
			this.post = post;
			this.fragments = fragments;
			this.fragmentSize = fragmentSize;
		}

		/// <summary>
		/// Highlight the whole text that the provider gives.
		/// </summary>
		/// <param name="provider">Gives the text of each result</param>
		/// <param name="pre">Written before each marked word</param>
		/// <param name="post">Written after each marked word</param>
		public HighlightingSettings(ISourceTextProvider provider, string pre, string post) :
			this((string)null, pre, post)
		{
			this.provider = provider;
		}

		#endregion

		#region PRIVATE METHODS

		internal string _Highlight(SearchResult result)
		{
			string text = provider != null ? provider.GetSourceText(result) : result[field];
			if (text == null)
			{
				return null;
			}
			Hashtable terms = new Hashtable();
			foreach (Term term in result.results._Query.terms)
			{
				terms[term.text] = term;
			}
			ArrayList tokens = result.results.engine._Analyzer.Tokenize(text);
			if (fragments <= 0)
			{
				return _Mark(text, 0, text.Length, tokens, terms);
			}

			// Cut the text into pieces { start, end, matches }, each ending before the first word
			// that would take it past fragmentSize.
			ArrayList pieces = new ArrayList();
			int[] piece = new int[3];
			foreach (Token token in tokens)
			{
				if (token.end - piece[0] > fragmentSize && token.start > piece[0])
				{
					piece[1] = token.start;
					pieces.Add(piece);
					piece = new int[] { token.start, 0, 0 };
				}
				if (terms.Contains(token.text))
				{
					piece[2]++;
				}
			}
			piece[1] = text.Length;
			pieces.Add(piece);

			// Keep the pieces with a match, then drop the one with fewest matches, the last among
			// equals, until no more than fragments are left in text order.
			ArrayList kept = new ArrayList();
			foreach (int[] p in pieces)
			{
				if (p[2] > 0)
				{
					kept.Add(p);
				}
			}
			while (kept.Count > fragments)
			{
				int worst = kept.Count - 1;
				for (int i = worst - 1; i >= 0; i--)
				{
					if (((int[])kept[i])[2] < ((int[])kept[worst])[2])
					{
						worst = i;
					}
				}
				kept.RemoveAt(worst);
			}
			string[] marked = new string[kept.Count];
			for (int i = 0; i < marked.Length; i++)
			{
				int[] p = (int[])kept[i];
				marked[i] = _Mark(text, p[0], p[1], tokens, terms).Trim();
			}
			return String.Join("...", marked);
		}

		/// <summary>The text from start to end, with pre and post around each word whose term is among terms.</summary>
		internal string _Mark(string text, int start, int end, ArrayList tokens, Hashtable terms)
		{
			StringBuilder marked = new StringBuilder();
			int at = start;
			foreach (Token token in tokens)
			{
				if (token.start >= start && token.end <= end && terms.Contains(token.text))
				{
					marked.Append(text, at, token.start - at).Append(pre);
					marked.Append(text, token.start, token.end - token.start).Append(post);
					at = token.end;
				}
			}
			return marked.Append(text, at, end - at).ToString();
		}

		#endregion
	}
}
