namespace ZalvaVo
{
	/// <summary>
	/// A document that a search found.
	/// </summary>
	public sealed class SearchResult
	{
		#region MEMBERS
		internal SearchResults results;
		internal int index;
		#endregion

		internal SearchResult(SearchResults results, int index)
		{
			this.results = results;
			this.index = index;
		}

		/// <summary>The place of the result in the results, from 0.</summary>
		public int Index
		{
			get { return index; }
		}

		/// <summary>The score of the result; the best is at most 1.</summary>
		public float Score
		{
			get { return results.hits.Score(index); }
		}

		/// <summary>
		/// The stored fields of the result; fields that were indexed come back as INDEX and the
		/// others as STORE, so that adding the document again indexes it the same way.
		/// </summary>
		public SearchDocument Document
		{
			get
			{
				SearchDocument document = new SearchDocument();
				foreach (Field field in results.hits.Doc(index).fields)
				{
					document.AddField(new DocumentField(field.name, field.value,
						field.isIndexed ? FieldAttributes.INDEX : FieldAttributes.STORE));
				}
				return document;
			}
		}

		/// <summary>
		/// "ResultIndex", "ResultScore" and "ResultHighlight", else the first stored value of that
		/// field.
		/// </summary>
		public string this[string name]
		{
			get
			{
				switch (name)
				{
					case "ResultIndex":		return Index.ToString();
					case "ResultScore":		return Score.ToString();
					case "ResultHighlight":
						return results.highlightingSettings == null ? null : results.highlightingSettings._Highlight(this);
				}
				return Document[name];
			}
		}
	}
}
