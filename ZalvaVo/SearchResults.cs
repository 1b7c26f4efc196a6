using System;
using System.Collections;
namespace ZalvaVo
{
	/// <summary>
	/// The results of <see cref="SearchEngine.ExecuteSearch"/>, best first.
	/// </summary>
	public sealed class SearchResults : IEnumerable
	{
		#region MEMBERS
		internal SearchEngine engine;
		internal Hits hits;
		internal TimeSpan _Time;
		internal Query _Query;
		internal string _QueryString;
		internal HighlightingSettings highlightingSettings = null;
		#endregion

		internal SearchResults(SearchEngine engine, Hits hits)
		{
			this.engine = engine;
			this.hits = hits;
		}

		/// <summary>The number of results.</summary>
		public int Count
		{
			get { return hits.Length(); }
		}

		/// <summary>How each result's "ResultHighlight" is made; without them it is null.</summary>
		public HighlightingSettings HighlightingSettings
		{
			get { return highlightingSettings; }
			set { highlightingSettings = value; }
		}

		/// <summary>The results as <see cref="SearchResult"/>s, best first.</summary>
		public IEnumerator GetEnumerator()
		{
			ArrayList results = new ArrayList(Count);
			for (int i = 0; i < Count; i++)
			{
				results.Add(new SearchResult(this, i));
			}
			return results.GetEnumerator();
		}
	}
}
