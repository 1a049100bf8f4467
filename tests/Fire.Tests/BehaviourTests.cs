/*
 * Exercises the model types directly and drives FireUI through its named controls. Results are
 * checked on disk, in the registry and in the rename list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dranovan.Fire;
using Microsoft.Win32;
using Xunit;

namespace Fire.Tests
{
	/// <summary>The parsing, limits, branches and error paths that the features rest on.</summary>
	public class BehaviourTests : FireTestBase
	{
		[Fact]
		public void RegexReplacement_RegistryStringKeepsSemicolonsAndRejectsBadInput()
		{
			// The stored form is the pattern's length, ';', the pattern, then the replacement:
			// "3;" + "a;b" + "x". The count is what lets a ';' inside the pattern survive.
			RegexReplacement rr = new RegexReplacement("a;b", "x");
			Assert.Equal("3;a;bx", rr.ToRegistryString());
			RegexReplacement back = new RegexReplacement(rr.ToRegistryString());
			Assert.Equal("a;b", back.Regex);
			Assert.Equal("x", back.Replace);
			// A preset comes back from its stored form as Custom, not as its preset type.
			Assert.Equal(RegexType.Custom, new RegexReplacement(new RegexReplacement(RegexType.Capitalize).ToRegistryString()).Type);

			// Each of these leaves both parts empty: no string, no separator, an empty count, a
			// non-numeric count, and a count of 9 for two characters.
			foreach (string bad in new[] { null, "abc", ";abc", "x;abc", "9;ab" })
			{
				RegexReplacement r = new RegexReplacement(bad);
				Assert.Equal("", r.Regex);
				Assert.Equal("", r.Replace);
			}
		}

		[Fact]
		public void RootNode_ParsesIndexAndPathAtFirstSemicolon()
		{
			// Only the first ';' splits the text; later ones stay in the path.
			RootNode node = new RootNode("3;C:\\Music;Rock");
			Assert.Equal(3, node.ImageIndex);
			Assert.Equal("C:\\Music;Rock", node.FolderPath);
			Assert.Equal("3;C:\\Music;Rock", node.ToString());

			// A non-numeric index becomes 0 but the path is kept. Text with no ';' gives an empty
			// path, and a negative index is raised to 0.
			node = new RootNode("x;C:\\Music");
			Assert.Equal(0, node.ImageIndex);
			Assert.Equal("C:\\Music", node.FolderPath);
			node = new RootNode("C:\\Music");
			Assert.Equal("", node.FolderPath);
			Assert.Equal(0, new RootNode(-5, "p").ImageIndex);
		}

		[Fact]
		public void FileRenamer_PresetsAndAPatternThatDoesNotParse()
		{
			Assert.Equal("The Band's Song.Mp3", FileRenamer.ApplyRegex(new RegexReplacement(RegexType.Capitalize), "the BAND's song.mp3"));
			Assert.Equal("a b.mp3", FileRenamer.ApplyRegex(new RegexReplacement(RegexType.LowerCase), "A B.MP3"));
			Assert.Equal("Band - 01 - Song.mp3", FileRenamer.ApplyRegex(
				new RegexReplacement(@"^(?<track>[0-9]{1,2}) - (?<artist>[a-zA-Z ]+) - (?<title>[a-zA-Z ]+)\.(?<ext>[a-z0-9]+)$",
					"${artist} - ${track} - ${title}.${ext}"), "01 - Band - Song.mp3"));
			// '(' does not parse as a pattern, so the name comes back unchanged instead of raising
			// an exception.
			Assert.Equal("a(b.mp3", FileRenamer.ApplyRegex(new RegexReplacement("(", "x"), "a(b.mp3"));
		}

		[Fact]
		public void FolderTraversal_WalksRootFirstAndRestartsAtRoot()
		{
			DirectoryInfo leaf = Directory.CreateDirectory(Path.Combine(Dir, "a/b"));
			FolderTraversal traversal = new FolderTraversal(leaf);
			// The walk begins at the file system root "/" and steps down to the leaf. Once it is
			// done, Next is null while Root still gives "/".
			Assert.Equal("/", traversal.Next.FullName);
			DirectoryInfo last = null;
			while (traversal.HasNext)
				last = traversal.Next;
			Assert.Equal(leaf.FullName, last.FullName);
			Assert.Null(traversal.Next);
			Assert.Equal("/", traversal.Root.FullName);

			// A folder that does not exist gives nothing to walk.
			Assert.False(new FolderTraversal(new DirectoryInfo(Path.Combine(Dir, "missing"))).HasNext);
		}

		[Fact]
		public void RenameList_StopsAddingFolderFilesOnceItHoldsAThousand()
		{
			// With 1001 files, the first add passes a thousand at once, and the second add then
			// adds nothing.
			for (int i = 0; i < 1001; i++)
				MakeFile("big/f" + i + ".txt");
			MakeFile("more/g.txt");
			AddRootFolder(Path.Combine(Dir, "big"));
			AddRootFolder(Path.Combine(Dir, "more"));
			FireUI ui = Open();
			TreeView tree = Find<TreeView>(ui, "folderTreeView");

			tree.SelectedNode = TopNode(ui, "big");
			ClickMenu(ui, "addFolderFilesMenuItem");
			Assert.Equal(1001, RenameList(ui).Items.Count);		// the cap is checked on entry only
			tree.SelectedNode = TopNode(ui, "more");
			ClickMenu(ui, "addFolderFilesMenuItem");
			Assert.Equal(1001, RenameList(ui).Items.Count);
		}

		[Fact]
		public void Rename_OntoANameThatExists_ReportsAndLeavesBothFiles()
		{
			string x = MakeFile("x.txt", "x");
			string y = MakeFile("y.txt", "y");
			FireUI ui = Open(x);
			Click(ui, "showRegexPanelButton");
			// Replacing '^x' with 'y' turns x.txt into y.txt, a name that is already taken.
			Find<TextBox>(ui, "regexTextBox").Text = "^x";
			Find<TextBox>(ui, "replaceTextBox").Text = "y";
			Click(ui, "addCustomRegexButton");

			Assert.NotNull(WithDialog(() => Click(ui, "renameButton")));
			Assert.Equal("x", File.ReadAllText(x));
			Assert.Equal("y", File.ReadAllText(y));
			Assert.Equal("x.txt", RenameList(ui).Items[0].SubItems[1].Text);
		}

		[Fact]
		public void FilenameToId3_NameThatDoesNotFitTheFormatIsLeftAlone()
		{
			string mp3 = MakeMp3("Song.mp3");
			using (TagLib.File f = TagLib.File.Create(mp3))
			{
				// A known ID3v1 title shows whether anything was written; "Song.mp3" has none of
				// the ' - ' parts the format asks for.
				f.GetTag(TagLib.TagTypes.Id3v1, true).Title = "Kept";
				f.Save();
			}
			FireUI ui = Open(mp3);
			SelectOnly(ui, "Song.mp3");
			Click(ui, "editID3TagButton");
			Find<ComboBox>(ui, "filenameFormatsComboBox").Text = "<track> - <artist> - <title>.<ext>";
			Click(ui, "filenameToID3Button");

			using (TagLib.File f = TagLib.File.Create(mp3))
				Assert.Equal("Kept", f.GetTag(TagLib.TagTypes.Id3v1).Title);
		}

		[Fact]
		public void FireProperties_BadStoredValuesFallBackAndRemovedRulesStayRemoved()
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Dranovan Systems\\Fire");
			// Each stored value is one the loader cannot use, so the asserts below expect the
			// defaults instead.
			key.SetValue("Window Size", "wide");
			key.SetValue("Window Position", "-8,-8");
			key.SetValue("Color scheme", "blue");
			key.SetValue("Regex Panel expanded", "true");
			key.Close();
			FireProperties props = new FireProperties();
			props.AddRegex(new RegexReplacement("a", "b"));
			props.AddRegex(new RegexReplacement("c", "d"));
			props.SavePredefinedRegexs();
			// No save follows this removal, yet the reloaded list no longer holds the rule.
			props.RemoveRegex("'a' -> 'b'");

			props = new FireProperties();
			props.Load();
			Assert.Equal(new Size(FireProperties.WINDOW_WIDTH, FireProperties.WINDOW_HEIGHT), props.WindowSize);
			Assert.Equal(Point.Empty, props.WindowPosition);
			Assert.Equal(ColorScheme.Default, props.TreeColorScheme);
			Assert.False(props.RegexPanelExpanded);
			Assert.Equal(new[] { "'c' -> 'd'" }, props.PredefinedRegexList.Cast<object>().Select(r => r.ToString()));
			Assert.Equal(-1, props.FilenameFormatIndex);
		}

		[Fact]
		public void FireProperties_EntryRemovedBeforeTheLastLeavesEachOtherOnceInSavedOrder()
		{
			FireProperties props = new FireProperties();
			props.Load();
			// Eleven rules give r0 through r10, so expecting r1 to r10 after r0 is removed checks
			// that the two-digit entry comes back after the one-digit ones.
			for (int i = 0; i < 11; i++)
				props.AddRegex(new RegexReplacement("r" + i, "x"));
			props.AddRootNode(new RootNode(16, "/a"));
			props.AddRootNode(new RootNode(16, "/b"));
			props.AddFilenameFormat("<artist>.<ext>", false);
			props.AddFilenameFormat("<title>.<ext>", false);
			props.SavePropertiesUIProperties();
			// Each removal comes between two saves, and the second save must neither leave the
			// removed entry behind nor write any other entry twice.
			props.RemoveRegex("'r0' -> 'x'");
			props.RemoveRootNode("/a");
			props.RemoveFilenameFormat("<artist>.<ext>");
			props.SavePropertiesUIProperties();

			props = new FireProperties();
			props.Load();
			Assert.Equal(Enumerable.Range(1, 10).Select(i => "'r" + i + "' -> 'x'"), props.PredefinedRegexList.Cast<object>().Select(r => r.ToString()));
			Assert.Equal(new[] { "/b" }, props.RootNodes.Cast<RootNode>().Select(n => n.FolderPath));
			Assert.Equal(new[] { "<title>.<ext>" }, props.FilenameFormatsList.Cast<string>());
		}
	}
}
