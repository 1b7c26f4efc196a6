using System;
namespace ZalvaVo
{
	/// <summary>
	/// How a <see cref="DocumentField"/> is indexed.
	/// </summary>
	/// <remarks>
	/// <p>A Hidden field is not stored: its value does not come back with results. Every other field
	/// is stored.</p>
	/// <p>A Searchable, Query, OrderBy or INDEX field is indexed: its text is split into terms that
	/// searches find. A field with none of those, such as STORE, is only stored.</p>
	/// </remarks>
	[Flags]
	public enum FieldAttributes
	{
		Searchable = 1,
		Hidden = 2,
		Query = 4,
		OrderBy = 8,
		STORE = 16,
		INDEX = 32
	}
}
