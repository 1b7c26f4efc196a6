// Stand-in for the index engine that SearchEngine drives: the analyzer, which splits text into
// terms. Written from SearchEngine's calls; compiled into the ZalvaVo library.
using System.Collections;
using System.Text.RegularExpressions;

namespace ZalvaVo
{
	/// <summary>
	/// Splits a text into terms.
	/// </summary>
	public interface IAnalyzer
	{
		/// <summary>The terms of the text, as <see cref="Token"/>s in text order.</summary>
		ArrayList Tokenize(string text);
	}

	/// <summary>
	/// A term and the place in the text that it was read from.
	/// </summary>
	public sealed class Token
	{
		internal string text;
		internal int start;
		internal int end;

		internal Token(string text, int start, int end)
		{
			this.text = text;
			this.start = start;
			this.end = end;
		}
	}

	/// <summary>
	/// Lower-case terms made of letters and digits: ".NET" gives net, "C#" gives c.
	/// </summary>
	public class Analyzer : IAnalyzer
	{
		/// <summary>See <see cref="IAnalyzer.Tokenize"/>.</summary>
		public ArrayList Tokenize(string text)
		{
			ArrayList tokens = new ArrayList();
			foreach (Match word in Regex.Matches(text, @"[\p{L}\p{Nd}]+"))
			{
				tokens.Add(new Token(word.Value.ToLowerInvariant(), word.Index, word.Index + word.Length));
			}
			return tokens;
		}
	}
}
