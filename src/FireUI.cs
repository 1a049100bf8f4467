/*
 * Builds the main window of a file renamer. The folder tree and file list on the left feed a
 * checked rename list. An ordered list of regular-expression replacements turns each input
 * filename into an output filename, and Rename moves or copies each checked file to that name.
 * m_filesMap (full path to RenameTag) keeps a file in the list at most once, m_regexMap backs the
 * rule order shown in regexListBox, and m_existingRegexMap backs the combo of saved rules. Folders
 * load lazily: a node whose only child is an untagged placeholder is filled by AddDirectories when
 * it is expanded or walked by FindNode. Main keeps one instance; a later launch writes its
 * arguments to sendto.txt and posts WMU_SENDTO, which WndProc hands to HandleSendTo.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Threading;
using Dranovan.Fire;
using Dranovan.Utils;
using Dranovan.ID3;
using Microsoft.Win32;

namespace Dranovan.Fire
{
	public partial class FireUI : System.Windows.Forms.Form
	{
		#region Constants

		/// <summary>
		/// Name of the shortcut file that the three shortcut menu handlers and Fire_Load test for,
		/// create and delete.
		/// </summary>
		private const string FIRE = "Fire";
		/// <summary>
		/// Must stay equal to the output column header text set in InitializeComponent, because
		/// OutputColumn finds the column by comparing header text.
		/// </summary>
		private const string OUTPUT_HEADER = "Output Filenames";
		/// <summary>
		/// Lowercase with its dot, so it can be compared with lowercased names and extensions; it
		/// is also the first entry of the media extension list.
		/// </summary>
		private const string MP3 = ".mp3";
		/// <summary>
		/// Tested once at the start of AddFilesToRenameList and of each AddRecursivelyToRenameList
		/// call, not per file. A call that starts at 999 items therefore still adds its whole
		/// batch.
		/// </summary>
		private const int MAX_RENAME_ITEMS = 1000;

		/// <summary>
		/// The check button's text holds its state: it names what the next click does, and
		/// checkAllButton_Click reads the text to decide whether to check or uncheck.
		/// </summary>
		private const string CHECK_ALL = "Check All";
		private const string CHECK_NONE = "Check None";

		/// <summary>
		/// Posted by a later launch to the running window after it has written its arguments;
		/// WndProc matches this number and calls HandleSendTo.
		/// </summary>
		private const uint WMU_SENDTO = 29489;	// anything from 0x400 to 0x7FFF

		#endregion

		#region Vars

		/// <summary>
		/// Persisted settings: window geometry, panel states, root folders, saved rules, filename
		/// formats and tree colour scheme. SaveProperties writes them back.
		/// </summary>
		private FireProperties m_properties = null;

		/// <summary>
		/// Full directory path to DirectoryTag for the Desktop, My Documents and configured root
		/// folders. ReadDirectory reuses a mapped tag so such a folder keeps its special icon
		/// wherever it appears. AddRootNodes skips paths already here, so repeated calls add no
		/// duplicate roots.
		/// </summary>
		private Hashtable m_mappedFoldersMap = null;
		/// <summary>
		/// Full path to RenameTag for every file in the rename list. It is the duplicate guard in
		/// AddFileToRenameList and the lookup for ID3-to-filename results, so any code that removes
		/// rows must also remove their entries here.
		/// </summary>
		private Hashtable m_filesMap = null;
		/// <summary>
		/// Rule text to RegexReplacement for the active rules. regexListBox holds only the text
		/// keys, and its order is the order in which the rules are applied.
		/// </summary>
		private Hashtable m_regexMap = null;
		/// <summary>
		/// Rule text to RegexReplacement for the "Existing Regex" combo. It starts with the three
		/// case rules, then the saved rules, then custom rules added in this run.
		/// </summary>
		private Hashtable m_existingRegexMap = null;
		/// <summary>
		/// Lowercase extensions with a dot, matched against the selected file's lowercased
		/// Extension to decide whether to load the file into the media player.
		/// </summary>
		private ArrayList m_mediaExtensions = null;
		/// <summary>
		/// Matched in the same way to decide whether the selected file is loaded into the picture
		/// viewer on a worker thread.
		/// </summary>
		private ArrayList m_imageExtensions = null;
		/// <summary>
		/// Usable width of the rename list at its last column layout; renameListView_Resize skips
		/// the layout when the width has not changed.
		/// </summary>
		private int m_renameListViewLastWidth = 0;

		/// <summary>
		/// Parent of the drive nodes. It has no Tag, so AddDirectories leaves it alone; the refresh
		/// handler rebuilds it through AddLogicalDrives, and every path lookup in FindNode starts
		/// from it.
		/// </summary>
		private TreeNode m_myComputerNode = null;
		/// <summary>
		/// Top node of the tree: the Desktop node when the desktop folder exists, otherwise My
		/// Computer. The refresh handler skips it.
		/// </summary>
		private TreeNode m_rootNode = null;

		private string m_assemblyLocation = null;
		/// <summary>
		/// Scaled preview owned by the form. It is disposed when another single row is selected and
		/// reattached when the viewer is reopened; it is null when nothing is previewed.
		/// </summary>
		private Bitmap m_currentImage = null;

		/// <summary>
		/// Help dialog sizes: each help handler passes its size in and reads it back, so a dialog
		/// reopens at the size it was last closed with.
		/// </summary>
		private Size helpRegexSize;
		private Size helpAddFilesSize;
		private Size helpFTISize;

		#endregion

		#region Controls

		private Dranovan.Utils.MenuExtender menuExtender;
		private System.Windows.Forms.MenuItem fileMenuItem;
		private System.Windows.Forms.MenuItem fileExitMenuItem;
		private System.Windows.Forms.MenuItem optionsMenuItem;
		private System.Windows.Forms.MenuItem actionsMenuItem;
		private System.Windows.Forms.MenuItem aboutMenuItem;
		private System.Windows.Forms.ListBox regexListBox;
		private System.Windows.Forms.TextBox regexTextBox;
		private System.Windows.Forms.TextBox replaceTextBox;
		private Dranovan.Utils.ImageButton moveUpButton;
		private Dranovan.Utils.ImageButton moveDownButton;
		private Dranovan.Utils.ImageButton removeRegexButton;
		private Dranovan.Utils.ImageButton hideRegexPanelButton;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ColumnHeader inputColumnHeader;
		private System.Windows.Forms.ColumnHeader outputColumnHeader;
		private System.Windows.Forms.Label regularExpressionsLabel;
		private System.Windows.Forms.Panel regexPanel;
		private System.Windows.Forms.Panel renameFilesPanel;
		private Dranovan.Utils.GradientPanel regexHeaderPanel;
		private System.Windows.Forms.TreeView folderTreeView;
		private System.Windows.Forms.ListView renameListView;
		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Panel navPanel;
		private System.Windows.Forms.Splitter folderFileSplitter;
		private System.Windows.Forms.ListView filesListView;
		private Dranovan.Utils.CollapsibleSplitter navSplitter;
		private System.Windows.Forms.ColumnHeader nameColumnHeader;
		private System.Windows.Forms.Panel renamePanel;
		private Dranovan.Utils.ImageButton removeRegexToCustomButton;
		private Dranovan.Utils.ImageButton addCustomRegexButton;
		private System.Windows.Forms.Label replaceLabel;
		private System.Windows.Forms.Label regexLabel;
		private System.Windows.Forms.Panel addRegexPanel;
		private System.Windows.Forms.Panel addCustomRegexPanel;
		private System.Windows.Forms.MenuItem addToRenameListMenuItem;
		private System.Windows.Forms.ContextMenu filesContextMenu;
		private Dranovan.Utils.ImageButton showRegexPanelButton;
		private System.Windows.Forms.Panel regexOrderButtonsPanel;
		private System.Windows.Forms.Panel renameButtonPanel;
		private System.Windows.Forms.Button renameButton;
		private System.Windows.Forms.ProgressBar renameProgressBar;
		private System.Windows.Forms.Button checkAllButton;
		private System.Windows.Forms.Button editID3TagButton;
		private System.Windows.Forms.Button clearRenameListButton;
		private System.Windows.Forms.CheckBox copyCheckBox;
		private System.Windows.Forms.ColumnHeader folderColumnHeader;
		private System.Windows.Forms.ContextMenu folderContextMenu;
		private System.Windows.Forms.ContextMenu renameContextMenu;
		private System.Windows.Forms.MenuItem editID3TagsMenuItem;
		private System.Windows.Forms.MenuItem addFolderFilesMenuItem;
		private System.Windows.Forms.MenuItem refreshNodeMenuItem;
		private System.Windows.Forms.MenuItem removeSelectedMenuItem;
		private System.Windows.Forms.MenuItem clearListMenuItem;
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.ImageList menuImageList;
		private System.Windows.Forms.MenuItem removeID3TagsMenuItem;
		private System.Windows.Forms.MenuItem addRecusivelyMenuItem;
		private Dranovan.Utils.ImageButton addExistingRegexButton;
		private System.Windows.Forms.Panel addExistingRegexPanel;
		private System.Windows.Forms.Label existingRegexLabel;
		private System.Windows.Forms.Panel spacerRegexPanel;
		private System.Windows.Forms.ComboBox existingRegexComboBox;
		private System.Windows.Forms.Panel id3ButtonsPanel;
		private System.Windows.Forms.MenuItem optionsPropertiesMenuItem;
		private System.Windows.Forms.Label spacerLabel3;
		private System.Windows.Forms.MenuItem checkMenuItem;
		private System.Windows.Forms.MenuItem uncheckMenuItem;
		private System.Windows.Forms.Panel addCustomRegexTabPanel;
		private System.Windows.Forms.Panel addCustomRegexButtonsPanel;
		private System.Windows.Forms.Panel addCustomRegexLabelPanel;
		private System.Windows.Forms.MenuItem dividerMenuItem2;
		private System.Windows.Forms.MenuItem dividerMenuItem1;
		private System.Windows.Forms.Button removeSelectedButton;
		private System.Windows.Forms.MenuItem selectAllMenuItem;
		private System.Windows.Forms.MenuItem resetAllFilenamesMenuItem;
		private System.Windows.Forms.MenuItem helpMenuItem;
		private System.Windows.Forms.MenuItem helpMenu;
		private System.Windows.Forms.CheckBox removeRenamedFilesCheckBox;
		private System.Windows.Forms.MenuItem separatorMenuItem;
		private AxWMPLib.AxWindowsMediaPlayer mediaPlayer;
		private Dranovan.Utils.GradientPanel mediaPlayerHeaderPanel;
		private System.Windows.Forms.Label mediaPlayerLabel;
		private Dranovan.Utils.ImageButton showMediaPlayerButton;
		private Dranovan.Utils.ImageButton hideMediaPlayerButton;
		private System.Windows.Forms.Panel mediaPlayerPanel;
		private System.Windows.Forms.ImageList folderIconImageList;
		private System.Windows.Forms.Panel id3ControlPanel;
		private Dranovan.ID3.ID3Control id3Control;
		private System.Windows.Forms.GroupBox id3ButtonsGroupBox;
		private Dranovan.Utils.ImageButton filenameToID3HelpButton;
		private System.Windows.Forms.Label spacerLabel4;
		private System.Windows.Forms.Button id3ToFilenameButton;
		private System.Windows.Forms.Label spacerLabel1;
		private System.Windows.Forms.Button filenameToID3Button;
		private System.Windows.Forms.Label spacerLabel6;
		private System.Windows.Forms.ComboBox filenameFormatsComboBox;
		private System.Windows.Forms.Label filenameFormatLabel;
		private System.Windows.Forms.MenuItem shortcutMenuItem;
		private System.Windows.Forms.MenuItem quickLaunchShortcutMenuItem;
		private System.Windows.Forms.MenuItem desktopShortcutMenuItem;
		private System.Windows.Forms.MenuItem sendToShortcutMenuItem;
		private System.Windows.Forms.MenuItem removeAllExceptMP3sMenuItem;
		private System.Windows.Forms.MenuItem separatorMenuItem1;
		private System.Windows.Forms.MenuItem pasteMenuItem;
		private Dranovan.Utils.GradientPanel folderHeaderPanel;
		private System.Windows.Forms.Label folderHeaderLabel;
		private Dranovan.Utils.GradientPanel filesHeaderPanel;
		private System.Windows.Forms.Label filesHeaderLabel;
		private Dranovan.Utils.GradientPanel renameHeaderPanel;
		private System.Windows.Forms.Label renameHeaderLabel;
		private System.Windows.Forms.Label folderHeaderImageLabel;
		private System.Windows.Forms.ImageList smallImageList;
		private System.Windows.Forms.Label mediaPlayerHeaderImageLabel;
		private System.Windows.Forms.Label filesHeaderImageLabel;
		private Dranovan.Utils.ImageButton hideNavigationPanelButton;
		private Dranovan.Utils.GradientPanel pictureGradientPanel;
		private System.Windows.Forms.Label pictureLabel;
		private System.Windows.Forms.Label label;
		private Dranovan.Utils.ImageButton showPictureViewerButton;
		private Dranovan.Utils.ImageButton hidePictureViewerButton;
		private System.Windows.Forms.Panel pictureViewerPanel;
		private System.Windows.Forms.PictureBox pictureViewer;
		private Dranovan.Utils.ImageButton regexHelpButton;
		private Dranovan.Utils.ImageButton fileHelpButton;
		private System.ComponentModel.IContainer components;

		#endregion

		#region Properties

		/// <summary>
		/// The parameterless constructor runs first, so the form is fully built before the
		/// command-line paths are added. Each path may be a file or a folder, as sorted out in
		/// AddFilesAndDirectories.
		/// </summary>
		public FireUI(string[] files)
			: this()
		{
			if (files != null && files.Length > 0)
			{
				AddFilesAndDirectories(files);
			}
		}

		/// <summary>
		/// Returns the index in the Columns collection, not the on-screen position, so reordering
		/// columns by dragging does not change it. If no header matches, the result is 0, the same
		/// as a match on the first column.
		/// </summary>
		public int OutputColumn
		{
			get
			{
				int col = 0;
				for (int i=0; i<renameListView.Columns.Count; i++)
				{
					if (renameListView.Columns[i].Text == OUTPUT_HEADER)
					{
						col = i;
						break;
					}
				}
				return col;
			}
		}

		/// <summary>
		/// Looked up once and cached. It is the target path written into the Quick Launch, Desktop
		/// and Send To shortcuts.
		/// </summary>
		protected string AssemblyLocation
		{
			get
			{
				if (m_assemblyLocation == null)
				{
                    m_assemblyLocation = GetType().Assembly.Location;
				}
				return m_assemblyLocation;
			}
		}
		#endregion

		#region Main

		/// <summary>
		/// Windows Forms, the clipboard, drag and drop, and the ActiveX media player all need a
		/// single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main(string[] args)
		{
			// The assembly path identifies the program to SingleInstance, so copies installed in
			// different places count as different programs.
			string assemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
			// When another instance is running, this launch brings it forward, hands over its
			// arguments if there are any, and exits without opening a window.
			if (SingleInstance.IsRunning(assemblyLocation))
			{
				IntPtr winHandle = SingleInstance.SwitchToCurrentInstance();
				if (args.Length > 0)
				{
					// HandleSendTo reads this same path, so the two must stay identical. Arguments
					// are written one per line.
					string file = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)+"\\Fire\\sendto.txt";
					IOUtil.Mkdir(file);
					// File.CreateText replaces any list still waiting in the file with this
					// launch's arguments.
					using (StreamWriter sw = File.CreateText(file))
					{
						foreach (string a in args)
							sw.WriteLine(a);
						sw.Close();
					}
					// The message is sent only after the using block has closed the file, so the
					// running instance reads a complete list.
					SingleInstance.SendMessageToWindow(winHandle, WMU_SENDTO);
				}
				return;
			}
			else
			{
				// Visual styles are enabled before any control is created, because controls made
				// earlier would not use them.
				Application.EnableVisualStyles();
				Application.DoEvents();
				// Blocks until the main form closes; the arguments reach the window through the
				// FireUI(string[]) constructor.
				Application.Run(new FireUI(args));
			}
		}

		#endregion

		#region Utils

		/// <summary>
		/// Copies the live layout into m_properties and persists it. The media player counts as
		/// expanded when its hide button is showing, because the two toggle handlers keep those
		/// states in step.
		/// </summary>
		public void SaveProperties()
		{
			m_properties.WindowPosition = this.Location;
			m_properties.WindowSize = this.Size;
			m_properties.FilenameFormatIndex = filenameFormatsComboBox.SelectedIndex;
			m_properties.MediaPlayerPanelExpanded = hideMediaPlayerButton.Visible;
			m_properties.ID3PanelExpanded = id3Control.ID3PanelVisible;
			m_properties.RegexPanelExpanded = regexPanel.Visible;
			m_properties.SaveRenamerUIProperties();
		}

		/// <summary>
		/// Saves the settings before anything is released, so they are read while the controls
		/// still exist. The ActiveX player is disposed explicitly alongside the components
		/// container.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			SaveProperties();
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (mediaPlayer != null)
				{
					mediaPlayer.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// Creates the controls and wires their events. Docked controls lay out by the order of
		/// their Controls.Add calls, so reordering those calls moves panels. Several controls share
		/// one handler: the Edit ID3 menu item and button, the show and hide buttons and the header
		/// of each collapsible panel, and the Remove button and menu item. checkAllButton starts as
		/// "Check None" because new rows are added checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FireUI));
			this.menuExtender = new Dranovan.Utils.MenuExtender(this.components);
			this.menuImageList = new System.Windows.Forms.ImageList(this.components);
			this.fileExitMenuItem = new System.Windows.Forms.MenuItem();
			this.aboutMenuItem = new System.Windows.Forms.MenuItem();
			this.editID3TagsMenuItem = new System.Windows.Forms.MenuItem();
			this.removeSelectedMenuItem = new System.Windows.Forms.MenuItem();
			this.clearListMenuItem = new System.Windows.Forms.MenuItem();
			this.addFolderFilesMenuItem = new System.Windows.Forms.MenuItem();
			this.refreshNodeMenuItem = new System.Windows.Forms.MenuItem();
			this.addToRenameListMenuItem = new System.Windows.Forms.MenuItem();
			this.removeID3TagsMenuItem = new System.Windows.Forms.MenuItem();
			this.dividerMenuItem2 = new System.Windows.Forms.MenuItem();
			this.addRecusivelyMenuItem = new System.Windows.Forms.MenuItem();
			this.optionsPropertiesMenuItem = new System.Windows.Forms.MenuItem();
			this.dividerMenuItem1 = new System.Windows.Forms.MenuItem();
			this.checkMenuItem = new System.Windows.Forms.MenuItem();
			this.uncheckMenuItem = new System.Windows.Forms.MenuItem();
			this.helpMenuItem = new System.Windows.Forms.MenuItem();
			this.separatorMenuItem = new System.Windows.Forms.MenuItem();
			this.selectAllMenuItem = new System.Windows.Forms.MenuItem();
			this.resetAllFilenamesMenuItem = new System.Windows.Forms.MenuItem();
			this.shortcutMenuItem = new System.Windows.Forms.MenuItem();
			this.quickLaunchShortcutMenuItem = new System.Windows.Forms.MenuItem();
			this.desktopShortcutMenuItem = new System.Windows.Forms.MenuItem();
			this.sendToShortcutMenuItem = new System.Windows.Forms.MenuItem();
			this.removeAllExceptMP3sMenuItem = new System.Windows.Forms.MenuItem();
			this.separatorMenuItem1 = new System.Windows.Forms.MenuItem();
			this.pasteMenuItem = new System.Windows.Forms.MenuItem();
			this.fileMenuItem = new System.Windows.Forms.MenuItem();
			this.actionsMenuItem = new System.Windows.Forms.MenuItem();
			this.optionsMenuItem = new System.Windows.Forms.MenuItem();
			this.helpMenu = new System.Windows.Forms.MenuItem();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.moveDownButton = new Dranovan.Utils.ImageButton();
			this.moveUpButton = new Dranovan.Utils.ImageButton();
			this.removeRegexButton = new Dranovan.Utils.ImageButton();
			this.replaceTextBox = new System.Windows.Forms.TextBox();
			this.replaceLabel = new System.Windows.Forms.Label();
			this.regexTextBox = new System.Windows.Forms.TextBox();
			this.regexLabel = new System.Windows.Forms.Label();
			this.regexListBox = new System.Windows.Forms.ListBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.removeRegexToCustomButton = new Dranovan.Utils.ImageButton();
			this.addCustomRegexButton = new Dranovan.Utils.ImageButton();
			this.hideRegexPanelButton = new Dranovan.Utils.ImageButton();
			this.showRegexPanelButton = new Dranovan.Utils.ImageButton();
			this.existingRegexComboBox = new System.Windows.Forms.ComboBox();
			this.addExistingRegexButton = new Dranovan.Utils.ImageButton();
			this.removeSelectedButton = new System.Windows.Forms.Button();
			this.removeRenamedFilesCheckBox = new System.Windows.Forms.CheckBox();
			this.copyCheckBox = new System.Windows.Forms.CheckBox();
			this.clearRenameListButton = new System.Windows.Forms.Button();
			this.editID3TagButton = new System.Windows.Forms.Button();
			this.renameButton = new System.Windows.Forms.Button();
			this.mediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
			this.showMediaPlayerButton = new Dranovan.Utils.ImageButton();
			this.hideMediaPlayerButton = new Dranovan.Utils.ImageButton();
			this.filenameToID3HelpButton = new Dranovan.Utils.ImageButton();
			this.id3ToFilenameButton = new System.Windows.Forms.Button();
			this.filenameToID3Button = new System.Windows.Forms.Button();
			this.filenameFormatsComboBox = new System.Windows.Forms.ComboBox();
			this.hideNavigationPanelButton = new Dranovan.Utils.ImageButton();
			this.showPictureViewerButton = new Dranovan.Utils.ImageButton();
			this.hidePictureViewerButton = new Dranovan.Utils.ImageButton();
			this.regexHelpButton = new Dranovan.Utils.ImageButton();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.renameListView = new System.Windows.Forms.ListView();
			this.outputColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.inputColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.folderColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.renameContextMenu = new System.Windows.Forms.ContextMenu();
			this.folderTreeView = new System.Windows.Forms.TreeView();
			this.folderContextMenu = new System.Windows.Forms.ContextMenu();
			this.folderIconImageList = new System.Windows.Forms.ImageList(this.components);
			this.renameFilesPanel = new System.Windows.Forms.Panel();
			this.renameHeaderPanel = new Dranovan.Utils.GradientPanel();
			this.renameHeaderLabel = new System.Windows.Forms.Label();
			this.renameButtonPanel = new System.Windows.Forms.Panel();
			this.checkAllButton = new System.Windows.Forms.Button();
			this.regexPanel = new System.Windows.Forms.Panel();
			this.regexOrderButtonsPanel = new System.Windows.Forms.Panel();
			this.addRegexPanel = new System.Windows.Forms.Panel();
			this.addCustomRegexPanel = new System.Windows.Forms.Panel();
			this.addCustomRegexTabPanel = new System.Windows.Forms.Panel();
			this.addCustomRegexButtonsPanel = new System.Windows.Forms.Panel();
			this.addCustomRegexLabelPanel = new System.Windows.Forms.Panel();
			this.spacerRegexPanel = new System.Windows.Forms.Panel();
			this.addExistingRegexPanel = new System.Windows.Forms.Panel();
			this.existingRegexLabel = new System.Windows.Forms.Label();
			this.regexHeaderPanel = new Dranovan.Utils.GradientPanel();
			this.regularExpressionsLabel = new System.Windows.Forms.Label();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.renamePanel = new System.Windows.Forms.Panel();
			this.id3ControlPanel = new System.Windows.Forms.Panel();
			this.id3ButtonsGroupBox = new System.Windows.Forms.GroupBox();
			this.id3ButtonsPanel = new System.Windows.Forms.Panel();
			this.spacerLabel4 = new System.Windows.Forms.Label();
			this.spacerLabel1 = new System.Windows.Forms.Label();
			this.spacerLabel6 = new System.Windows.Forms.Label();
			this.filenameFormatLabel = new System.Windows.Forms.Label();
			this.spacerLabel3 = new System.Windows.Forms.Label();
			this.id3Control = new Dranovan.ID3.ID3Control();
			this.navSplitter = new Dranovan.Utils.CollapsibleSplitter();
			this.navPanel = new System.Windows.Forms.Panel();
			this.filesListView = new System.Windows.Forms.ListView();
			this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.filesContextMenu = new System.Windows.Forms.ContextMenu();
			this.mediaPlayerHeaderPanel = new Dranovan.Utils.GradientPanel();
			this.mediaPlayerLabel = new System.Windows.Forms.Label();
			this.mediaPlayerHeaderImageLabel = new System.Windows.Forms.Label();
			this.smallImageList = new System.Windows.Forms.ImageList(this.components);
			this.filesHeaderPanel = new Dranovan.Utils.GradientPanel();
			this.filesHeaderLabel = new System.Windows.Forms.Label();
			this.filesHeaderImageLabel = new System.Windows.Forms.Label();
			this.mediaPlayerPanel = new System.Windows.Forms.Panel();
			this.folderFileSplitter = new System.Windows.Forms.Splitter();
			this.folderHeaderPanel = new Dranovan.Utils.GradientPanel();
			this.folderHeaderLabel = new System.Windows.Forms.Label();
			this.folderHeaderImageLabel = new System.Windows.Forms.Label();
			this.pictureGradientPanel = new Dranovan.Utils.GradientPanel();
			this.pictureLabel = new System.Windows.Forms.Label();
			this.label = new System.Windows.Forms.Label();
			this.pictureViewerPanel = new System.Windows.Forms.Panel();
			this.pictureViewer = new System.Windows.Forms.PictureBox();
			this.renameProgressBar = new System.Windows.Forms.ProgressBar();
			this.fileHelpButton = new Dranovan.Utils.ImageButton();
			((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).BeginInit();
			this.renameFilesPanel.SuspendLayout();
			this.renameHeaderPanel.SuspendLayout();
			this.renameButtonPanel.SuspendLayout();
			this.regexPanel.SuspendLayout();
			this.regexOrderButtonsPanel.SuspendLayout();
			this.addRegexPanel.SuspendLayout();
			this.addCustomRegexPanel.SuspendLayout();
			this.addCustomRegexTabPanel.SuspendLayout();
			this.addCustomRegexButtonsPanel.SuspendLayout();
			this.addCustomRegexLabelPanel.SuspendLayout();
			this.addExistingRegexPanel.SuspendLayout();
			this.regexHeaderPanel.SuspendLayout();
			this.mainPanel.SuspendLayout();
			this.renamePanel.SuspendLayout();
			this.id3ControlPanel.SuspendLayout();
			this.id3ButtonsGroupBox.SuspendLayout();
			this.id3ButtonsPanel.SuspendLayout();
			this.navPanel.SuspendLayout();
			this.mediaPlayerHeaderPanel.SuspendLayout();
			this.filesHeaderPanel.SuspendLayout();
			this.mediaPlayerPanel.SuspendLayout();
			this.folderHeaderPanel.SuspendLayout();
			this.pictureGradientPanel.SuspendLayout();
			this.pictureViewerPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuExtender
			// 
			this.menuExtender.Font = null;
			this.menuExtender.ImageList = this.menuImageList;
			this.menuExtender.SystemFont = true;
			// 
			// menuImageList
			// 
			this.menuImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.menuImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.menuImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("menuImageList.ImageStream")));
			this.menuImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// fileExitMenuItem
			// 
			this.menuExtender.SetImageIndex(this.fileExitMenuItem, -1);
			this.fileExitMenuItem.Index = 0;
			this.fileExitMenuItem.Text = "E&xit";
			this.fileExitMenuItem.Click += new System.EventHandler(this.fileExitMenuItem_Click);
			// 
			// aboutMenuItem
			// 
			this.menuExtender.SetExtEnable(this.aboutMenuItem, true);
			this.menuExtender.SetImageIndex(this.aboutMenuItem, 9);
			this.aboutMenuItem.Index = 2;
			this.aboutMenuItem.OwnerDraw = true;
			this.aboutMenuItem.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.aboutMenuItem.Text = "About";
			this.aboutMenuItem.Click += new System.EventHandler(this.aboutMenuItem_Click);
			// 
			// editID3TagsMenuItem
			// 
			this.menuExtender.SetExtEnable(this.editID3TagsMenuItem, true);
			this.menuExtender.SetImageIndex(this.editID3TagsMenuItem, 5);
			this.editID3TagsMenuItem.Index = 0;
			this.editID3TagsMenuItem.OwnerDraw = true;
			this.editID3TagsMenuItem.Text = "&Edit ID3 Tags";
			this.editID3TagsMenuItem.Click += new System.EventHandler(this.editID3TagButton_Click);
			// 
			// removeSelectedMenuItem
			// 
			this.menuExtender.SetExtEnable(this.removeSelectedMenuItem, true);
			this.menuExtender.SetImageIndex(this.removeSelectedMenuItem, 7);
			this.removeSelectedMenuItem.Index = 3;
			this.removeSelectedMenuItem.OwnerDraw = true;
			this.removeSelectedMenuItem.Text = "&Remove";
			this.removeSelectedMenuItem.Click += new System.EventHandler(this.removeSelectedButton_Click);
			// 
			// clearListMenuItem
			// 
			this.menuExtender.SetExtEnable(this.clearListMenuItem, true);
			this.menuExtender.SetImageIndex(this.clearListMenuItem, 0);
			this.clearListMenuItem.Index = 4;
			this.clearListMenuItem.OwnerDraw = true;
			this.clearListMenuItem.Text = "Clear &List";
			this.clearListMenuItem.Click += new System.EventHandler(this.clearRenameListButton_Click);
			// 
			// addFolderFilesMenuItem
			// 
			this.menuExtender.SetExtEnable(this.addFolderFilesMenuItem, true);
			this.menuExtender.SetImageIndex(this.addFolderFilesMenuItem, 2);
			this.addFolderFilesMenuItem.Index = 0;
			this.addFolderFilesMenuItem.OwnerDraw = true;
			this.addFolderFilesMenuItem.Text = "&Add files in this folder to rename list";
			this.addFolderFilesMenuItem.Click += new System.EventHandler(this.addFolderFilesMenuItem_Click);
			// 
			// refreshNodeMenuItem
			// 
			this.menuExtender.SetExtEnable(this.refreshNodeMenuItem, true);
			this.menuExtender.SetImageIndex(this.refreshNodeMenuItem, 1);
			this.refreshNodeMenuItem.Index = 2;
			this.refreshNodeMenuItem.OwnerDraw = true;
			this.refreshNodeMenuItem.Text = "&Refresh node";
			this.refreshNodeMenuItem.Click += new System.EventHandler(this.refreshNodeMenuItem_Click);
			// 
			// addToRenameListMenuItem
			// 
			this.menuExtender.SetExtEnable(this.addToRenameListMenuItem, true);
			this.menuExtender.SetImageIndex(this.addToRenameListMenuItem, 4);
			this.addToRenameListMenuItem.Index = 0;
			this.addToRenameListMenuItem.OwnerDraw = true;
			this.addToRenameListMenuItem.Text = "&Add selected files to rename list";
			this.addToRenameListMenuItem.Click += new System.EventHandler(this.addToRenameListMenuItem_Click);
			// 
			// removeID3TagsMenuItem
			// 
			this.menuExtender.SetExtEnable(this.removeID3TagsMenuItem, true);
			this.menuExtender.SetImageIndex(this.removeID3TagsMenuItem, 6);
			this.removeID3TagsMenuItem.Index = 1;
			this.removeID3TagsMenuItem.OwnerDraw = true;
			this.removeID3TagsMenuItem.Text = "Remove ID3 &Tags";
			this.removeID3TagsMenuItem.Click += new System.EventHandler(this.removeID3TagsMenuItem_Click);
			// 
			// dividerMenuItem2
			// 
			this.menuExtender.SetImageIndex(this.dividerMenuItem2, -1);
			this.dividerMenuItem2.Index = 2;
			this.dividerMenuItem2.Text = "-";
			// 
			// addRecusivelyMenuItem
			// 
			this.menuExtender.SetExtEnable(this.addRecusivelyMenuItem, true);
			this.menuExtender.SetImageIndex(this.addRecusivelyMenuItem, 3);
			this.addRecusivelyMenuItem.Index = 1;
			this.addRecusivelyMenuItem.OwnerDraw = true;
			this.addRecusivelyMenuItem.Text = "&Recursively add all files under this folder to rename list";
			this.addRecusivelyMenuItem.Click += new System.EventHandler(this.addRecusivelyMenuItem_Click);
			// 
			// optionsPropertiesMenuItem
			// 
			this.menuExtender.SetExtEnable(this.optionsPropertiesMenuItem, true);
			this.menuExtender.SetImageIndex(this.optionsPropertiesMenuItem, 8);
			this.optionsPropertiesMenuItem.Index = 0;
			this.optionsPropertiesMenuItem.OwnerDraw = true;
			this.optionsPropertiesMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.optionsPropertiesMenuItem.Text = "&Properties";
			this.optionsPropertiesMenuItem.Click += new System.EventHandler(this.optionsPropertiesMenuItem_Click);
			// 
			// dividerMenuItem1
			// 
			this.menuExtender.SetImageIndex(this.dividerMenuItem1, -1);
			this.dividerMenuItem1.Index = 7;
			this.dividerMenuItem1.Text = "-";
			// 
			// checkMenuItem
			// 
			this.menuExtender.SetExtEnable(this.checkMenuItem, true);
			this.menuExtender.SetImageIndex(this.checkMenuItem, 11);
			this.checkMenuItem.Index = 8;
			this.checkMenuItem.OwnerDraw = true;
			this.checkMenuItem.Text = "&Check Selected";
			this.checkMenuItem.Click += new System.EventHandler(this.checkedMenuItem_Click);
			// 
			// uncheckMenuItem
			// 
			this.menuExtender.SetExtEnable(this.uncheckMenuItem, true);
			this.menuExtender.SetImageIndex(this.uncheckMenuItem, 12);
			this.uncheckMenuItem.Index = 9;
			this.uncheckMenuItem.OwnerDraw = true;
			this.uncheckMenuItem.Text = "&Uncheck Selected";
			this.uncheckMenuItem.Click += new System.EventHandler(this.uncheckMenuItem_Click);
			// 
			// helpMenuItem
			// 
			this.menuExtender.SetExtEnable(this.helpMenuItem, true);
			this.menuExtender.SetImageIndex(this.helpMenuItem, 10);
			this.helpMenuItem.Index = 0;
			this.helpMenuItem.OwnerDraw = true;
			this.helpMenuItem.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.helpMenuItem.Text = "Help";
			this.helpMenuItem.Click += new System.EventHandler(this.fileHelpButton_Click);
			// 
			// separatorMenuItem
			// 
			this.menuExtender.SetImageIndex(this.separatorMenuItem, -1);
			this.separatorMenuItem.Index = 1;
			this.separatorMenuItem.Text = "-";
			// 
			// selectAllMenuItem
			// 
			this.menuExtender.SetExtEnable(this.selectAllMenuItem, true);
			this.menuExtender.SetImageIndex(this.selectAllMenuItem, 0);
			this.selectAllMenuItem.Index = 10;
			this.selectAllMenuItem.OwnerDraw = true;
			this.selectAllMenuItem.Text = "Select &All";
			this.selectAllMenuItem.Click += new System.EventHandler(this.selectAllMenuItem_Click);
			// 
			// resetAllFilenamesMenuItem
			// 
			this.menuExtender.SetExtEnable(this.resetAllFilenamesMenuItem, true);
			this.menuExtender.SetImageIndex(this.resetAllFilenamesMenuItem, 13);
			this.resetAllFilenamesMenuItem.Index = 6;
			this.resetAllFilenamesMenuItem.OwnerDraw = true;
			this.resetAllFilenamesMenuItem.Text = "Reset All &Filenames";
			this.resetAllFilenamesMenuItem.Click += new System.EventHandler(this.resetAllFilenamesMenuItem_Click);
			// 
			// shortcutMenuItem
			// 
			this.menuExtender.SetExtEnable(this.shortcutMenuItem, true);
			this.menuExtender.SetImageIndex(this.shortcutMenuItem, 18);
			this.shortcutMenuItem.Index = 1;
			this.shortcutMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.quickLaunchShortcutMenuItem,
																							 this.desktopShortcutMenuItem,
																							 this.sendToShortcutMenuItem});
			this.shortcutMenuItem.OwnerDraw = true;
			this.shortcutMenuItem.Text = "Shortcuts";
			// 
			// quickLaunchShortcutMenuItem
			// 
			this.menuExtender.SetImageIndex(this.quickLaunchShortcutMenuItem, -1);
			this.quickLaunchShortcutMenuItem.Index = 0;
			this.quickLaunchShortcutMenuItem.Text = "Quick Launch";
			this.quickLaunchShortcutMenuItem.Click += new System.EventHandler(this.quickLaunchShortcutMenuItem_Click);
			// 
			// desktopShortcutMenuItem
			// 
			this.menuExtender.SetImageIndex(this.desktopShortcutMenuItem, -1);
			this.desktopShortcutMenuItem.Index = 1;
			this.desktopShortcutMenuItem.Text = "Desktop";
			this.desktopShortcutMenuItem.Click += new System.EventHandler(this.desktopShortcutMenuItem_Click);
			// 
			// sendToShortcutMenuItem
			// 
			this.menuExtender.SetImageIndex(this.sendToShortcutMenuItem, -1);
			this.sendToShortcutMenuItem.Index = 2;
			this.sendToShortcutMenuItem.Text = "Send To";
			this.sendToShortcutMenuItem.Click += new System.EventHandler(this.sendToShortcutMenuItem_Click);
			// 
			// removeAllExceptMP3sMenuItem
			// 
			this.menuExtender.SetExtEnable(this.removeAllExceptMP3sMenuItem, true);
			this.menuExtender.SetImageIndex(this.removeAllExceptMP3sMenuItem, -1);
			this.removeAllExceptMP3sMenuItem.Index = 5;
			this.removeAllExceptMP3sMenuItem.OwnerDraw = true;
			this.removeAllExceptMP3sMenuItem.Text = "Remove All Except &MP3s";
			this.removeAllExceptMP3sMenuItem.Click += new System.EventHandler(this.removeAllExceptMP3sMenuItem_Click);
			// 
			// separatorMenuItem1
			// 
			this.menuExtender.SetImageIndex(this.separatorMenuItem1, -1);
			this.separatorMenuItem1.Index = 0;
			this.separatorMenuItem1.Text = "-";
			// 
			// pasteMenuItem
			// 
			this.menuExtender.SetExtEnable(this.pasteMenuItem, true);
			this.menuExtender.SetImageIndex(this.pasteMenuItem, 17);
			this.pasteMenuItem.Index = 1;
			this.pasteMenuItem.OwnerDraw = true;
			this.pasteMenuItem.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.pasteMenuItem.Text = "Paste Files";
			this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
			// 
			// fileMenuItem
			// 
			this.menuExtender.SetImageIndex(this.fileMenuItem, -1);
			this.fileMenuItem.Index = 0;
			this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.fileExitMenuItem});
			this.fileMenuItem.Text = "File";
			// 
			// actionsMenuItem
			// 
			this.menuExtender.SetImageIndex(this.actionsMenuItem, -1);
			this.actionsMenuItem.Index = 1;
			this.actionsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.separatorMenuItem1,
																							this.pasteMenuItem});
			this.actionsMenuItem.Text = "Actions";
			this.actionsMenuItem.Popup += new System.EventHandler(this.actionsMenuItem_Popup);
			// 
			// optionsMenuItem
			// 
			this.menuExtender.SetImageIndex(this.optionsMenuItem, -1);
			this.optionsMenuItem.Index = 2;
			this.optionsMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.optionsPropertiesMenuItem,
																							this.shortcutMenuItem});
			this.optionsMenuItem.Text = "Options";
			// 
			// helpMenu
			// 
			this.menuExtender.SetImageIndex(this.helpMenu, -1);
			this.helpMenu.Index = 3;
			this.helpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.helpMenuItem,
																					 this.separatorMenuItem,
																					 this.aboutMenuItem});
			this.helpMenu.Text = "Help";
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.fileMenuItem,
																					 this.actionsMenuItem,
																					 this.optionsMenuItem,
																					 this.helpMenu});
			// 
			// moveDownButton
			// 
			this.moveDownButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.moveDownButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.moveDownButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.moveDownButton.Location = new System.Drawing.Point(0, 23);
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.Size = new System.Drawing.Size(24, 23);
			this.moveDownButton.TabIndex = 1;
			this.toolTip.SetToolTip(this.moveDownButton, "Move the selected regular expression down one position");
			this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
			// 
			// moveUpButton
			// 
			this.moveUpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.moveUpButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.moveUpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.moveUpButton.Location = new System.Drawing.Point(0, 0);
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.Size = new System.Drawing.Size(24, 23);
			this.moveUpButton.TabIndex = 0;
			this.toolTip.SetToolTip(this.moveUpButton, "Move the selected regular expression up one position");
			this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
			// 
			// removeRegexButton
			// 
			this.removeRegexButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.removeRegexButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.removeRegexButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.removeRegexButton.Location = new System.Drawing.Point(0, 69);
			this.removeRegexButton.Name = "removeRegexButton";
			this.removeRegexButton.Size = new System.Drawing.Size(24, 23);
			this.removeRegexButton.TabIndex = 2;
			this.toolTip.SetToolTip(this.removeRegexButton, "Remove the selected regular expression");
			this.removeRegexButton.Click += new System.EventHandler(this.removeRegexButton_Click);
			// 
			// replaceTextBox
			// 
			this.replaceTextBox.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.replaceTextBox.Location = new System.Drawing.Point(0, 26);
			this.replaceTextBox.Name = "replaceTextBox";
			this.replaceTextBox.Size = new System.Drawing.Size(280, 20);
			this.replaceTextBox.TabIndex = 1;
			this.replaceTextBox.Text = "";
			this.replaceTextBox.Enter += new System.EventHandler(this.replaceTextBox_Enter);
			// 
			// replaceLabel
			// 
			this.replaceLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.replaceLabel.Location = new System.Drawing.Point(0, 26);
			this.replaceLabel.Name = "replaceLabel";
			this.replaceLabel.Size = new System.Drawing.Size(88, 22);
			this.replaceLabel.TabIndex = 3;
			this.replaceLabel.Text = "Replacement:";
			this.replaceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// regexTextBox
			// 
			this.regexTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.regexTextBox.Location = new System.Drawing.Point(0, 2);
			this.regexTextBox.Name = "regexTextBox";
			this.regexTextBox.Size = new System.Drawing.Size(280, 20);
			this.regexTextBox.TabIndex = 0;
			this.regexTextBox.Text = "";
			this.regexTextBox.Enter += new System.EventHandler(this.regexTextBox_Enter);
			// 
			// regexLabel
			// 
			this.regexLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.regexLabel.Location = new System.Drawing.Point(0, 0);
			this.regexLabel.Name = "regexLabel";
			this.regexLabel.Size = new System.Drawing.Size(88, 22);
			this.regexLabel.TabIndex = 1;
			this.regexLabel.Text = "Custom Regex:";
			this.regexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// regexListBox
			// 
			this.regexListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.regexListBox.HorizontalScrollbar = true;
			this.regexListBox.Location = new System.Drawing.Point(392, 0);
			this.regexListBox.Name = "regexListBox";
			this.regexListBox.Size = new System.Drawing.Size(276, 95);
			this.regexListBox.TabIndex = 1;
			// 
			// toolTip
			// 
			this.toolTip.ShowAlways = true;
			// 
			// removeRegexToCustomButton
			// 
			this.removeRegexToCustomButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.removeRegexToCustomButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.removeRegexToCustomButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.removeRegexToCustomButton.Location = new System.Drawing.Point(0, 22);
			this.removeRegexToCustomButton.Name = "removeRegexToCustomButton";
			this.removeRegexToCustomButton.Size = new System.Drawing.Size(24, 22);
			this.removeRegexToCustomButton.TabIndex = 3;
			this.toolTip.SetToolTip(this.removeRegexToCustomButton, "Remove the selected regulat expression and put it in the custom regex textboxes");
			this.removeRegexToCustomButton.Click += new System.EventHandler(this.removeRegexToCustomButton_Click);
			// 
			// addCustomRegexButton
			// 
			this.addCustomRegexButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addCustomRegexButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.addCustomRegexButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addCustomRegexButton.Location = new System.Drawing.Point(0, 0);
			this.addCustomRegexButton.Name = "addCustomRegexButton";
			this.addCustomRegexButton.Size = new System.Drawing.Size(24, 22);
			this.addCustomRegexButton.TabIndex = 2;
			this.toolTip.SetToolTip(this.addCustomRegexButton, "Add the custom regular expression to the list");
			this.addCustomRegexButton.Click += new System.EventHandler(this.addCustomRegexButton_Click);
			// 
			// hideRegexPanelButton
			// 
			this.hideRegexPanelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hideRegexPanelButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.hideRegexPanelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.hideRegexPanelButton.Location = new System.Drawing.Point(677, 0);
			this.hideRegexPanelButton.Name = "hideRegexPanelButton";
			this.hideRegexPanelButton.Size = new System.Drawing.Size(17, 14);
			this.hideRegexPanelButton.TabIndex = 2;
			this.toolTip.SetToolTip(this.hideRegexPanelButton, "Hide the Regular Expression Panel");
			this.hideRegexPanelButton.Click += new System.EventHandler(this.hideRegexPanelButton_Click);
			// 
			// showRegexPanelButton
			// 
			this.showRegexPanelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.showRegexPanelButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.showRegexPanelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.showRegexPanelButton.Location = new System.Drawing.Point(660, 0);
			this.showRegexPanelButton.Name = "showRegexPanelButton";
			this.showRegexPanelButton.Size = new System.Drawing.Size(17, 14);
			this.showRegexPanelButton.TabIndex = 1;
			this.toolTip.SetToolTip(this.showRegexPanelButton, "Show the Regular Expression Panel");
			this.showRegexPanelButton.Visible = false;
			this.showRegexPanelButton.Click += new System.EventHandler(this.hideRegexPanelButton_Click);
			// 
			// existingRegexComboBox
			// 
			this.existingRegexComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.existingRegexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.existingRegexComboBox.Location = new System.Drawing.Point(88, 4);
			this.existingRegexComboBox.Name = "existingRegexComboBox";
			this.existingRegexComboBox.Size = new System.Drawing.Size(280, 21);
			this.existingRegexComboBox.TabIndex = 0;
			this.toolTip.SetToolTip(this.existingRegexComboBox, "Recent regular expressions");
			this.existingRegexComboBox.SelectedIndexChanged += new System.EventHandler(this.existingRegexComboBox_SelectedIndexChanged);
			// 
			// addExistingRegexButton
			// 
			this.addExistingRegexButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addExistingRegexButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.addExistingRegexButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addExistingRegexButton.Location = new System.Drawing.Point(368, 4);
			this.addExistingRegexButton.Name = "addExistingRegexButton";
			this.addExistingRegexButton.Size = new System.Drawing.Size(24, 22);
			this.addExistingRegexButton.TabIndex = 1;
			this.toolTip.SetToolTip(this.addExistingRegexButton, "Add the selected recent regular expression to the list");
			this.addExistingRegexButton.Click += new System.EventHandler(this.addExistingRegexButton_Click);
			// 
			// removeSelectedButton
			// 
			this.removeSelectedButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.removeSelectedButton.Location = new System.Drawing.Point(88, 8);
			this.removeSelectedButton.Name = "removeSelectedButton";
			this.removeSelectedButton.TabIndex = 1;
			this.removeSelectedButton.Text = "Remove";
			this.toolTip.SetToolTip(this.removeSelectedButton, "Remove the selected files");
			this.removeSelectedButton.Click += new System.EventHandler(this.removeSelectedButton_Click);
			// 
			// removeRenamedFilesCheckBox
			// 
			this.removeRenamedFilesCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.removeRenamedFilesCheckBox.Location = new System.Drawing.Point(432, 20);
			this.removeRenamedFilesCheckBox.Name = "removeRenamedFilesCheckBox";
			this.removeRenamedFilesCheckBox.Size = new System.Drawing.Size(200, 16);
			this.removeRenamedFilesCheckBox.TabIndex = 6;
			this.removeRenamedFilesCheckBox.Text = "Remove files from list after renaming";
			this.toolTip.SetToolTip(this.removeRenamedFilesCheckBox, "Remove the renamed files from the list");
			// 
			// copyCheckBox
			// 
			this.copyCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.copyCheckBox.Location = new System.Drawing.Point(432, 4);
			this.copyCheckBox.Name = "copyCheckBox";
			this.copyCheckBox.Size = new System.Drawing.Size(200, 16);
			this.copyCheckBox.TabIndex = 5;
			this.copyCheckBox.Text = "Keep a copy of the original files";
			this.toolTip.SetToolTip(this.copyCheckBox, "Keep of copy of the original filenames");
			// 
			// clearRenameListButton
			// 
			this.clearRenameListButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.clearRenameListButton.Location = new System.Drawing.Point(168, 8);
			this.clearRenameListButton.Name = "clearRenameListButton";
			this.clearRenameListButton.TabIndex = 2;
			this.clearRenameListButton.Text = "&Clear List";
			this.toolTip.SetToolTip(this.clearRenameListButton, "Clear the list of files");
			this.clearRenameListButton.Click += new System.EventHandler(this.clearRenameListButton_Click);
			// 
			// editID3TagButton
			// 
			this.editID3TagButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.editID3TagButton.Location = new System.Drawing.Point(256, 8);
			this.editID3TagButton.Name = "editID3TagButton";
			this.editID3TagButton.TabIndex = 3;
			this.editID3TagButton.Text = "&Edit ID3";
			this.toolTip.SetToolTip(this.editID3TagButton, "Edit the ID3 tags of the selected files");
			this.editID3TagButton.Click += new System.EventHandler(this.editID3TagButton_Click);
			// 
			// renameButton
			// 
			this.renameButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.renameButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.renameButton.Location = new System.Drawing.Point(344, 8);
			this.renameButton.Name = "renameButton";
			this.renameButton.Size = new System.Drawing.Size(80, 23);
			this.renameButton.TabIndex = 4;
			this.renameButton.Text = "&Rename!";
			this.toolTip.SetToolTip(this.renameButton, "Rename the checked files");
			this.renameButton.Click += new System.EventHandler(this.renameButton_Click);
			// 
			// mediaPlayer
			// 
			this.mediaPlayer.ContainingControl = this;
			this.mediaPlayer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mediaPlayer.Enabled = true;
			this.mediaPlayer.Location = new System.Drawing.Point(0, 0);
			this.mediaPlayer.Name = "mediaPlayer";
			this.mediaPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mediaPlayer.OcxState")));
			this.mediaPlayer.Size = new System.Drawing.Size(248, 37);
			this.mediaPlayer.TabIndex = 1;
			this.toolTip.SetToolTip(this.mediaPlayer, "Play the selected file");
			// 
			// showMediaPlayerButton
			// 
			this.showMediaPlayerButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.showMediaPlayerButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.showMediaPlayerButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.showMediaPlayerButton.Location = new System.Drawing.Point(212, 0);
			this.showMediaPlayerButton.Name = "showMediaPlayerButton";
			this.showMediaPlayerButton.Size = new System.Drawing.Size(17, 14);
			this.showMediaPlayerButton.TabIndex = 1;
			this.toolTip.SetToolTip(this.showMediaPlayerButton, "Show the Media Player");
			this.showMediaPlayerButton.Visible = false;
			this.showMediaPlayerButton.Click += new System.EventHandler(this.hideMediaPlayerButton_Click);
			// 
			// hideMediaPlayerButton
			// 
			this.hideMediaPlayerButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hideMediaPlayerButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.hideMediaPlayerButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.hideMediaPlayerButton.Location = new System.Drawing.Point(229, 0);
			this.hideMediaPlayerButton.Name = "hideMediaPlayerButton";
			this.hideMediaPlayerButton.Size = new System.Drawing.Size(17, 14);
			this.hideMediaPlayerButton.TabIndex = 2;
			this.toolTip.SetToolTip(this.hideMediaPlayerButton, "Hide the Media Player");
			this.hideMediaPlayerButton.Click += new System.EventHandler(this.hideMediaPlayerButton_Click);
			// 
			// filenameToID3HelpButton
			// 
			this.filenameToID3HelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.filenameToID3HelpButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.filenameToID3HelpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.filenameToID3HelpButton.Location = new System.Drawing.Point(512, 0);
			this.filenameToID3HelpButton.Name = "filenameToID3HelpButton";
			this.filenameToID3HelpButton.Size = new System.Drawing.Size(24, 21);
			this.filenameToID3HelpButton.TabIndex = 22;
			this.toolTip.SetToolTip(this.filenameToID3HelpButton, "Click here for help about filename <-> ID3 conversion");
			this.filenameToID3HelpButton.Click += new System.EventHandler(this.filenameToID3HelpButton_Click);
			// 
			// id3ToFilenameButton
			// 
			this.id3ToFilenameButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.id3ToFilenameButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.id3ToFilenameButton.Location = new System.Drawing.Point(416, 0);
			this.id3ToFilenameButton.Name = "id3ToFilenameButton";
			this.id3ToFilenameButton.Size = new System.Drawing.Size(92, 21);
			this.id3ToFilenameButton.TabIndex = 21;
			this.id3ToFilenameButton.Text = "&ID3 to Filename";
			this.toolTip.SetToolTip(this.id3ToFilenameButton, "Convert the ID3 tags into a filename");
			this.id3ToFilenameButton.Click += new System.EventHandler(this.id3ToFilenameButton_Click);
			// 
			// filenameToID3Button
			// 
			this.filenameToID3Button.Cursor = System.Windows.Forms.Cursors.Hand;
			this.filenameToID3Button.Dock = System.Windows.Forms.DockStyle.Left;
			this.filenameToID3Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.filenameToID3Button.Location = new System.Drawing.Point(320, 0);
			this.filenameToID3Button.Name = "filenameToID3Button";
			this.filenameToID3Button.Size = new System.Drawing.Size(92, 21);
			this.filenameToID3Button.TabIndex = 20;
			this.filenameToID3Button.Text = "&Filename to ID3";
			this.toolTip.SetToolTip(this.filenameToID3Button, "Parse the filename into the ID3 fields");
			this.filenameToID3Button.Click += new System.EventHandler(this.filenameToID3Button_Click);
			// 
			// filenameFormatsComboBox
			// 
			this.filenameFormatsComboBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.filenameFormatsComboBox.Location = new System.Drawing.Point(100, 0);
			this.filenameFormatsComboBox.Name = "filenameFormatsComboBox";
			this.filenameFormatsComboBox.Size = new System.Drawing.Size(216, 21);
			this.filenameFormatsComboBox.Sorted = true;
			this.filenameFormatsComboBox.TabIndex = 19;
			this.toolTip.SetToolTip(this.filenameFormatsComboBox, "Enter the filename format");
			// 
			// hideNavigationPanelButton
			// 
			this.hideNavigationPanelButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.hideNavigationPanelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.hideNavigationPanelButton.Location = new System.Drawing.Point(229, 0);
			this.hideNavigationPanelButton.Name = "hideNavigationPanelButton";
			this.hideNavigationPanelButton.Size = new System.Drawing.Size(17, 14);
			this.hideNavigationPanelButton.TabIndex = 2;
			this.toolTip.SetToolTip(this.hideNavigationPanelButton, "Hide the navigation panel");
			this.hideNavigationPanelButton.Click += new System.EventHandler(this.hideNavigationPanelButton_Click);
			// 
			// showPictureViewerButton
			// 
			this.showPictureViewerButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.showPictureViewerButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.showPictureViewerButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.showPictureViewerButton.Location = new System.Drawing.Point(212, 0);
			this.showPictureViewerButton.Name = "showPictureViewerButton";
			this.showPictureViewerButton.Size = new System.Drawing.Size(17, 14);
			this.showPictureViewerButton.TabIndex = 9;
			this.toolTip.SetToolTip(this.showPictureViewerButton, "Show the Picture Viewer");
			this.showPictureViewerButton.Click += new System.EventHandler(this.hidePictureViewerButton_Click);
			// 
			// hidePictureViewerButton
			// 
			this.hidePictureViewerButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hidePictureViewerButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.hidePictureViewerButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.hidePictureViewerButton.Location = new System.Drawing.Point(229, 0);
			this.hidePictureViewerButton.Name = "hidePictureViewerButton";
			this.hidePictureViewerButton.Size = new System.Drawing.Size(17, 14);
			this.hidePictureViewerButton.TabIndex = 10;
			this.toolTip.SetToolTip(this.hidePictureViewerButton, "Hide the Picture Viewer");
			this.hidePictureViewerButton.Visible = false;
			this.hidePictureViewerButton.Click += new System.EventHandler(this.hidePictureViewerButton_Click);
			// 
			// regexHelpButton
			// 
			this.regexHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.regexHelpButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.regexHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.regexHelpButton.Location = new System.Drawing.Point(0, 46);
			this.regexHelpButton.Name = "regexHelpButton";
			this.regexHelpButton.Size = new System.Drawing.Size(24, 23);
			this.regexHelpButton.TabIndex = 3;
			this.toolTip.SetToolTip(this.regexHelpButton, "Regular expression help");
			this.regexHelpButton.Click += new System.EventHandler(this.regexHelpButton_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 627);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(952, 22);
			this.statusBar.TabIndex = 1;
			// 
			// renameListView
			// 
			this.renameListView.AllowColumnReorder = true;
			this.renameListView.AllowDrop = true;
			this.renameListView.CheckBoxes = true;
			this.renameListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.outputColumnHeader,
																							 this.inputColumnHeader,
																							 this.folderColumnHeader});
			this.renameListView.ContextMenu = this.renameContextMenu;
			this.renameListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.renameListView.HideSelection = false;
			this.renameListView.LabelEdit = true;
			this.renameListView.LabelWrap = false;
			this.renameListView.Location = new System.Drawing.Point(0, 16);
			this.renameListView.Name = "renameListView";
			this.renameListView.Size = new System.Drawing.Size(692, 227);
			this.renameListView.TabIndex = 0;
			this.renameListView.View = System.Windows.Forms.View.Details;
			this.renameListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.renameListView_KeyDown);
			this.renameListView.Resize += new System.EventHandler(this.renameListView_Resize);
			this.renameListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.renameListView_DragDrop);
			this.renameListView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.renameListView_AfterLabelEdit);
			this.renameListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.renameListView_DragEnter);
			this.renameListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.renameListView_ColumnClick);
			this.renameListView.SelectedIndexChanged += new System.EventHandler(this.renameListView_SelectedIndexChanged);
			// 
			// outputColumnHeader
			// 
			this.outputColumnHeader.Text = "Output Filenames";
			this.outputColumnHeader.Width = 220;
			// 
			// inputColumnHeader
			// 
			this.inputColumnHeader.Text = "Input Filenames";
			this.inputColumnHeader.Width = 220;
			// 
			// folderColumnHeader
			// 
			this.folderColumnHeader.Text = "Folder";
			this.folderColumnHeader.Width = 248;
			// 
			// renameContextMenu
			// 
			this.renameContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.editID3TagsMenuItem,
																							  this.removeID3TagsMenuItem,
																							  this.dividerMenuItem2,
																							  this.removeSelectedMenuItem,
																							  this.clearListMenuItem,
																							  this.removeAllExceptMP3sMenuItem,
																							  this.resetAllFilenamesMenuItem,
																							  this.dividerMenuItem1,
																							  this.checkMenuItem,
																							  this.uncheckMenuItem,
																							  this.selectAllMenuItem});
			// 
			// folderTreeView
			// 
			this.folderTreeView.ContextMenu = this.folderContextMenu;
			this.folderTreeView.Dock = System.Windows.Forms.DockStyle.Top;
			this.folderTreeView.HideSelection = false;
			this.folderTreeView.HotTracking = true;
			this.folderTreeView.ImageIndex = 4;
			this.folderTreeView.ImageList = this.folderIconImageList;
			this.folderTreeView.Location = new System.Drawing.Point(0, 16);
			this.folderTreeView.Name = "folderTreeView";
			this.folderTreeView.SelectedImageIndex = 3;
			this.folderTreeView.ShowLines = false;
			this.folderTreeView.Size = new System.Drawing.Size(248, 328);
			this.folderTreeView.Sorted = true;
			this.folderTreeView.TabIndex = 0;
			this.folderTreeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.folderTreeView_KeyDown);
			this.folderTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.folderTreeView_MouseDown);
			this.folderTreeView.Click += new System.EventHandler(this.folderTreeView_Click);
			this.folderTreeView.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.folderTreeView_BeforeExpand);
			this.folderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTreeView_AfterSelect);
			this.folderTreeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.folderTreeView_ItemDrag);
			// 
			// folderContextMenu
			// 
			this.folderContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							  this.addFolderFilesMenuItem,
																							  this.addRecusivelyMenuItem,
																							  this.refreshNodeMenuItem});
			// 
			// folderIconImageList
			// 
			this.folderIconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.folderIconImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.folderIconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("folderIconImageList.ImageStream")));
			this.folderIconImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// renameFilesPanel
			// 
			this.renameFilesPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.renameFilesPanel.Controls.Add(this.renameListView);
			this.renameFilesPanel.Controls.Add(this.renameHeaderPanel);
			this.renameFilesPanel.Controls.Add(this.renameButtonPanel);
			this.renameFilesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.renameFilesPanel.Location = new System.Drawing.Point(0, 340);
			this.renameFilesPanel.Name = "renameFilesPanel";
			this.renameFilesPanel.Size = new System.Drawing.Size(696, 287);
			this.renameFilesPanel.TabIndex = 4;
			// 
			// renameHeaderPanel
			// 
			this.renameHeaderPanel.BackColor = System.Drawing.Color.YellowGreen;
			this.renameHeaderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.renameHeaderPanel.Controls.Add(this.renameHeaderLabel);
			this.renameHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.renameHeaderPanel.EndColor = System.Drawing.Color.Black;
			this.renameHeaderPanel.ForeColor = System.Drawing.Color.White;
			this.renameHeaderPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.renameHeaderPanel.InnerBorderColor = System.Drawing.Color.Black;
			this.renameHeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.renameHeaderPanel.Name = "renameHeaderPanel";
			this.renameHeaderPanel.Size = new System.Drawing.Size(692, 16);
			this.renameHeaderPanel.StartColor = System.Drawing.Color.YellowGreen;
			this.renameHeaderPanel.TabIndex = 2;
			this.renameHeaderPanel.TextColor = System.Drawing.Color.White;
			// 
			// renameHeaderLabel
			// 
			this.renameHeaderLabel.BackColor = System.Drawing.Color.Transparent;
			this.renameHeaderLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.renameHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.renameHeaderLabel.Location = new System.Drawing.Point(0, 0);
			this.renameHeaderLabel.Name = "renameHeaderLabel";
			this.renameHeaderLabel.Size = new System.Drawing.Size(120, 14);
			this.renameHeaderLabel.TabIndex = 0;
			this.renameHeaderLabel.Text = "Files To Rename";
			this.renameHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// renameButtonPanel
			// 
			this.renameButtonPanel.Controls.Add(this.fileHelpButton);
			this.renameButtonPanel.Controls.Add(this.removeSelectedButton);
			this.renameButtonPanel.Controls.Add(this.removeRenamedFilesCheckBox);
			this.renameButtonPanel.Controls.Add(this.copyCheckBox);
			this.renameButtonPanel.Controls.Add(this.clearRenameListButton);
			this.renameButtonPanel.Controls.Add(this.editID3TagButton);
			this.renameButtonPanel.Controls.Add(this.checkAllButton);
			this.renameButtonPanel.Controls.Add(this.renameButton);
			this.renameButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.renameButtonPanel.Location = new System.Drawing.Point(0, 243);
			this.renameButtonPanel.Name = "renameButtonPanel";
			this.renameButtonPanel.Size = new System.Drawing.Size(692, 40);
			this.renameButtonPanel.TabIndex = 1;
			// 
			// checkAllButton
			// 
			this.checkAllButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkAllButton.Location = new System.Drawing.Point(8, 8);
			this.checkAllButton.Name = "checkAllButton";
			this.checkAllButton.TabIndex = 0;
			this.checkAllButton.Text = "Check None";
			this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
			// 
			// regexPanel
			// 
			this.regexPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.regexPanel.Controls.Add(this.regexListBox);
			this.regexPanel.Controls.Add(this.regexOrderButtonsPanel);
			this.regexPanel.Controls.Add(this.addRegexPanel);
			this.regexPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.regexPanel.Location = new System.Drawing.Point(0, 240);
			this.regexPanel.Name = "regexPanel";
			this.regexPanel.Size = new System.Drawing.Size(696, 100);
			this.regexPanel.TabIndex = 3;
			// 
			// regexOrderButtonsPanel
			// 
			this.regexOrderButtonsPanel.Controls.Add(this.removeRegexButton);
			this.regexOrderButtonsPanel.Controls.Add(this.regexHelpButton);
			this.regexOrderButtonsPanel.Controls.Add(this.moveDownButton);
			this.regexOrderButtonsPanel.Controls.Add(this.moveUpButton);
			this.regexOrderButtonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.regexOrderButtonsPanel.Location = new System.Drawing.Point(668, 0);
			this.regexOrderButtonsPanel.Name = "regexOrderButtonsPanel";
			this.regexOrderButtonsPanel.Size = new System.Drawing.Size(24, 96);
			this.regexOrderButtonsPanel.TabIndex = 2;
			// 
			// addRegexPanel
			// 
			this.addRegexPanel.Controls.Add(this.addCustomRegexPanel);
			this.addRegexPanel.Controls.Add(this.spacerRegexPanel);
			this.addRegexPanel.Controls.Add(this.addExistingRegexPanel);
			this.addRegexPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.addRegexPanel.Location = new System.Drawing.Point(0, 0);
			this.addRegexPanel.Name = "addRegexPanel";
			this.addRegexPanel.Size = new System.Drawing.Size(392, 96);
			this.addRegexPanel.TabIndex = 0;
			// 
			// addCustomRegexPanel
			// 
			this.addCustomRegexPanel.Controls.Add(this.addCustomRegexTabPanel);
			this.addCustomRegexPanel.Controls.Add(this.addCustomRegexLabelPanel);
			this.addCustomRegexPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.addCustomRegexPanel.DockPadding.Bottom = 2;
			this.addCustomRegexPanel.DockPadding.Top = 2;
			this.addCustomRegexPanel.Location = new System.Drawing.Point(0, 32);
			this.addCustomRegexPanel.Name = "addCustomRegexPanel";
			this.addCustomRegexPanel.Size = new System.Drawing.Size(392, 52);
			this.addCustomRegexPanel.TabIndex = 2;
			// 
			// addCustomRegexTabPanel
			// 
			this.addCustomRegexTabPanel.Controls.Add(this.replaceTextBox);
			this.addCustomRegexTabPanel.Controls.Add(this.regexTextBox);
			this.addCustomRegexTabPanel.Controls.Add(this.addCustomRegexButtonsPanel);
			this.addCustomRegexTabPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.addCustomRegexTabPanel.DockPadding.Bottom = 2;
			this.addCustomRegexTabPanel.DockPadding.Top = 2;
			this.addCustomRegexTabPanel.Location = new System.Drawing.Point(88, 2);
			this.addCustomRegexTabPanel.Name = "addCustomRegexTabPanel";
			this.addCustomRegexTabPanel.Size = new System.Drawing.Size(304, 48);
			this.addCustomRegexTabPanel.TabIndex = 18;
			// 
			// addCustomRegexButtonsPanel
			// 
			this.addCustomRegexButtonsPanel.Controls.Add(this.removeRegexToCustomButton);
			this.addCustomRegexButtonsPanel.Controls.Add(this.addCustomRegexButton);
			this.addCustomRegexButtonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.addCustomRegexButtonsPanel.Location = new System.Drawing.Point(280, 2);
			this.addCustomRegexButtonsPanel.Name = "addCustomRegexButtonsPanel";
			this.addCustomRegexButtonsPanel.Size = new System.Drawing.Size(24, 44);
			this.addCustomRegexButtonsPanel.TabIndex = 16;
			// 
			// addCustomRegexLabelPanel
			// 
			this.addCustomRegexLabelPanel.Controls.Add(this.replaceLabel);
			this.addCustomRegexLabelPanel.Controls.Add(this.regexLabel);
			this.addCustomRegexLabelPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.addCustomRegexLabelPanel.Location = new System.Drawing.Point(0, 2);
			this.addCustomRegexLabelPanel.Name = "addCustomRegexLabelPanel";
			this.addCustomRegexLabelPanel.Size = new System.Drawing.Size(88, 48);
			this.addCustomRegexLabelPanel.TabIndex = 19;
			// 
			// spacerRegexPanel
			// 
			this.spacerRegexPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.spacerRegexPanel.Location = new System.Drawing.Point(0, 28);
			this.spacerRegexPanel.Name = "spacerRegexPanel";
			this.spacerRegexPanel.Size = new System.Drawing.Size(392, 4);
			this.spacerRegexPanel.TabIndex = 1;
			// 
			// addExistingRegexPanel
			// 
			this.addExistingRegexPanel.Controls.Add(this.existingRegexComboBox);
			this.addExistingRegexPanel.Controls.Add(this.addExistingRegexButton);
			this.addExistingRegexPanel.Controls.Add(this.existingRegexLabel);
			this.addExistingRegexPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.addExistingRegexPanel.DockPadding.Bottom = 2;
			this.addExistingRegexPanel.DockPadding.Top = 4;
			this.addExistingRegexPanel.Location = new System.Drawing.Point(0, 0);
			this.addExistingRegexPanel.Name = "addExistingRegexPanel";
			this.addExistingRegexPanel.Size = new System.Drawing.Size(392, 28);
			this.addExistingRegexPanel.TabIndex = 0;
			// 
			// existingRegexLabel
			// 
			this.existingRegexLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.existingRegexLabel.Location = new System.Drawing.Point(0, 4);
			this.existingRegexLabel.Name = "existingRegexLabel";
			this.existingRegexLabel.Size = new System.Drawing.Size(88, 22);
			this.existingRegexLabel.TabIndex = 0;
			this.existingRegexLabel.Text = "Existing Regex:";
			this.existingRegexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// regexHeaderPanel
			// 
			this.regexHeaderPanel.BackColor = System.Drawing.Color.Brown;
			this.regexHeaderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.regexHeaderPanel.Controls.Add(this.regularExpressionsLabel);
			this.regexHeaderPanel.Controls.Add(this.showRegexPanelButton);
			this.regexHeaderPanel.Controls.Add(this.hideRegexPanelButton);
			this.regexHeaderPanel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.regexHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.regexHeaderPanel.EndColor = System.Drawing.Color.Black;
			this.regexHeaderPanel.ForeColor = System.Drawing.Color.White;
			this.regexHeaderPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.regexHeaderPanel.InnerBorderColor = System.Drawing.Color.Black;
			this.regexHeaderPanel.Location = new System.Drawing.Point(0, 224);
			this.regexHeaderPanel.Name = "regexHeaderPanel";
			this.regexHeaderPanel.Size = new System.Drawing.Size(696, 16);
			this.regexHeaderPanel.StartColor = System.Drawing.Color.Brown;
			this.regexHeaderPanel.TabIndex = 2;
			this.regexHeaderPanel.TextColor = System.Drawing.Color.White;
			this.regexHeaderPanel.Click += new System.EventHandler(this.hideRegexPanelButton_Click);
			// 
			// regularExpressionsLabel
			// 
			this.regularExpressionsLabel.BackColor = System.Drawing.Color.Transparent;
			this.regularExpressionsLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.regularExpressionsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.regularExpressionsLabel.Location = new System.Drawing.Point(0, 0);
			this.regularExpressionsLabel.Name = "regularExpressionsLabel";
			this.regularExpressionsLabel.Size = new System.Drawing.Size(136, 14);
			this.regularExpressionsLabel.TabIndex = 0;
			this.regularExpressionsLabel.Text = "Regular Expressions";
			this.regularExpressionsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.regularExpressionsLabel.Click += new System.EventHandler(this.hideRegexPanelButton_Click);
			// 
			// mainPanel
			// 
			this.mainPanel.Controls.Add(this.renamePanel);
			this.mainPanel.Controls.Add(this.navSplitter);
			this.mainPanel.Controls.Add(this.navPanel);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(952, 627);
			this.mainPanel.TabIndex = 0;
			// 
			// renamePanel
			// 
			this.renamePanel.Controls.Add(this.renameFilesPanel);
			this.renamePanel.Controls.Add(this.regexPanel);
			this.renamePanel.Controls.Add(this.regexHeaderPanel);
			this.renamePanel.Controls.Add(this.id3ControlPanel);
			this.renamePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.renamePanel.Location = new System.Drawing.Point(256, 0);
			this.renamePanel.Name = "renamePanel";
			this.renamePanel.Size = new System.Drawing.Size(696, 627);
			this.renamePanel.TabIndex = 3;
			// 
			// id3ControlPanel
			// 
			this.id3ControlPanel.Controls.Add(this.id3ButtonsGroupBox);
			this.id3ControlPanel.Controls.Add(this.id3Control);
			this.id3ControlPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.id3ControlPanel.Location = new System.Drawing.Point(0, 0);
			this.id3ControlPanel.Name = "id3ControlPanel";
			this.id3ControlPanel.Size = new System.Drawing.Size(696, 224);
			this.id3ControlPanel.TabIndex = 2;
			// 
			// id3ButtonsGroupBox
			// 
			this.id3ButtonsGroupBox.Controls.Add(this.id3ButtonsPanel);
			this.id3ButtonsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.id3ButtonsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.id3ButtonsGroupBox.Location = new System.Drawing.Point(0, 180);
			this.id3ButtonsGroupBox.Name = "id3ButtonsGroupBox";
			this.id3ButtonsGroupBox.Size = new System.Drawing.Size(696, 44);
			this.id3ButtonsGroupBox.TabIndex = 11;
			this.id3ButtonsGroupBox.TabStop = false;
			// 
			// id3ButtonsPanel
			// 
			this.id3ButtonsPanel.Controls.Add(this.filenameToID3HelpButton);
			this.id3ButtonsPanel.Controls.Add(this.spacerLabel4);
			this.id3ButtonsPanel.Controls.Add(this.id3ToFilenameButton);
			this.id3ButtonsPanel.Controls.Add(this.spacerLabel1);
			this.id3ButtonsPanel.Controls.Add(this.filenameToID3Button);
			this.id3ButtonsPanel.Controls.Add(this.spacerLabel6);
			this.id3ButtonsPanel.Controls.Add(this.filenameFormatsComboBox);
			this.id3ButtonsPanel.Controls.Add(this.filenameFormatLabel);
			this.id3ButtonsPanel.Controls.Add(this.spacerLabel3);
			this.id3ButtonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.id3ButtonsPanel.DockPadding.Bottom = 4;
			this.id3ButtonsPanel.Location = new System.Drawing.Point(3, 16);
			this.id3ButtonsPanel.Name = "id3ButtonsPanel";
			this.id3ButtonsPanel.Size = new System.Drawing.Size(690, 25);
			this.id3ButtonsPanel.TabIndex = 4;
			// 
			// spacerLabel4
			// 
			this.spacerLabel4.Dock = System.Windows.Forms.DockStyle.Left;
			this.spacerLabel4.Location = new System.Drawing.Point(508, 0);
			this.spacerLabel4.Name = "spacerLabel4";
			this.spacerLabel4.Size = new System.Drawing.Size(4, 21);
			this.spacerLabel4.TabIndex = 24;
			// 
			// spacerLabel1
			// 
			this.spacerLabel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.spacerLabel1.Location = new System.Drawing.Point(412, 0);
			this.spacerLabel1.Name = "spacerLabel1";
			this.spacerLabel1.Size = new System.Drawing.Size(4, 21);
			this.spacerLabel1.TabIndex = 23;
			// 
			// spacerLabel6
			// 
			this.spacerLabel6.Dock = System.Windows.Forms.DockStyle.Left;
			this.spacerLabel6.Location = new System.Drawing.Point(316, 0);
			this.spacerLabel6.Name = "spacerLabel6";
			this.spacerLabel6.Size = new System.Drawing.Size(4, 21);
			this.spacerLabel6.TabIndex = 25;
			// 
			// filenameFormatLabel
			// 
			this.filenameFormatLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.filenameFormatLabel.Location = new System.Drawing.Point(4, 0);
			this.filenameFormatLabel.Name = "filenameFormatLabel";
			this.filenameFormatLabel.Size = new System.Drawing.Size(96, 21);
			this.filenameFormatLabel.TabIndex = 26;
			this.filenameFormatLabel.Text = "Filename format:";
			this.filenameFormatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// spacerLabel3
			// 
			this.spacerLabel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.spacerLabel3.Location = new System.Drawing.Point(0, 0);
			this.spacerLabel3.Name = "spacerLabel3";
			this.spacerLabel3.Size = new System.Drawing.Size(4, 21);
			this.spacerLabel3.TabIndex = 7;
			// 
			// id3Control
			// 
			this.id3Control.Dock = System.Windows.Forms.DockStyle.Top;
			this.id3Control.HeaderPanelEndColor = System.Drawing.Color.Black;
			this.id3Control.HeaderPanelForceTransparentLabels = false;
			this.id3Control.HeaderPanelGradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.id3Control.HeaderPanelStartColor = System.Drawing.Color.Red;
			this.id3Control.HeaderPanelTextColor = System.Drawing.Color.White;
			this.id3Control.Location = new System.Drawing.Point(0, 0);
			this.id3Control.Name = "id3Control";
			this.id3Control.Size = new System.Drawing.Size(696, 180);
			this.id3Control.TabIndex = 5;
			this.id3Control.Resize += new System.EventHandler(this.id3Control_Resize);
			// 
			// navSplitter
			// 
			this.navSplitter.AnimationDelay = 20;
			this.navSplitter.AnimationStep = 20;
			this.navSplitter.BackColor = System.Drawing.SystemColors.ControlLight;
			this.navSplitter.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.navSplitter.ControlToHide = this.navPanel;
			this.navSplitter.ExpandParentForm = false;
			this.navSplitter.Location = new System.Drawing.Point(248, 0);
			this.navSplitter.Name = "navSplitter";
			this.navSplitter.TabIndex = 2;
			this.navSplitter.TabStop = false;
			this.navSplitter.UseAnimations = true;
			this.navSplitter.VisualStyle = Dranovan.Utils.VisualStyles.Mozilla;
			// 
			// navPanel
			// 
			this.navPanel.Controls.Add(this.filesListView);
			this.navPanel.Controls.Add(this.mediaPlayerHeaderPanel);
			this.navPanel.Controls.Add(this.filesHeaderPanel);
			this.navPanel.Controls.Add(this.mediaPlayerPanel);
			this.navPanel.Controls.Add(this.folderFileSplitter);
			this.navPanel.Controls.Add(this.folderTreeView);
			this.navPanel.Controls.Add(this.folderHeaderPanel);
			this.navPanel.Controls.Add(this.pictureGradientPanel);
			this.navPanel.Controls.Add(this.pictureViewerPanel);
			this.navPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.navPanel.Location = new System.Drawing.Point(0, 0);
			this.navPanel.Name = "navPanel";
			this.navPanel.Size = new System.Drawing.Size(248, 627);
			this.navPanel.TabIndex = 1;
			// 
			// filesListView
			// 
			this.filesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.nameColumnHeader});
			this.filesListView.ContextMenu = this.filesContextMenu;
			this.filesListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filesListView.Location = new System.Drawing.Point(0, 363);
			this.filesListView.Name = "filesListView";
			this.filesListView.Size = new System.Drawing.Size(248, 195);
			this.filesListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.filesListView.TabIndex = 4;
			this.filesListView.View = System.Windows.Forms.View.Details;
			this.filesListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.filesListView_MouseDown);
			this.filesListView.DoubleClick += new System.EventHandler(this.filesListView_DoubleClick);
			this.filesListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.filesListView_ColumnClick);
			// 
			// nameColumnHeader
			// 
			this.nameColumnHeader.Text = "Name";
			this.nameColumnHeader.Width = 224;
			// 
			// filesContextMenu
			// 
			this.filesContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.addToRenameListMenuItem});
			// 
			// mediaPlayerHeaderPanel
			// 
			this.mediaPlayerHeaderPanel.BackColor = System.Drawing.Color.Gold;
			this.mediaPlayerHeaderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.mediaPlayerHeaderPanel.Controls.Add(this.showMediaPlayerButton);
			this.mediaPlayerHeaderPanel.Controls.Add(this.mediaPlayerLabel);
			this.mediaPlayerHeaderPanel.Controls.Add(this.hideMediaPlayerButton);
			this.mediaPlayerHeaderPanel.Controls.Add(this.mediaPlayerHeaderImageLabel);
			this.mediaPlayerHeaderPanel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mediaPlayerHeaderPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mediaPlayerHeaderPanel.EndColor = System.Drawing.Color.DarkOrange;
			this.mediaPlayerHeaderPanel.ForeColor = System.Drawing.Color.Black;
			this.mediaPlayerHeaderPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.mediaPlayerHeaderPanel.InnerBorderColor = System.Drawing.Color.Black;
			this.mediaPlayerHeaderPanel.Location = new System.Drawing.Point(0, 558);
			this.mediaPlayerHeaderPanel.Name = "mediaPlayerHeaderPanel";
			this.mediaPlayerHeaderPanel.Size = new System.Drawing.Size(248, 16);
			this.mediaPlayerHeaderPanel.StartColor = System.Drawing.Color.Gold;
			this.mediaPlayerHeaderPanel.TabIndex = 2;
			this.mediaPlayerHeaderPanel.TextColor = System.Drawing.Color.Black;
			this.mediaPlayerHeaderPanel.Click += new System.EventHandler(this.hideMediaPlayerButton_Click);
			// 
			// mediaPlayerLabel
			// 
			this.mediaPlayerLabel.BackColor = System.Drawing.Color.Transparent;
			this.mediaPlayerLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.mediaPlayerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.mediaPlayerLabel.Location = new System.Drawing.Point(16, 0);
			this.mediaPlayerLabel.Name = "mediaPlayerLabel";
			this.mediaPlayerLabel.Size = new System.Drawing.Size(136, 14);
			this.mediaPlayerLabel.TabIndex = 0;
			this.mediaPlayerLabel.Text = "Media Player";
			this.mediaPlayerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mediaPlayerHeaderImageLabel
			// 
			this.mediaPlayerHeaderImageLabel.BackColor = System.Drawing.Color.Transparent;
			this.mediaPlayerHeaderImageLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.mediaPlayerHeaderImageLabel.ImageIndex = 3;
			this.mediaPlayerHeaderImageLabel.ImageList = this.smallImageList;
			this.mediaPlayerHeaderImageLabel.Location = new System.Drawing.Point(0, 0);
			this.mediaPlayerHeaderImageLabel.Name = "mediaPlayerHeaderImageLabel";
			this.mediaPlayerHeaderImageLabel.Size = new System.Drawing.Size(16, 14);
			this.mediaPlayerHeaderImageLabel.TabIndex = 7;
			// 
			// smallImageList
			// 
			this.smallImageList.ImageSize = new System.Drawing.Size(12, 12);
			this.smallImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("smallImageList.ImageStream")));
			this.smallImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// filesHeaderPanel
			// 
			this.filesHeaderPanel.BackColor = System.Drawing.Color.Orange;
			this.filesHeaderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.filesHeaderPanel.Controls.Add(this.filesHeaderLabel);
			this.filesHeaderPanel.Controls.Add(this.filesHeaderImageLabel);
			this.filesHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.filesHeaderPanel.EndColor = System.Drawing.Color.Red;
			this.filesHeaderPanel.ForeColor = System.Drawing.Color.Black;
			this.filesHeaderPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.filesHeaderPanel.InnerBorderColor = System.Drawing.Color.Black;
			this.filesHeaderPanel.Location = new System.Drawing.Point(0, 347);
			this.filesHeaderPanel.Name = "filesHeaderPanel";
			this.filesHeaderPanel.Size = new System.Drawing.Size(248, 16);
			this.filesHeaderPanel.StartColor = System.Drawing.Color.Orange;
			this.filesHeaderPanel.TabIndex = 6;
			this.filesHeaderPanel.TextColor = System.Drawing.Color.Black;
			// 
			// filesHeaderLabel
			// 
			this.filesHeaderLabel.BackColor = System.Drawing.Color.Transparent;
			this.filesHeaderLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.filesHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.filesHeaderLabel.Location = new System.Drawing.Point(16, 0);
			this.filesHeaderLabel.Name = "filesHeaderLabel";
			this.filesHeaderLabel.Size = new System.Drawing.Size(80, 14);
			this.filesHeaderLabel.TabIndex = 0;
			this.filesHeaderLabel.Text = "Files";
			this.filesHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// filesHeaderImageLabel
			// 
			this.filesHeaderImageLabel.BackColor = System.Drawing.Color.Transparent;
			this.filesHeaderImageLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.filesHeaderImageLabel.ImageIndex = 1;
			this.filesHeaderImageLabel.ImageList = this.smallImageList;
			this.filesHeaderImageLabel.Location = new System.Drawing.Point(0, 0);
			this.filesHeaderImageLabel.Name = "filesHeaderImageLabel";
			this.filesHeaderImageLabel.Size = new System.Drawing.Size(16, 14);
			this.filesHeaderImageLabel.TabIndex = 1;
			// 
			// mediaPlayerPanel
			// 
			this.mediaPlayerPanel.Controls.Add(this.mediaPlayer);
			this.mediaPlayerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mediaPlayerPanel.Location = new System.Drawing.Point(0, 574);
			this.mediaPlayerPanel.Name = "mediaPlayerPanel";
			this.mediaPlayerPanel.Size = new System.Drawing.Size(248, 37);
			this.mediaPlayerPanel.TabIndex = 3;
			// 
			// folderFileSplitter
			// 
			this.folderFileSplitter.Dock = System.Windows.Forms.DockStyle.Top;
			this.folderFileSplitter.Location = new System.Drawing.Point(0, 344);
			this.folderFileSplitter.Name = "folderFileSplitter";
			this.folderFileSplitter.Size = new System.Drawing.Size(248, 3);
			this.folderFileSplitter.TabIndex = 1;
			this.folderFileSplitter.TabStop = false;
			// 
			// folderHeaderPanel
			// 
			this.folderHeaderPanel.BackColor = System.Drawing.Color.Yellow;
			this.folderHeaderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.folderHeaderPanel.Controls.Add(this.hideNavigationPanelButton);
			this.folderHeaderPanel.Controls.Add(this.folderHeaderLabel);
			this.folderHeaderPanel.Controls.Add(this.folderHeaderImageLabel);
			this.folderHeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.folderHeaderPanel.EndColor = System.Drawing.Color.Gold;
			this.folderHeaderPanel.ForeColor = System.Drawing.Color.Black;
			this.folderHeaderPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.folderHeaderPanel.InnerBorderColor = System.Drawing.Color.Black;
			this.folderHeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.folderHeaderPanel.Name = "folderHeaderPanel";
			this.folderHeaderPanel.Size = new System.Drawing.Size(248, 16);
			this.folderHeaderPanel.StartColor = System.Drawing.Color.Yellow;
			this.folderHeaderPanel.TabIndex = 5;
			this.folderHeaderPanel.TextColor = System.Drawing.Color.Black;
			// 
			// folderHeaderLabel
			// 
			this.folderHeaderLabel.BackColor = System.Drawing.Color.Transparent;
			this.folderHeaderLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.folderHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.folderHeaderLabel.Location = new System.Drawing.Point(16, 0);
			this.folderHeaderLabel.Name = "folderHeaderLabel";
			this.folderHeaderLabel.Size = new System.Drawing.Size(100, 14);
			this.folderHeaderLabel.TabIndex = 0;
			this.folderHeaderLabel.Text = "Folders";
			this.folderHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// folderHeaderImageLabel
			// 
			this.folderHeaderImageLabel.BackColor = System.Drawing.Color.Transparent;
			this.folderHeaderImageLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.folderHeaderImageLabel.ImageIndex = 0;
			this.folderHeaderImageLabel.ImageList = this.smallImageList;
			this.folderHeaderImageLabel.Location = new System.Drawing.Point(0, 0);
			this.folderHeaderImageLabel.Name = "folderHeaderImageLabel";
			this.folderHeaderImageLabel.Size = new System.Drawing.Size(16, 14);
			this.folderHeaderImageLabel.TabIndex = 1;
			// 
			// pictureGradientPanel
			// 
			this.pictureGradientPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureGradientPanel.Controls.Add(this.showPictureViewerButton);
			this.pictureGradientPanel.Controls.Add(this.hidePictureViewerButton);
			this.pictureGradientPanel.Controls.Add(this.pictureLabel);
			this.pictureGradientPanel.Controls.Add(this.label);
			this.pictureGradientPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pictureGradientPanel.EndColor = System.Drawing.Color.Orange;
			this.pictureGradientPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.pictureGradientPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.pictureGradientPanel.InnerBorderColor = System.Drawing.Color.Black;
			this.pictureGradientPanel.Location = new System.Drawing.Point(0, 611);
			this.pictureGradientPanel.Name = "pictureGradientPanel";
			this.pictureGradientPanel.Size = new System.Drawing.Size(248, 16);
			this.pictureGradientPanel.StartColor = System.Drawing.Color.Yellow;
			this.pictureGradientPanel.TabIndex = 2;
			this.pictureGradientPanel.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// pictureLabel
			// 
			this.pictureLabel.BackColor = System.Drawing.Color.Transparent;
			this.pictureLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.pictureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.pictureLabel.Location = new System.Drawing.Point(16, 0);
			this.pictureLabel.Name = "pictureLabel";
			this.pictureLabel.Size = new System.Drawing.Size(136, 14);
			this.pictureLabel.TabIndex = 1;
			this.pictureLabel.Text = "Picture Viewer";
			this.pictureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label
			// 
			this.label.BackColor = System.Drawing.Color.Transparent;
			this.label.Dock = System.Windows.Forms.DockStyle.Left;
			this.label.Image = ((System.Drawing.Image)(resources.GetObject("label.Image")));
			this.label.Location = new System.Drawing.Point(0, 0);
			this.label.Name = "label";
			this.label.Size = new System.Drawing.Size(16, 14);
			this.label.TabIndex = 8;
			// 
			// pictureViewerPanel
			// 
			this.pictureViewerPanel.BackColor = System.Drawing.Color.White;
			this.pictureViewerPanel.Controls.Add(this.pictureViewer);
			this.pictureViewerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pictureViewerPanel.Location = new System.Drawing.Point(0, 627);
			this.pictureViewerPanel.Name = "pictureViewerPanel";
			this.pictureViewerPanel.Size = new System.Drawing.Size(248, 0);
			this.pictureViewerPanel.TabIndex = 7;
			// 
			// pictureViewer
			// 
			this.pictureViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureViewer.Location = new System.Drawing.Point(0, 0);
			this.pictureViewer.Name = "pictureViewer";
			this.pictureViewer.Size = new System.Drawing.Size(248, 0);
			this.pictureViewer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureViewer.TabIndex = 0;
			this.pictureViewer.TabStop = false;
			// 
			// renameProgressBar
			// 
			this.renameProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.renameProgressBar.Location = new System.Drawing.Point(336, 630);
			this.renameProgressBar.Minimum = 1;
			this.renameProgressBar.Name = "renameProgressBar";
			this.renameProgressBar.Size = new System.Drawing.Size(560, 16);
			this.renameProgressBar.Step = 1;
			this.renameProgressBar.TabIndex = 27;
			this.renameProgressBar.Value = 1;
			this.renameProgressBar.Visible = false;
			// 
			// fileHelpButton
			// 
			this.fileHelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.fileHelpButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.fileHelpButton.Location = new System.Drawing.Point(632, 9);
			this.fileHelpButton.Name = "fileHelpButton";
			this.fileHelpButton.Size = new System.Drawing.Size(24, 23);
			this.fileHelpButton.TabIndex = 7;
			this.toolTip.SetToolTip(this.fileHelpButton, "Adding files help");
			this.fileHelpButton.Click += new System.EventHandler(this.fileHelpButton_Click);
			// 
			// FireUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(952, 649);
			this.Controls.Add(this.renameProgressBar);
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this.statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.MinimumSize = new System.Drawing.Size(850, 600);
			this.Name = "FireUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FIRE";
			this.Load += new System.EventHandler(this.Fire_Load);
			((System.ComponentModel.ISupportInitialize)(this.mediaPlayer)).EndInit();
			this.renameFilesPanel.ResumeLayout(false);
			this.renameHeaderPanel.ResumeLayout(false);
			this.renameButtonPanel.ResumeLayout(false);
			this.regexPanel.ResumeLayout(false);
			this.regexOrderButtonsPanel.ResumeLayout(false);
			this.addRegexPanel.ResumeLayout(false);
			this.addCustomRegexPanel.ResumeLayout(false);
			this.addCustomRegexTabPanel.ResumeLayout(false);
			this.addCustomRegexButtonsPanel.ResumeLayout(false);
			this.addCustomRegexLabelPanel.ResumeLayout(false);
			this.addExistingRegexPanel.ResumeLayout(false);
			this.regexHeaderPanel.ResumeLayout(false);
			this.mainPanel.ResumeLayout(false);
			this.renamePanel.ResumeLayout(false);
			this.id3ControlPanel.ResumeLayout(false);
			this.id3ButtonsGroupBox.ResumeLayout(false);
			this.id3ButtonsPanel.ResumeLayout(false);
			this.navPanel.ResumeLayout(false);
			this.mediaPlayerHeaderPanel.ResumeLayout(false);
			this.filesHeaderPanel.ResumeLayout(false);
			this.mediaPlayerPanel.ResumeLayout(false);
			this.folderHeaderPanel.ResumeLayout(false);
			this.pictureGradientPanel.ResumeLayout(false);
			this.pictureViewerPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Initializations

		/// <summary>
		/// Fills the list that renameListView_SelectedIndexChanged checks before sending a file to
		/// the player. The list must already exist, and entries stay lowercase to match the
		/// lowercased extension.
		/// </summary>
		private void LoadMediaExtensions()
		{
			m_mediaExtensions.Add(MP3);
			m_mediaExtensions.Add(".wav");
			m_mediaExtensions.Add(".wma");
			m_mediaExtensions.Add(".mpg");
			m_mediaExtensions.Add(".mpeg");
			m_mediaExtensions.Add(".avi");
		}

		/// <summary>
		/// Fills the list of extensions whose files are scaled into the picture viewer by
		/// LoadImage.
		/// </summary>
		private void LoadImageExtensions()
		{
			m_imageExtensions.Add(".jpg");
			m_imageExtensions.Add(".jpeg");
			m_imageExtensions.Add(".gif");
			m_imageExtensions.Add(".png");
			m_imageExtensions.Add(".bmp");
		}

		/// <summary>
		/// Loads the arrow, delete and help images from resources found relative to FireUI's
		/// namespace. Each array holds five images in the same order: normal, hover twice,
		/// disabled, then normal again. A load failure shows one message, and buttons not yet given
		/// images stay without them.
		/// </summary>
		private void InitializeImageButtons()
		{
			try
			{
				Bitmap right_up = new Bitmap(typeof(FireUI), "images.right.gif");
				Bitmap right_over = new Bitmap(typeof(FireUI), "images.right_over.gif");
				Bitmap right_disabled = new Bitmap(typeof(FireUI), "images.right_disabled.gif");
				Bitmap[] rightArrows = new Bitmap[]
									   {
										   right_up, right_over, right_over, right_disabled, right_up
									   };

				Bitmap left_up = new Bitmap(typeof(FireUI), "images.left.gif");
				Bitmap left_over = new Bitmap(typeof(FireUI), "images.left_over.gif");
				Bitmap left_disabled = new Bitmap(typeof(FireUI), "images.left_disabled.gif");
				Bitmap[] leftArrows = new Bitmap[]
									   {
										   left_up, left_over, left_over, left_disabled, left_up
									   };

				Bitmap up_up = new Bitmap(typeof(FireUI), "images.up.gif");
				Bitmap up_over = new Bitmap(typeof(FireUI), "images.up_over.gif");
				Bitmap up_disabled = new Bitmap(typeof(FireUI), "images.up_disabled.gif");
				Bitmap[] upArrows = new Bitmap[]
									   {
										   up_up, up_over, up_over, up_disabled, up_up
									   };

				Bitmap down_up = new Bitmap(typeof(FireUI), "images.down.gif");
				Bitmap down_over = new Bitmap(typeof(FireUI), "images.down_over.gif");
				Bitmap down_disabled = new Bitmap(typeof(FireUI), "images.down_disabled.gif");
				Bitmap[] downArrows = new Bitmap[]
										   {
											   down_up, down_over, down_over, down_disabled, down_up
										   };

				Bitmap delete_up = new Bitmap(typeof(FireUI), "images.delete.gif");
				Bitmap delete_over = new Bitmap(typeof(FireUI), "images.delete_over.gif");
				Bitmap delete_disabled = new Bitmap(typeof(FireUI), "images.delete_disabled.gif");
				Bitmap[] deleteArrows = new Bitmap[]
										  {
											  delete_up, delete_over, delete_over, delete_disabled, delete_up
										  };

				Bitmap help_up = new Bitmap(typeof(FireUI), "images.help.gif");
				Bitmap help_disabled = new Bitmap(typeof(FireUI), "images.help_disabled.gif");
				// The help icon has no hover image, so the normal image fills the hover positions.
				Bitmap[] helpImages = new Bitmap[]
										  {
											  help_up, help_up, help_up, help_disabled, help_up
										  };

				// Header buttons take four extra arguments that the in-panel buttons omit. A
				// collapsed panel's show button uses the down arrow and its hide button the up
				// arrow.
				hideNavigationPanelButton.SetImage(deleteArrows, ImageButton.Alignment.Middle, 1, 0, 0, 0);
				showMediaPlayerButton.SetImage(downArrows, ImageButton.Alignment.Middle, 1, 0, 0, 0);
				hideMediaPlayerButton.SetImage(upArrows, ImageButton.Alignment.Middle, 1, 0, 0, 0);
				showPictureViewerButton.SetImage(downArrows, ImageButton.Alignment.Middle, 1, 0, 0, 0);
				hidePictureViewerButton.SetImage(upArrows, ImageButton.Alignment.Middle, 1, 0, 0, 0);
				showRegexPanelButton.SetImage(downArrows, ImageButton.Alignment.Middle, 1, 0, 0, 0);
				hideRegexPanelButton.SetImage(upArrows, ImageButton.Alignment.Middle, 1, 0, 0, 0);
				addCustomRegexButton.SetImage(rightArrows, ImageButton.Alignment.Middle);
				addExistingRegexButton.SetImage(rightArrows, ImageButton.Alignment.Middle);
				removeRegexToCustomButton.SetImage(leftArrows, ImageButton.Alignment.Middle);
				moveDownButton.SetImage(downArrows, ImageButton.Alignment.Middle);
				moveUpButton.SetImage(upArrows, ImageButton.Alignment.Middle);
				regexHelpButton.SetImage(helpImages, ImageButton.Alignment.Middle);
				removeRegexButton.SetImage(deleteArrows, ImageButton.Alignment.Middle);
				filenameToID3HelpButton.SetImage(helpImages, ImageButton.Alignment.Middle);
				fileHelpButton.SetImage(helpImages, ImageButton.Alignment.Middle);
			}
			catch (Exception e)
			{
				// The form keeps running with plain buttons; only the images are missing.
				MessageBox.Show(this, "Error loading image buttons: "+e.Message, "Error");
			}
		}

		/// <summary>
		/// When the desktop folder exists, builds Desktop as the single top node with My Documents
		/// and My Computer under it; otherwise My Computer is the top node. It then fills the
		/// drives, adds configured root folders and selects the initial folder. BeginUpdate and
		/// EndUpdate wrap the whole build so the tree repaints once.
		/// </summary>
		private void InitializeTreeView()
		{
			// the desktop is the root node, with my documents and my computer under it
			folderTreeView.BeginUpdate();

			// My Computer gets no Tag, which sets it apart from folder nodes in AddDirectories,
			// AddRecursivelyToRenameList and the refresh handler.
			m_myComputerNode = new TreeNode("My Computer", (int)ImageTypes.Computer, (int)ImageTypes.Computer);
			// Fallback top node, used when the desktop folder is missing or reading it fails.
			m_rootNode = m_myComputerNode;
			TreeNode nodeToDisplay = m_myComputerNode;

			// get the desktop and my documents directories
			try
			{
				string desktopPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
				DirectoryInfo desktopDir = new DirectoryInfo(desktopPath);
				
				string myDocumentsPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
				DirectoryInfo myDocumentsDir = new DirectoryInfo(myDocumentsPath);

				if (desktopDir.Exists)
				{
					// desktop directory
					DirectoryTag dt = new DirectoryTag(desktopDir, (int)ImageTypes.Desktop);
					// The desktop node gets no placeholder, because its children are added
					// directly below. Its tag is mapped so the desktop folder keeps the desktop
					// icon when it is met again under a drive.
					TreeNode node = new TreeNode(desktopDir.Name, dt.ImageIndex, dt.ImageIndex);
					m_rootNode = node;
					node.Tag = dt;
					m_mappedFoldersMap.Add(desktopDir.FullName, dt);

					// my documents directory
					if (myDocumentsDir.Exists)
					{
						// The colour scheme's numeric value is added to the base index, the same
						// shift GetFolderImage applies to ordinary folders.
						int myDocumentsImageIndex = (int)ImageTypes.MyDocuments
							+ (int)m_properties.TreeColorScheme;
						int myDocumentsSelectedIndex = (int)ImageTypes.MyDocumentsOpen
							+ (int)m_properties.TreeColorScheme;
						DirectoryTag mydt = new DirectoryTag(myDocumentsDir, myDocumentsImageIndex, myDocumentsSelectedIndex);
						TreeNode mynode = new TreeNode(myDocumentsDir.Name, mydt.ImageIndex, mydt.SelectedImageIndex);
						mynode.Tag = mydt;
						// The empty placeholder makes My Documents expandable without reading it;
						// folderTreeView_BeforeExpand replaces it with real folders.
						mynode.Nodes.Add(new TreeNode(string.Empty));
						m_mappedFoldersMap.Add(myDocumentsDir.FullName, mydt);

						// add my documents under the desktop node
						node.Nodes.Add(mynode);
					}
					// add my computer as a child under the desktop node
					node.Nodes.Add(m_myComputerNode);
					// Expands the desktop node so My Documents and My Computer are visible at
					// start.
					node.Expand();
				}
			}
			catch (Exception e)
			{
				// Failures only reach the console; the tree keeps whatever top node had been set
				// before the failure.
				Console.WriteLine("Error adding desktop and My Documents nodes: {0}", e.Message);
			}

			// add the newly added root node
			folderTreeView.Nodes.Add(m_rootNode);

			// Drive nodes must exist before AddRootNodes, because its walk to the initial folder
			// starts at My Computer's drive children.
			AddLogicalDrives();
			// Adds configured roots and picks the node to show: a root whose path equals the
			// initial folder, else the folder found by walking from My Computer, else My Computer.
			nodeToDisplay = AddRootNodes(true);

			// Selecting the node fires AfterSelect, which loads that folder's files into the file
			// list.
			folderTreeView.SelectedNode = nodeToDisplay;
			// Expanding fires BeforeExpand, which replaces a placeholder with the folder's
			// subfolders.
			folderTreeView.SelectedNode.Expand();

			folderTreeView.EndUpdate();
		}

		/// <summary>
		/// Adds the three case-conversion rules first, then the saved rules, so the built-ins
		/// always lead the combo.
		/// </summary>
		private void InitializePredefinedRegex()
		{
			existingRegexComboBox.BeginUpdate();
			
			RegexReplacement rr = new RegexReplacement(RegexType.Capitalize);
			m_existingRegexMap.Add(rr.ToString(), rr);
			existingRegexComboBox.Items.Add(rr.ToString());

			rr = new RegexReplacement(RegexType.LowerCase);
			m_existingRegexMap.Add(rr.ToString(), rr);
			existingRegexComboBox.Items.Add(rr.ToString());

			rr = new RegexReplacement(RegexType.UpperCase);
			m_existingRegexMap.Add(rr.ToString(), rr);
			existingRegexComboBox.Items.Add(rr.ToString());

			existingRegexComboBox.EndUpdate();

			AddPredefinedRegex();

			// A count of exactly 3 means the saved list added nothing new. That happens when no
			// rules were saved, so the sample rules are added and saved for the next start.
			if (m_existingRegexMap.Count == 3)
			{
				// first time
				AddSampleRegexs();
				m_properties.SavePredefinedRegexs();
			}
		}
		#endregion

		#region Tree View Utilities
		/// <summary>
		/// Rebuilds every drive node under My Computer behind a wait cursor. Drive A is skipped,
		/// and a drive that throws anywhere in its setup (for example one that is not ready) is
		/// dropped without a message.
		/// </summary>
		private void AddLogicalDrives()
		{
			Cursor cursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			m_myComputerNode.Nodes.Clear();
			string[] logicalDrives = System.Environment.GetLogicalDrives();
			foreach (string drive in logicalDrives)
			{
				// Cuts "C:\" to "C:". That text becomes the node label, which FindNode matches
				// against a drive root's trimmed name.
				string driveLetter = drive.Substring(0, Math.Min(2, drive.Length));
				// skip drive A
				if (string.Compare(driveLetter, "A:", true) != 0)
				{
					TreeNode driveNode = new TreeNode(driveLetter);
					try
					{
						// GetDriveType queries WMI and throws for a drive it cannot describe; the
						// catch below then skips that drive.
						int imageIndex = GetDriveType(driveLetter);
						driveNode.SelectedImageIndex = imageIndex;
						driveNode.ImageIndex = imageIndex;

						DirectoryInfo dirInfo = new DirectoryInfo(drive);
						// The subfolder list is read once here and kept in the tag, so the first
						// expand of the drive does not read it again.
						DirectoryInfo[] subDirs = dirInfo.GetDirectories();

						if (subDirs.Length > 0)
						{
							// The placeholder is added only for drives that have subfolders, so an
							// empty drive shows no expand sign.
							driveNode.Nodes.Add(new TreeNode(string.Empty));
						}
						driveNode.Tag = new DirectoryTag(dirInfo, imageIndex, subDirs);
						m_myComputerNode.Nodes.Add(driveNode);
					}
					catch {}
				}
			}

			// The caller's cursor is restored; this line runs because exceptions are caught inside
			// the loop.
			this.Cursor = cursor;
		}

		/// <summary>
		/// Maps the WMI Win32_LogicalDisk DriveType of a drive such as "C:" to a drive icon index.
		/// Types not listed in the switch get the hard drive icon. With the Blue scheme the icon is
		/// the next index.
		/// </summary>
		private int GetDriveType(string drive)
		{
			string driveQuery = string.Format("win32_logicaldisk.deviceid=\"{0}\"", drive);
			System.Management.ManagementObject driveInfo = new System.Management.ManagementObject(driveQuery);
			uint driveType = (uint)driveInfo["DriveType"];

			int index = (int)ImageTypes.HardDrive;		// fixed drive
			switch (driveType)
			{
				case 5:		// CD or DVD
					index = (int)ImageTypes.CDDrive;
					break;
				case 2:		// Removable (floppy, USB flashdrive...)
				case 6:		// RAM Disk, USB flashdrive
					index = (int)ImageTypes.RemovableDrive;
					break;
				case 4:		// Network/Mapped Drive
					index = (int)ImageTypes.NetworkDrive;
					break;
			}

			// Drive icons add exactly one for Blue, while folder icons add the scheme's numeric
			// value.
			if (m_properties.TreeColorScheme == ColorScheme.Blue)
				index++;

			return index;
		}

		/// <summary>
		/// Chooses folder icons from the parent's icon and the folder's read-only flag, then shifts
		/// them by the colour scheme. The base is 32/36 for children of network parents, 24/28
		/// for read-only folders, and 16/20 otherwise. For example, a read-only folder with scheme
		/// value 1 gets 25 and, when selected, 29.
		/// </summary>
		private int[] GetFolderImage(DirectoryInfo dir, int parentImageIndex)
		{
			ColorScheme cs = m_properties.TreeColorScheme;

			// File.GetAttributes also works on folders. If it throws, the exception leaves
			// ReadDirectory and is caught in AddDirectories, which keeps the subfolder nodes added
			// so far.
			FileAttributes attr = File.GetAttributes(dir.FullName);
			bool isReadOnly = ((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
			bool isNetwork = false;
			// The parent indexes listed here are network drive and network folder icons. Their
			// children get the network folder pair.
			switch (parentImageIndex)
			{
				case (int)ImageTypes.NetworkDrive:
				case (int)ImageTypes.NetworkDriveBlue:
				case (int)ImageTypes.NetworkFolder:
				case (int)ImageTypes.NetworkFolderBlue:
				case (int)ImageTypes.NetworkFolderGray:
				case (int)ImageTypes.NetworkFolderOpen:
				case (int)ImageTypes.NetworkFolderOpenBlue:
				case (int)ImageTypes.NetworkFolderOpenGray:
					isNetwork = true;
					break;
			}

			// get the appropriate image offset
			int offset = isNetwork ? (int)ImageTypes.NetworkFolder
					: isReadOnly ? (int)ImageTypes.HiddenFolder : (int)ImageTypes.Folder;
			int selectedOffset = isNetwork ? (int)ImageTypes.NetworkFolderOpen
					: isReadOnly ? (int)ImageTypes.HiddenFolderOpen : (int)ImageTypes.FolderOpen;
			offset += (int)cs;
			selectedOffset += (int)cs;

			return new int[]{offset, selectedOffset};
		}

		/// <summary>
		/// Adds each configured root folder that exists and is not already mapped as a top-level
		/// node with a placeholder. Mapped paths are skipped, so after the properties dialog only
		/// new roots appear. When preExpand is true and no root matches the initial folder, the
		/// tree is walked down to that folder instead.
		/// </summary>
		private TreeNode AddRootNodes(bool preExpand)
		{
			TreeNode nodeToDisplay = m_myComputerNode;
			// Roots are compared with the initial folder by DirectoryInfo.FullName, which
			// normalizes the stored path strings before the comparison.
			DirectoryInfo initialDir = new DirectoryInfo(m_properties.InitialFolder);

			DirectoryInfo dir;
			DirectoryTag dt;
			TreeNode node;
			foreach (RootNode rt in m_properties.RootNodes)
			{
				dir=new DirectoryInfo(rt.FolderPath);
				if (dir.Exists && !m_mappedFoldersMap.ContainsKey(dir.FullName))
				{
					dt = new DirectoryTag(dir, rt.ImageIndex);
					node = new TreeNode(dir.Name, rt.ImageIndex, rt.ImageIndex);
					node.Tag = dt;
					node.Nodes.Add(new TreeNode(string.Empty));
					m_mappedFoldersMap.Add(dir.FullName, dt);
					folderTreeView.Nodes.Add(node);

					if (dir.FullName == initialDir.FullName)
					{
						nodeToDisplay = node;
						// The initial folder is itself a top-level node, so no walk through the
						// drives is needed.
						preExpand = false;
					}
				}
			}
			if (preExpand)
			{
				nodeToDisplay = PreExpandToFolder(m_properties.InitialFolder);
			}

			return nodeToDisplay;
		}

		/// <summary>
		/// Returns the node for folderPath, loading each folder on the way. It falls back to My
		/// Computer when the path is empty, does not exist, or has no matching node.
		/// </summary>
		private TreeNode PreExpandToFolder(string folderPath)
		{
			TreeNode nodeToDisplay = m_myComputerNode;
			if (folderPath != null && folderPath.Length > 0)
			{
				DirectoryInfo dirInfo = new DirectoryInfo(folderPath);
				if (dirInfo.Exists)
				{
					// FindNode starts among My Computer's drive nodes, so the traversal's first
					// step must be the drive root of the path.
					FolderTraversal traversal = new FolderTraversal(dirInfo);
					TreeNode foundNode = FindNode(traversal, m_myComputerNode);
					if (foundNode != null)
					{
						nodeToDisplay = foundNode;
					}
				}
			}
			return nodeToDisplay;
		}

		/// <summary>
		/// Walks one path step per call. For C:\Music\Rock it matches the drive node "C:" (from
		/// "C:\"), then "Music", then returns the "Rock" node once HasNext is false. Placeholder
		/// children on the way are filled first, and names match case-insensitively. It returns
		/// null when a node has no children or no child matches the step.
		/// </summary>
		private TreeNode FindNode(FolderTraversal traversal, TreeNode parentNode)
		{
			if (parentNode.Nodes != null && parentNode.Nodes.Count > 0)
			{
				// A single child without a Tag is the placeholder; real folder nodes always carry
				// a DirectoryTag.
				if (parentNode.Nodes.Count == 1 && parentNode.Nodes[0].Tag == null)
				{
					AddDirectories(parentNode);
				}

				// Reading Next advances the traversal, so each recursive call consumes exactly one
				// step.
				DirectoryInfo next = traversal.Next;
				if (next != null)
				{
					string nextPath = next.Name;
					// A drive root's DirectoryInfo.Name ends with a separator, for example "C:\".
					// The separator is trimmed so the name matches drive node text such as "C:";
					// a root named by the separator alone, such as "/", keeps it.
					if (nextPath.Length > 1 && nextPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
					{
						nextPath = nextPath.Substring(0, nextPath.Length-1);
					}

					foreach (TreeNode child in parentNode.Nodes)
					{
						if (string.Compare(child.Text, nextPath, true) == 0)
						{
							if (traversal.HasNext)
							{
								return FindNode(traversal, child);
							}
							else
							{
								return child;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Replaces a folder node's children with real subfolder nodes. It uses the tag's cached
		/// subfolder list when there is one, else reads the disk once. Nodes without a
		/// DirectoryTag, such as My Computer, are left unchanged, and errors leave whatever
		/// children were built.
		/// </summary>
		private void AddDirectories(TreeNode node)
		{
			if (node.Tag != null
				&& node.Tag is DirectoryTag)
			{
				folderTreeView.BeginUpdate();

				DirectoryTag dt = (DirectoryTag)node.Tag;
				try
				{
					DirectoryInfo[] dirs = dt.SubDirectories;
					if (dirs == null)
					{
						dt.RefreshSubDirectories();
						dirs = dt.SubDirectories;
					}
					// Clearing first removes the placeholder and any stale children before the
					// current list is added.
					node.Nodes.Clear();

					foreach (DirectoryInfo dir in dirs)
					{
						// The parent's icon index is passed on so children of network drives and
						// folders get the network folder icons.
						node.Nodes.Add(ReadDirectory(dir, node.ImageIndex));
					}
				}
				catch (Exception)
				{
				}

				folderTreeView.EndUpdate();
			}
		}

		/// <summary>
		/// Creates the node for one folder. A mapped folder reuses its tag and icons; any other
		/// folder gets icons from GetFolderImage. Its own subfolders are read now only to decide
		/// whether it needs a placeholder, so listing a folder reads one level below each child.
		/// </summary>
		private TreeNode ReadDirectory(DirectoryInfo dir, int parentImageIndex)
		{
			DirectoryTag dt;
			if (m_mappedFoldersMap.ContainsKey(dir.FullName))
			{
				dt = (DirectoryTag)m_mappedFoldersMap[dir.FullName];
			}
			else
			{
				int[] imageIndexes = GetFolderImage(dir, parentImageIndex);
				dt = new DirectoryTag(dir, imageIndexes[0], imageIndexes[1]);
			}

			TreeNode node = new TreeNode(dir.Name);
			node.ImageIndex = dt.ImageIndex;
			node.SelectedImageIndex = dt.SelectedImageIndex;
			node.Tag = dt;

			// Refreshes even a shared mapped tag, so every node built from that tag sees the
			// current subfolders.
			dt.RefreshSubDirectories();
			DirectoryInfo[] dirs = dt.SubDirectories;
			if (dirs != null && dirs.Length > 0)
			{
				node.Nodes.Add(new TreeNode(string.Empty));		// placeholder
			}
			return node;
		}

		/// <summary>
		/// Shows the selected folder's files. The file items are built once per DirectoryTag and
		/// kept there, so selecting the folder again reuses the same ListViewItem objects. Each
		/// item's Tag holds its FileInfo.
		/// </summary>
		private void ReadFiles(TreeNode node)
		{
			if (node != null && node.Tag != null
				&& node.Tag is DirectoryTag)
			{
				DirectoryTag dt = (DirectoryTag)node.Tag;

				filesListView.Items.Clear();

				ListViewItem[] lvis = dt.ListViewItems;
				if (lvis == null)
				{
					dt.RefreshFiles();
					lvis = dt.ListViewItems;
				}
				if (lvis != null)
				{
					filesListView.Items.AddRange(lvis);
					// The column is as wide as the view minus 24 or LongestName times 5, whichever
					// is larger. A 248-pixel view with LongestName 60 gives max(224, 300) = 300.
					this.nameColumnHeader.Width = Math.Max(filesListView.Width-24, dt.LongestName*5);
				}
				else
				{
					filesListView.Items.Clear();
				}
			}
			else
			{
				filesListView.Items.Clear();
			}
		}
		#endregion

		#region Add Files/Directories to Rename List
		/// <summary>
		/// Adds every listed file when addAll is set, else only the selected ones; files already in
		/// the list are skipped by AddFileToRenameList.
		/// </summary>
		private void AddFilesToRenameList(bool addAll)
		{
			if (renameListView.Items.Count >= MAX_RENAME_ITEMS)
			{
				return;
			}

			renameListView.BeginUpdate();
			foreach (ListViewItem item in filesListView.Items)
			{
				if (addAll || item.Selected)
				{
					AddFileToRenameList(item.Tag as FileInfo);
				}
			}
			renameListView.EndUpdate();

			UpdateRenameListCount();
		}

		/// <summary>
		/// Returns false for a null or missing file and for a file already listed;
		/// AddFilesAndDirectories uses false to try the path as a folder instead. New rows are
		/// checked and get their output from the current rules.
		/// </summary>
		private bool AddFileToRenameList(FileInfo fileInfo)
		{
			bool result = false;
			if (fileInfo != null && fileInfo.Exists
				&& !m_filesMap.ContainsKey(fileInfo.FullName))
			{
				// apply the regexs to file
				string outputFilename = GetOutputFilename(fileInfo.Name);

				// Subitem order must match the column order (output, input, folder): Rename
				// rewrites SubItems[1] and SubItems[2] by position, and the item text is the
				// output column.
				ListViewItem item = new ListViewItem(new string[]{
											  outputFilename,
											  fileInfo.Name,
											  fileInfo.DirectoryName,
										  });
				RenameTag rt = new RenameTag(fileInfo, outputFilename, item);
				// Keyed by full path, so the same file reached through two folders or two drops is
				// listed once.
				m_filesMap.Add(fileInfo.FullName, rt);

				item.Tag = rt;
				item.Checked = true;
				renameListView.Items.Add(item);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Depth first: a folder's files are added, then each subfolder is visited. A node without
		/// a DirectoryTag adds nothing and stops the walk. The limit is tested on each call, so
		/// once it is passed the current folder finishes but no further folders are read.
		/// </summary>
		private void AddRecursivelyToRenameList(TreeNode node)
		{
			if (renameListView.Items.Count >= MAX_RENAME_ITEMS)
			{
				return;
			}

			DirectoryTag dt = node.Tag as DirectoryTag;

			// add all files in this folder
			if (dt != null)
			{
				ListViewItem[] lvis = dt.ListViewItems;
				if (lvis == null)
				{
					dt.RefreshFiles();
					lvis = dt.ListViewItems;
				}
				if (lvis != null)
				{
					renameListView.BeginUpdate();
					foreach (ListViewItem lvi in lvis)
					{
						AddFileToRenameList(lvi.Tag as FileInfo);
					}
					renameListView.EndUpdate();
				}

				// add all child folders
				if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
				{
					AddDirectories(node);
				}
				foreach (TreeNode child in node.Nodes)
				{
					AddRecursivelyToRenameList(child);
				}
			}
		}

		/// <summary>
		/// Each path is tried as a file first; a path that is not added as a file is looked up as a
		/// folder in the tree from My Computer and added recursively. Folders that FindNode cannot
		/// reach are skipped without a message.
		/// </summary>
		private void AddFilesAndDirectories(string[] files)
		{
			renameListView.BeginUpdate();
			foreach (string each in files)
			{
				FileInfo fi = new FileInfo(each);
				if (!AddFileToRenameList(fi))
				{
					DirectoryInfo di = new DirectoryInfo(each);
					if (di.Exists)
					{
						FolderTraversal traversal = new FolderTraversal(di);
						// FindNode loads every folder on the way, so the tree now holds the
						// dropped folder's branch.
						TreeNode node = FindNode(traversal, m_myComputerNode);
						if (node != null)
						{
							// recursively add the files in this folder
							AddRecursivelyToRenameList(node);
						}
					}
				}
			}
			renameListView.EndUpdate();
			UpdateRenameListCount();
			renameListView.Focus();
		}
		#endregion

		#region Predefined Regex
		/// <summary>
		/// Seeds six example rules into the combo, its map and the saved settings. They run only
		/// when no rules were saved before.
		/// </summary>
		private void AddSampleRegexs()
		{
			// replace _ -> ' '
			RegexReplacement rr = new RegexReplacement("_", " ");
			m_existingRegexMap.Add(rr.ToString(), rr);
			existingRegexComboBox.Items.Add(rr.ToString());
			m_properties.AddRegex(rr);
			// replace all '*-*' with ' - '
			rr = new RegexReplacement(@"\s?-\s?", " - ");
			m_existingRegexMap.Add(rr.ToString(), rr);
			existingRegexComboBox.Items.Add(rr.ToString());
			m_properties.AddRegex(rr);
			// replace 'TRACK -> 01 - '
			rr = new RegexReplacement(@"^([0-9]) -", "0$1 -");
			m_existingRegexMap.Add(rr.ToString(), rr);
			existingRegexComboBox.Items.Add(rr.ToString());
			m_properties.AddRegex(rr);
			// replace ' - TRACK - ' -> '- 01 - '
			rr = new RegexReplacement(@"- ([0-9]) -", "- 0$1 -");
			m_existingRegexMap.Add(rr.ToString(), rr);
			existingRegexComboBox.Items.Add(rr.ToString());
			m_properties.AddRegex(rr);
			// replace 'TRACK - TITLE - ...' -> 'TITLE - TRACK - ...'
			rr = new RegexReplacement(@"([0-9]+) - (.+) -", "$2 - $1 -");
			m_existingRegexMap.Add(rr.ToString(), rr);
			existingRegexComboBox.Items.Add(rr.ToString());
			m_properties.AddRegex(rr);
			// convert 'TRACK - ARTIST - NAME.EXT' to 'ARTIST - TRACK - NAME.EXT'
			string pattern = @"^(?<track>[0-9]{1,2}) - (?<artist>[a-zA-Z0-9 '&\.]+) - (?<title>[a-zA-Z0-9 '&\.]+)\.(?<ext>[a-zA-Z0-9]{2,4})$";
			// "01 - Artist - Title.mp3" becomes "Artist - 01 - Title.mp3". Names with characters
			// outside the listed classes, such as parentheses, do not match and stay unchanged.
			rr = new RegexReplacement(pattern, "${artist} - ${track} - ${title}.${ext}");
			m_existingRegexMap.Add(rr.ToString(), rr);
			existingRegexComboBox.Items.Add(rr.ToString());
			m_properties.AddRegex(rr);
		}

		/// <summary>
		/// Merges the saved rules into the combo, skipping text already present, so calling it
		/// again after the properties dialog adds only new rules. The first entry is then selected.
		/// </summary>
		private void AddPredefinedRegex()
		{
			existingRegexComboBox.BeginUpdate();
			string text;
			foreach (RegexReplacement rr in m_properties.PredefinedRegexList)
			{
				text = rr.ToString();
				if (!m_existingRegexMap.ContainsKey(text))
				{
					m_existingRegexMap.Add(text, rr);
					existingRegexComboBox.Items.Add(text);
				}
			}
			if (existingRegexComboBox.Items.Count > 0)
			{
				existingRegexComboBox.SelectedIndex = 0;
			}
			existingRegexComboBox.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the format combo from the saved list and drops duplicates. The combo is Sorted,
		/// so an index points into the sorted order.
		/// </summary>
		private void AddFilenameFormats()
		{
			filenameFormatsComboBox.BeginUpdate();
			filenameFormatsComboBox.Items.Clear();		// so the saved index finds the same format at the next start
			foreach (string format in m_properties.FilenameFormatsList)
			{
				if (!filenameFormatsComboBox.Items.Contains(format))
				{
					filenameFormatsComboBox.Items.Add(format);
				}
			}
			if (filenameFormatsComboBox.Items.Count > 0)
			{
				filenameFormatsComboBox.SelectedIndex = 0;
			}
			filenameFormatsComboBox.EndUpdate();
		}
		#endregion

		#region Renaming/Regex
		/// <summary>
		/// Folds the active rules over the name in list order, each output feeding the next rule.
		/// With "_" to " " and then "\s?-\s?" to " - ", "05-my_song.mp3" becomes "05-my song.mp3"
		/// and then "05 - my song.mp3", so moving a rule can change every result.
		/// </summary>
		private string GetOutputFilename(string inputFilename)
		{
			string outputFilename = inputFilename;
			RegexReplacement rr;
			foreach (string key in regexListBox.Items)
			{
				rr = (RegexReplacement)m_regexMap[key];
				outputFilename = FileRenamer.ApplyRegex(rr, outputFilename);
			}
			return outputFilename;
		}

		/// <summary>
		/// The remove, move and restore-to-custom buttons are enabled only while at least one rule
		/// is listed.
		/// </summary>
		private void EnableRegexButtons()
		{
			bool enabled = regexListBox.Items.Count > 0;
			removeRegexToCustomButton.Enabled = enabled;
			removeRegexButton.Enabled = enabled;
			moveUpButton.Enabled = enabled;
			moveDownButton.Enabled = enabled;
		}

		/// <summary>
		/// A rule whose text is already listed is ignored. A new rule is appended last, so applying
		/// only it to the current outputs gives the same result as rerunning the whole list.
		/// </summary>
		private void AddRegex(RegexReplacement rr)
		{
			string text = rr.ToString();
			if (!m_regexMap.ContainsKey(text))
			{
				m_regexMap.Add(text, rr);
				regexListBox.Items.Add(text);
				regexListBox.SelectedItem = text;
				regexListBox.Focus();

				EnableRegexButtons();
				ApplyRegexOnAllItems(rr);
			}
		}

		/// <summary>
		/// Removes the rule from the list box and the map. Because a rule in the middle cannot be
		/// undone, all remaining rules are rerun from the inputs; with no rules left the outputs
		/// return to the inputs. The buttons are updated only when the list becomes empty.
		/// </summary>
		private void RemoveRegex(string regex)
		{
			regexListBox.Items.Remove(regex);
			if (m_regexMap.ContainsKey(regex))
			{
				m_regexMap.Remove(regex);
				if (m_regexMap.Count > 0)
				{
					ApplyAllRegex();
				}
				else
				{
					ResetAllItems();
				}
			}
			if (regexListBox.Items.Count == 0)
			{
				EnableRegexButtons();
			}
		}

		/// <summary>
		/// Applies one rule on top of each row's current output and shows the result in the output
		/// column.
		/// </summary>
		private void ApplyRegexOnAllItems(RegexReplacement rr)
		{
			renameListView.BeginUpdate();
			RenameTag rt;
			foreach (ListViewItem item in renameListView.Items)
			{
				rt = (RenameTag)item.Tag;
				FileRenamer.ApplyRegexOnTag(rr, rt);
				item.Text = rt.Output;
			}
			renameListView.EndUpdate();
		}

		/// <summary>
		/// Puts each row's output back to its input name through ResetOutput and redraws the output
		/// column.
		/// </summary>
		private void ResetAllItems()
		{
			renameListView.BeginUpdate();
			RenameTag rt;
			foreach (ListViewItem item in renameListView.Items)
			{
				rt = (RenameTag)item.Tag;
				rt.ResetOutput();
				item.Text = rt.Output;
			}
			renameListView.EndUpdate();
		}

		/// <summary>
		/// Loops by rule, then by row. The first pass resets each output to its input before
		/// applying, and the row text is written only on the last pass. With two rules and three
		/// rows, pass 0 resets and applies rule A to all three, and pass 1 applies rule B and
		/// updates the text. Outputs typed by hand are lost here. With no rules, nothing changes.
		/// </summary>
		private void ApplyAllRegex()
		{
			renameListView.BeginUpdate();
			RegexReplacement rr;
			for (int i=0; i<regexListBox.Items.Count; i++)
			{
				rr = (RegexReplacement)m_regexMap[regexListBox.Items[i]];
				foreach (ListViewItem item in renameListView.Items)
				{
					RenameTag rt = (RenameTag)item.Tag;
					if (i == 0)
						rt.ResetOutput();
					FileRenamer.ApplyRegexOnTag(rr, rt);
					// Relies on the map and the list box holding the same number of rules;
					// AddRegex and RemoveRegex keep them in step.
					if (i == m_regexMap.Count-1)
					{
						item.Text = rt.Output;
					}
				}
			}
			renameListView.EndUpdate();
		}
		#endregion

		#region Rename
		/// <summary>
		/// Renames each checked row whose output differs from its input by moving the file, or
		/// copying it when the copy box is ticked. The first failure stops the loop and shows its
		/// message; rows finished before it are still refreshed or removed. The status line reports
		/// checkedCount, which includes unchanged rows.
		/// </summary>
		public void Rename()
		{
			DateTime start = DateTime.Now;
			bool copy = copyCheckBox.Checked;
			bool removeRenamedFiles = removeRenamedFilesCheckBox.Checked;
			int checkedCount = renameListView.CheckedItems.Count;
			if (checkedCount > 0)
			{
				// update the progress bar
				renameProgressBar.Visible = true;
				// The bar's Minimum is 1, so "empty" means value 1; Maximum is the number of
				// checked rows.
				renameProgressBar.Value = renameProgressBar.Minimum;
				renameProgressBar.Maximum = checkedCount;

				// rename the checked files
				ArrayList updatedItems = new ArrayList(checkedCount);
				RenameTag rt;
				FileInfo file, newFile;
				try
				{
					foreach (ListViewItem item in renameListView.CheckedItems)
					{
						rt = (RenameTag)item.Tag;
						// Rows with an unchanged name are skipped but still advance the bar.
						if (rt.Output != rt.Input)
						{
							file =rt.File;
							// The target is the file's own folder joined with the output name, so
							// "C:\Music" with output "Rock\01 - A.mp3" gives "C:\Music\Rock\01 -
							// A.mp3".
							newFile = new FileInfo(file.Directory+Path.DirectorySeparatorChar.ToString()+rt.Output);

							// create the directory structure if needed
							if (!newFile.Directory.Exists)
							{
								// Creates any folders an output name with separators asks for, as
								// in the Rock example above.
								newFile.Directory.Create();
							}

							if (copy)
								file.CopyTo(newFile.FullName, false);
							else
								file.MoveTo(newFile.FullName);

							// The row is re-keyed from the old path to the new one. After a copy
							// the row refers to the new copy, and the original file is no longer
							// listed.
							m_filesMap.Remove(rt.FullName);
							// The new tag is built from the new file, with the new name passed as
							// its output, so the row shows matching input and output.
							rt = new RenameTag(newFile, newFile.Name, item);
							item.Tag = rt;
							m_filesMap[newFile.FullName] = rt;
							updatedItems.Add(item);
						}

						renameProgressBar.PerformStep();
					}
				}
				catch (Exception e)
				{
					MessageBox.Show(this, e.Message);
					renameProgressBar.Value = renameProgressBar.Minimum;
				}

				// Runs after the loop even when an exception stopped it, so every file already
				// renamed is refreshed or removed.
				renameListView.BeginUpdate();
				foreach (ListViewItem item in updatedItems)
				{
					rt = (RenameTag)item.Tag;
					if (removeRenamedFiles)
					{
						m_filesMap.Remove(rt.FullName);
						renameListView.Items.Remove(item);
					}
					else
					{
						// Rows are rewritten by position: output in the item text, input name in
						// subitem 1, folder in subitem 2.
						if (item.SubItems.Count >= 3)
						{
							item.Text = rt.Output;
							item.SubItems[1].Text = rt.Input;
							item.SubItems[2].Text = rt.File.DirectoryName;
						}
					}
				}
				renameListView.EndUpdate();
			}

			DateTime stop = DateTime.Now;
			double elapsed = Util.SecondsBetween(stop, start);
			string formattedDouble = Util.FormatDecimal(elapsed, 2);
			UpdateStatusBar("{0} files renamed in {1} seconds", checkedCount, formattedDouble);

			// Renaming with removal can empty the list; the rules are then cleared too.
			if (renameListView.Items.Count == 0)
			{
				m_regexMap.Clear();
				regexListBox.Items.Clear();
			}

			// Re-reads the selected folder so the file list shows the new names; the handler does
			// not use its arguments.
			refreshNodeMenuItem_Click(null, null);
			// Resets the bar to its minimum and hides it until the next rename.
			renameProgressBar.Value = renameProgressBar.Minimum;
			renameProgressBar.Visible = false;
		}
		#endregion

		#region Utilities
		private void UpdateRenameListCount()
		{
			UpdateStatusBar("{0} files selected for renaming", renameListView.Items.Count);
		}

		/// <summary>
		/// The text goes through string.Format, so literal braces in it must be doubled.
		/// </summary>
		private void UpdateStatusBar(string text, params object[] args)
		{
			statusBar.Text = string.Format(text, args);
		}

		/// <summary>
		/// Shows "Check None" when the list is empty or any row is checked; it shows "Check All"
		/// only when rows exist and none are checked.
		/// </summary>
		private void UpdateCheckAllButton()
		{
			if (renameListView.Items.Count == 0
				|| renameListView.CheckedItems.Count > 0)
			{
				checkAllButton.Text = CHECK_NONE;
			}
			else if (renameListView.CheckedItems.Count == 0)
			{
				checkAllButton.Text = CHECK_ALL;
			}
		}

		/// <summary>
		/// Collects the files of the selected rows in selection order and hands them to the ID3
		/// panel.
		/// </summary>
		private void ViewSelectedID3Tags()
		{
			FileInfo[] fileInfos = new FileInfo[renameListView.SelectedItems.Count];
			int index=0;
			RenameTag rt;
			foreach (ListViewItem item in renameListView.SelectedItems)
			{
				rt = (RenameTag)item.Tag;
				fileInfos[index++] = rt.File;
			}
			id3Control.ViewSelectedID3Tags(fileInfos);
		}
		#endregion

		#region SendTo

		/// <summary>
		/// The custom message is handled first, then passed to the base class so normal processing
		/// continues.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// Listen for operating system messages
			switch (m.Msg)
			{
				case (int)WMU_SENDTO:
					HandleSendTo();
					break;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// Reads the list a later launch wrote, adds those paths, then deletes the file so the next
		/// launch starts a fresh list. On an error the file stays and a message names its path.
		/// </summary>
		protected void HandleSendTo()
		{
			string fileName = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Fire\\sendto.txt";
			try
			{
				string[] files = IOUtil.ReadTextFile(fileName);
				AddFilesAndDirectories(files);
				File.Delete(fileName);
			}
			catch (Exception e)
			{
				MessageBox.Show(this, string.Format("Error handling sent to ({0}): {1}", fileName, e.Message));
			}
		}

#endregion

		#region Event Handlers
		/// <summary>
		/// Restores the saved position only when one was saved; otherwise the designer's
		/// CenterScreen applies. The size is always restored.
		/// </summary>
		private void Fire_Load(object sender, System.EventArgs e)
		{
			if (!m_properties.WindowPosition.IsEmpty)
			{
				this.StartPosition = FormStartPosition.Manual;
				this.Location = m_properties.WindowPosition;
			}
			this.Size = m_properties.WindowSize;

			// The saved index refers to the sorted format list that AddFilenameFormats builds.
			filenameFormatsComboBox.SelectedIndex = m_properties.FilenameFormatIndex;
			// The designer opens the player expanded, so only a saved collapsed state needs
			// changing here.
			if (!m_properties.MediaPlayerPanelExpanded)
			{
				mediaPlayerPanel.Height = 1;		// Mono keeps a docked panel at 1 or more until the window shows
				mediaPlayerPanel.Height = 0;
				showMediaPlayerButton.Visible = !m_properties.MediaPlayerPanelExpanded;
				hideMediaPlayerButton.Visible = m_properties.MediaPlayerPanelExpanded;
			}
			id3Control.ID3PanelVisible = m_properties.ID3PanelExpanded;
			regexPanel.Visible = m_properties.RegexPanelExpanded;
			showRegexPanelButton.Visible = !m_properties.RegexPanelExpanded;
			hideRegexPanelButton.Visible = m_properties.RegexPanelExpanded;
			// Each menu check mark reflects whether the shortcut file exists at start.
			quickLaunchShortcutMenuItem.Checked = ShortcutUtil.Exists(ShortcutUtil.QuickLaunch, FIRE);
			sendToShortcutMenuItem.Checked = ShortcutUtil.Exists(Environment.SpecialFolder.SendTo, FIRE);
			desktopShortcutMenuItem.Checked = ShortcutUtil.Exists(Environment.SpecialFolder.DesktopDirectory, FIRE);

			// set the default rename sorting to ascending
			renameListView.Sorting = SortOrder.Ascending;
			// Rows start sorted ascending on the output column (column 0).
			renameListView.ListViewItemSorter = new ListViewStringColumnSorter(0, renameListView.Sorting);

			// set the menu icons
			Icon icon = IconUtil.IconFromExtension(MP3, IconSize.Small);
			if (icon != null)
			{
				menuImageList.Images.Add(icon);
				menuExtender.SetImageIndex(removeAllExceptMP3sMenuItem, menuImageList.Images.Count-1);
			}

			// attach id3 control related events
			id3Control.AddMenuActions(actionsMenuItem);
		}

		/// <summary>
		/// Deletes the shortcut when it exists, else creates it; the check mark follows
		/// CreateShortcut's result.
		/// </summary>
		private void quickLaunchShortcutMenuItem_Click(object sender, System.EventArgs e)
		{
			if (ShortcutUtil.Exists(ShortcutUtil.QuickLaunch, FIRE))
			{
				ShortcutUtil.DeleteShortcut(ShortcutUtil.QuickLaunch, FIRE);
				quickLaunchShortcutMenuItem.Checked = false;
			}
			else
			{
				bool created = ShortcutUtil.CreateShortcut(ShortcutUtil.QuickLaunch, FIRE, AssemblyLocation, new string[0]);
				quickLaunchShortcutMenuItem.Checked = created;
			}
		}

		/// <summary>
		/// Same toggle as Quick Launch, for the desktop folder.
		/// </summary>
		private void desktopShortcutMenuItem_Click(object sender, System.EventArgs e)
		{
			if (ShortcutUtil.Exists(Environment.SpecialFolder.Desktop, FIRE))
			{
				ShortcutUtil.DeleteShortcut(Environment.SpecialFolder.Desktop, FIRE);
				desktopShortcutMenuItem.Checked = false;
			}
			else
			{
				bool created = ShortcutUtil.CreateShortcut(Environment.SpecialFolder.Desktop, FIRE, AssemblyLocation, new string[0]);
				desktopShortcutMenuItem.Checked = created;
			}
		}

		/// <summary>
		/// Same toggle for Send To. A Send To launch passes files as arguments, and those reach a
		/// running instance through Main's hand-over.
		/// </summary>
		private void sendToShortcutMenuItem_Click(object sender, System.EventArgs e)
		{
			if (ShortcutUtil.Exists(Environment.SpecialFolder.SendTo, FIRE))
			{
				ShortcutUtil.DeleteShortcut(Environment.SpecialFolder.SendTo, FIRE);
				sendToShortcutMenuItem.Checked = false;
			}
			else
			{
				bool created = ShortcutUtil.CreateShortcut(Environment.SpecialFolder.SendTo, FIRE, AssemblyLocation, new string[0]);
				sendToShortcutMenuItem.Checked = created;
			}
		}

		private void aboutMenuItem_Click(object sender, System.EventArgs e)
		{
			AboutForm af = new AboutForm();
			af.ShowDialog(this);
		}

		/// <summary>
		/// The splitter collapses or restores navPanel, its ControlToHide.
		/// </summary>
		private void hideNavigationPanelButton_Click(object sender, System.EventArgs e)
		{
			navSplitter.ToggleSplitter();
		}

		/// <summary>
		/// Only a placeholder is replaced; a node already loaded keeps its children until it is
		/// refreshed.
		/// </summary>
		private void folderTreeView_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			TreeNode node = e.Node;
			if (node.Nodes.Count == 1 && node.Nodes[0].Tag == null)
			{
				AddDirectories(e.Node);
			}
		}

		private void folderTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ReadFiles(e.Node);
		}

		/// <summary>
		/// Each click reverses the direction and sets a new sorter for the clicked column, which
		/// sorts the list at once. Lists with fewer than two items are left alone.
		/// </summary>
		private void filesListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			int itemCount = filesListView.Items.Count;
			if (itemCount > 1)
			{
				filesListView.Sorting
					= filesListView.Sorting == SortOrder.Ascending
					? SortOrder.Descending : SortOrder.Ascending;
				filesListView.ListViewItemSorter = new ListViewStringColumnSorter(e.Column, filesListView.Sorting);
			}
		}

		/// <summary>
		/// filesListView_MouseDown also adds files on a double press; a row added twice is skipped
		/// by m_filesMap.
		/// </summary>
		private void filesListView_DoubleClick(object sender, System.EventArgs e)
		{
			AddFilesToRenameList(false);
		}

		private void addToRenameListMenuItem_Click(object sender, System.EventArgs e)
		{
			AddFilesToRenameList(false);
		}

		/// <summary>
		/// The node under a right-click was selected in folderTreeView_MouseDown; its files are
		/// listed first so that "add all" adds that folder's files.
		/// </summary>
		private void addFolderFilesMenuItem_Click(object sender, System.EventArgs e)
		{
			ReadFiles(folderTreeView.SelectedNode);
			AddFilesToRenameList(true);
		}

		/// <summary>
		/// Adds the selected folder and all its subfolders behind a wait cursor, with list repaints
		/// held off until done.
		/// </summary>
		private void addRecusivelyMenuItem_Click(object sender, System.EventArgs e)
		{
			TreeNode selectedNode = folderTreeView.SelectedNode;

			// update the cursor
			Cursor cursor = this.Cursor;
			this.Cursor = Cursors.WaitCursor;

			// recursively add all child folder/file entries
			renameListView.BeginUpdate();
			AddRecursivelyToRenameList(selectedNode);
			renameListView.EndUpdate();

			// reset the cursor
			this.Cursor = cursor;

			UpdateRenameListCount();
		}

		/// <summary>
		/// My Computer rebuilds its drives; any other folder node except the top node re-reads its
		/// subfolders and files, and a folder that no longer exists loses its node. Rename calls
		/// this after renaming.
		/// </summary>
		private void refreshNodeMenuItem_Click(object sender, System.EventArgs e)
		{
			TreeNode selectedNode = folderTreeView.SelectedNode;
			if (selectedNode == null)
			{
				return;
			}
			else if (selectedNode == m_myComputerNode)
			{
				AddLogicalDrives();
			}
			else if (selectedNode.Tag is DirectoryTag
				&& selectedNode != m_rootNode)
			{
				DirectoryTag dt = (DirectoryTag)selectedNode.Tag;
				dt.RefreshAll();
				DirectoryInfo dirInfo = dt.Directory;
				if (dirInfo != null)
				{
					if (!dirInfo.Exists)
					{
						selectedNode.Remove();
					}
					else
					{
						AddDirectories(selectedNode);
						ReadFiles(selectedNode);
					}
				}
			}
		}

		/// <summary>
		/// F5 refreshes the selected folder like the context menu item.
		/// </summary>
		private void folderTreeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.F5:
					refreshNodeMenuItem_Click(sender, e);
					break;
			}
		}

		/// <summary>
		/// A right press selects the node under the pointer so the context menu acts on it; a press
		/// on empty space selects nothing. A left press selects the node and, when it is a folder,
		/// starts a FileDrop drag of its path. DoDragDrop returns only when the drag ends.
		/// </summary>
		private void folderTreeView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				folderTreeView.SelectedNode = folderTreeView.GetNodeAt(e.X, e.Y);
			}
			else if (e.Button == MouseButtons.Left)
			{
				// allow dragging
				TreeNode node = folderTreeView.GetNodeAt(e.X, e.Y);
				if (node != null)
				{
					// Selecting here fires AfterSelect, so the folder's files load before any drag
					// begins.
					folderTreeView.SelectedNode = node;
					DirectoryTag dt = node.Tag as DirectoryTag;
					if (dt != null
						&& dt.Directory != null
						&& Control.MouseButtons == MouseButtons.Left)
					{
						// A folder drag carries a single path string; renameListView_DragDrop
						// accepts both a string and a string array.
						DataObject obj = new DataObject(DataFormats.FileDrop, dt.Directory.FullName);
						DoDragDrop(obj, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
					}
				}
			}
		}

		/// <summary>
		/// A click is replayed as a left mouse-down at the cursor position, so it selects as a real
		/// press does; the drag starts only while the left button is still down.
		/// </summary>
		private void folderTreeView_Click(object sender, EventArgs e)
		{
			// Converts the screen cursor position to tree coordinates so GetNodeAt finds the
			// clicked node.
			Point p = folderTreeView.PointToClient(Cursor.Position);
			MouseEventArgs mea = new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);

			this.folderTreeView_MouseDown(sender, mea);
		}

		/// <summary>
		/// A double press adds the row under the pointer along with any other selected rows. A
		/// single press on a selected row drags every selected file, and a press on an unselected
		/// row selects only it and drags it. A press on empty space does nothing.
		/// </summary>
		private void filesListView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Clicks >= 2
				&& e.Button == MouseButtons.Left)
			{
				ListViewItem item = filesListView.GetItemAt(e.X, e.Y);
				if (item != null)
				{
					item.Selected = true;
					// this is the double click
					AddFilesToRenameList(false);
				}
			}
			else if (filesListView.Items.Count > 0
				&& e.Button == MouseButtons.Left
				&& e.Clicks == 1)
			{
				ListViewItem item = filesListView.GetItemAt(e.X, e.Y);
				// The item is null over empty space; Contains(null) is false, and the null test
				// below then skips the drag.
				if (filesListView.SelectedItems.Contains(item))
				{
					// user is attempting to drag the selected items
					string[] files = new string[filesListView.SelectedItems.Count];
					int index=0;
					FileInfo file;
					foreach (ListViewItem eachItem in filesListView.SelectedItems)
					{
						file = eachItem.Tag as FileInfo;
						files[index] = file.FullName;
						index++;
					}
					DataObject obj = new DataObject(DataFormats.FileDrop, files);
					DoDragDrop(obj, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
				}
				else if (item != null)
				{
					filesListView.SelectedItems.Clear();
					item.Selected = true;
					FileInfo file = item.Tag as FileInfo;
					DataObject obj = new DataObject(DataFormats.FileDrop, file.FullName);
					DoDragDrop(obj, DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
				}
			}
		}

		/// <summary>
		/// Tests the output name in the item text, not the file on disk, for the .mp3 ending. The
		/// file removed is the current full path. An error is shown for that file and the loop
		/// moves on, and the ID3 panel is cleared afterwards.
		/// </summary>
		private void removeID3TagsMenuItem_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in renameListView.SelectedItems)
			{
				// only MP3s
				if (item.Text.ToLower().EndsWith(MP3))
				{
					RenameTag rt = item.Tag as RenameTag;
					try
					{
						id3Control.RemoveID3Tags(rt.FullName);
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, "Error removing ID3 tag: "+ex.Message, rt.FullName);
					}
				}
			}
			id3Control.ClearID3Info();
		}
		#endregion

		#region ReFIRE UI Methods

		private void copyFromID3v2MenuItem_Click(object sender, System.EventArgs e)
		{
			// Passed to the ID3 control only while its panel is shown.
			if (id3Control.ID3PanelVisible)
				id3Control.copyFromID3v2Button_Click(sender, e);
		}

		private void copyToID3v2MenuItem_Click(object sender, System.EventArgs e)
		{
			if (id3Control.ID3PanelVisible)
			{
				id3Control.copyToID3v2Button_Click(sender, e);
			}
		}

		private void saveID3TagsMenuItem_Click(object sender, System.EventArgs e)
		{
			id3Control.SaveID3Tags();
		}

		private void fileExitMenuItem_Click(object sender, System.EventArgs e)
		{
			// Dispose(true) runs SaveProperties before the controls are released.
			Dispose(true);
		}

		#endregion

		#region Event Handlers

		private void pasteMenuItem_Click(object sender, System.EventArgs e)
		{
			// Accepts the file list that Explorer's Copy puts on the clipboard and adds it like a
			// drop.
			if (Clipboard.GetDataObject() != null && Clipboard.GetDataObject().GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = Clipboard.GetDataObject().GetData(DataFormats.FileDrop) as string[];
				AddFilesAndDirectories(files);
			}
		}

		private void actionsMenuItem_Popup(object sender, System.EventArgs e)
		{
			id3Control.ActionsMenu_Popup(sender, e);
			// Paste is enabled only when the clipboard holds a file list.
			pasteMenuItem.Enabled = Clipboard.GetDataObject() != null && Clipboard.GetDataObject().GetDataPresent(DataFormats.FileDrop);
		}

		/// <summary>
		/// The dialog can change root folders, rules and formats, so each list is merged again
		/// afterwards. The merge adds only new entries; the formats are listed anew.
		/// </summary>
		private void optionsPropertiesMenuItem_Click(object sender, System.EventArgs e)
		{
			// The dialog edits m_properties directly and shares the tree's icon list for choosing
			// root icons.
			PropertiesUI pf = new PropertiesUI(m_properties, folderIconImageList);
			pf.ShowDialog(this);
			AddRootNodes(false);
			AddPredefinedRegex();
			AddFilenameFormats();
		}

		private void filenameToID3HelpButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				// The help text is an embedded resource found relative to FireUI's namespace; a
				// missing resource ends in the message box below.
				string[] lines = IOUtil.ReadTextFileFromResource(assembly, typeof(FireUI), "docs.filename-id3-help.txt");
				HelpDialog help = new HelpDialog("Filename <-> ID3 Tag Help", lines, helpFTISize);
				help.ShowDialog(this);
				helpFTISize = help.Size;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
			}
		}

		private void filenameToID3Button_Click(object sender, System.EventArgs e)
		{
			// The typed format is stored in the saved formats before the selected files' names are
			// parsed into their tags.
			string format = filenameFormatsComboBox.Text;
			m_properties.AddFilenameFormat(format, true);
			id3Control.FilenameToID3(format, m_properties.ID3VersionChoice);
		}

		/// <summary>
		/// Builds names from the ID3 tags of the panel's files. The result maps full paths to new
		/// names. Only files still in the rename list are updated, and their outputs are replaced
		/// no matter what the rules produced.
		/// </summary>
		private void id3ToFilenameButton_Click(object sender, System.EventArgs e)
		{
			string format = filenameFormatsComboBox.Text;
			m_properties.AddFilenameFormat(format, true);
			Hashtable filenames = id3Control.ID3ToFilename(format, m_properties.ID3VersionChoice);

			renameListView.BeginUpdate();
			RenameTag rt;
			foreach (string file in filenames.Keys)
			{
				if (m_filesMap.ContainsKey(file))
				{
					rt = (RenameTag)m_filesMap[file];
					rt.Output = (string)filenames[file];
					rt.Item.Text = rt.Output;
				}
			}
			renameListView.EndUpdate();
		}

		/// <summary>
		/// With the tag panel open, the panel is the control height plus the button group plus 2;
		/// for a 180-pixel control and a 44-pixel group that is 226. When closed, the button row is
		/// hidden and the panel shrinks to the control alone.
		/// </summary>
		private void id3Control_Resize(object sender, System.EventArgs e)
		{
			Size size = id3Control.Size;
			if (id3Control.ID3PanelVisible)
			{
				id3ButtonsPanel.Visible = true;
				id3ControlPanel.Size = new Size(size.Width,
					size.Height+id3ButtonsGroupBox.Height+2);
			}
			else
			{
				id3ButtonsPanel.Visible = false;
				id3ControlPanel.Size = size;
			}
		}

		/// <summary>
		/// Needs a non-empty pattern that differs from its replacement. The rule goes into the
		/// active list and into the combo for this run; nothing here writes it to the saved
		/// settings.
		/// </summary>
		private void addCustomRegexButton_Click(object sender, System.EventArgs e)
		{
			if (regexTextBox.Text.Length > 0
				&& regexTextBox.Text != replaceTextBox.Text)
			{
				RegexReplacement rr = new RegexReplacement(regexTextBox.Text, replaceTextBox.Text);
				AddRegex(rr);
				string text = rr.ToString();
				if (!m_existingRegexMap.ContainsKey(text))
				{
					m_existingRegexMap.Add(text, rr);
					existingRegexComboBox.Items.Add(text);
				}
			}
		}

		private void addExistingRegexButton_Click(object sender, System.EventArgs e)
		{
			// The combo text is the key into m_existingRegexMap.
			string regex = existingRegexComboBox.Text;
			if (regex != null && m_existingRegexMap.ContainsKey(regex))
			{
				RegexReplacement rr = (RegexReplacement)m_existingRegexMap[regex];
				AddRegex(rr);
			}
		}

		private void regexHelpButton_Click(object sender, System.EventArgs e)
		{
			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				string[] lines = IOUtil.ReadTextFileFromResource(assembly, typeof(FireUI), "docs.regex-help.txt");
				HelpDialog help = new HelpDialog("Regular Expressions Help", lines, helpRegexSize);
				help.ShowDialog(this);
				helpRegexSize = help.Size;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
			}
		}

		/// <summary>
		/// Removes the selected rule and reruns the remaining ones from the inputs.
		/// </summary>
		private void removeRegexButton_Click(object sender, System.EventArgs e)
		{
			if (regexListBox.SelectedIndex >= 0)
			{
				string regex = (string)regexListBox.SelectedItem;
				RemoveRegex(regex);
			}
		}

		/// <summary>
		/// Copies the selected rule back into the text boxes for editing, then removes it from the
		/// list.
		/// </summary>
		private void removeRegexToCustomButton_Click(object sender, System.EventArgs e)
		{
			if (regexListBox.SelectedIndex >= 0)
			{
				string regex = (string)regexListBox.SelectedItem;
				RegexReplacement rr = (RegexReplacement)m_regexMap[regex];
				regexTextBox.Text = rr.Regex;
				replaceTextBox.Text = rr.Replace;
				RemoveRegex(regex);
				regexTextBox.Focus();
			}
		}

		/// <summary>
		/// Moving index 2 to 1 changes the order in which rules apply, so all outputs are rebuilt
		/// from the inputs.
		/// </summary>
		private void moveUpButton_Click(object sender, System.EventArgs e)
		{
			int currentIndex = regexListBox.SelectedIndex;
			if (currentIndex > 0)
			{
				int newIndex = currentIndex-1;
				string item = (string)regexListBox.SelectedItem;
				regexListBox.BeginUpdate();
				regexListBox.Items.RemoveAt(currentIndex);
				regexListBox.Items.Insert(newIndex, item);
				regexListBox.SelectedIndex = newIndex;
				regexListBox.EndUpdate();
				ApplyAllRegex();
			}
		}

		private void moveDownButton_Click(object sender, System.EventArgs e)
		{
			int currentIndex = regexListBox.SelectedIndex;
			// The last rule cannot move down; with no selection the index is -1 and nothing
			// happens.
			if (currentIndex >= 0 && currentIndex < regexListBox.Items.Count-1)
			{
				int newIndex = currentIndex+1;
				string item = (string)regexListBox.SelectedItem;
				regexListBox.BeginUpdate();
				regexListBox.Items.RemoveAt(currentIndex);
				regexListBox.Items.Insert(newIndex, item);
				regexListBox.SelectedIndex = newIndex;
				regexListBox.EndUpdate();
				ApplyAllRegex();
			}
		}

		private void existingRegexComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The tooltip shows the full rule text, which may be wider than the combo.
			toolTip.SetToolTip(this.existingRegexComboBox, this.existingRegexComboBox.Text);
		}

		/// <summary>
		/// Shared by both header buttons, the header panel and its label, so any of them toggles
		/// the rules panel.
		/// </summary>
		private void hideRegexPanelButton_Click(object sender, System.EventArgs e)
		{
			bool visible = !regexPanel.Visible;
			regexPanel.Visible = visible;
			showRegexPanelButton.Visible = !visible;
			hideRegexPanelButton.Visible = visible;
		}

		private void regexTextBox_Enter(object sender, System.EventArgs e)
		{
			// Selecting the whole text on entry lets typing replace it.
			regexTextBox.SelectAll();
		}

		private void replaceTextBox_Enter(object sender, System.EventArgs e)
		{
			replaceTextBox.SelectAll();
		}

		/// <summary>
		/// Used by the Remove button, the menu item and the Delete key. The selection is copied
		/// first, because removing rows changes SelectedItems during enumeration. The row that
		/// moves into the first removed index is selected next: removing rows 2 and 3 of 5 selects
		/// the former row 4. When the list becomes empty, the ID3 panel is cleared.
		/// </summary>
		private void removeSelectedButton_Click(object sender, System.EventArgs e)
		{
			if (renameListView.SelectedItems.Count > 0)
			{
				int firstIndex = renameListView.SelectedIndices[0];

				// remove the selected items
				ArrayList selectedItems = new ArrayList(renameListView.SelectedIndices.Count);
				foreach (ListViewItem item in renameListView.SelectedItems)
				{
					selectedItems.Add(item);
				}
				renameListView.BeginUpdate();
				RenameTag rt;
				foreach (ListViewItem item in selectedItems)
				{
					rt = (RenameTag)item.Tag;
					renameListView.Items.Remove(item);
					if (rt != null)
					{
						m_filesMap.Remove(rt.FullName);
					}
				}
				
				if (firstIndex >= 0 && firstIndex < renameListView.Items.Count)
				{
					renameListView.Items[firstIndex].Selected = true;
				}
				else if (renameListView.Items.Count > 0)
				{
					renameListView.Items[0].Selected = true;
				}
				else
				{
					id3Control.ClearID3Info();
				}
				renameListView.EndUpdate();
			}

			UpdateCheckAllButton();
			UpdateRenameListCount();
		}

		private void checkAllButton_Click(object sender, System.EventArgs e)
		{
			// The text names the action, so "Check All" means check every row; the text flips
			// before the loop.
			bool check = (CHECK_ALL == checkAllButton.Text);
			checkAllButton.Text = check ? CHECK_NONE : CHECK_ALL;

			renameListView.BeginUpdate();
			foreach (ListViewItem item in renameListView.Items)
			{
				item.Checked = check;
			}
			renameListView.EndUpdate();
			UpdateRenameListCount();
		}

		/// <summary>
		/// Clears the rules along with the rows, so the next files start from their own names; the
		/// ID3 panel and its selection are emptied too.
		/// </summary>
		private void clearRenameListButton_Click(object sender, System.EventArgs e)
		{
			checkAllButton.Text = CHECK_NONE;
			id3Control.ClearID3Info();
			id3Control.ClearSelectedID3s();
			m_filesMap.Clear();
			m_regexMap.Clear();

			regexListBox.Items.Clear();
			renameListView.Items.Clear();

			UpdateStatusBar(string.Empty);
		}

		/// <summary>
		/// Checks only the selected rows, then resets the button text to match.
		/// </summary>
		private void checkedMenuItem_Click(object sender, System.EventArgs e)
		{
			renameListView.BeginUpdate();
			foreach (ListViewItem item in renameListView.SelectedItems)
			{
				item.Checked = true;
			}
			renameListView.EndUpdate();
			UpdateCheckAllButton();
		}

		private void uncheckMenuItem_Click(object sender, System.EventArgs e)
		{
			renameListView.BeginUpdate();
			foreach (ListViewItem item in renameListView.SelectedItems)
			{
				item.Checked = false;
			}
			renameListView.EndUpdate();
			UpdateCheckAllButton();
		}
		#endregion

		private void renameButton_Click(object sender, System.EventArgs e)
		{
			if (renameListView.CheckedItems.Count > 0)
				Rename();
		}

		/// <summary>
		/// Closes the rules panel to make room, opens the tag panel, and loads the selected files'
		/// tags.
		/// </summary>
		private void editID3TagButton_Click(object sender, System.EventArgs e)
		{
			if (renameListView.SelectedItems.Count > 0)
			{
				if (regexPanel.Visible)
				{
					hideRegexPanelButton_Click(sender, e);
				}
				if (!id3Control.ID3PanelVisible)
				{
					id3Control.ID3PanelVisible = true;
				}
				this.ViewSelectedID3Tags();
			}
		}

		private void fileHelpButton_Click(object sender, EventArgs e)
		{
			try
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				string[] lines = IOUtil.ReadTextFileFromResource(assembly, typeof(FireUI), "docs.adding-files-help.txt");
				HelpDialog help = new HelpDialog("Adding Files to Fire", lines, helpAddFilesSize);
				help.ShowDialog(this);
				helpAddFilesSize = help.Size;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message);
			}
		}

		/// <summary>
		/// Previews only when one row is selected. The old picture is detached and disposed first,
		/// so the viewer never paints a disposed bitmap. A media file is loaded only when the
		/// player is not already playing, so a running track is not cut off. An image is loaded on
		/// a worker thread, and any other file closes an open viewer.
		/// </summary>
		private void renameListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			bool isMediaPlaying = false;
			if (renameListView.SelectedItems.Count == 1)
			{
				// remove the current image
				if (m_currentImage != null)
				{
					pictureViewer.Image = null;
					m_currentImage.Dispose();
					m_currentImage = null;
				}

				if (id3Control.ID3PanelVisible)
				{
					this.ViewSelectedID3Tags();
				}

				RenameTag rt = (RenameTag)renameListView.SelectedItems[0].Tag;
				string ext = rt.File.Extension.ToLower();

				// flag for loading image if SelectedItems is mp3/wav/wma
				bool loadedImage = false;

				if (m_mediaExtensions.Contains(ext))
				{
					if (mediaPlayer.playState != WMPLib.WMPPlayState.wmppsPlaying)
					{
						mediaPlayer.Ctlenabled = true;
						mediaPlayer.URL = rt.FullName;
						isMediaPlaying = true;
					}
				}
				else if (m_imageExtensions.Contains(ext))
				{
					// The path is passed to the worker; LoadImage checks again that it is still
					// the selected file before showing the picture.
					ThreadPool.QueueUserWorkItem(new WaitCallback(this.LoadImage), rt.FullName);
					loadedImage = true;
				}
				
				if (!loadedImage && hidePictureViewerButton.Visible)
				{
					hidePictureViewerButton_Click(null, EventArgs.Empty);
				}
			}

			// With no single media selection and nothing playing, the player is emptied and its
			// controls are disabled.
			if (!isMediaPlaying
				&& mediaPlayer.playState != WMPLib.WMPPlayState.wmppsPlaying)
			{
				mediaPlayer.URL = null;
				mediaPlayer.Ctlenabled = false;
			}
		}

		/// <summary>
		/// Scales the picture to the viewer's size and keeps the scaled copy in m_currentImage. The
		/// original bitmap is released at once. The copy is shown on the window's thread, and only
		/// while its file is still the one selected. Load errors are only written to the console.
		/// </summary>
		private void LoadImage(object path)
		{
			try
			{
				// The viewer is opened on the window's thread first, so the size read below is the
				// open size, not 0.
				Invoke(new MethodInvoker(delegate
				{
					if (showPictureViewerButton.Visible)
					{
						hidePictureViewerButton_Click(null, EventArgs.Empty);
					}
				}));

				// The bitmap keeps its file open until it is disposed at the end of this method.
				Bitmap theImage = new Bitmap((string)path);

				Bitmap scaled = ImageUtil.ScaleImage(theImage, pictureViewer.Size, true);
				Invoke(new MethodInvoker(delegate
				{
					// A picture finished after the selection moved on is disposed rather than
					// shown.
					if (renameListView.SelectedItems.Count == 1 && ((RenameTag)renameListView.SelectedItems[0].Tag).FullName == (string)path)
					{
						m_currentImage = scaled;
						pictureViewer.Image = m_currentImage;
					}
					else
					{
						scaled.Dispose();
					}
				}));
				theImage.Dispose();
				theImage = null;
			}
			catch (Exception ex)
			{
				Console.WriteLine("Error: "+ex.Message);
			}
		}

		/// <summary>
		/// An edit changes the output column and the tag's output. An empty label, or the null a
		/// cancelled edit gives, is refused. Typed outputs are lost when ApplyAllRegex reruns the
		/// rules after a move or removal.
		/// </summary>
		private void renameListView_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			string text = e.Label;
			if (text != null && text.Length > 0)
			{
				ListViewItem item = renameListView.Items[e.Item];
				RenameTag rt = (RenameTag)item.Tag;
				rt.Output = text;
			}
			else
			{
				e.CancelEdit = true;
			}
		}

		private void selectAllMenuItem_Click(object sender, System.EventArgs e)
		{
			renameListView.BeginUpdate();
			foreach (ListViewItem item in renameListView.Items)
			{
				item.Selected = true;
			}
			renameListView.EndUpdate();
		}

		/// <summary>
		/// Every output goes back to its input name; the active rules stay listed.
		/// </summary>
		private void resetAllFilenamesMenuItem_Click(object sender, System.EventArgs e)
		{
			renameListView.BeginUpdate();
			RenameTag rt;
			foreach (ListViewItem item in renameListView.Items)
			{
				rt = item.Tag as RenameTag;
				rt.ResetOutput();
				item.Text = rt.Input;
			}
			renameListView.EndUpdate();
		}

		/// <summary>
		/// Tests the full input path, not the output name, for the .mp3 ending. Rows are collected
		/// first and removed in a second pass, because the collection cannot change while it is
		/// enumerated; each removed row also leaves m_filesMap.
		/// </summary>
		private void removeAllExceptMP3sMenuItem_Click(object sender, System.EventArgs e)
		{
			renameListView.BeginUpdate();
			ArrayList deleteItems = new ArrayList();
			RenameTag rt;
			foreach (ListViewItem item in renameListView.Items)
			{
				rt = item.Tag as RenameTag;
				if (!rt.FullName.ToLower().EndsWith(MP3))
				{
					deleteItems.Add(item);
				}
			}
			foreach (ListViewItem item in deleteItems)
			{
				rt = item.Tag as RenameTag;
				m_filesMap.Remove(rt.FullName);
				renameListView.Items.Remove(item);
			}
			renameListView.EndUpdate();

			UpdateCheckAllButton();
			UpdateRenameListCount();
		}

		/// <summary>
		/// Same toggle as the file list: each click reverses the direction for the clicked column.
		/// </summary>
		private void renameListView_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			int itemCount = renameListView.Items.Count;
			if (itemCount > 1)
			{
				renameListView.Sorting
					= renameListView.Sorting == SortOrder.Ascending
					? SortOrder.Descending : SortOrder.Ascending;
				renameListView.ListViewItemSorter = new ListViewStringColumnSorter(e.Column, renameListView.Sorting);
			}
		}

		/// <summary>
		/// F2 edits the focused row's output name; Delete removes the selected rows; Ctrl+A, Ctrl+E
		/// and Ctrl+V select all, open the tags and paste.
		/// </summary>
		private void renameListView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.F2:
					if (renameListView.FocusedItem != null)
					{
						renameListView.FocusedItem.BeginEdit();
					}
					break;

				case Keys.Delete:
					removeSelectedButton_Click(sender, e);
					break;

				case Keys.A:
					if (e.Control)
						selectAllMenuItem_Click(sender, e);
					break;

				case Keys.E:
					if (e.Control)
						editID3TagButton_Click(sender, e);
					break;

				case Keys.V:
					if (e.Control)
						pasteMenuItem_Click(pasteMenuItem, EventArgs.Empty);
					break;
			}
		}

		private void renameListView_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only file lists are accepted; for other data Effect stays None and the drop is
			// refused.
			if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
			{
				e.Effect = DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll;
			}
		}

		/// <summary>
		/// Explorer drops and file-list drags carry a string array, while a folder dragged from the
		/// tree carries a single string.
		/// </summary>
		private void renameListView_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] files = new string[0];
				object obj = e.Data.GetData(DataFormats.FileDrop);
				if (obj is string[])
				{
					files = (string[])obj;
				}
				else if (obj is string)
				{
					files = new string[]{(string)obj};
				}
				AddFilesAndDirectories(files);
			}
		}

		#region Scrollbar funcs

		/// <summary>
		/// 24 pixels are left for the scrollbar, then the output column takes 30%, the input 25%
		/// and the folder column the rest. A 692-pixel view gives 668 usable pixels and widths of
		/// 200, 167 and 301.
		/// </summary>
		private void renameListView_Resize(object sender, System.EventArgs e)
		{
			int renameListViewWidth = renameListView.Width-24;
			if (renameListViewWidth > 0 && renameListViewWidth != m_renameListViewLastWidth)
			{
				m_renameListViewLastWidth = renameListViewWidth;
				renameListView.BeginUpdate();
				this.outputColumnHeader.Width = (int)(renameListViewWidth*.30);
				this.inputColumnHeader.Width = (int)(renameListViewWidth*.25);
				this.folderColumnHeader.Width 
					= renameListViewWidth
					- this.outputColumnHeader.Width
					- this.inputColumnHeader.Width;
				renameListView.EndUpdate();
			}
		}
		#endregion

		#region Media Player utils
		/// <summary>
		/// The player is toggled between 37 pixels and 0; the header's show button says it is shut.
		/// SaveProperties records the player as expanded when the hide button shows.
		/// </summary>
		private void hideMediaPlayerButton_Click(object sender, System.EventArgs e)
		{
			if (showMediaPlayerButton.Visible)
			{
				// 37 pixels is the player panel's designer height.
				mediaPlayerPanel.Height = 37;
				showMediaPlayerButton.Visible = false;
				hideMediaPlayerButton.Visible = true;
			}
			else
			{
				mediaPlayerPanel.Height = 0;
				hideMediaPlayerButton.Visible = false;
				showMediaPlayerButton.Visible = true;
			}
		}
		#endregion

		#region Picture Viewer Utils
		/// <summary>
		/// Toggles the viewer between 186 pixels and 0; the show button means shut. The image is
		/// detached while hidden and reattached from m_currentImage when shown again.
		/// </summary>
		private void hidePictureViewerButton_Click(object sender, System.EventArgs e)
		{
			if (showPictureViewerButton.Visible)
			{
				// LoadImage reads the viewer size after this opens it, so pictures are scaled to
				// this height.
				pictureViewerPanel.Height = 186;
				showPictureViewerButton.Visible = false;
				hidePictureViewerButton.Visible = true;

				// load the picture if it was cleared
				if (m_currentImage != null)
				{
					pictureViewer.Image = m_currentImage;
				}
			}
			else
			{
				pictureViewerPanel.Height = 0;
				hidePictureViewerButton.Visible = false;
				showPictureViewerButton.Visible = true;

				// "stop" the image from stretching large/painting small
				pictureViewer.Image = null;
			}
		}
		#endregion

		private void folderTreeView_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
		}
    }
}
