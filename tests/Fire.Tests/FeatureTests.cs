/*
 * Tests that drive the Fire main window the way a user would, one feature per test. Each test uses
 * the base class's fresh work folder Dir and its emptied settings, creates files, and calls Open
 * to build and show a FireUI with optional start paths. It then works controls that Find looks up
 * by name, or private menu items and handlers that it reaches by reflection. Checks are made
 * against the rename list's output names, files on disk, and settings reloaded through
 * FireProperties. Settings such as root folders and filename formats are saved before Open, so
 * that the new window builds from them.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AxWMPLib;
using Dranovan.Fire;
using Dranovan.Utils;
using Xunit;

namespace Fire.Tests
{
	/// <summary>One short test for each feature, driven through the main window as a user would.</summary>
	public class FeatureTests : FireTestBase
	{
		[Fact]
		public void Start_ShowsTreePresetRulesAndEmptyList()
		{
			FireUI ui = Open();

			// The first top-level node is Desktop, and its last child is My Computer.
			TreeNode desktop = Find<TreeView>(ui, "folderTreeView").Nodes[0];
			Assert.Equal("Desktop", desktop.Text);
			Assert.Equal("My Computer", desktop.Nodes[desktop.Nodes.Count - 1].Text);
			ComboBox recent = Find<ComboBox>(ui, "existingRegexComboBox");
			// With the settings key deleted by the base constructor, the recent-rule box still
			// offers preset rules.
			Assert.Contains("Capitalize", recent.Items.Cast<string>());
			Assert.Contains("'_' -> ' '", recent.Items.Cast<string>());
			Assert.Empty(RenameList(ui).Items);
		}

		[Fact]
		public void Browse_ListsFilesLoadsSubfoldersAndRefreshes()
		{
			MakeFile("a.txt");
			MakeFile("sub/b.txt");
			// The root folder is stored before Open so that TopNode can find it in the tree that
			// Open builds.
			AddRootFolder(Dir);
			FireUI ui = Open();
			TreeNode node = TopNode(ui, Path.GetFileName(Dir));

			// Selecting the node fills the file pane with files only: sub is left out there and
			// appears only as a child node once the node is expanded.
			Find<TreeView>(ui, "folderTreeView").SelectedNode = node;
			ListView files = Find<ListView>(ui, "filesListView");
			Assert.Equal(new[] { "a.txt" }, files.Items.Cast<ListViewItem>().Select(i => i.Text));
			node.Expand();
			Assert.Equal("sub", node.Nodes[0].Text);

			// c.txt is created after the listing, so it shows only after the refresh menu item
			// runs.
			MakeFile("c.txt");
			ClickMenu(ui, "refreshNodeMenuItem");
			Assert.Equal(new[] { "a.txt", "c.txt" }, files.Items.Cast<ListViewItem>().Select(i => i.Text));
		}

		[Fact]
		public void AddFiles_FromPaneFolderRecursivelyAndStartPaths_NoDuplicates()
		{
			string a = MakeFile("a.txt");
			MakeFile("b.txt");
			MakeFile("sub/c.txt");
			MakeFile("given/d.txt");
			MakeFile("given/deep/e.txt");
			AddRootFolder(Dir);
			// Four paths are passed but only three entries result: the repeated a.txt counts once,
			// and the folder adds given/d.txt and also given/deep/e.txt.
			FireUI ui = Open(a, a, Path.Combine(Dir, "given"));		// a folder is found under My Computer
			Assert.Equal(new[] { "a.txt", "d.txt", "e.txt" }, Outputs(ui));

			Find<TreeView>(ui, "folderTreeView").SelectedNode = TopNode(ui, Path.GetFileName(Dir));
			ListView files = Find<ListView>(ui, "filesListView");
			// Selecting b.txt in the file pane decides what addToRenameListMenuItem adds.
			files.Items.Cast<ListViewItem>().First(i => i.Text == "b.txt").Selected = true;
			ClickMenu(ui, "addToRenameListMenuItem");
			Assert.Equal(new[] { "a.txt", "b.txt", "d.txt", "e.txt" }, Outputs(ui));

			// Adding the folder's files offers a.txt and b.txt, which are both already listed, and
			// skips sub/c.txt, so the count stays 4.
			ClickMenu(ui, "addFolderFilesMenuItem");
			Assert.Equal(4, RenameList(ui).Items.Count);
			// Adding recursively brings in sub/c.txt only, and the expected list places it between
			// b.txt and d.txt.
			ClickMenu(ui, "addRecusivelyMenuItem");
			Assert.Equal(new[] { "a.txt", "b.txt", "c.txt", "d.txt", "e.txt" }, Outputs(ui));
		}

		[Fact]
		public void Rules_CustomPresetMoveAndRemove_ChangeOutputsInOrder()
		{
			FireUI ui = Open(MakeFile("a_b.mp3"));
			Click(ui, "showRegexPanelButton");
			// The rule turns a_b.mp3 into "a b.mp3"; rules added later apply to the result of
			// earlier ones.
			AddCustomRule(ui, "_", " ");
			Assert.Equal("a b.mp3", Outputs(ui)[0]);
			// The Uppercase preset, applied after the first rule, changes the extension too: "A
			// B.MP3".
			Find<ComboBox>(ui, "existingRegexComboBox").SelectedItem = "Uppercase";
			Click(ui, "addExistingRegexButton");
			Assert.Equal("A B.MP3", Outputs(ui)[0]);
			// B->c runs after Uppercase, so "A B.MP3" becomes "A c.MP3".
			AddCustomRule(ui, "B", "c");
			Assert.Equal("A c.MP3", Outputs(ui)[0]);

			ListBox rules = Find<ListBox>(ui, "regexListBox");
			Click(ui, "moveUpButton");		// B->c before Uppercase: no B left to replace
			Assert.Equal("A B.MP3", Outputs(ui)[0]);
			Click(ui, "moveDownButton");
			Assert.Equal("A c.MP3", Outputs(ui)[0]);
			// Removing Uppercase leaves "_"->" " then B->c, and "a b.mp3" has no capital B, so the
			// output is "a b.mp3".
			rules.SelectedItem = "Uppercase";
			Click(ui, "removeRegexButton");
			Assert.Equal("a b.mp3", Outputs(ui)[0]);
		}

		[Fact]
		public void Rename_RenamesCheckedCopiesAndRemovesFromList()
		{
			string x = MakeFile("x_1.txt", "one");
			string y = MakeFile("y_2.txt", "two");
			FireUI ui = Open(x, y);
			Click(ui, "showRegexPanelButton");
			AddCustomRule(ui, "_", "-");
			// Only checked entries are renamed, so the unchecked y_2.txt is left alone here.
			RenameList(ui).Items[1].Checked = false;

			Click(ui, "renameButton");
			Assert.False(File.Exists(x));
			// The file keeps its content "one" under the new name.
			Assert.Equal("one", File.ReadAllText(Path.Combine(Dir, "x-1.txt")));
			Assert.True(File.Exists(y));
			Assert.False(File.Exists(Path.Combine(Dir, "y-2.txt")));

			RenameList(ui).Items[1].Checked = true;
			// In copy mode y_2.txt stays on disk and y-2.txt gets the same text; with
			// removeRenamedFilesCheckBox set, y's entry leaves the list while x's entry stays.
			Find<CheckBox>(ui, "copyCheckBox").Checked = true;
			Find<CheckBox>(ui, "removeRenamedFilesCheckBox").Checked = true;
			Click(ui, "renameButton");
			Assert.True(File.Exists(y));
			Assert.Equal("two", File.ReadAllText(Path.Combine(Dir, "y-2.txt")));
			Assert.Equal(new[] { "x-1.txt" }, Outputs(ui));
		}

		[Fact]
		public void List_RemoveClearMp3sResetAndChecks()
		{
			FireUI ui = Open(MakeFile("a_1.txt"), MakeFile("b_2.mp3"), MakeFile("c_3.mp3"), MakeFile("d_4.txt"));
			ListView list = RenameList(ui);
			Click(ui, "showRegexPanelButton");
			AddCustomRule(ui, "_", " ");

			SelectOnly(ui, "a_1.txt");
			Click(ui, "removeSelectedButton");
			Assert.Equal(new[] { "b 2.mp3", "c 3.mp3", "d 4.txt" }, Outputs(ui));
			// Only the .mp3 entries are kept, along with their rule-applied outputs.
			ClickMenu(ui, "removeAllExceptMP3sMenuItem");
			Assert.Equal(new[] { "b 2.mp3", "c 3.mp3" }, Outputs(ui));
			// Resetting brings the outputs back to the input names even though the "_" rule is
			// still listed.
			ClickMenu(ui, "resetAllFilenamesMenuItem");
			Assert.Equal(new[] { "b_2.mp3", "c_3.mp3" }, Outputs(ui));
			Click(ui, "renameButton");		// reset names leave the files as they are
			Assert.True(File.Exists(Path.Combine(Dir, "b_2.mp3")));

			// All entries start checked, so the first click unchecks them all and the button then
			// reads "Check All".
			Click(ui, "checkAllButton");
			Assert.Empty(list.CheckedItems);
			Assert.Equal("Check All", Find<Button>(ui, "checkAllButton").Text);
			Click(ui, "checkAllButton");
			Assert.Equal(2, list.CheckedItems.Count);
			// c_3.mp3 is at index 1 after the removals, and the check menu items act on the
			// selected entries.
			SelectOnly(ui, "c_3.mp3");
			ClickMenu(ui, "uncheckMenuItem");
			Assert.False(list.Items[1].Checked);
			ClickMenu(ui, "checkMenuItem");
			Assert.True(list.Items[1].Checked);

			// Clearing empties both the rename list and the rule list.
			Click(ui, "clearRenameListButton");
			Assert.Empty(list.Items);
			Assert.Empty(Find<ListBox>(ui, "regexListBox").Items);
		}

		[Fact]
		public void Id3_EditSaveFilenameToId3Id3ToFilenameAndRemove()
		{
			// The MP3 has no tags, so every value checked below comes from the test's own actions.
			string mp3 = MakeMp3("01 - Band - Song.mp3");
			FireUI ui = Open(mp3);
			SelectOnly(ui, "01 - Band - Song.mp3");
			Click(ui, "editID3TagButton");

			// Matched against "01 - Band - Song.mp3", this format gives track 1, artist Band and
			// title Song.
			Find<ComboBox>(ui, "filenameFormatsComboBox").Text = "<track> - <artist> - <title>.<ext>";
			// The ID3v1 tag is written to disk at once, so reading the file right afterwards shows
			// the values.
			Click(ui, "filenameToID3Button");
			// Each TagLib read is disposed before the window works on the file again.
			using (TagLib.File f = TagLib.File.Create(mp3))
			{
				TagLib.Tag v1 = f.GetTag(TagLib.TagTypes.Id3v1);
				Assert.Equal(1u, v1.Track);
				Assert.Equal("Band", v1.FirstPerformer);
				Assert.Equal("Song", v1.Title);
			}
			Assert.Equal("Song", Find<TextBox>(ui, "v1TitleTextBox").Text);

			// The album typed into v1 reaches v2 through the copy, and saveButton writes both
			// tags.
			Find<TextBox>(ui, "v1AlbumTextBox").Text = "Album";
			Click(ui, "copyToID3v2Button");
			Assert.Equal("Band", Find<TextBox>(ui, "v2ArtistTextBox").Text);
			Click(ui, "saveButton");
			using (TagLib.File f = TagLib.File.Create(mp3))
			{
				Assert.Equal("Album", f.GetTag(TagLib.TagTypes.Id3v1).Album);
				Assert.Equal("Album", f.GetTag(TagLib.TagTypes.Id3v2).Album);
			}

			// The format is filled from the tags, giving "Band - Album - Song.mp3"; only the
			// list's output name is checked.
			Find<ComboBox>(ui, "filenameFormatsComboBox").Text = "<artist> - <album> - <title>.<ext>";
			Click(ui, "id3ToFilenameButton");
			Assert.Equal("Band - Album - Song.mp3", Outputs(ui)[0]);

			// The actions menu's Popup handler normally runs when the menu opens, so it is called
			// directly to build the menu items.
			MenuItem actions = Field<MenuItem>(ui, "actionsMenuItem");
			typeof(FireUI).GetMethod("actionsMenuItem_Popup", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(ui, new object[] { actions, EventArgs.Empty });
			Assert.Equal("Copy from ID3v2", actions.MenuItems[0].Text);
			Assert.True(actions.MenuItems[0].Enabled);
			Assert.False(Field<MenuItem>(ui, "pasteMenuItem").Enabled);		// nothing on the clipboard

			// Removing tags leaves the file with no tag type on disk at all.
			ClickMenu(ui, "removeID3TagsMenuItem");
			using (TagLib.File f = TagLib.File.Create(mp3))
				Assert.Equal(TagLib.TagTypes.None, f.TagTypesOnDisk);
		}

		[Fact]
		public void Preview_ShowsPictureAndHandsMp3ToPlayer()
		{
			// p.png is 40x30 and w.png is 6000x1000, so only w.png is more than twice as wide as
			// it is tall.
			string png = Path.Combine(Dir, "p.png");
			using (Bitmap b = new Bitmap(40, 30))
				b.Save(png, ImageFormat.Png);
			string wide = Path.Combine(Dir, "w.png");
			using (Bitmap b = new Bitmap(6000, 1000))
				b.Save(wide, ImageFormat.Png);
			string mp3 = MakeMp3("s.mp3");
			FireUI ui = Open(png, wide, mp3, MakeFile("t.txt"));
			PictureBox viewer = Find<PictureBox>(ui, "pictureViewer");
			AxWindowsMediaPlayer player = Find<AxWindowsMediaPlayer>(ui, "mediaPlayer");

			SelectOnly(ui, "w.png");		// a large picture still loading when another is chosen is not shown
			SelectOnly(ui, "p.png");		// the viewer starts shut and opens for it
			Assert.True(WaitFor(() => viewer.Image != null));
			// For two seconds the image shown must never be wider than twice its height, which
			// means w.png never replaces p.png.
			Assert.False(WaitFor(() => viewer.Image.Width > 2 * viewer.Image.Height, 2));
			Assert.Equal(186, Find<Panel>(ui, "pictureViewerPanel").Height);
			// The picture is scaled to the viewer: on its tighter side it meets the viewer's size
			// within one pixel, and neither side spills over.
			Assert.InRange(Math.Max(viewer.Image.Width - viewer.Width, viewer.Image.Height - viewer.Height), -1, 0);
			SelectOnly(ui, "s.mp3");
			// An MP3 gives the player its full path as URL and its file name as text.
			Assert.Equal(mp3, player.URL);
			Assert.Equal("s.mp3", player.Text);
			SelectOnly(ui, "t.txt");
			// Selecting a file that is not media clears the player's URL to an empty string.
			Assert.Equal("", player.URL);
		}

		[Fact]
		public void Properties_SavedRootRuleAndFormatLoadBackAndShow()
		{
			string root = Directory.CreateDirectory(Path.Combine(Dir, "root")).FullName;
			// The two formats are saved before Open so that both the dialog and the window start
			// with them.
			FireProperties props = new FireProperties();
			props.Load();
			props.AddFilenameFormat("<title>.<ext>", false);
			props.AddFilenameFormat("<track>.<ext>", false);
			props.SavePropertiesUIProperties();
			FireUI ui = Open();

			// WithDialog runs these steps from a timer while the modal Properties dialog is open.
			Form dialog = WithDialog(() => ClickMenu(ui, "optionsPropertiesMenuItem"), d =>
			{
				// Adding Dir and removing it again leaves root as the only root node.
				Find<TextBox>(d, "addRootNodeTextBox").Text = Dir;
				Click(d, "addRootNodeButton");
				Click(d, "removeRootNodeButton");
				Find<TextBox>(d, "addRootNodeTextBox").Text = root;
				Click(d, "addRootNodeButton");
				Assert.Equal(root, Find<ComboBox>(d, "rootNodesComboBox").Text);
				Find<TextBox>(d, "regexTextBox").Text = "x+";
				Find<TextBox>(d, "replacementTextBox").Text = "y";
				Find<TextBox>(d, "filenameFormatsTextBox").Text = "<artist>.<ext>";
				Click(d, "addFilenameFormatsButton");
				Find<ComboBox>(d, "filenameFormatsComboBox").SelectedItem = "<title>.<ext>";
				Click(d, "removeFilenameFormatButton");
				Click(d, "saveButton");
			});
			Assert.IsType<PropertiesUI>(dialog);

			// A fresh FireProperties that loads from storage shows what the dialog saved.
			props = new FireProperties();
			props.Load();
			Assert.Equal(new[] { root }, props.RootNodes.Cast<RootNode>().Select(n => n.FolderPath));
			Assert.Contains("'x+' -> 'y'", props.PredefinedRegexList.Cast<object>().Select(r => r.ToString()));
			// The removed format drops out, the kept one stays first, and the new one is added
			// after it.
			Assert.Equal(new[] { "<track>.<ext>", "<artist>.<ext>" }, props.FilenameFormatsList.Cast<string>());
			// The window's tree and rule box pick up the saved settings without a restart.
			Assert.Equal("root", TopNode(ui, "root").Text);
			Assert.Contains("'x+' -> 'y'", Find<ComboBox>(ui, "existingRegexComboBox").Items.Cast<string>());

			Assert.Contains("<artist>.<ext>", Find<ComboBox>(ui, "filenameFormatsComboBox").Items.Cast<string>());
			Assert.DoesNotContain("<title>.<ext>", Find<ComboBox>(ui, "filenameFormatsComboBox").Items.Cast<string>());
			// The chosen format is stored on exit, and a newly opened window selects it again.
			Find<ComboBox>(ui, "filenameFormatsComboBox").SelectedItem = "<track>.<ext>";
			ClickMenu(ui, "fileExitMenuItem");
			Assert.Equal("<track>.<ext>", Find<ComboBox>(Open(), "filenameFormatsComboBox").Text);
		}

		[Fact]
		public void Shortcuts_DesktopShortcutIsCreatedAndRemoved()
		{
			FireUI ui = Open();
			// HOME belongs to the tests, so this Desktop path is their own.
			string lnk = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Fire.lnk");

			ClickMenu(ui, "desktopShortcutMenuItem");
			Assert.True(Field<MenuItem>(ui, "desktopShortcutMenuItem").Checked);
			// The test checks the link file's first byte and looks for the assembly path among its
			// bytes, read as text.
			byte[] bytes = File.ReadAllBytes(lnk);
			Assert.Equal(0x4C, bytes[0]);
			Assert.Contains(typeof(FireUI).Assembly.Location, Encoding.Default.GetString(bytes));

			// A second click toggles the shortcut off: the file is deleted and the menu item is
			// unchecked.
			ClickMenu(ui, "desktopShortcutMenuItem");
			Assert.False(File.Exists(lnk));
			Assert.False(Field<MenuItem>(ui, "desktopShortcutMenuItem").Checked);
		}

		[Fact]
		public void SendTo_PathsWrittenByASecondStartAreAdded()
		{
			// The window is already open when the list is written, the way a second start would
			// leave it.
			FireUI ui = Open();
			string a = MakeFile("a.txt");
			string list = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Fire\\sendto.txt";
			IOUtil.Mkdir(list);
			File.WriteAllLines(list, new[] { a });

			// A message with this number, passed straight to the private WndProc, makes the window
			// read the list file.
			Message m = Message.Create(ui.Handle, 29489, IntPtr.Zero, IntPtr.Zero);
			typeof(FireUI).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(ui, new object[] { m });
			// The listed path is added to the rename list, and the file is deleted after it is
			// read.
			Assert.Equal(new[] { "a.txt" }, Outputs(ui));
			Assert.False(File.Exists(list));
		}

		[Fact]
		public void HelpAndAbout_Open()
		{
			FireUI ui = Open();
			Form help = WithDialog(() => Click(ui, "fileHelpButton"));
			Assert.IsType<HelpDialog>(help);
			Assert.Contains("Recursively", Find<TextBox>(help, "helpTextBox").Text);
			help = WithDialog(() => ClickMenu(ui, "helpMenuItem"));
			Assert.Contains("Recursively", Find<TextBox>(help, "helpTextBox").Text);
			// The panel is shown first so that its help button can be clicked; the ID3 panel below
			// is opened for the same reason.
			Click(ui, "showRegexPanelButton");
			help = WithDialog(() => Click(ui, "regexHelpButton"));
			Assert.Contains("Capitalize", Find<TextBox>(help, "helpTextBox").Text);
			Field<Dranovan.ID3.ID3Control>(ui, "id3Control").ID3PanelVisible = true;
			help = WithDialog(() => Click(ui, "filenameToID3HelpButton"));
			Assert.Contains("<artist>", Find<TextBox>(help, "helpTextBox").Text);
			Assert.IsType<AboutForm>(WithDialog(() => ClickMenu(ui, "aboutMenuItem")));
		}

		[Fact]
		public void Layout_SizeAndPanelsComeBackAtNextStart()
		{
			FireUI ui = Open();
			Assert.True(Find<Panel>(ui, "mediaPlayerPanel").Height <= 1);		// starts shut
			// Size, location and panel states set here are saved on exit and checked after a new
			// Open.
			ui.Size = new Size(900, 650);
			ui.Location = new Point(30, 40);
			Click(ui, "showRegexPanelButton");
			Click(ui, "showMediaPlayerButton");
			// Hiding the navigation panel and then toggling its splitter shows it again.
			Click(ui, "hideNavigationPanelButton");
			Assert.False(Find<Panel>(ui, "navPanel").Visible);
			Field<CollapsibleSplitter>(ui, "navSplitter").ToggleSplitter();		// as a click on its grip does
			Assert.True(Find<Panel>(ui, "navPanel").Visible);
			ClickMenu(ui, "fileExitMenuItem");

			ui = Open();
			Assert.Equal(new Size(900, 650), ui.Size);
			Assert.Equal(new Point(30, 40), ui.Location);
			Assert.True(Find<Panel>(ui, "regexPanel").Visible);
			Assert.Equal(37, Find<Panel>(ui, "mediaPlayerPanel").Height);
		}

		/// <summary>
		/// Fills the custom rule boxes and adds the rule, which goes after the rules already
		/// listed, as the outputs in the Rules test show.
		/// </summary>
		private static void AddCustomRule(FireUI ui, string regex, string replacement)
		{
			Find<TextBox>(ui, "regexTextBox").Text = regex;
			Find<TextBox>(ui, "replaceTextBox").Text = replacement;
			Click(ui, "addCustomRegexButton");
		}
	}
}
