/*
 * Runs each sample program as its own mono process in a new temporary folder, captures what it
 * writes to standard output and checks that output. NewFolder gives every run a clean working
 * directory. Run starts the program there, requires exit code 0 and returns the text.
 * AssertPrinted then checks that the expected pieces appear in order. Facts that run several
 * programs in the same folder rely on the index files an earlier run leaves behind, so the order
 * of calls inside each fact matters.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ZalvaVo.Tests
{
	/// <summary>
	/// Runs each built program under Mono in a new folder, and reads what it printed.
	/// </summary>
	public class ProgramTests
	{
		internal static string NewFolder()
		{
			// The "N" format writes the Guid as 32 hex digits with no hyphens, so each call gets a
			// distinct folder name; nothing here deletes these folders afterwards.
			string folder = Path.Combine(Path.GetTempPath(), "zalvavo-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			return folder;
		}

		static string Run(string folder, string program, string arguments = "")
		{
			// The program .exe files are looked up in the same directory the test assembly runs
			// from.
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			// The program path is quoted so spaces in the directory survive argument splitting;
			// any arguments follow after one space, unquoted.
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, program + ".exe") + "\" " + arguments);
			// Relative paths the programs use, such as dataStore, resolve inside the fresh folder;
			// the IndexExists fact checks this by expecting Path.Combine(folder, "dataStore") in
			// the output.
			info.WorkingDirectory = folder;
			// Redirecting standard output and setting EnvironmentVariables only take effect when
			// the shell is not used to start the process.
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			// stubs/ first on PATH, as README starts UninstForm.
			info.EnvironmentVariables["PATH"] = Path.GetFullPath(Path.Combine(bin, "../../../../stubs")) + ":" + info.EnvironmentVariables["PATH"];
			// The stubs directory sits four levels above the binaries and is joined to the old
			// PATH with ':', the separator on Unix-like systems.
			using (Process process = Process.Start(info))
			{
				// Reading all output before waiting matters: waiting first could block forever if
				// the program fills the pipe buffer and stalls on its next write.
				string output = process.StandardOutput.ReadToEnd();
				process.WaitForExit();
				// A non-zero exit code fails the test before any output is checked.
				Assert.Equal(0, process.ExitCode);
				return output;
			}
		}

		/// <summary>Each piece stands in the output, in this order.</summary>
		static void AssertPrinted(string output, params string[] pieces)
		{
			// at moves past each match, so pieces must appear in the given order without
			// overlapping. For example, with output "ab ab" and pieces "ab","ab", the first match
			// is at 0, at becomes 2, and the second match is at 3. No pieces always passes.
			int at = 0;
			foreach (string piece in pieces)
			{
				int found = output.IndexOf(piece, at, StringComparison.Ordinal);
				Assert.True(found >= 0, "not printed in order: " + piece + "\nin:\n" + output);
				at = found + piece.Length;
			}
		}

		/// <summary>
		/// The string ends with "Ok", so it can close the expected output of a row.
		/// </summary>
		const string AllBooks = "  1 Applied Microsoft .NET Framework Programming\n  2 Programming Microsoft Visual Basic .NET\n"
			+ "  3 Programming C#\n  4 Inside C#\n  5 Essential .NET\nOk";
		/// <summary>
		/// The string starts mid-line at "are: 3", so it can follow a prefix such as " Total
		/// documents in index ". Books 2 and 4 are absent from it.
		/// </summary>
		const string ThreeBooks = "are: 3\n Total retrieved documents are: 3\n  1 Applied Microsoft .NET Framework Programming\n"
			+ "  3 Programming C#\n  5 Essential .NET\n";

		/// <summary>
		/// Each row gives the program name and then the pieces expected in order; text between the
		/// pieces is not checked.
		/// </summary>
		[Theory]
		[InlineData("CreateDocumentSample", "CreateDocument Sample\nOk\n")]
		[InlineData("PrintDocumentSample", "\tid:\t1\n\ttitle:\tApplied Microsoft .NET Framework Programming\n",
			"\tprice:\t49\n\tcategory:\tComputers\n\tcategory:\tInternet\n", "\tcategory:\tMicrosoft Development\n\tmagic:\t1\nOk")]
		[InlineData("PrintDocument2Sample", "\tid:\t1\n\ttitle:\tApplied Microsoft .NET Framework Programming\n",
			"\tprice:\t49\n\tcategory:\tComputers\n\tcategory:\tInternet\n", "\tcategory:\tMicrosoft Development\n\tmagic:\t1\nOk")]
		[InlineData("RemoveDocumentFieldSample", "name are: 5\n", "\t0:Computers\n", "\t4:Microsoft Development\n",
			"after:\n\ttotal fields with 'category' name are: 4\n", "\t0:Internet\n", "\t3:Microsoft Development\nOk")]
		[InlineData("PrintDocumentInfoSample", "\ttotal fields are:15\n\tunique field names:11\n", "\t  id\n\t  title\n", "\t  category\n\t  magic\nOk")]
		[InlineData("PrintDocumentValues2Sample", "'id' :1\n\t0 : 1\n", "'category' :5\n\t0 : Computers\n", "\t4 : Microsoft Development\n Total value(s) for field 'magic' :1\n\t0 : 1\nOk")]
		[InlineData("PrintDocumentValuesSample", "'category' :5\n\t0 : Computers\n\t1 : Internet\n", "\t4 : Microsoft Development\nOk")]
		[InlineData("UpdateDocumentSample", "before:\n Total value(s) for field 'price' :1\n\t0:49\n", "after:\n Total value(s) for field 'price' :1\n\t0:98\nOk")]
		[InlineData("RemoveDocumentFieldsSample", "name are: 5\n", "after:\n\ttotal fields with 'category' name are: 0\n", "\tNo value(s) for field 'category'\nOk")]
		[InlineData("IndexDocumentsSample", " Total documents in index are: 5\nOk")]
		[InlineData("RetrieveDocumentsSample", " Total documents are: 5\n Total retrieved documents are: 5\n" + AllBooks)]
		[InlineData("SearchSample", "Search for: .NET\n1 :1 Applied Microsoft .NET Framework Programming\n1 :2 Programming Microsoft Visual Basic .NET\n1 :5 Essential .NET\n\n",
			"Search for: C#\n1 :3 Programming C#\n1 :4 Inside C#\n\n", "Search for: author:Balena\n1 :2 Programming Microsoft Visual Basic .NET\n\n",
			"Search for: price:[49 TO 79]\n1 :1 Applied Microsoft .NET Framework Programming\n1 :2 Programming Microsoft Visual Basic .NET\n1 :4 Inside C#\n\nOk")]
		[InlineData("DeleteDocumentsSample", "are: 5\n Total retrieved documents are: 5\n", "Delete 2 documents\n Total documents in index " + ThreeBooks + "Ok")]
		[InlineData("UndeleteDocumentsSample", "are: 5\n", "Delete 2 documents\n Total documents in index " + ThreeBooks,
			"Undelete all\n Total documents in index are: 5\n Total retrieved documents are: 5\n" + AllBooks)]
		[InlineData("PrintResultsSample", "0 1 :1 Applied Microsoft .NET Framework Programming\n1 1 :2 Programming Microsoft Visual Basic .NET\n2 1 :5 Essential .NET\nOk")]
		[InlineData("PrintResults2Sample", "0 1 :1 Applied Microsoft .NET Framework Programming\n1 1 :2 Programming Microsoft Visual Basic .NET\n2 1 :5 Essential .NET\nOk")]
		[InlineData("HighlightWholeText",
			"0 1\ntitle: Applied Microsoft .NET Framework Programming\nhighlight: How the [Microsoft] common language runtime loads, runs and manages code, for programmers who build on the .NET Framework.\n\n",
			"1 1\ntitle: Programming Microsoft Visual Basic .NET\nhighlight: Visual Basic .NET [programming] from the language basics to Windows Forms and ADO.NET data access.\n\n",
			"title: Programming C#\nhighlight: A [programming] guide to the C# language and the .NET Framework classes.\n\nOk")]
		[InlineData("HighlightFragments", "Sample: HighlightFragments\n", "highlight: How the [Microsoft] common language\n\n",
			"highlight: Visual Basic .NET [programming] from the\n\n", "title: Programming C#\nhighlight: A [programming] guide to the C# language\n\nOk")]
		[InlineData("SourceTextProviderSample",
			"highlight: Applied [Microsoft] .NET Framework [Programming] How the [Microsoft] common language runtime loads, runs and manages code, for programmers who build on the .NET Framework.\n",
			"highlight: [Programming] [Microsoft] Visual Basic .NET Visual Basic .NET [programming] from",
			"highlight: [Programming] C# A [programming] guide to the C# language and the .NET Framework classes.\n\nOk")]
		public void ProgramPrints(string program, params string[] pieces)
		{
			// Each row gets its own folder, so no row sees an index left behind by another row.
			AssertPrinted(Run(NewFolder(), program), pieces);
		}

		[Fact]
		public void IndexExistsSample_SeesTheIndexOnlyOnceAProgramMadeIt()
		{
			// The same folder is reused across runs so the check can tell the state before and
			// after IndexDocumentsSample writes dataStore.
			string folder = NewFolder();
			AssertPrinted(Run(folder, "IndexExistsSample"), " Index doesn't exist in : " + Path.Combine(folder, "dataStore") + "\nOk");
			Run(folder, "IndexDocumentsSample");
			AssertPrinted(Run(folder, "IndexExistsSample"), " Index exists in : " + Path.Combine(folder, "dataStore") + "\nOk");
			// A second fresh folder shows that CreateNewIndexSample alone is enough to make the
			// index exist.
			folder = NewFolder();
			Run(folder, "CreateNewIndexSample");
			AssertPrinted(Run(folder, "IndexExistsSample"), " Index exists in : ");
		}

		[Fact]
		public void CreateNewIndexSample_LeavesAnEmptyIndex()
		{
			string folder = NewFolder();
			Run(folder, "IndexDocumentsSample");
			// The folder already holds a five-document index, so an empty result afterwards shows
			// the old index was replaced rather than kept.
			AssertPrinted(Run(folder, "CreateNewIndexSample"), "Create new index in " + Path.Combine(folder, "dataStore") + "\nOk");
			AssertPrinted(Run(folder, "RetrieveDocumentsSample"), " Total documents are: 0\n Total retrieved documents are: 0\nOk");
		}

		[Fact]
		public void DeleteDocumentsSample_RunTwice_DeletesNothingTheSecondTime()
		{
			string folder = NewFolder();
			Run(folder, "DeleteDocumentsSample");
			// On the second run the folder already holds the three books left by the first run, so
			// both the before and after listings show three books.
			AssertPrinted(Run(folder, "DeleteDocumentsSample"), " Total documents in index " + ThreeBooks, "Delete 2 documents\n Total documents in index " + ThreeBooks);
		}

		[Fact]
		public void UpdateIndexSample_DoublesThePricesAtEachRun()
		{
			string folder = NewFolder();
			// Each run doubles every price and saves it: 49 becomes 98 on the first run and 196 on
			// the second, as the next assertion expects.
			AssertPrinted(Run(folder, "UpdateIndexSample"), "Price before\n   1 49\n   2 59\n   3 39\n   4 79\n   5 44\n",
				"Price after\n   1 98\n   2 118\n   3 78\n   4 158\n   5 88\nOk");
			AssertPrinted(Run(folder, "UpdateIndexSample"), "Price after\n   1 196\n   2 236\n   3 156\n   4 316\n   5 176\nOk");
		}

		[Fact]
		public void UninstForm_OpensItsAddressInTheBrowser()
		{
			// The whole output is compared exactly, not piece by piece; the line comes from the
			// stub found first on PATH.
			Assert.Equal("IExplore.exe opened http://localhost/feedback\n", Run(NewFolder(), "UninstForm", "http://localhost/feedback"));
		}

		[Fact]
		public void UninstForm_WithNoAddress_DoesNothing()
		{
			// With no argument the program must print nothing and still exit with 0.
			Assert.Equal("", Run(NewFolder(), "UninstForm"));
		}
	}
}
