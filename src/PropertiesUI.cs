/*
 * A modal settings form that edits the FireProperties object passed in by the caller, covering the
 * initial folder, root nodes with icons, predefined regex replacements, filename formats, the tree
 * color scheme and the ID3 version. The constructor builds the controls, swaps in the caller's
 * icon list, loads the add/delete button images, then copies the current properties into the
 * controls. Root node, regex and filename-format add/remove buttons, and the initial-folder browse
 * button, write into properties as soon as they are used. Save also commits any text still pending
 * in the root-node and regex boxes, writes the folder, color scheme and ID3 choice, and calls
 * SavePropertiesUIProperties. Cancel only closes the form, and changes already written into
 * properties are not reverted here. The filename-format text box is edited through AddFormat,
 * which keeps the extension placeholder at the end and records earlier text in a bounded undo
 * list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.IO;

using Dranovan.FormUtils;
using Dranovan.Utils;
using Dranovan.ID3;

namespace Dranovan.Fire
{
	/// <summary>
	/// This class builds the Properties UI.
	/// </summary>
	public class PropertiesUI : System.Windows.Forms.Form
	{
		#region Data

		/// <summary>
		/// Shared with the caller. It is read once at construction and written both by individual
		/// buttons and by Save.
		/// </summary>
		private FireProperties properties;

		/// <summary>
		/// Earlier filename-format texts, with the newest last. AddUndo keeps it to at most 20
		/// entries.
		/// </summary>
		private ArrayList undoFilenameFormats;
		/// <summary>
		/// Extension placeholder token. AddFormat inserts new parts before its first occurrence,
		/// and Clear resets the box to it.
		/// </summary>
		private string m_extension;

		/// <summary>
		/// Filled by LoadColorScheme with the four scheme radio buttons. The CheckedChanged handler
		/// walks this list to set their highlight colors.
		/// </summary>
		private ArrayList colorSchemeButtons;

		/// <summary>
		/// The caller's image list. InitializeIconsList points both image combo boxes at it,
		/// replacing the folderImageList that InitializeComponent assigned.
		/// </summary>
		private System.Windows.Forms.ImageList iconsImageList;
		private GradientPanel buttonsPanel;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.GroupBox folderGroupBox;
		private System.Windows.Forms.Panel initialFolderPanel;
		private System.Windows.Forms.Label initialFolderLabel;
		private System.Windows.Forms.TextBox initialFolderTextBox;
		private System.Windows.Forms.Button initialFolderButton;
		private System.Windows.Forms.GroupBox regexGroupBox;
		private System.Windows.Forms.Panel predefinedRegexPanel;
		private System.Windows.Forms.Label predefinedLabel;
		private System.Windows.Forms.ComboBox predefinedComboBox;
		private System.Windows.Forms.Label regexLabel;
		private System.Windows.Forms.TextBox regexTextBox;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label replacementLabel;
		private System.Windows.Forms.TextBox replacementTextBox;
		private System.Windows.Forms.Panel addRootNodePanel;
		private System.Windows.Forms.Label addRootNodeLabel;
		private System.Windows.Forms.TextBox addRootNodeTextBox;
		private System.Windows.Forms.Button rootNodeDirButton;
		private Dranovan.Utils.ImageComboBox iconComboBox;
		private System.Windows.Forms.Panel rootNodesPanel;
		private System.Windows.Forms.Label rootNodesLabel;
		private Dranovan.Utils.ImageComboBox rootNodesComboBox;
		private System.Windows.Forms.Label fillerLabel1;
		private System.Windows.Forms.Label fillerLabel3;
		private System.Windows.Forms.Label fillerLabel4;
		private Dranovan.Utils.ImageButton addRootNodeButton;
		private Dranovan.Utils.ImageButton removeRootNodeButton;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Panel colorSchemePanel;
		private System.Windows.Forms.RadioButton defaultSchemeRadioButton;
		private System.Windows.Forms.RadioButton blueSchemeRadioButton;
		private System.Windows.Forms.RadioButton graySchemeRadioButton;
		private System.Windows.Forms.Label folderColorsLabel;
		private System.Windows.Forms.Label fillerLabel2;
		private Dranovan.Utils.ImageButton addRegexButton;
		private Dranovan.Utils.ImageButton removeRegexButton;
		private System.Windows.Forms.Label fillerLabel6;
		private System.Windows.Forms.Label fillerLabel7;
		private System.Windows.Forms.Label fillerLabel9;
		private System.Windows.Forms.Label fillerLabel11;
		private System.Windows.Forms.RadioButton id3v1RadioButton;
		private System.Windows.Forms.RadioButton id3v2RadioButton;
		private System.Windows.Forms.RadioButton id3BothRadioButton;
		private System.Windows.Forms.GroupBox id3GroupBox;
		private System.Windows.Forms.Panel id3v1v2Panel;
		private System.Windows.Forms.Label fillerLabel12;
		private Dranovan.Utils.ImageButton addFilenameFormatsButton;
		private System.Windows.Forms.Panel filenameFormatsPanel;
		private System.Windows.Forms.ComboBox filenameFormatsComboBox;
		private System.Windows.Forms.Label filenameFormatsLabel;
		private System.Windows.Forms.Label id3TagsToUseLabel;
		private System.Windows.Forms.Panel addFilenameFormatsPanel;
		private System.Windows.Forms.Panel addFormatsLinksPanel;
		private System.Windows.Forms.Label existingFormatsLabel;
		private System.Windows.Forms.Label fillerLabel10;
		private Dranovan.Utils.ImageButton removeFilenameFormatButton;
		private System.Windows.Forms.Panel existingFilenameFormatsPanel;
		private System.Windows.Forms.Label fillerLabel13;
		private System.Windows.Forms.Panel addFilenameFormatsTextBoxPanel;
		private System.Windows.Forms.Label fillerLabel14;
		private System.Windows.Forms.TextBox filenameFormatsTextBox;
		private System.Windows.Forms.Button hypenButton;
		private System.Windows.Forms.Button artistButton;
		private System.Windows.Forms.Button trackButton;
		private System.Windows.Forms.Button undoButton;
		private System.Windows.Forms.Button clearButton;
		private System.Windows.Forms.Button extensionButton;
		private System.Windows.Forms.Panel regexValuePanel;
		private System.Windows.Forms.Panel replacementValuePanel;
		private System.Windows.Forms.ImageList folderImageList;
		private System.Windows.Forms.RadioButton greenSchemeRadioButton;
		private System.Windows.Forms.Label fillerlabel5;
		private System.Windows.Forms.Label fillerlabel15;
		private System.Windows.Forms.Label fillerlabel16;
		private System.Windows.Forms.Button titleButton;
		private System.Windows.Forms.Button albumButton;
		private System.Windows.Forms.Label fillerLabel17;
		private System.Windows.Forms.Label fillerLabel8;
		private System.ComponentModel.IContainer components;
		#endregion
		#region Constructor

		/// <summary>
		/// InitializeComponent must run first because the other initializers use its controls.
		/// Icons are attached before InitializeProperties adds root-node items that carry image
		/// indices.
		/// </summary>
		public PropertiesUI(FireProperties properties, System.Windows.Forms.ImageList imageList)
		{
			this.properties		= properties;
			this.iconsImageList	= imageList;

			undoFilenameFormats = new ArrayList();
			m_extension			= ".<ext>";

			colorSchemeButtons	= new ArrayList();

			InitializeComponent();
			this.InitializeIconsList();
			this.InitializeImageButtons();
			this.InitializeProperties();

			// The format box starts as the bare placeholder, with an empty undo history.
			filenameFormatsTextBox.Text = m_extension;
		}

		#endregion
		#region Cleanup Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds folderImageList and toolTip. The caller's image list is never added
			// to it, so it is not disposed here.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertiesUI));
			this.buttonsPanel = new Dranovan.Utils.GradientPanel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.folderGroupBox = new System.Windows.Forms.GroupBox();
			this.colorSchemePanel = new System.Windows.Forms.Panel();
			this.greenSchemeRadioButton = new System.Windows.Forms.RadioButton();
			this.folderImageList = new System.Windows.Forms.ImageList(this.components);
			this.fillerlabel5 = new System.Windows.Forms.Label();
			this.graySchemeRadioButton = new System.Windows.Forms.RadioButton();
			this.fillerlabel16 = new System.Windows.Forms.Label();
			this.blueSchemeRadioButton = new System.Windows.Forms.RadioButton();
			this.fillerlabel15 = new System.Windows.Forms.Label();
			this.defaultSchemeRadioButton = new System.Windows.Forms.RadioButton();
			this.fillerLabel2 = new System.Windows.Forms.Label();
			this.folderColorsLabel = new System.Windows.Forms.Label();
			this.rootNodesPanel = new System.Windows.Forms.Panel();
			this.rootNodesComboBox = new Dranovan.Utils.ImageComboBox();
			this.rootNodesLabel = new System.Windows.Forms.Label();
			this.fillerLabel4 = new System.Windows.Forms.Label();
			this.removeRootNodeButton = new Dranovan.Utils.ImageButton();
			this.addRootNodePanel = new System.Windows.Forms.Panel();
			this.addRootNodeTextBox = new System.Windows.Forms.TextBox();
			this.fillerLabel7 = new System.Windows.Forms.Label();
			this.rootNodeDirButton = new System.Windows.Forms.Button();
			this.fillerLabel1 = new System.Windows.Forms.Label();
			this.addRootNodeLabel = new System.Windows.Forms.Label();
			this.iconComboBox = new Dranovan.Utils.ImageComboBox();
			this.fillerLabel3 = new System.Windows.Forms.Label();
			this.addRootNodeButton = new Dranovan.Utils.ImageButton();
			this.initialFolderPanel = new System.Windows.Forms.Panel();
			this.initialFolderTextBox = new System.Windows.Forms.TextBox();
			this.initialFolderLabel = new System.Windows.Forms.Label();
			this.fillerLabel6 = new System.Windows.Forms.Label();
			this.initialFolderButton = new System.Windows.Forms.Button();
			this.regexGroupBox = new System.Windows.Forms.GroupBox();
			this.predefinedRegexPanel = new System.Windows.Forms.Panel();
			this.predefinedComboBox = new System.Windows.Forms.ComboBox();
			this.predefinedLabel = new System.Windows.Forms.Label();
			this.fillerLabel11 = new System.Windows.Forms.Label();
			this.removeRegexButton = new Dranovan.Utils.ImageButton();
			this.replacementValuePanel = new System.Windows.Forms.Panel();
			this.replacementTextBox = new System.Windows.Forms.TextBox();
			this.replacementLabel = new System.Windows.Forms.Label();
			this.regexValuePanel = new System.Windows.Forms.Panel();
			this.regexTextBox = new System.Windows.Forms.TextBox();
			this.fillerLabel17 = new System.Windows.Forms.Label();
			this.regexLabel = new System.Windows.Forms.Label();
			this.addRegexButton = new Dranovan.Utils.ImageButton();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.addFilenameFormatsButton = new Dranovan.Utils.ImageButton();
			this.removeFilenameFormatButton = new Dranovan.Utils.ImageButton();
			this.filenameFormatsTextBox = new System.Windows.Forms.TextBox();
			this.filenameFormatsComboBox = new System.Windows.Forms.ComboBox();
			this.extensionButton = new System.Windows.Forms.Button();
			this.id3BothRadioButton = new System.Windows.Forms.RadioButton();
			this.id3v2RadioButton = new System.Windows.Forms.RadioButton();
			this.id3v1RadioButton = new System.Windows.Forms.RadioButton();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.filenameFormatsPanel = new System.Windows.Forms.Panel();
			this.addFilenameFormatsPanel = new System.Windows.Forms.Panel();
			this.addFilenameFormatsTextBoxPanel = new System.Windows.Forms.Panel();
			this.fillerLabel14 = new System.Windows.Forms.Label();
			this.filenameFormatsLabel = new System.Windows.Forms.Label();
			this.addFormatsLinksPanel = new System.Windows.Forms.Panel();
			this.clearButton = new System.Windows.Forms.Button();
			this.undoButton = new System.Windows.Forms.Button();
			this.hypenButton = new System.Windows.Forms.Button();
			this.titleButton = new System.Windows.Forms.Button();
			this.albumButton = new System.Windows.Forms.Button();
			this.trackButton = new System.Windows.Forms.Button();
			this.artistButton = new System.Windows.Forms.Button();
			this.fillerLabel12 = new System.Windows.Forms.Label();
			this.existingFilenameFormatsPanel = new System.Windows.Forms.Panel();
			this.existingFormatsLabel = new System.Windows.Forms.Label();
			this.fillerLabel9 = new System.Windows.Forms.Label();
			this.fillerLabel13 = new System.Windows.Forms.Label();
			this.id3GroupBox = new System.Windows.Forms.GroupBox();
			this.id3v1v2Panel = new System.Windows.Forms.Panel();
			this.fillerLabel10 = new System.Windows.Forms.Label();
			this.id3TagsToUseLabel = new System.Windows.Forms.Label();
			this.fillerLabel8 = new System.Windows.Forms.Label();
			this.buttonsPanel.SuspendLayout();
			this.folderGroupBox.SuspendLayout();
			this.colorSchemePanel.SuspendLayout();
			this.rootNodesPanel.SuspendLayout();
			this.addRootNodePanel.SuspendLayout();
			this.initialFolderPanel.SuspendLayout();
			this.regexGroupBox.SuspendLayout();
			this.predefinedRegexPanel.SuspendLayout();
			this.replacementValuePanel.SuspendLayout();
			this.regexValuePanel.SuspendLayout();
			this.filenameFormatsPanel.SuspendLayout();
			this.addFilenameFormatsPanel.SuspendLayout();
			this.addFilenameFormatsTextBoxPanel.SuspendLayout();
			this.addFormatsLinksPanel.SuspendLayout();
			this.existingFilenameFormatsPanel.SuspendLayout();
			this.id3GroupBox.SuspendLayout();
			this.id3v1v2Panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.CenterHorizontalAlign = true;
			this.buttonsPanel.Controls.Add(this.cancelButton);
			this.buttonsPanel.Controls.Add(this.saveButton);
			this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonsPanel.EndColor = System.Drawing.Color.SteelBlue;
			this.buttonsPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonsPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.buttonsPanel.InnerBorderColor = System.Drawing.SystemColors.ActiveBorder;
			this.buttonsPanel.InnerBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.buttonsPanel.Location = new System.Drawing.Point(1, 339);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.RoundedCorners = true;
			this.buttonsPanel.Size = new System.Drawing.Size(488, 32);
			this.buttonsPanel.StartColor = System.Drawing.Color.LightSteelBlue;
			this.buttonsPanel.TabIndex = 0;
			this.buttonsPanel.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// cancelButton
			// 
			this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cancelButton.Location = new System.Drawing.Point(247, 5);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// saveButton
			// 
			this.saveButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.saveButton.Location = new System.Drawing.Point(167, 5);
			this.saveButton.Name = "saveButton";
			this.saveButton.TabIndex = 0;
			this.saveButton.Text = "&Save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// folderGroupBox
			// 
			this.folderGroupBox.Controls.Add(this.colorSchemePanel);
			this.folderGroupBox.Controls.Add(this.rootNodesPanel);
			this.folderGroupBox.Controls.Add(this.addRootNodePanel);
			this.folderGroupBox.Controls.Add(this.initialFolderPanel);
			this.folderGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.folderGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.folderGroupBox.Location = new System.Drawing.Point(1, 1);
			this.folderGroupBox.Name = "folderGroupBox";
			this.folderGroupBox.Size = new System.Drawing.Size(488, 123);
			this.folderGroupBox.TabIndex = 1;
			this.folderGroupBox.TabStop = false;
			this.folderGroupBox.Text = "Folder Properties";
			// 
			// colorSchemePanel
			// 
			this.colorSchemePanel.Controls.Add(this.greenSchemeRadioButton);
			this.colorSchemePanel.Controls.Add(this.fillerlabel5);
			this.colorSchemePanel.Controls.Add(this.graySchemeRadioButton);
			this.colorSchemePanel.Controls.Add(this.fillerlabel16);
			this.colorSchemePanel.Controls.Add(this.blueSchemeRadioButton);
			this.colorSchemePanel.Controls.Add(this.fillerlabel15);
			this.colorSchemePanel.Controls.Add(this.defaultSchemeRadioButton);
			this.colorSchemePanel.Controls.Add(this.fillerLabel2);
			this.colorSchemePanel.Controls.Add(this.folderColorsLabel);
			this.colorSchemePanel.DockPadding.Bottom = 2;
			this.colorSchemePanel.DockPadding.Top = 2;
			this.colorSchemePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.colorSchemePanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.colorSchemePanel.Location = new System.Drawing.Point(3, 94);
			this.colorSchemePanel.Name = "colorSchemePanel";
			this.colorSchemePanel.Size = new System.Drawing.Size(482, 26);
			this.colorSchemePanel.TabIndex = 4;
			this.toolTip.SetToolTip(this.colorSchemePanel, "Choose the color scheme for the tree control");
			// 
			// greenSchemeRadioButton
			// 
			this.greenSchemeRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.greenSchemeRadioButton.BackColor = System.Drawing.SystemColors.Control;
			this.greenSchemeRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.greenSchemeRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.greenSchemeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.greenSchemeRadioButton.ForeColor = System.Drawing.Color.ForestGreen;
			this.greenSchemeRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.greenSchemeRadioButton.ImageIndex = 3;
			this.greenSchemeRadioButton.ImageList = this.folderImageList;
			this.greenSchemeRadioButton.Location = new System.Drawing.Point(363, 2);
			this.greenSchemeRadioButton.Name = "greenSchemeRadioButton";
			this.greenSchemeRadioButton.Size = new System.Drawing.Size(88, 22);
			this.greenSchemeRadioButton.TabIndex = 5;
			this.greenSchemeRadioButton.Text = "Green";
			this.greenSchemeRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.greenSchemeRadioButton, "Use the green folder color scheme");
			this.greenSchemeRadioButton.CheckedChanged += new System.EventHandler(this.colorSchemeRadioButton_CheckedChanged);
			// 
			// folderImageList
			// 
			this.folderImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.folderImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.folderImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("folderImageList.ImageStream")));
			this.folderImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// fillerlabel5
			// 
			this.fillerlabel5.Dock = System.Windows.Forms.DockStyle.Left;
			this.fillerlabel5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.fillerlabel5.Location = new System.Drawing.Point(362, 2);
			this.fillerlabel5.Name = "fillerlabel5";
			this.fillerlabel5.Size = new System.Drawing.Size(1, 22);
			this.fillerlabel5.TabIndex = 6;
			// 
			// graySchemeRadioButton
			// 
			this.graySchemeRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.graySchemeRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.graySchemeRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.graySchemeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.graySchemeRadioButton.ForeColor = System.Drawing.Color.DimGray;
			this.graySchemeRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.graySchemeRadioButton.ImageIndex = 2;
			this.graySchemeRadioButton.ImageList = this.folderImageList;
			this.graySchemeRadioButton.Location = new System.Drawing.Point(278, 2);
			this.graySchemeRadioButton.Name = "graySchemeRadioButton";
			this.graySchemeRadioButton.Size = new System.Drawing.Size(84, 22);
			this.graySchemeRadioButton.TabIndex = 2;
			this.graySchemeRadioButton.Text = "Gray";
			this.graySchemeRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.graySchemeRadioButton, "Use the gray folder color scheme");
			this.graySchemeRadioButton.CheckedChanged += new System.EventHandler(this.colorSchemeRadioButton_CheckedChanged);
			// 
			// fillerlabel16
			// 
			this.fillerlabel16.Dock = System.Windows.Forms.DockStyle.Left;
			this.fillerlabel16.Location = new System.Drawing.Point(277, 2);
			this.fillerlabel16.Name = "fillerlabel16";
			this.fillerlabel16.Size = new System.Drawing.Size(1, 22);
			this.fillerlabel16.TabIndex = 8;
			// 
			// blueSchemeRadioButton
			// 
			this.blueSchemeRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.blueSchemeRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.blueSchemeRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.blueSchemeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.blueSchemeRadioButton.ForeColor = System.Drawing.Color.RoyalBlue;
			this.blueSchemeRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.blueSchemeRadioButton.ImageIndex = 1;
			this.blueSchemeRadioButton.ImageList = this.folderImageList;
			this.blueSchemeRadioButton.Location = new System.Drawing.Point(193, 2);
			this.blueSchemeRadioButton.Name = "blueSchemeRadioButton";
			this.blueSchemeRadioButton.Size = new System.Drawing.Size(84, 22);
			this.blueSchemeRadioButton.TabIndex = 1;
			this.blueSchemeRadioButton.Text = "Blue";
			this.blueSchemeRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.blueSchemeRadioButton, "Use blue folder color scheme");
			this.blueSchemeRadioButton.CheckedChanged += new System.EventHandler(this.colorSchemeRadioButton_CheckedChanged);
			// 
			// fillerlabel15
			// 
			this.fillerlabel15.Dock = System.Windows.Forms.DockStyle.Left;
			this.fillerlabel15.Location = new System.Drawing.Point(192, 2);
			this.fillerlabel15.Name = "fillerlabel15";
			this.fillerlabel15.Size = new System.Drawing.Size(1, 22);
			this.fillerlabel15.TabIndex = 7;
			// 
			// defaultSchemeRadioButton
			// 
			this.defaultSchemeRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
			this.defaultSchemeRadioButton.Checked = true;
			this.defaultSchemeRadioButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.defaultSchemeRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.defaultSchemeRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.defaultSchemeRadioButton.ForeColor = System.Drawing.Color.DarkGoldenrod;
			this.defaultSchemeRadioButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.defaultSchemeRadioButton.ImageIndex = 0;
			this.defaultSchemeRadioButton.ImageList = this.folderImageList;
			this.defaultSchemeRadioButton.Location = new System.Drawing.Point(104, 2);
			this.defaultSchemeRadioButton.Name = "defaultSchemeRadioButton";
			this.defaultSchemeRadioButton.Size = new System.Drawing.Size(88, 22);
			this.defaultSchemeRadioButton.TabIndex = 0;
			this.defaultSchemeRadioButton.TabStop = true;
			this.defaultSchemeRadioButton.Text = "Default";
			this.defaultSchemeRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.defaultSchemeRadioButton, "Use the default yellow folder color scheme");
			this.defaultSchemeRadioButton.CheckedChanged += new System.EventHandler(this.colorSchemeRadioButton_CheckedChanged);
			// 
			// fillerLabel2
			// 
			this.fillerLabel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.fillerLabel2.Location = new System.Drawing.Point(96, 2);
			this.fillerLabel2.Name = "fillerLabel2";
			this.fillerLabel2.Size = new System.Drawing.Size(8, 22);
			this.fillerLabel2.TabIndex = 4;
			// 
			// folderColorsLabel
			// 
			this.folderColorsLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.folderColorsLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.folderColorsLabel.Location = new System.Drawing.Point(0, 2);
			this.folderColorsLabel.Name = "folderColorsLabel";
			this.folderColorsLabel.Size = new System.Drawing.Size(96, 22);
			this.folderColorsLabel.TabIndex = 3;
			this.folderColorsLabel.Text = "Folder colors: ";
			this.folderColorsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// rootNodesPanel
			// 
			this.rootNodesPanel.Controls.Add(this.rootNodesComboBox);
			this.rootNodesPanel.Controls.Add(this.rootNodesLabel);
			this.rootNodesPanel.Controls.Add(this.fillerLabel4);
			this.rootNodesPanel.Controls.Add(this.removeRootNodeButton);
			this.rootNodesPanel.DockPadding.Bottom = 2;
			this.rootNodesPanel.DockPadding.Right = 2;
			this.rootNodesPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.rootNodesPanel.Location = new System.Drawing.Point(3, 70);
			this.rootNodesPanel.Name = "rootNodesPanel";
			this.rootNodesPanel.Size = new System.Drawing.Size(482, 24);
			this.rootNodesPanel.TabIndex = 3;
			// 
			// rootNodesComboBox
			// 
			this.rootNodesComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rootNodesComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.rootNodesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.rootNodesComboBox.ImageList = this.folderImageList;
			this.rootNodesComboBox.Location = new System.Drawing.Point(96, 0);
			this.rootNodesComboBox.Name = "rootNodesComboBox";
			this.rootNodesComboBox.Size = new System.Drawing.Size(356, 21);
			this.rootNodesComboBox.Sorted = true;
			this.rootNodesComboBox.TabIndex = 7;
			this.toolTip.SetToolTip(this.rootNodesComboBox, "List of root nodes");
			// 
			// rootNodesLabel
			// 
			this.rootNodesLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.rootNodesLabel.Location = new System.Drawing.Point(0, 0);
			this.rootNodesLabel.Name = "rootNodesLabel";
			this.rootNodesLabel.Size = new System.Drawing.Size(96, 22);
			this.rootNodesLabel.TabIndex = 0;
			this.rootNodesLabel.Text = "Root Nodes: ";
			this.rootNodesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fillerLabel4
			// 
			this.fillerLabel4.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel4.Location = new System.Drawing.Point(452, 0);
			this.fillerLabel4.Name = "fillerLabel4";
			this.fillerLabel4.Size = new System.Drawing.Size(4, 22);
			this.fillerLabel4.TabIndex = 9;
			// 
			// removeRootNodeButton
			// 
			this.removeRootNodeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.removeRootNodeButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.removeRootNodeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.removeRootNodeButton.Location = new System.Drawing.Point(456, 0);
			this.removeRootNodeButton.Name = "removeRootNodeButton";
			this.removeRootNodeButton.Size = new System.Drawing.Size(24, 22);
			this.removeRootNodeButton.TabIndex = 8;
			this.toolTip.SetToolTip(this.removeRootNodeButton, "Remove the selected root node");
			this.removeRootNodeButton.Click += new System.EventHandler(this.removeRootNodeButton_Click);
			// 
			// addRootNodePanel
			// 
			this.addRootNodePanel.Controls.Add(this.addRootNodeTextBox);
			this.addRootNodePanel.Controls.Add(this.fillerLabel7);
			this.addRootNodePanel.Controls.Add(this.rootNodeDirButton);
			this.addRootNodePanel.Controls.Add(this.fillerLabel1);
			this.addRootNodePanel.Controls.Add(this.addRootNodeLabel);
			this.addRootNodePanel.Controls.Add(this.iconComboBox);
			this.addRootNodePanel.Controls.Add(this.fillerLabel3);
			this.addRootNodePanel.Controls.Add(this.addRootNodeButton);
			this.addRootNodePanel.DockPadding.Top = 4;
			this.addRootNodePanel.DockPadding.Bottom = 2;
			this.addRootNodePanel.DockPadding.Right = 2;
			this.addRootNodePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.addRootNodePanel.Location = new System.Drawing.Point(3, 42);
			this.addRootNodePanel.Name = "addRootNodePanel";
			this.addRootNodePanel.Size = new System.Drawing.Size(482, 28);
			this.addRootNodePanel.TabIndex = 1;
			// 
			// addRootNodeTextBox
			// 
			this.addRootNodeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.addRootNodeTextBox.Location = new System.Drawing.Point(96, 4);
			this.addRootNodeTextBox.Name = "addRootNodeTextBox";
			this.addRootNodeTextBox.Size = new System.Drawing.Size(281, 20);
			this.addRootNodeTextBox.TabIndex = 3;
			this.addRootNodeTextBox.Text = "";
			this.toolTip.SetToolTip(this.addRootNodeTextBox, "Root node folder");
			// 
			// fillerLabel7
			// 
			this.fillerLabel7.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel7.Location = new System.Drawing.Point(377, 4);
			this.fillerLabel7.Name = "fillerLabel7";
			this.fillerLabel7.Size = new System.Drawing.Size(4, 22);
			this.fillerLabel7.TabIndex = 9;
			// 
			// rootNodeDirButton
			// 
			this.rootNodeDirButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rootNodeDirButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.rootNodeDirButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.rootNodeDirButton.Location = new System.Drawing.Point(381, 4);
			this.rootNodeDirButton.Name = "rootNodeDirButton";
			this.rootNodeDirButton.Size = new System.Drawing.Size(23, 22);
			this.rootNodeDirButton.TabIndex = 4;
			this.rootNodeDirButton.Text = "...";
			this.toolTip.SetToolTip(this.rootNodeDirButton, "Choose the directory of the root node");
			this.rootNodeDirButton.Click += new System.EventHandler(this.rootNodeDirButton_Click);
			// 
			// fillerLabel1
			// 
			this.fillerLabel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel1.Location = new System.Drawing.Point(404, 4);
			this.fillerLabel1.Name = "fillerLabel1";
			this.fillerLabel1.Size = new System.Drawing.Size(8, 22);
			this.fillerLabel1.TabIndex = 7;
			// 
			// addRootNodeLabel
			// 
			this.addRootNodeLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.addRootNodeLabel.Location = new System.Drawing.Point(0, 4);
			this.addRootNodeLabel.Name = "addRootNodeLabel";
			this.addRootNodeLabel.Size = new System.Drawing.Size(96, 22);
			this.addRootNodeLabel.TabIndex = 0;
			this.addRootNodeLabel.Text = "Add Root Node: ";
			this.addRootNodeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// iconComboBox
			// 
			this.iconComboBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.iconComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.iconComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.iconComboBox.ImageList = this.folderImageList;
			this.iconComboBox.Location = new System.Drawing.Point(412, 4);
			this.iconComboBox.Name = "iconComboBox";
			this.iconComboBox.Size = new System.Drawing.Size(40, 21);
			this.iconComboBox.TabIndex = 5;
			this.toolTip.SetToolTip(this.iconComboBox, "Choose an icon for this root node");
			// 
			// fillerLabel3
			// 
			this.fillerLabel3.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel3.Location = new System.Drawing.Point(452, 4);
			this.fillerLabel3.Name = "fillerLabel3";
			this.fillerLabel3.Size = new System.Drawing.Size(4, 22);
			this.fillerLabel3.TabIndex = 8;
			// 
			// addRootNodeButton
			// 
			this.addRootNodeButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addRootNodeButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.addRootNodeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addRootNodeButton.Location = new System.Drawing.Point(456, 4);
			this.addRootNodeButton.Name = "addRootNodeButton";
			this.addRootNodeButton.Size = new System.Drawing.Size(24, 22);
			this.addRootNodeButton.TabIndex = 6;
			this.toolTip.SetToolTip(this.addRootNodeButton, "Add this root node");
			this.addRootNodeButton.Click += new System.EventHandler(this.addRootNodeButton_Click);
			// 
			// initialFolderPanel
			// 
			this.initialFolderPanel.Controls.Add(this.initialFolderTextBox);
			this.initialFolderPanel.Controls.Add(this.initialFolderLabel);
			this.initialFolderPanel.Controls.Add(this.fillerLabel6);
			this.initialFolderPanel.Controls.Add(this.initialFolderButton);
			this.initialFolderPanel.DockPadding.Bottom = 2;
			this.initialFolderPanel.DockPadding.Right = 2;
			this.initialFolderPanel.DockPadding.Top = 2;
			this.initialFolderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.initialFolderPanel.Location = new System.Drawing.Point(3, 16);
			this.initialFolderPanel.Name = "initialFolderPanel";
			this.initialFolderPanel.Size = new System.Drawing.Size(482, 26);
			this.initialFolderPanel.TabIndex = 0;
			this.toolTip.SetToolTip(this.initialFolderPanel, "Choose the initial folder to display when the program starts");
			// 
			// initialFolderTextBox
			// 
			this.initialFolderTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.initialFolderTextBox.Location = new System.Drawing.Point(96, 2);
			this.initialFolderTextBox.Name = "initialFolderTextBox";
			this.initialFolderTextBox.Size = new System.Drawing.Size(356, 20);
			this.initialFolderTextBox.TabIndex = 1;
			this.initialFolderTextBox.Text = "";
			// 
			// initialFolderLabel
			// 
			this.initialFolderLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.initialFolderLabel.Location = new System.Drawing.Point(0, 2);
			this.initialFolderLabel.Name = "initialFolderLabel";
			this.initialFolderLabel.Size = new System.Drawing.Size(96, 22);
			this.initialFolderLabel.TabIndex = 0;
			this.initialFolderLabel.Text = "Initial Folder: ";
			this.initialFolderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fillerLabel6
			// 
			this.fillerLabel6.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel6.Location = new System.Drawing.Point(452, 2);
			this.fillerLabel6.Name = "fillerLabel6";
			this.fillerLabel6.Size = new System.Drawing.Size(4, 22);
			this.fillerLabel6.TabIndex = 9;
			// 
			// initialFolderButton
			// 
			this.initialFolderButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.initialFolderButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.initialFolderButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.initialFolderButton.Location = new System.Drawing.Point(456, 2);
			this.initialFolderButton.Name = "initialFolderButton";
			this.initialFolderButton.Size = new System.Drawing.Size(24, 22);
			this.initialFolderButton.TabIndex = 2;
			this.initialFolderButton.Text = "...";
			this.initialFolderButton.Click += new System.EventHandler(this.initialFolderButton_Click);
			// 
			// regexGroupBox
			// 
			this.regexGroupBox.Controls.Add(this.predefinedRegexPanel);
			this.regexGroupBox.Controls.Add(this.replacementValuePanel);
			this.regexGroupBox.Controls.Add(this.regexValuePanel);
			this.regexGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.regexGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.regexGroupBox.Location = new System.Drawing.Point(1, 124);
			this.regexGroupBox.Name = "regexGroupBox";
			this.regexGroupBox.Size = new System.Drawing.Size(488, 96);
			this.regexGroupBox.TabIndex = 2;
			this.regexGroupBox.TabStop = false;
			this.regexGroupBox.Text = "Regular Expression Properties";
			// 
			// predefinedRegexPanel
			// 
			this.predefinedRegexPanel.Controls.Add(this.predefinedComboBox);
			this.predefinedRegexPanel.Controls.Add(this.predefinedLabel);
			this.predefinedRegexPanel.Controls.Add(this.fillerLabel11);
			this.predefinedRegexPanel.Controls.Add(this.removeRegexButton);
			this.predefinedRegexPanel.DockPadding.Bottom = 2;
			this.predefinedRegexPanel.DockPadding.Right = 2;
			this.predefinedRegexPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.predefinedRegexPanel.Location = new System.Drawing.Point(3, 66);
			this.predefinedRegexPanel.Name = "predefinedRegexPanel";
			this.predefinedRegexPanel.Size = new System.Drawing.Size(482, 24);
			this.predefinedRegexPanel.TabIndex = 2;
			this.toolTip.SetToolTip(this.predefinedRegexPanel, "A list of predefined regular expressions");
			// 
			// predefinedComboBox
			// 
			this.predefinedComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.predefinedComboBox.Location = new System.Drawing.Point(96, 0);
			this.predefinedComboBox.Name = "predefinedComboBox";
			this.predefinedComboBox.Size = new System.Drawing.Size(356, 21);
			this.predefinedComboBox.Sorted = true;
			this.predefinedComboBox.TabIndex = 9;
			// 
			// predefinedLabel
			// 
			this.predefinedLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.predefinedLabel.Location = new System.Drawing.Point(0, 0);
			this.predefinedLabel.Name = "predefinedLabel";
			this.predefinedLabel.Size = new System.Drawing.Size(96, 22);
			this.predefinedLabel.TabIndex = 0;
			this.predefinedLabel.Text = "Predefined: ";
			this.predefinedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fillerLabel11
			// 
			this.fillerLabel11.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel11.Location = new System.Drawing.Point(452, 0);
			this.fillerLabel11.Name = "fillerLabel11";
			this.fillerLabel11.Size = new System.Drawing.Size(4, 22);
			this.fillerLabel11.TabIndex = 10;
			// 
			// removeRegexButton
			// 
			this.removeRegexButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.removeRegexButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.removeRegexButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.removeRegexButton.Location = new System.Drawing.Point(456, 0);
			this.removeRegexButton.Name = "removeRegexButton";
			this.removeRegexButton.Size = new System.Drawing.Size(24, 22);
			this.removeRegexButton.TabIndex = 13;
			this.toolTip.SetToolTip(this.removeRegexButton, "Remove the selected regular expression");
			this.removeRegexButton.Click += new System.EventHandler(this.removeRegexButton_Click);
			// 
			// replacementValuePanel
			// 
			this.replacementValuePanel.Controls.Add(this.replacementTextBox);
			this.replacementValuePanel.Controls.Add(this.replacementLabel);
			this.replacementValuePanel.Controls.Add(this.fillerLabel17);
			this.replacementValuePanel.Controls.Add(this.addRegexButton);
			this.replacementValuePanel.DockPadding.Bottom = 2;
			this.replacementValuePanel.DockPadding.Right = 2;
			this.replacementValuePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.replacementValuePanel.Location = new System.Drawing.Point(3, 42);
			this.replacementValuePanel.Name = "replacementValuePanel";
			this.replacementValuePanel.Size = new System.Drawing.Size(482, 24);
			this.replacementValuePanel.TabIndex = 1;
			// 
			// replacementTextBox
			// 
			this.replacementTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.replacementTextBox.Location = new System.Drawing.Point(96, 0);
			this.replacementTextBox.Name = "replacementTextBox";
			this.replacementTextBox.Size = new System.Drawing.Size(356, 20);
			this.replacementTextBox.TabIndex = 1;
			this.replacementTextBox.Text = "";
			this.toolTip.SetToolTip(this.replacementTextBox, "Enter the text to replace the matches");
			this.replacementTextBox.Enter += new System.EventHandler(this.replacementTextBox_Enter);
			// 
			// replacementLabel
			// 
			this.replacementLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.replacementLabel.Location = new System.Drawing.Point(0, 0);
			this.replacementLabel.Name = "replacementLabel";
			this.replacementLabel.Size = new System.Drawing.Size(96, 22);
			this.replacementLabel.TabIndex = 0;
			this.replacementLabel.Text = "Replacement: ";
			this.replacementLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// regexValuePanel
			// 
			this.regexValuePanel.Controls.Add(this.regexTextBox);
			this.regexValuePanel.Controls.Add(this.regexLabel);
			this.regexValuePanel.Controls.Add(this.fillerLabel8);
			this.regexValuePanel.DockPadding.Bottom = 2;
			this.regexValuePanel.DockPadding.Right = 2;
			this.regexValuePanel.DockPadding.Top = 2;
			this.regexValuePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.regexValuePanel.Location = new System.Drawing.Point(3, 16);
			this.regexValuePanel.Name = "regexValuePanel";
			this.regexValuePanel.Size = new System.Drawing.Size(482, 26);
			this.regexValuePanel.TabIndex = 0;
			this.toolTip.SetToolTip(this.regexValuePanel, "Add a custom regular expression to the predefined list");
			// 
			// regexTextBox
			// 
			this.regexTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.regexTextBox.Location = new System.Drawing.Point(96, 2);
			this.regexTextBox.Name = "regexTextBox";
			this.regexTextBox.Size = new System.Drawing.Size(356, 20);
			this.regexTextBox.TabIndex = 0;
			this.regexTextBox.Text = "";
			this.toolTip.SetToolTip(this.regexTextBox, "Enter the regular expression here");
			this.regexTextBox.Enter += new System.EventHandler(this.regexTextBox_Enter);
			// 
			// fillerLabel17
			// 
			this.fillerLabel17.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel17.Location = new System.Drawing.Point(452, 0);
			this.fillerLabel17.Name = "fillerLabel17";
			this.fillerLabel17.Size = new System.Drawing.Size(4, 22);
			this.fillerLabel17.TabIndex = 3;
			// 
			// regexLabel
			// 
			this.regexLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.regexLabel.Location = new System.Drawing.Point(0, 2);
			this.regexLabel.Name = "regexLabel";
			this.regexLabel.Size = new System.Drawing.Size(96, 22);
			this.regexLabel.TabIndex = 0;
			this.regexLabel.Text = "Regex: ";
			this.regexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// addRegexButton
			// 
			this.addRegexButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addRegexButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.addRegexButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addRegexButton.Location = new System.Drawing.Point(456, 0);
			this.addRegexButton.Name = "addRegexButton";
			this.addRegexButton.Size = new System.Drawing.Size(24, 22);
			this.addRegexButton.TabIndex = 2;
			this.toolTip.SetToolTip(this.addRegexButton, "Add the regular expression to the list");
			this.addRegexButton.Click += new System.EventHandler(this.addRegexButton_Click);
			// 
			// addFilenameFormatsButton
			// 
			this.addFilenameFormatsButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.addFilenameFormatsButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.addFilenameFormatsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.addFilenameFormatsButton.Location = new System.Drawing.Point(456, 0);
			this.addFilenameFormatsButton.Name = "addFilenameFormatsButton";
			this.addFilenameFormatsButton.Size = new System.Drawing.Size(24, 22);
			this.addFilenameFormatsButton.TabIndex = 2;
			this.toolTip.SetToolTip(this.addFilenameFormatsButton, "Add the filename format to the list");
			this.addFilenameFormatsButton.Click += new System.EventHandler(this.addFilenameFormatsButton_Click);
			// 
			// removeFilenameFormatButton
			// 
			this.removeFilenameFormatButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.removeFilenameFormatButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.removeFilenameFormatButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.removeFilenameFormatButton.Location = new System.Drawing.Point(456, 0);
			this.removeFilenameFormatButton.Name = "removeFilenameFormatButton";
			this.removeFilenameFormatButton.Size = new System.Drawing.Size(24, 22);
			this.removeFilenameFormatButton.TabIndex = 1;
			this.toolTip.SetToolTip(this.removeFilenameFormatButton, "Remove the selected filename format");
			this.removeFilenameFormatButton.Click += new System.EventHandler(this.removeFilenameFormatButton_Click);
			// 
			// filenameFormatsTextBox
			// 
			this.filenameFormatsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filenameFormatsTextBox.Location = new System.Drawing.Point(96, 0);
			this.filenameFormatsTextBox.Name = "filenameFormatsTextBox";
			this.filenameFormatsTextBox.Size = new System.Drawing.Size(356, 20);
			this.filenameFormatsTextBox.TabIndex = 1;
			this.filenameFormatsTextBox.Text = "";
			this.toolTip.SetToolTip(this.filenameFormatsTextBox, "Add custom filename format");
			// 
			// filenameFormatsComboBox
			// 
			this.filenameFormatsComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.filenameFormatsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.filenameFormatsComboBox.Location = new System.Drawing.Point(96, 0);
			this.filenameFormatsComboBox.Name = "filenameFormatsComboBox";
			this.filenameFormatsComboBox.Size = new System.Drawing.Size(356, 21);
			this.filenameFormatsComboBox.Sorted = true;
			this.filenameFormatsComboBox.TabIndex = 0;
			this.toolTip.SetToolTip(this.filenameFormatsComboBox, "Existing filename formats");
			// 
			// extensionButton
			// 
			this.extensionButton.BackColor = System.Drawing.SystemColors.ControlLight;
			this.extensionButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.extensionButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.extensionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.extensionButton.ForeColor = System.Drawing.SystemColors.Highlight;
			this.extensionButton.Location = new System.Drawing.Point(292, 0);
			this.extensionButton.Name = "extensionButton";
			this.extensionButton.Size = new System.Drawing.Size(36, 20);
			this.extensionButton.TabIndex = 5;
			this.extensionButton.Text = "Ext.";
			this.toolTip.SetToolTip(this.extensionButton, "Add the file extension");
			this.extensionButton.Click += new System.EventHandler(this.extensionButton_Click);
			// 
			// id3BothRadioButton
			// 
			this.id3BothRadioButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.id3BothRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.id3BothRadioButton.Location = new System.Drawing.Point(280, 2);
			this.id3BothRadioButton.Name = "id3BothRadioButton";
			this.id3BothRadioButton.Size = new System.Drawing.Size(104, 20);
			this.id3BothRadioButton.TabIndex = 3;
			this.id3BothRadioButton.Text = "ID3v1 && ID3v2";
			this.toolTip.SetToolTip(this.id3BothRadioButton, "Convert filenames to ID3v1 and ID3v2");
			// 
			// id3v2RadioButton
			// 
			this.id3v2RadioButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.id3v2RadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.id3v2RadioButton.Location = new System.Drawing.Point(192, 2);
			this.id3v2RadioButton.Name = "id3v2RadioButton";
			this.id3v2RadioButton.Size = new System.Drawing.Size(88, 20);
			this.id3v2RadioButton.TabIndex = 2;
			this.id3v2RadioButton.Text = "ID3v2 only";
			this.toolTip.SetToolTip(this.id3v2RadioButton, "Only convert filenames to ID3v2");
			// 
			// id3v1RadioButton
			// 
			this.id3v1RadioButton.Checked = true;
			this.id3v1RadioButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.id3v1RadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.id3v1RadioButton.Location = new System.Drawing.Point(104, 2);
			this.id3v1RadioButton.Name = "id3v1RadioButton";
			this.id3v1RadioButton.Size = new System.Drawing.Size(88, 20);
			this.id3v1RadioButton.TabIndex = 0;
			this.id3v1RadioButton.TabStop = true;
			this.id3v1RadioButton.Text = "ID3v1 only";
			this.toolTip.SetToolTip(this.id3v1RadioButton, "Only convert filenames to ID3v1");
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.Description = "Choose a folder";
			// 
			// filenameFormatsPanel
			// 
			this.filenameFormatsPanel.Controls.Add(this.addFilenameFormatsPanel);
			this.filenameFormatsPanel.Controls.Add(this.existingFilenameFormatsPanel);
			this.filenameFormatsPanel.DockPadding.Bottom = 2;
			this.filenameFormatsPanel.DockPadding.Right = 2;
			this.filenameFormatsPanel.DockPadding.Top = 4;
			this.filenameFormatsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.filenameFormatsPanel.Location = new System.Drawing.Point(3, 16);
			this.filenameFormatsPanel.Name = "filenameFormatsPanel";
			this.filenameFormatsPanel.Size = new System.Drawing.Size(482, 76);
			this.filenameFormatsPanel.TabIndex = 3;
			// 
			// addFilenameFormatsPanel
			// 
			this.addFilenameFormatsPanel.Controls.Add(this.addFilenameFormatsTextBoxPanel);
			this.addFilenameFormatsPanel.Controls.Add(this.addFormatsLinksPanel);
			this.addFilenameFormatsPanel.DockPadding.Bottom = 2;
			this.addFilenameFormatsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.addFilenameFormatsPanel.Location = new System.Drawing.Point(0, 4);
			this.addFilenameFormatsPanel.Name = "addFilenameFormatsPanel";
			this.addFilenameFormatsPanel.Size = new System.Drawing.Size(480, 46);
			this.addFilenameFormatsPanel.TabIndex = 0;
			// 
			// addFilenameFormatsTextBoxPanel
			// 
			this.addFilenameFormatsTextBoxPanel.Controls.Add(this.filenameFormatsTextBox);
			this.addFilenameFormatsTextBoxPanel.Controls.Add(this.fillerLabel14);
			this.addFilenameFormatsTextBoxPanel.Controls.Add(this.addFilenameFormatsButton);
			this.addFilenameFormatsTextBoxPanel.Controls.Add(this.filenameFormatsLabel);
			this.addFilenameFormatsTextBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.addFilenameFormatsTextBoxPanel.Location = new System.Drawing.Point(0, 22);
			this.addFilenameFormatsTextBoxPanel.Name = "addFilenameFormatsTextBoxPanel";
			this.addFilenameFormatsTextBoxPanel.Size = new System.Drawing.Size(480, 22);
			this.addFilenameFormatsTextBoxPanel.TabIndex = 4;
			// 
			// fillerLabel14
			// 
			this.fillerLabel14.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel14.Location = new System.Drawing.Point(452, 0);
			this.fillerLabel14.Name = "fillerLabel14";
			this.fillerLabel14.Size = new System.Drawing.Size(4, 22);
			this.fillerLabel14.TabIndex = 17;
			// 
			// filenameFormatsLabel
			// 
			this.filenameFormatsLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.filenameFormatsLabel.Location = new System.Drawing.Point(0, 0);
			this.filenameFormatsLabel.Name = "filenameFormatsLabel";
			this.filenameFormatsLabel.Size = new System.Drawing.Size(96, 22);
			this.filenameFormatsLabel.TabIndex = 1;
			this.filenameFormatsLabel.Text = "Filename format:";
			this.filenameFormatsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// addFormatsLinksPanel
			// 
			this.addFormatsLinksPanel.Controls.Add(this.clearButton);
			this.addFormatsLinksPanel.Controls.Add(this.undoButton);
			this.addFormatsLinksPanel.Controls.Add(this.extensionButton);
			this.addFormatsLinksPanel.Controls.Add(this.hypenButton);
			this.addFormatsLinksPanel.Controls.Add(this.titleButton);
			this.addFormatsLinksPanel.Controls.Add(this.albumButton);
			this.addFormatsLinksPanel.Controls.Add(this.trackButton);
			this.addFormatsLinksPanel.Controls.Add(this.artistButton);
			this.addFormatsLinksPanel.Controls.Add(this.fillerLabel12);
			this.addFormatsLinksPanel.DockPadding.Bottom = 2;
			this.addFormatsLinksPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.addFormatsLinksPanel.Location = new System.Drawing.Point(0, 0);
			this.addFormatsLinksPanel.Name = "addFormatsLinksPanel";
			this.addFormatsLinksPanel.Size = new System.Drawing.Size(480, 22);
			this.addFormatsLinksPanel.TabIndex = 0;
			// 
			// clearButton
			// 
			this.clearButton.BackColor = System.Drawing.SystemColors.ControlLight;
			this.clearButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.clearButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.clearButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.clearButton.ForeColor = System.Drawing.SystemColors.Highlight;
			this.clearButton.Location = new System.Drawing.Point(372, 0);
			this.clearButton.Name = "clearButton";
			this.clearButton.Size = new System.Drawing.Size(44, 20);
			this.clearButton.TabIndex = 7;
			this.clearButton.Text = "Clear";
			this.clearButton.Click += new System.EventHandler(this.clearButton_Clicked);
			// 
			// undoButton
			// 
			this.undoButton.BackColor = System.Drawing.SystemColors.ControlLight;
			this.undoButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.undoButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.undoButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.undoButton.ForeColor = System.Drawing.SystemColors.Highlight;
			this.undoButton.Location = new System.Drawing.Point(328, 0);
			this.undoButton.Name = "undoButton";
			this.undoButton.Size = new System.Drawing.Size(44, 20);
			this.undoButton.TabIndex = 6;
			this.undoButton.Text = "Undo";
			this.undoButton.Click += new System.EventHandler(this.undoButton_Clicked);
			// 
			// hypenButton
			// 
			this.hypenButton.BackColor = System.Drawing.SystemColors.ControlLight;
			this.hypenButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.hypenButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.hypenButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.hypenButton.ForeColor = System.Drawing.SystemColors.Highlight;
			this.hypenButton.Location = new System.Drawing.Point(268, 0);
			this.hypenButton.Name = "hypenButton";
			this.hypenButton.Size = new System.Drawing.Size(24, 20);
			this.hypenButton.TabIndex = 4;
			this.hypenButton.Text = "-";
			this.hypenButton.Click += new System.EventHandler(this.hypenButton_Click);
			// 
			// titleButton
			// 
			this.titleButton.BackColor = System.Drawing.SystemColors.ControlLight;
			this.titleButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.titleButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.titleButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.titleButton.ForeColor = System.Drawing.SystemColors.Highlight;
			this.titleButton.Location = new System.Drawing.Point(228, 0);
			this.titleButton.Name = "titleButton";
			this.titleButton.Size = new System.Drawing.Size(40, 20);
			this.titleButton.TabIndex = 3;
			this.titleButton.Text = "Title";
			this.titleButton.Click += new System.EventHandler(this.titleButton_Clicked);
			// 
			// albumButton
			// 
			this.albumButton.BackColor = System.Drawing.SystemColors.ControlLight;
			this.albumButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.albumButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.albumButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.albumButton.ForeColor = System.Drawing.SystemColors.Highlight;
			this.albumButton.Location = new System.Drawing.Point(180, 0);
			this.albumButton.Name = "albumButton";
			this.albumButton.Size = new System.Drawing.Size(48, 20);
			this.albumButton.TabIndex = 2;
			this.albumButton.Text = "Album";
			this.albumButton.Click += new System.EventHandler(this.albumButton_Clicked);
			// 
			// trackButton
			// 
			this.trackButton.BackColor = System.Drawing.SystemColors.ControlLight;
			this.trackButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.trackButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.trackButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.trackButton.ForeColor = System.Drawing.SystemColors.Highlight;
			this.trackButton.Location = new System.Drawing.Point(136, 0);
			this.trackButton.Name = "trackButton";
			this.trackButton.Size = new System.Drawing.Size(44, 20);
			this.trackButton.TabIndex = 1;
			this.trackButton.Text = "Track";
			this.trackButton.Click += new System.EventHandler(this.trackButton_Clicked);
			// 
			// artistButton
			// 
			this.artistButton.BackColor = System.Drawing.SystemColors.ControlLight;
			this.artistButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.artistButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.artistButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.artistButton.ForeColor = System.Drawing.SystemColors.Highlight;
			this.artistButton.Location = new System.Drawing.Point(96, 0);
			this.artistButton.Name = "artistButton";
			this.artistButton.Size = new System.Drawing.Size(40, 20);
			this.artistButton.TabIndex = 0;
			this.artistButton.Text = "Artist";
			this.artistButton.Click += new System.EventHandler(this.artistButton_Click);
			// 
			// fillerLabel12
			// 
			this.fillerLabel12.Dock = System.Windows.Forms.DockStyle.Left;
			this.fillerLabel12.Location = new System.Drawing.Point(0, 0);
			this.fillerLabel12.Name = "fillerLabel12";
			this.fillerLabel12.Size = new System.Drawing.Size(96, 20);
			this.fillerLabel12.TabIndex = 5;
			// 
			// existingFilenameFormatsPanel
			// 
			this.existingFilenameFormatsPanel.Controls.Add(this.filenameFormatsComboBox);
			this.existingFilenameFormatsPanel.Controls.Add(this.existingFormatsLabel);
			this.existingFilenameFormatsPanel.Controls.Add(this.fillerLabel9);
			this.existingFilenameFormatsPanel.Controls.Add(this.fillerLabel13);
			this.existingFilenameFormatsPanel.Controls.Add(this.removeFilenameFormatButton);
			this.existingFilenameFormatsPanel.DockPadding.Bottom = 2;
			this.existingFilenameFormatsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.existingFilenameFormatsPanel.Location = new System.Drawing.Point(0, 50);
			this.existingFilenameFormatsPanel.Name = "existingFilenameFormatsPanel";
			this.existingFilenameFormatsPanel.Size = new System.Drawing.Size(480, 24);
			this.existingFilenameFormatsPanel.TabIndex = 1;
			// 
			// existingFormatsLabel
			// 
			this.existingFormatsLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.existingFormatsLabel.Location = new System.Drawing.Point(4, 0);
			this.existingFormatsLabel.Name = "existingFormatsLabel";
			this.existingFormatsLabel.Size = new System.Drawing.Size(92, 22);
			this.existingFormatsLabel.TabIndex = 16;
			this.existingFormatsLabel.Text = "Existing formats:";
			this.existingFormatsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fillerLabel9
			// 
			this.fillerLabel9.Dock = System.Windows.Forms.DockStyle.Left;
			this.fillerLabel9.Location = new System.Drawing.Point(0, 0);
			this.fillerLabel9.Name = "fillerLabel9";
			this.fillerLabel9.Size = new System.Drawing.Size(4, 22);
			this.fillerLabel9.TabIndex = 15;
			// 
			// fillerLabel13
			// 
			this.fillerLabel13.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel13.Location = new System.Drawing.Point(452, 0);
			this.fillerLabel13.Name = "fillerLabel13";
			this.fillerLabel13.Size = new System.Drawing.Size(4, 22);
			this.fillerLabel13.TabIndex = 15;
			// 
			// id3GroupBox
			// 
			this.id3GroupBox.Controls.Add(this.id3v1v2Panel);
			this.id3GroupBox.Controls.Add(this.filenameFormatsPanel);
			this.id3GroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.id3GroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.id3GroupBox.Location = new System.Drawing.Point(1, 220);
			this.id3GroupBox.Name = "id3GroupBox";
			this.id3GroupBox.Size = new System.Drawing.Size(488, 120);
			this.id3GroupBox.TabIndex = 3;
			this.id3GroupBox.TabStop = false;
			this.id3GroupBox.Text = "ID3 <-> Filename Properties";
			// 
			// id3v1v2Panel
			// 
			this.id3v1v2Panel.Controls.Add(this.id3BothRadioButton);
			this.id3v1v2Panel.Controls.Add(this.id3v2RadioButton);
			this.id3v1v2Panel.Controls.Add(this.id3v1RadioButton);
			this.id3v1v2Panel.Controls.Add(this.fillerLabel10);
			this.id3v1v2Panel.Controls.Add(this.id3TagsToUseLabel);
			this.id3v1v2Panel.DockPadding.Bottom = 2;
			this.id3v1v2Panel.DockPadding.Right = 2;
			this.id3v1v2Panel.DockPadding.Top = 2;
			this.id3v1v2Panel.Dock = System.Windows.Forms.DockStyle.Top;
			this.id3v1v2Panel.Location = new System.Drawing.Point(3, 92);
			this.id3v1v2Panel.Name = "id3v1v2Panel";
			this.id3v1v2Panel.Size = new System.Drawing.Size(482, 24);
			this.id3v1v2Panel.TabIndex = 4;
			// 
			// fillerLabel10
			// 
			this.fillerLabel10.Dock = System.Windows.Forms.DockStyle.Left;
			this.fillerLabel10.Location = new System.Drawing.Point(96, 2);
			this.fillerLabel10.Name = "fillerLabel10";
			this.fillerLabel10.Size = new System.Drawing.Size(8, 20);
			this.fillerLabel10.TabIndex = 4;
			// 
			// id3TagsToUseLabel
			// 
			this.id3TagsToUseLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.id3TagsToUseLabel.Location = new System.Drawing.Point(0, 2);
			this.id3TagsToUseLabel.Name = "id3TagsToUseLabel";
			this.id3TagsToUseLabel.Size = new System.Drawing.Size(96, 20);
			this.id3TagsToUseLabel.TabIndex = 1;
			this.id3TagsToUseLabel.Text = "ID3 Tags To Use:";
			this.id3TagsToUseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// fillerLabel8
			// 
			this.fillerLabel8.Dock = System.Windows.Forms.DockStyle.Right;
			this.fillerLabel8.Location = new System.Drawing.Point(452, 2);
			this.fillerLabel8.Name = "fillerLabel8";
			this.fillerLabel8.Size = new System.Drawing.Size(28, 22);
			this.fillerLabel8.TabIndex = 14;
			// 
			// PropertiesUI
			// 
			this.AcceptButton = this.saveButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(490, 372);
			this.Controls.Add(this.id3GroupBox);
			this.Controls.Add(this.regexGroupBox);
			this.Controls.Add(this.folderGroupBox);
			this.Controls.Add(this.buttonsPanel);
			this.DockPadding.All = 1;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PropertiesUI";
			this.ShowInTaskbar = false;
			this.Text = "Renamer Properties";
			this.buttonsPanel.ResumeLayout(false);
			this.folderGroupBox.ResumeLayout(false);
			this.colorSchemePanel.ResumeLayout(false);
			this.rootNodesPanel.ResumeLayout(false);
			this.addRootNodePanel.ResumeLayout(false);
			this.initialFolderPanel.ResumeLayout(false);
			this.regexGroupBox.ResumeLayout(false);
			this.predefinedRegexPanel.ResumeLayout(false);
			this.replacementValuePanel.ResumeLayout(false);
			this.regexValuePanel.ResumeLayout(false);
			this.filenameFormatsPanel.ResumeLayout(false);
			this.addFilenameFormatsPanel.ResumeLayout(false);
			this.addFilenameFormatsTextBoxPanel.ResumeLayout(false);
			this.addFormatsLinksPanel.ResumeLayout(false);
			this.existingFilenameFormatsPanel.ResumeLayout(false);
			this.id3GroupBox.ResumeLayout(false);
			this.id3v1v2Panel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Initializers

		/// <summary>
		/// Adds one item per image in order, so each combo index equals its image index.
		/// addRootNodeButton_Click relies on this when it uses SelectedIndex as the node's image
		/// index.
		/// </summary>
		private void InitializeIconsList()
		{
			iconComboBox.ImageList		= this.iconsImageList;
			rootNodesComboBox.ImageList	= this.iconsImageList;

			iconComboBox.BeginUpdate();

			for ( int i=0; i < iconsImageList.Images.Count; i++ )
			{
				iconComboBox.Items.Add( new ImageComboBoxItem(i) );
			}

			// ThreeBlocks (86) is also the fallback icon in addRootNodeButton_Click. This line
			// assumes the supplied image list holds at least 87 images, otherwise setting
			// SelectedIndex throws.
			iconComboBox.SelectedIndex = (int)ImageTypes.ThreeBlocks;

			iconComboBox.EndUpdate();
		}

		/// <summary>
		/// Bitmaps are read from embedded resources named relative to PropertiesUI's namespace. Any
		/// failure shows a message box and skips every SetImage call after it, so the form still
		/// opens, with some or all of these buttons lacking images.
		/// </summary>
		private void InitializeImageButtons()
		{
			try
			{
				Bitmap addNormal		= new Bitmap( typeof(PropertiesUI), "images.add.gif"			);
				Bitmap addOver			= new Bitmap( typeof(PropertiesUI), "images.add_over.gif"		);
				Bitmap addDisabled		= new Bitmap( typeof(PropertiesUI), "images.add_disabled.gif"	);
				// One array instance is shared by the three add buttons, and deleteImages is
				// shared the same way by the three remove buttons.
				Bitmap[] addImages		= new Bitmap[5] { addNormal, addOver, addOver, addDisabled, addNormal };
			
				Bitmap deleteNormal		= new Bitmap( typeof(PropertiesUI), "images.delete.gif"			);
				Bitmap deleteOver		= new Bitmap( typeof(PropertiesUI), "images.delete_over.gif"	);
				Bitmap deleteDisabled	= new Bitmap( typeof(PropertiesUI), "images.delete_disabled.gif");
				Bitmap[] deleteImages	= new Bitmap[5] { deleteNormal, deleteOver, deleteOver, deleteDisabled, deleteNormal };
			
				addRootNodeButton.SetImage(	  addImages, ImageButton.Alignment.StretchImageToFit, 0, 0, 0, 0 );
				removeRootNodeButton.SetImage(deleteImages, ImageButton.Alignment.StretchImageToFit, 0, 0, 0, 0 );
				addRegexButton.SetImage(	  addImages, ImageButton.Alignment.StretchImageToFit, 0, 0, 0, 0 );
				removeRegexButton.SetImage(	deleteImages, ImageButton.Alignment.StretchImageToFit, 0, 0, 0, 0 );
				addFilenameFormatsButton.SetImage(	 addImages, ImageButton.Alignment.StretchImageToFit, 0, 0, 0, 0 );
				removeFilenameFormatButton.SetImage(deleteImages, ImageButton.Alignment.StretchImageToFit, 0, 0, 0, 0 );
			}
			catch( Exception e )
			{
				MessageBox.Show( this, e.Message, "Error" );
			}
		}

		/// <summary>
		/// Copies the current properties into the controls. Each combo box is Sorted, so the item
		/// selected at index 0 is the alphabetically first entry, not necessarily the first in the
		/// properties list.
		/// </summary>
		private void InitializeProperties()
		{
			initialFolderTextBox.Text = properties.InitialFolder;

			rootNodesComboBox.BeginUpdate();
			
			foreach( Dranovan.Fire.RootNode node in properties.RootNodes )
			{
				ImageComboBoxItem item = new ImageComboBoxItem(node.FolderPath, node.ImageIndex);
				rootNodesComboBox.Items.Add(item);
			}
			
			if ( rootNodesComboBox.Items.Count > 0 )
				rootNodesComboBox.SelectedIndex = 0;

			rootNodesComboBox.EndUpdate();

			LoadColorScheme();

			predefinedComboBox.BeginUpdate();
			
			foreach( RegexReplacement regex in properties.PredefinedRegexList )
			{
				// A regex is listed by its ToString text, and removeRegexButton_Click later passes
				// that same text to RemoveRegex to identify it.
				predefinedComboBox.Items.Add( regex.ToString() );
			}

			if ( predefinedComboBox.Items.Count > 0 )
				predefinedComboBox.SelectedIndex = 0;
			
			predefinedComboBox.EndUpdate();

			filenameFormatsComboBox.BeginUpdate();

			foreach( string filenameFormat in properties.FilenameFormatsList )
			{
				filenameFormatsComboBox.Items.Add( filenameFormat );
			}

			if ( filenameFormatsComboBox.Items.Count > 0 )
				filenameFormatsComboBox.SelectedIndex = 0;

			filenameFormatsComboBox.EndUpdate();

			LoadID3Version();
		}

		#endregion
		#region Utilities

		/// <summary>
		/// The buttons are added to colorSchemeButtons before any Checked assignment, so the
		/// CheckedChanged handler already finds them. Any scheme not matched, including Default,
		/// checks the default button. Each call appends the four buttons again.
		/// </summary>
		private void LoadColorScheme()
		{
			colorSchemeButtons.Add( defaultSchemeRadioButton );
			colorSchemeButtons.Add( blueSchemeRadioButton );
			colorSchemeButtons.Add( graySchemeRadioButton );
			colorSchemeButtons.Add( greenSchemeRadioButton );

			switch( properties.TreeColorScheme )
			{
				case ColorScheme.Blue:
					blueSchemeRadioButton.Checked = true;
					break;

				case ColorScheme.Gray:
					graySchemeRadioButton.Checked = true;
					break;

				case ColorScheme.Green:
					greenSchemeRadioButton.Checked = true;
					break;

				case ColorScheme.Default:
				default:
					defaultSchemeRadioButton.Checked = true;
					break;
			}
		}

		/// <summary>
		/// An unrecognised choice falls back to the "both" button. SaveID3Version instead defaults
		/// to ID3v1 when neither of the other buttons is checked.
		/// </summary>
		private void LoadID3Version()
		{
			switch( properties.ID3VersionChoice )
			{
				case ID3Version.ID3v1:
					id3v1RadioButton.Checked = true;
					break;

				case ID3Version.ID3v2:
					id3v2RadioButton.Checked = true;
					break;

				case ID3Version.ID3v1_AND_ID3v2:
				default:
					id3BothRadioButton.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Falls back to ID3v1 unless the v2-only or both button is checked.
		/// </summary>
		private void SaveID3Version()
		{
			ID3Version version = ID3Version.ID3v1;
			
			if ( id3v2RadioButton.Checked )
			{
				version = ID3Version.ID3v2;
			}
			else if ( id3BothRadioButton.Checked )
			{
				version = ID3Version.ID3v1_AND_ID3v2;
			}

			properties.ID3VersionChoice = version;
		}

		/// <summary>
		/// Returns Default when none of the blue, gray or green buttons is checked.
		/// </summary>
		private void SaveColorScheme()
		{
			ColorScheme scheme = ColorScheme.Default;

			if ( blueSchemeRadioButton.Checked )
			{
				scheme = ColorScheme.Blue;
			}
			else if ( graySchemeRadioButton.Checked )
			{
				scheme = ColorScheme.Gray;
			}
			else if ( greenSchemeRadioButton.Checked )
			{
				scheme = ColorScheme.Green;
			}

			properties.TreeColorScheme = scheme;
		}

		/// <summary>
		/// At 20 stored entries the oldest, at index 0, is dropped before the new one is added. For
		/// example, the 21st push leaves entries 2 through 21.
		/// </summary>
		private void AddUndo( string str )
		{
			int count = undoFilenameFormats.Count;
			if ( count >= 20 )
				undoFilenameFormats.RemoveAt( 0 );
			undoFilenameFormats.Add( str );
		}

		/// <summary>
		/// Pops the newest entry. With an empty history it returns an empty string, so Undo then
		/// clears the text box.
		/// </summary>
		private string UndoLast()
		{
			string str	= String.Empty;
			int index	= undoFilenameFormats.Count;
			
			if ( index > 0 )
			{
				str = (string)undoFilenameFormats[index-1];
				undoFilenameFormats.RemoveAt( index-1 );
			}

			return str;
		}

		/// <summary>
		/// Records the current text for undo, then splits it at the first placeholder and puts the
		/// new part before it. For example, "&lt;artist&gt;.&lt;ext&gt;" plus "&lt;title&gt;" has
		/// the placeholder at index 8, giving "&lt;artist&gt;&lt;title&gt;.&lt;ext&gt;". Without a
		/// placeholder, the part is appended at the end.
		/// </summary>
		private void AddFormat( string format )
		{
			string str	= this.filenameFormatsTextBox.Text;
			AddUndo( str );
			
			int index	= str.IndexOf( m_extension );
			string sub	= String.Empty;

			if ( index != -1 )
			{
				sub = str.Substring( index );
				str = str.Substring( 0, index );
			}

			str += format + sub;
			this.filenameFormatsTextBox.Text = str;
		}

		#endregion
		#region UI Code

		#region Bottom

		/// <summary>
		/// Runs both add handlers first, so text left in the root-node and regex boxes is committed
		/// before persisting. Each handler does nothing for empty or invalid input. Text in the
		/// filename-format box is not committed here.
		/// </summary>
		private void saveButton_Click(object sender, System.EventArgs e)
		{
			this.addRootNodeButton_Click(sender, System.EventArgs.Empty);
			this.addRegexButton_Click(sender, System.EventArgs.Empty);

			properties.InitialFolder = this.initialFolderTextBox.Text;
			this.SaveColorScheme();
			this.SaveID3Version();
			properties.SavePropertiesUIProperties();
			this.Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion
		#region Folder Properties

		/// <summary>
		/// On OK, properties.InitialFolder is written immediately, so Cancel leaves the new value
		/// in properties.
		/// </summary>
		private void initialFolderButton_Click(object sender, System.EventArgs e)
		{
			this.folderBrowserDialog.SelectedPath = properties.InitialFolder;
			DialogResult result = this.folderBrowserDialog.ShowDialog( this );
			if ( result == DialogResult.OK )
			{
				properties.InitialFolder = this.folderBrowserDialog.SelectedPath;
				this.initialFolderTextBox.Text = this.folderBrowserDialog.SelectedPath;
			}
		}

		/// <summary>
		/// Browsing starts at the initial folder rather than the current text. Only the text box is
		/// filled, and nothing is stored until the add button or Save runs.
		/// </summary>
		private void rootNodeDirButton_Click(object sender, System.EventArgs e)
		{
			this.folderBrowserDialog.SelectedPath = properties.InitialFolder;
			DialogResult result = this.folderBrowserDialog.ShowDialog( this );
			if ( result == DialogResult.OK )
			{
				this.addRootNodeTextBox.Text = this.folderBrowserDialog.SelectedPath;
			}
		}

		/// <summary>
		/// Nothing happens for empty text or a directory that does not exist. The stored and
		/// displayed path is dir.FullName, so relative input becomes absolute. The combo box is
		/// only updated when AddRootNode reports success.
		/// </summary>
		private void addRootNodeButton_Click(object sender, System.EventArgs e)
		{
			string path = addRootNodeTextBox.Text;

			if ( path.Length > 0 )
			{
				DirectoryInfo dir = new DirectoryInfo( path );
			
				if ( dir.Exists )
				{
					int index = iconComboBox.SelectedIndex;
					// -1 means no icon is selected, so a fixed ImageTypes icon is used instead.
					if ( index == -1 )
					{
						index = (int)ImageTypes.ThreeBlocks;
					}

					Dranovan.Fire.RootNode node = new Dranovan.Fire.RootNode( index, dir.FullName );
					bool success = properties.AddRootNode( node );
				
					if ( success )
					{
						ImageComboBoxItem item = new ImageComboBoxItem(dir.FullName, index);
						rootNodesComboBox.Items.Add( item );
						rootNodesComboBox.SelectedItem = item;
					}
				}
			}
		}

		private void removeRootNodeButton_Click(object sender, System.EventArgs e)
		{
			// The text is captured before RemoveAt, because removal changes the selection and the
			// displayed text. That text is then the key passed to RemoveRootNode.
			string text = rootNodesComboBox.Text;

			if ( text != null && rootNodesComboBox.SelectedIndex != -1 )
			{
				rootNodesComboBox.Items.RemoveAt( rootNodesComboBox.SelectedIndex );
				rootNodesComboBox.SelectedIndex = rootNodesComboBox.Items.Count > 0 ? 0 : -1;
				
				properties.RemoveRootNode( text );
			}
		}

		#endregion
		#region Regular Expression Properties

		/// <summary>
		/// An empty replacement is allowed. AddRegex is called even when the display text is
		/// already listed, but the combo box never gets a duplicate entry.
		/// </summary>
		private void addRegexButton_Click(object sender, System.EventArgs e)
		{
			string regexStr			= regexTextBox.Text;
			string replacementStr	= replacementTextBox.Text;

			if ( regexStr.Length > 0 )
			{
				RegexReplacement regex = new RegexReplacement( regexStr, replacementStr );

				string str = regex.ToString();
				if ( !predefinedComboBox.Items.Contains( str ) )
				{
					predefinedComboBox.Items.Add( str );
				}

				this.properties.AddRegex( regex );
				this.predefinedComboBox.SelectedItem = str;
			}
		}

		private void removeRegexButton_Click(object sender, System.EventArgs e)
		{
			// predefinedComboBox uses the default editable style, so this may be typed text that
			// matches no item. Items.Remove then removes nothing, but RemoveRegex still receives
			// the text.
			string item = predefinedComboBox.Text;

			if ( item != null )
			{
				predefinedComboBox.Items.Remove( item );
				predefinedComboBox.SelectedIndex = predefinedComboBox.Items.Count > 0 ? 0 : -1;
				properties.RemoveRegex( item );
			}
		}

		#endregion
		#region ID3 <-> Filename Properties

		/// <summary>
		/// A new, unlisted format goes into both the combo box and properties, and a listed one is
		/// just reselected. The box is then always run through Clear, which records undo. For
		/// example, after adding "&lt;artist&gt;.&lt;ext&gt;" the box becomes ".&lt;ext&gt;", and
		/// Undo brings back the full format.
		/// </summary>
		private void addFilenameFormatsButton_Click(object sender, System.EventArgs e)
		{
			string str = filenameFormatsTextBox.Text;
			
			if ( str.Length > 0 )
			{
				if ( !filenameFormatsComboBox.Items.Contains( str ) )
				{
					filenameFormatsComboBox.Items.Add( str );
					properties.AddFilenameFormat( str, false );
				}
				
				filenameFormatsComboBox.SelectedItem = str;
			}

			this.clearButton_Clicked( sender, e );
		}

		private void removeFilenameFormatButton_Click(object sender, System.EventArgs e)
		{
			// The combo box is a DropDownList, so this is the selected item's text, or empty when
			// nothing is selected. That empty string is still passed to RemoveFilenameFormat.
			string item = filenameFormatsComboBox.Text;

			if ( item != null )
			{
				filenameFormatsComboBox.Items.Remove( item );
				filenameFormatsComboBox.SelectedIndex = filenameFormatsComboBox.Items.Count > 0 ? 0 : -1;
				properties.RemoveFilenameFormat( item );
			}
		}

		private void artistButton_Click(object sender, System.EventArgs e)
		{
			this.AddFormat( "<artist>" );
		}

		private void trackButton_Clicked(object sender, System.EventArgs e)
		{
			this.AddFormat( "<track>" );
		}

		private void albumButton_Clicked(object sender, System.EventArgs e)
		{
			this.AddFormat( "<album>" );
		}

		private void titleButton_Clicked(object sender, System.EventArgs e)
		{
			this.AddFormat( "<title>" );
		}

		private void hypenButton_Click(object sender, System.EventArgs e)
		{
			this.AddFormat( " - " );
		}

		private void extensionButton_Click(object sender, System.EventArgs e)
		{
			this.AddFormat( m_extension );
		}

		/// <summary>
		/// Clear toggles the box. Any other text resets it to the placeholder, the bare placeholder
		/// becomes empty, and empty text is left alone with no undo entry.
		/// </summary>
		private void clearButton_Clicked(object sender, System.EventArgs e)
		{
			if ( filenameFormatsTextBox.Text != String.Empty )
			{
				if ( filenameFormatsTextBox.Text == m_extension )
				{
					// The text is recorded before it is cleared, so Undo after Clear brings it back.
					AddUndo( this.filenameFormatsTextBox.Text );
					this.filenameFormatsTextBox.Text = String.Empty;
				}
				else
				{
					AddUndo( this.filenameFormatsTextBox.Text );
					this.filenameFormatsTextBox.Text = this.m_extension;
				}
			}
		}

		private void undoButton_Clicked(object sender, System.EventArgs e)
		{
			// Replaces the whole text with the popped entry, and this step is not itself recorded
			// for undo.
			this.filenameFormatsTextBox.Text = UndoLast();
		}

		#endregion
		#region Utilities

		private void regexTextBox_Enter(object sender, System.EventArgs e)
		{
			// Selecting all the text on focus makes typing replace the old expression.
			this.regexTextBox.SelectAll();
		}

		private void replacementTextBox_Enter(object sender, System.EventArgs e)
		{
			this.replacementTextBox.SelectAll();
		}

		/// <summary>
		/// Paints the sender white and resets every other listed scheme button to the control
		/// color. The event is raised both by the button gaining the check and by the one losing
		/// it.
		/// </summary>
		private void colorSchemeRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( sender is RadioButton )
			{
				RadioButton button = sender as RadioButton;
				
				bool isThis;
				foreach( RadioButton button2 in colorSchemeButtons )
				{
					isThis = ( button == button2 );
					button2.BackColor = isThis ? System.Drawing.Color.White : System.Drawing.SystemColors.Control;
				}
			}
		}

		#endregion
		#endregion
	}
}
