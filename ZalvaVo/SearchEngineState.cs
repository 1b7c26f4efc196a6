namespace ZalvaVo
{
	/// <summary>
	/// What a <see cref="SearchEngine"/> holds open: nothing, a writer, a reader, or a reader
	/// with its searcher.
	/// </summary>
	internal enum SearchEngineState
	{
		Unknown,
		Write,
		Read,
		Search
	}
}
