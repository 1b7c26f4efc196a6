using System;
using System.IO;
using System.Collections;
using System.Runtime.Remoting.Contexts;
namespace ZalvaVo
{
	/// <summary>
	/// A searchable data store.
	/// </summary>
	/// <remarks>
	/// <p>A <c>SearchEngine</c> can be either read-only or read-write.</p>
	/// </remarks>
	/// <example>The example shows how to open and close a searchable data store.
	/// <code>
	/// using System;
	/// using System.IO;
	/// using ZalvaVo;
	///
	/// SearchEngine engine = new SearchEngine(Environment.CurrentDirectory+"\dataStore");
	/// engine.Dispose();
	/// </code></example>
	public sealed class SearchEngine : IDisposable
	{
		internal IAnalyzer _Analyzer { get { return analyzer; } }
        #region MEMBERS
        // internal members
        internal string indexPath = string.Empty;
        internal SearchEngineState state = SearchEngineState.Unknown;
        internal IndexWriter writer = null;
        internal Analyzer analyzer = null;
        internal IndexReader reader = null;
        internal IndexSearcher searcher = null;
        internal int operationCount = 0;
        #endregion
        #region CONSTRUCTORS

		private SearchEngine()
		{
		}

		/// <summary>
		/// Construct an engine over the specified path.
		/// </summary>
		/// <param name="indexPath">Location of the existing files</param>
		public SearchEngine(string indexPath) :
			this(indexPath, false)
		{
		}

		/// <summary>
		/// Construct an engine over the specified path.
		/// </summary>
		/// <param name="indexPath">Location of the files</param>
		/// <param name="isCreateNewIndex">If true, create a new (empty) index. If false, uses the
		/// existing index.</param>
		public SearchEngine( string indexPath, bool isCreateNewIndex)
		{
			this.indexPath = indexPath;
			analyzer = new Analyzer();
			if (isCreateNewIndex)
			{	// creating a new index
  			    // Passing true creates an empty index at the path. The writer is closed at once,
  			    // and the engine stays Unknown until the first operation opens what it needs.
  			    IndexWriter newWriter = new IndexWriter(indexPath, null, true);
                newWriter.Close();
				System.GC.Collect();
			}
		}

		#endregion


		#region METHODS



		#region INDEXING

		/// <summary>See <see cref="IndexWriter.Optimize"/>.</summary>
		public void OptimizeIndex()
		{
			// Restores the earlier state afterwards. If that was Unknown, the writer is closed and
			// nothing is reopened.
			SearchEngineState oldState = state;
			_ChangeState(SearchEngineState.Write);
			writer.Optimize();
			_ChangeState(oldState);
		}
		#endregion


		#region IO

		/// <summary>Check index existance</summary>
		/// <param name="directory">Name of the
		/// directory where the index is stored</param>
		/// <returns>True: we found the index</returns>
		public static bool IndexExists(string directory)
		{
			// An index is taken to exist when its directory holds a "segments" file.
			FileInfo segments = new FileInfo(directory + "/segments");
			return segments.Exists;
		}

		/// <summary>Check index existance</summary>
		/// <param name="directory">FileInfo 
		/// directory where the index is stored</param>
		/// <returns>True: we found the index</returns>
		public static bool IndexExists(FileInfo directory)
		{
			FileInfo segments = new FileInfo(directory.FullName + "/segments");
			return segments.Exists;
		}
		public string [] GetFieldNames() 
		{
		    // A reader is also open in the Search state, so this reads through it without leaving
		    // that state.
		    if (reader == null)
		    {
				_ChangeState(SearchEngineState.Read);
		    }
		    ICollection names = reader.GetFieldNames();
		    ArrayList result = new ArrayList(names.Count);
		    foreach(string fname in names) 
		    {
		    	// Null and empty field names are dropped from the returned array.
		    	if (fname != null && fname.Length > 0)
		    	{
		    		result.Add(fname);
		    	}
		    } 
		    return (string [])result.ToArray(typeof(string));
		}
		#endregion



		#region SEARCHING


		/// <summary>See <see cref="IndexReader.NumDocs"/></summary>
		/// <returns>The number of Documents in the Searcher</returns>
		public int Count
		{
			get
			{
				// While writing, the count comes from the writer so that reading does not force
				// the writer to close.
				if (state == SearchEngineState.Write)
				{
					return writer.DocCount();
				}
				_ChangeState(SearchEngineState.Read);
				return reader.NumDocs();
			}
		}
		#endregion


		#region INDEXING

		/// <summary>See <see cref="IndexWriter.AddDocument"/>.</summary>
		/// <param name="document">The SearchDocument to add</param>
		/// <returns>True if the document was successfully added</returns>
		public bool Add(SearchDocument document)
		{
			_ChangeState(SearchEngineState.Write);
    		writer.AddDocument(document._Document);
		    // Returns true whenever AddDocument returns without throwing.
		    return true;
		}


		/// <summary>See <see cref="IndexReader.Delete"/>.</summary>
		/// <param name="fieldName">Field containing data to delete</param>
		/// <param name="fieldValue">Data to delete</param>
		/// <returns>Count of Documents</returns>
		public int Delete(string fieldName, string fieldValue)
		{
			// Deletion goes through the reader, so any open writer or searcher is closed first.
			_ChangeState(SearchEngineState.Read);
		    Term term = new Term(fieldName, fieldValue);
		    return reader.Delete(term);
		}

		/// <summary>See <see cref="IndexReader.UndeleteAll"/>.</summary>
		public void UndeleteAll()
		{
			_ChangeState(SearchEngineState.Read);
		    reader.UndeleteAll();
		}


		/// <summary>See <see cref="IndexReader.HasDeletions"/>.</summary>
		/// <returns>The status of the index: with or without deleted documents</returns>
		public bool HasDeletions()
		{
			_ChangeState(SearchEngineState.Read);
		    return reader.HasDeletions();
		}

		#endregion


		#region PRIVATE SEARCHING

		internal Query _Parse(string queryString, string defaultField)
		{
	   		_ChangeState(SearchEngineState.Search);
		    Query query = null;
		    query = QueryParser.Parse(queryString, defaultField, analyzer);
		    // Needs the reader opened by the Search state entered above.
		    query = query.Rewrite(reader);
		    return query;
		}


		/// <summary>Search the index</summary>
		/// <param name="query">Search query</param>
		/// <param name="defaultField">The field used to search when searching
		/// a plain word</param>
		public SearchResults ExecuteSearch(string query, string defaultField)
		{
			_ChangeState(SearchEngineState.Search);
		    Query parsedQuery = _Parse(query, defaultField);
        	// The elapsed time covers the search and building the results, not parsing.
        	DateTime start = System.DateTime.Now;
		    Hits hits = searcher.Search(parsedQuery);
			SearchResults result = new SearchResults(this, hits);

			result._Time = System.DateTime.Now - start;
			result._Query = parsedQuery;
			result._QueryString = query;
			return result;
		}
		#endregion




		#region STATE PRIVATE METHODS

		/// <summary>
		/// Change the internal state to the new one. It also starts and ends
		/// any required internal state (or STACK).
		/// </summary>
		/// <param name="newState">The state.</param>
		internal void _ChangeState(SearchEngineState newState)
		{
		    // Returning early keeps an open writer, reader or searcher in use across calls that
		    // need the same state. The current state must be closed first, since _OpenState throws
		    // unless the state is Unknown.
		    if (state == newState) return;
		    _CloseState();
		    _OpenState(newState);
 		}

		internal void _CloseState()
		{
	   		switch(state)
	   		{
			    case SearchEngineState.Write: 	  _EndWrite();		break;
			    case SearchEngineState.Read:  	  _EndRead();		break;
			    case SearchEngineState.Search:    _EndSearch(); 	break;
	   		}
			// The state ends as Unknown even when nothing was open.
			state = SearchEngineState.Unknown;
		}

		internal void _OpenState(SearchEngineState newState)
		{
			if (state != SearchEngineState.Unknown)
			{
				throw new Exception("Invlaid State Requested: Search Initialization Missing?");
			}
			switch(newState)
			{
		    	case SearchEngineState.Write: 	  _BeginWrite();		break;
		    	case SearchEngineState.Read:  	  _BeginRead();			break;
		    	case SearchEngineState.Search:    _BeginSearch(); 		break;
			}
			state = newState;
		}



		internal void _BeginWrite()
		{
		    writer = new IndexWriter(indexPath, analyzer, false);
		}

		internal void _EndWrite()
		{
		    writer.Close();
		    writer = null;
		    System.GC.Collect();
		}

		internal void _BeginRead()
		{
		    reader = IndexReader.Open(indexPath);
		}

		internal void _EndRead()
		{
			reader.Close();
			reader = null;
			System.GC.Collect();
		}

		/// <summary>
		/// Search owns its own reader, so _Parse can rewrite against reader while in this state.
		/// The searcher is built on that reader.
		/// </summary>
		internal void _BeginSearch()
		{
		    _BeginRead();
		    searcher = new IndexSearcher(reader);
		}

		internal void _EndSearch()
		{
		    // The searcher is closed before the reader it was built on.
		    searcher.Close();
			searcher = null;
		    _EndRead();
		    System.GC.Collect();
		}
		#endregion STATE PRIVATE METHODS
		#endregion METHODS


		#region IDISPOSABLE Members

		/// <summary>
		/// Explicitly close the engine, freeing up any resources it may be holding.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		internal void Dispose(bool disposing)
		{
			// Closes whatever writer, reader or searcher the current state holds.
			_CloseState();
		}

		#endregion

		/// <summary>
		/// Dispose of the object.
		/// </summary>
		~SearchEngine()
		{
			Dispose(false);
		}
    }
}
