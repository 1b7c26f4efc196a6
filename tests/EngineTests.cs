/*
 * Tests that each make a fresh index in a new folder and drive SearchEngine and SearchDocument as
 * callers would, checking query forms, scoring order, deletions across reopened engines, field
 * attributes, null returns and highlighting. The helpers build documents from alternating name and
 * value strings that share one attribute set, fill a new index with them, and read one named value
 * from every result in result order. Most checks therefore compare result ids joined by spaces.
 * Several tests reopen the same folder to show that what one engine changed is what the next one
 * sees.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

namespace ZalvaVo.Tests
{
	/// <summary>
	/// The rules under the programs, through SearchEngine and SearchDocument as the programs use them.
	/// </summary>
	public class EngineTests
	{
		/// <summary>
		/// The arguments alternate name, value, name, value, so their count must be even.
		/// </summary>
		static SearchDocument Doc(FieldAttributes attributes, params string[] namesAndValues)
		{
			SearchDocument document = new SearchDocument();
			for (int i = 0; i < namesAndValues.Length; i += 2)
			{
				document.AddField(new DocumentField(namesAndValues[i], namesAndValues[i + 1], attributes));
			}
			return document;
		}

		static SearchEngine NewIndex(string folder, params SearchDocument[] documents)
		{
			SearchEngine engine = new SearchEngine(folder, true);
			foreach (SearchDocument document in documents)
			{
				engine.Add(document);
			}
			return engine;
		}

		static SearchEngine NewBooks(string folder)
		{
			return NewIndex(folder,
				Doc(FieldAttributes.INDEX, "id", "1", "title", "Programming C#, a programming guide", "price", "39"),
				Doc(FieldAttributes.INDEX, "id", "2", "title", "Inside C#", "price", "79"),
				Doc(FieldAttributes.INDEX, "id", "3", "title", "Essential .NET", "price", "44"));
		}

		/// <summary>
		/// Values come in result order, best first; a result with no stored value under that name
		/// adds null.
		/// </summary>
		static string[] Values(SearchResults results, string name)
		{
			ArrayList values = new ArrayList();
			foreach (SearchResult result in results)
			{
				values.Add(result[name]);
			}
			return (string[])values.ToArray(typeof(string));
		}

		static string Ids(SearchResults results)
		{
			return String.Join(" ", Values(results, "id"));
		}

		[Fact]
		public void EachQueryForm_FindsItsDocuments()
		{
			using (SearchEngine engine = NewBooks(ProgramTests.NewFolder()))
			{
				// "C#" is read as the single term c, held once by books 1 and 2; both score the
				// same, so the order of the index decides.
				Assert.Equal("1 2", Ids(engine.ExecuteSearch("C#", "title")));
				Assert.Equal("3", Ids(engine.ExecuteSearch("title:essential", "price")));
				Assert.Equal("1", Ids(engine.ExecuteSearch("PROG*", "title")));
				// The clause names price, which overrides the default title. The range is compared
				// as text: "39" falls below "40", while "44" and "79" lie within it, both ends
				// included.
				Assert.Equal("2 3", Ids(engine.ExecuteSearch("price:[40 TO 79]", "title")));
				// Any clause matches; the document that holds its term twice comes first, scored 1.
				SearchResults results = engine.ExecuteSearch("inside programming", "title");
				Assert.Equal("1 2", Ids(results));
				// Each term is held by one of three live books, so it weighs 1 + ln(3/2) ≈ 1.405.
				// Book 1 scores 2.81 and book 2 scores 1.405; divided by the best, they give 1 and
				// 0.5.
				Assert.Equal(new string[] { "1", "0.5" }, Values(results, "ResultScore"));
				// An empty query yields no terms, so nothing scores above zero; a default field
				// that no document has finds nothing either.
				Assert.Equal(0, engine.ExecuteSearch("", "title").Count);
				Assert.Equal(0, engine.ExecuteSearch("inside", "nosuch").Count);
			}
		}

		[Fact]
		public void Deletions_LastAcrossEngines_TillUndeletedOrOptimizedAway()
		{
			string folder = ProgramTests.NewFolder();
			using (SearchEngine engine = NewBooks(folder))
			{
				Assert.False(engine.HasDeletions());
				Assert.Equal(1, engine.Delete("id", "2"));
				// A book that is already deleted is not counted again.
				Assert.Equal(0, engine.Delete("id", "2"));
				Assert.True(engine.HasDeletions());
				Assert.Equal(2, engine.Count);
				Assert.Equal("1", Ids(engine.ExecuteSearch("C#", "title")));
			}
			using (SearchEngine engine = new SearchEngine(folder))
			{
				// The deletion made by the first engine is still in the folder, so the reopened
				// index counts two.
				Assert.Equal(2, engine.Count);
				engine.UndeleteAll();
				Assert.Equal("1 2", Ids(engine.ExecuteSearch("C#", "title")));
			}
			using (SearchEngine engine = new SearchEngine(folder))
			{
				// The undeletion lasted too, so all three books are back.
				Assert.Equal(3, engine.Count);
				engine.Delete("id", "1");
				engine.OptimizeIndex();
				// Optimizing dropped book 1 for good, so there is nothing left to bring back.
				engine.UndeleteAll();
				Assert.Equal(2, engine.Count);
				Assert.False(engine.HasDeletions());
			}
		}

		[Fact]
		public void GetFieldNames_GivesEachNameOnce()
		{
			using (SearchEngine engine = NewBooks(ProgramTests.NewFolder()))
			{
				// Names come in order of first use, and a name that repeats in a later book is not
				// given again.
				Assert.Equal(new string[] { "id", "title", "price" }, engine.GetFieldNames());
			}
		}

		[Fact]
		public void IndexExists_OnlyOnceAnIndexIsMade()
		{
			string folder = Path.Combine(ProgramTests.NewFolder(), "index");
			Assert.False(SearchEngine.IndexExists(folder));
			// A folder that was never made is not an index, whether it is given as a path or as a
			// FileInfo.
			Assert.False(SearchEngine.IndexExists(new FileInfo(folder)));
			new SearchEngine(folder, true).Dispose();
			Assert.True(SearchEngine.IndexExists(folder));
			Assert.True(SearchEngine.IndexExists(new FileInfo(folder)));
		}

		[Fact]
		public void Document_GivesNullWhereNothingIsThere()
		{
			SearchDocument document = new SearchDocument();
			// An empty document gives null, not empty arrays.
			Assert.Null(document.Fields);
			Assert.Null(document.FieldNames);
			document.AddField(new DocumentField("a", "1", FieldAttributes.STORE));
			Assert.Null(document.GetFields("b"));
			Assert.Null(document.GetValues("b"));
			Assert.Null(document.GetField("b"));
			Assert.Null(document["b"]);
		}

		[Fact]
		public void RemoveField_RemovesTheFirst_RemoveFields_RemovesAll()
		{
			SearchDocument document = Doc(FieldAttributes.STORE, "a", "1", "b", "x", "a", "2", "a", "3");
			document.RemoveField("a");
			// Removing the first "a" (value "1") leaves "2" and "3", so the first value is now
			// "2".
			Assert.Equal(new string[] { "2", "3" }, document.GetValues("a"));
			Assert.Equal("2", document["a"]);
			document.RemoveFields("a");
			Assert.Null(document.GetFields("a"));
			Assert.Equal(new string[] { "b" }, document.FieldNames);
		}

		[Fact]
		public void Attributes_DecideWhatIsStoredAndWhatIsSearched_AlsoWhenAddedBack()
		{
			SearchDocument document = Doc(FieldAttributes.INDEX, "id", "1");
			document.AddField(new DocumentField("secret", "hidden words", FieldAttributes.Searchable | FieldAttributes.Hidden));
			document.AddField(new DocumentField("note", "stored words", FieldAttributes.STORE));
			using (SearchEngine engine = NewIndex(ProgramTests.NewFolder(), document))
			{
				// STORE keeps the note but does not index it, so no search finds its words.
				Assert.Equal(0, engine.ExecuteSearch("stored", "note").Count);
				foreach (SearchResult result in engine.ExecuteSearch("hidden", "secret"))
				{
					// The secret field is indexed but Hidden, so it matches yet never comes back.
					Assert.Null(result["secret"]);
					Assert.Equal("stored words", result["note"]);
					engine.Add(result.Document);
				}
				// The copy brings id back as INDEX and the note as STORE, and it lacks the secret.
				// Both books therefore answer id 1, while the note stays unsearchable.
				Assert.Equal("1 1", Ids(engine.ExecuteSearch("1", "id")));
				Assert.Equal(0, engine.ExecuteSearch("stored", "note").Count);
			}
		}

		[Fact]
		public void Highlighting_MarksTheQueryTerms_WholeOrInTheBestPieces()
		{
			using (SearchEngine engine = NewIndex(ProgramTests.NewFolder(),
				Doc(FieldAttributes.INDEX, "title", "Inside C#", "text", "Inside and outside, inside out"),
				Doc(FieldAttributes.INDEX, "title", "Inside story", "text", "Inside one. Some filler words here. Inside, inside two. Inside three."),
				Doc(FieldAttributes.INDEX, "title", "Inside nothing", "text", "No such word here")))
			{
				SearchResults results = engine.ExecuteSearch("inside", "title");
				// With no settings every highlight is null. All three titles hold "inside" once,
				// so their scores are equal and they keep index order.
				Assert.Equal(new string[3], Values(results, "ResultHighlight"));
				// The title was searched and the text is marked; a text without the term stays as it is.
				results.HighlightingSettings = new HighlightingSettings("text", "<", ">");
				Assert.Equal(new string[] { "<Inside> and outside, <inside> out",
					"<Inside> one. Some filler words here. <Inside>, <inside> two. <Inside> three.",
					"No such word here" }, Values(results, "ResultHighlight"));
				// At most 2 pieces of about 20 characters that hold the term, the most matches first, in text order.
				results.HighlightingSettings = new HighlightingSettings("text", "<", ">", 2, 20);
				// In the first text, the piece from 0 would reach past 20 at "inside" (ending at
				// 26), so it is cut at 20; that gives [0,20) and [20,30) with one match each. The
				// second text gives pieces with 1, 0, 2 and 1 matches: the empty one goes, then
				// the later of the two single-match pieces is dropped. The third text has no
				// match, so no piece is kept and the join gives "".
				Assert.Equal(new string[] { "<Inside> and outside,...<inside> out", "<Inside> one. Some...<Inside>, <inside> two.", "" },
					Values(results, "ResultHighlight"));
			}
		}
	}
}
