using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Dranovan.Utils;
using ID3;

namespace Dranovan.ID3
{
	/// <summary>
	/// Shows and edits the ID3v1 and ID3v2 tags of the selected MP3 files under a header that
	/// hides or shows the tag panel, and converts between file names and tags.
	/// </summary>
	public class ID3Control : System.Windows.Forms.UserControl
	{
		#region Constants

		private const int HEADER_HEIGHT = 16;
		private const int GROUP_HEIGHT = 160;
		private const int BUTTON_WIDTH = 112;
		private const int BUTTON_HEIGHT = 23;
		private const int ROW_TOP = 14;
		private const int ROW_HEIGHT = 20;
		private const int LABEL_WIDTH = 60;

		private const string ARTIST = "artist";
		private const string TITLE = "title";
		private const string ALBUM = "album";
		private const string TRACK = "track";
		private const string EXT = "ext";

		/// <summary>
		/// The tokens of a filename format; the group holds the token's name.
		/// </summary>
		private static readonly Regex TokenRegex = new Regex("<(artist|title|album|track|ext)>");

		#endregion

		#region Vars

		private ArrayList m_files = null;
		private bool m_panelVisible = true;
		private int m_shownHeight = 180;
		private bool m_forceTransparentLabels = false;
		private TextBox[] m_v1TextBoxes = null;
		private TextBox[] m_v2TextBoxes = null;

		#endregion

		#region Controls

		private Dranovan.Utils.GradientPanel headerPanel;
		private System.Windows.Forms.Label headerLabel;
		private Dranovan.Utils.ImageButton showButton;
		private Dranovan.Utils.ImageButton hideButton;
		private System.Windows.Forms.Panel tagPanel;
		private System.Windows.Forms.GroupBox v1GroupBox;
		private System.Windows.Forms.GroupBox v2GroupBox;
		private System.Windows.Forms.TextBox v1TitleTextBox;
		private System.Windows.Forms.TextBox v1ArtistTextBox;
		private System.Windows.Forms.TextBox v1AlbumTextBox;
		private System.Windows.Forms.TextBox v1YearTextBox;
		private System.Windows.Forms.TextBox v1TrackTextBox;
		private System.Windows.Forms.TextBox v1CommentTextBox;
		private System.Windows.Forms.TextBox v1GenreTextBox;
		private System.Windows.Forms.TextBox v2TitleTextBox;
		private System.Windows.Forms.TextBox v2ArtistTextBox;
		private System.Windows.Forms.TextBox v2AlbumTextBox;
		private System.Windows.Forms.TextBox v2YearTextBox;
		private System.Windows.Forms.TextBox v2TrackTextBox;
		private System.Windows.Forms.TextBox v2CommentTextBox;
		private System.Windows.Forms.TextBox v2GenreTextBox;
		private System.Windows.Forms.Button copyFromID3v2Button;
		private System.Windows.Forms.Button copyToID3v2Button;
		private System.Windows.Forms.Button saveButton;
		private System.Windows.Forms.MenuItem copyFromID3v2MenuItem;
		private System.Windows.Forms.MenuItem copyToID3v2MenuItem;
		private System.Windows.Forms.MenuItem saveID3TagsMenuItem;

		#endregion

		public ID3Control()
		{
			m_files = new ArrayList();
			InitializeComponent();
			InitializeImageButtons();
		}

		#region Component Initialization

		private void InitializeComponent()
		{
			this.headerPanel = new Dranovan.Utils.GradientPanel();
			this.headerLabel = new System.Windows.Forms.Label();
			this.showButton = new Dranovan.Utils.ImageButton();
			this.hideButton = new Dranovan.Utils.ImageButton();
			this.tagPanel = new System.Windows.Forms.Panel();
			this.v1GroupBox = new System.Windows.Forms.GroupBox();
			this.v2GroupBox = new System.Windows.Forms.GroupBox();
			this.v1TitleTextBox = new System.Windows.Forms.TextBox();
			this.v1ArtistTextBox = new System.Windows.Forms.TextBox();
			this.v1AlbumTextBox = new System.Windows.Forms.TextBox();
			this.v1YearTextBox = new System.Windows.Forms.TextBox();
			this.v1TrackTextBox = new System.Windows.Forms.TextBox();
			this.v1CommentTextBox = new System.Windows.Forms.TextBox();
			this.v1GenreTextBox = new System.Windows.Forms.TextBox();
			this.v2TitleTextBox = new System.Windows.Forms.TextBox();
			this.v2ArtistTextBox = new System.Windows.Forms.TextBox();
			this.v2AlbumTextBox = new System.Windows.Forms.TextBox();
			this.v2YearTextBox = new System.Windows.Forms.TextBox();
			this.v2TrackTextBox = new System.Windows.Forms.TextBox();
			this.v2CommentTextBox = new System.Windows.Forms.TextBox();
			this.v2GenreTextBox = new System.Windows.Forms.TextBox();
			this.copyFromID3v2Button = new System.Windows.Forms.Button();
			this.copyToID3v2Button = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.copyFromID3v2MenuItem = new System.Windows.Forms.MenuItem();
			this.copyToID3v2MenuItem = new System.Windows.Forms.MenuItem();
			this.saveID3TagsMenuItem = new System.Windows.Forms.MenuItem();
			this.headerPanel.SuspendLayout();
			this.tagPanel.SuspendLayout();
			this.v1GroupBox.SuspendLayout();
			this.v2GroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// headerPanel
			// 
			this.headerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.headerPanel.Controls.Add(this.headerLabel);
			this.headerPanel.Controls.Add(this.showButton);
			this.headerPanel.Controls.Add(this.hideButton);
			this.headerPanel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerPanel.EndColor = System.Drawing.Color.Black;
			this.headerPanel.ForeColor = System.Drawing.Color.White;
			this.headerPanel.GradientDirection = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.headerPanel.InnerBorderColor = System.Drawing.Color.Black;
			this.headerPanel.Location = new System.Drawing.Point(0, 0);
			this.headerPanel.Name = "headerPanel";
			this.headerPanel.Size = new System.Drawing.Size(696, HEADER_HEIGHT);
			this.headerPanel.StartColor = System.Drawing.Color.Red;
			this.headerPanel.TabIndex = 0;
			this.headerPanel.TextColor = System.Drawing.Color.White;
			this.headerPanel.Click += new System.EventHandler(this.headerPanel_Click);
			// 
			// headerLabel
			// 
			this.headerLabel.BackColor = System.Drawing.Color.Transparent;
			this.headerLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.headerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.headerLabel.ForeColor = System.Drawing.Color.White;
			this.headerLabel.Location = new System.Drawing.Point(0, 0);
			this.headerLabel.Name = "headerLabel";
			this.headerLabel.Size = new System.Drawing.Size(136, 14);
			this.headerLabel.TabIndex = 0;
			this.headerLabel.Text = "ID3 Tags";
			this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.headerLabel.Click += new System.EventHandler(this.headerPanel_Click);
			// 
			// showButton
			// 
			this.showButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.showButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.showButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.showButton.Location = new System.Drawing.Point(660, 0);
			this.showButton.Name = "showButton";
			this.showButton.Size = new System.Drawing.Size(17, 14);
			this.showButton.TabIndex = 1;
			this.showButton.TabStop = false;
			this.showButton.Visible = false;
			this.showButton.Click += new System.EventHandler(this.headerPanel_Click);
			// 
			// hideButton
			// 
			this.hideButton.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hideButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.hideButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.hideButton.Location = new System.Drawing.Point(677, 0);
			this.hideButton.Name = "hideButton";
			this.hideButton.Size = new System.Drawing.Size(17, 14);
			this.hideButton.TabIndex = 2;
			this.hideButton.TabStop = false;
			this.hideButton.Click += new System.EventHandler(this.headerPanel_Click);
			// 
			// tagPanel
			// 
			this.tagPanel.Controls.Add(this.v1GroupBox);
			this.tagPanel.Controls.Add(this.copyFromID3v2Button);
			this.tagPanel.Controls.Add(this.copyToID3v2Button);
			this.tagPanel.Controls.Add(this.saveButton);
			this.tagPanel.Controls.Add(this.v2GroupBox);
			this.tagPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tagPanel.Location = new System.Drawing.Point(0, HEADER_HEIGHT);
			this.tagPanel.Name = "tagPanel";
			this.tagPanel.Size = new System.Drawing.Size(696, 164);
			this.tagPanel.TabIndex = 1;
			this.tagPanel.Resize += new System.EventHandler(this.tagPanel_Resize);
			// 
			// v1GroupBox
			// 
			this.v1GroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.v1GroupBox.Location = new System.Drawing.Point(4, 0);
			this.v1GroupBox.Name = "v1GroupBox";
			this.v1GroupBox.Size = new System.Drawing.Size(284, GROUP_HEIGHT);
			this.v1GroupBox.TabIndex = 0;
			this.v1GroupBox.TabStop = false;
			this.v1GroupBox.Text = "ID3v1";
			m_v1TextBoxes = new TextBox[]
							{
								v1TitleTextBox, v1ArtistTextBox, v1AlbumTextBox, v1YearTextBox,
								v1TrackTextBox, v1CommentTextBox, v1GenreTextBox
							};
			AddFields(this.v1GroupBox, m_v1TextBoxes, "v1");
			// 
			// copyFromID3v2Button
			// 
			this.copyFromID3v2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.copyFromID3v2Button.Location = new System.Drawing.Point(292, ROW_TOP);
			this.copyFromID3v2Button.Name = "copyFromID3v2Button";
			this.copyFromID3v2Button.Size = new System.Drawing.Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			this.copyFromID3v2Button.TabIndex = 1;
			this.copyFromID3v2Button.Text = "Copy from ID3v2";
			this.copyFromID3v2Button.Click += new System.EventHandler(this.copyFromID3v2Button_Click);
			// 
			// copyToID3v2Button
			// 
			this.copyToID3v2Button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.copyToID3v2Button.Location = new System.Drawing.Point(292, ROW_TOP+BUTTON_HEIGHT+4);
			this.copyToID3v2Button.Name = "copyToID3v2Button";
			this.copyToID3v2Button.Size = new System.Drawing.Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			this.copyToID3v2Button.TabIndex = 2;
			this.copyToID3v2Button.Text = "Copy to ID3v2";
			this.copyToID3v2Button.Click += new System.EventHandler(this.copyToID3v2Button_Click);
			// 
			// saveButton
			// 
			this.saveButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.saveButton.Location = new System.Drawing.Point(292, ROW_TOP+7*ROW_HEIGHT-BUTTON_HEIGHT);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(BUTTON_WIDTH, BUTTON_HEIGHT);
			this.saveButton.TabIndex = 3;
			this.saveButton.Text = "Save";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// v2GroupBox
			// 
			this.v2GroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.v2GroupBox.Location = new System.Drawing.Point(408, 0);
			this.v2GroupBox.Name = "v2GroupBox";
			this.v2GroupBox.Size = new System.Drawing.Size(284, GROUP_HEIGHT);
			this.v2GroupBox.TabIndex = 4;
			this.v2GroupBox.TabStop = false;
			this.v2GroupBox.Text = "ID3v2";
			m_v2TextBoxes = new TextBox[]
							{
								v2TitleTextBox, v2ArtistTextBox, v2AlbumTextBox, v2YearTextBox,
								v2TrackTextBox, v2CommentTextBox, v2GenreTextBox
							};
			AddFields(this.v2GroupBox, m_v2TextBoxes, "v2");
			// 
			// copyFromID3v2MenuItem
			// 
			this.copyFromID3v2MenuItem.Text = "Copy from ID3v2";
			this.copyFromID3v2MenuItem.Click += new System.EventHandler(this.copyFromID3v2Button_Click);
			// 
			// copyToID3v2MenuItem
			// 
			this.copyToID3v2MenuItem.Text = "Copy to ID3v2";
			this.copyToID3v2MenuItem.Click += new System.EventHandler(this.copyToID3v2Button_Click);
			// 
			// saveID3TagsMenuItem
			// 
			this.saveID3TagsMenuItem.Text = "&Save ID3 Tags";
			this.saveID3TagsMenuItem.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// ID3Control
			// 
			this.Controls.Add(this.tagPanel);
			this.Controls.Add(this.headerPanel);
			this.Name = "ID3Control";
			this.Size = new System.Drawing.Size(696, 180);
			this.headerPanel.ResumeLayout(false);
			this.v1GroupBox.ResumeLayout(false);
			this.v2GroupBox.ResumeLayout(false);
			this.tagPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Puts a labelled row into the group for each text box, in ID3Field order, and names the
		/// text boxes after the prefix and the field, as in v1TitleTextBox.
		/// </summary>
		private void AddFields(GroupBox groupBox, TextBox[] textBoxes, string prefix)
		{
			string[] names = Enum.GetNames(typeof(ID3Field));
			Label label;
			for (int i=0; i<textBoxes.Length; i++)
			{
				label = new Label();
				label.Location = new Point(8, ROW_TOP + i*ROW_HEIGHT);
				label.Name = prefix + names[i] + "Label";
				label.Size = new Size(LABEL_WIDTH, ROW_HEIGHT);
				label.TabIndex = 2*i;
				label.Text = names[i];
				label.TextAlign = ContentAlignment.MiddleLeft;

				textBoxes[i].Location = new Point(8 + LABEL_WIDTH, ROW_TOP + i*ROW_HEIGHT);
				textBoxes[i].Name = prefix + names[i] + "TextBox";
				textBoxes[i].Size = new Size(groupBox.Width - LABEL_WIDTH - 16, ROW_HEIGHT);
				textBoxes[i].TabIndex = 2*i + 1;

				groupBox.Controls.Add(label);
				groupBox.Controls.Add(textBoxes[i]);
			}
		}

		/// <summary>
		/// Loads the arrows of the show and hide buttons. If they cannot be loaded, the buttons
		/// stay without images.
		/// </summary>
		private void InitializeImageButtons()
		{
			try
			{
				Assembly assembly = GetType().Assembly;
				Bitmap up_up = new Bitmap(assembly.GetManifestResourceStream("Dranovan.Fire.images.up.gif"));
				Bitmap up_over = new Bitmap(assembly.GetManifestResourceStream("Dranovan.Fire.images.up_over.gif"));
				Bitmap up_disabled = new Bitmap(assembly.GetManifestResourceStream("Dranovan.Fire.images.up_disabled.gif"));
				Bitmap[] upArrows = new Bitmap[]
									{
										up_up, up_over, up_over, up_disabled, up_up
									};

				Bitmap down_up = new Bitmap(assembly.GetManifestResourceStream("Dranovan.Fire.images.down.gif"));
				Bitmap down_over = new Bitmap(assembly.GetManifestResourceStream("Dranovan.Fire.images.down_over.gif"));
				Bitmap down_disabled = new Bitmap(assembly.GetManifestResourceStream("Dranovan.Fire.images.down_disabled.gif"));
				Bitmap[] downArrows = new Bitmap[]
									  {
										  down_up, down_over, down_over, down_disabled, down_up
									  };

				hideButton.SetImage(upArrows, ImageButton.Alignment.Middle, 1, 0, 0, 0);
				showButton.SetImage(downArrows, ImageButton.Alignment.Middle, 1, 0, 0, 0);
			}
			catch (Exception)
			{
				// the buttons are left without images
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Whether the tag panel is shown. The control's height follows: the header's alone when
		/// hidden, the full height when shown.
		/// </summary>
		public bool ID3PanelVisible
		{
			get { return m_panelVisible; }
			set
			{
				m_panelVisible = value;
				tagPanel.Visible = value;
				showButton.Visible = !value;
				hideButton.Visible = value;
				if (value)
				{
					this.Height = m_shownHeight;
				}
				else
				{
					this.Height = headerPanel.Height;
				}
			}
		}

		public Color HeaderPanelStartColor
		{
			get { return headerPanel.StartColor; }
			set { headerPanel.StartColor = value; }
		}

		public Color HeaderPanelEndColor
		{
			get { return headerPanel.EndColor; }
			set { headerPanel.EndColor = value; }
		}

		public LinearGradientMode HeaderPanelGradientDirection
		{
			get { return headerPanel.GradientDirection; }
			set { headerPanel.GradientDirection = value; }
		}

		public Color HeaderPanelTextColor
		{
			get { return headerPanel.TextColor; }
			set
			{
				headerPanel.TextColor = value;
				headerLabel.ForeColor = value;
			}
		}

		/// <summary>
		/// When true, the header's labels are made transparent; when false they are left as they
		/// are (the header label starts transparent, like those of the other headers).
		/// </summary>
		public bool HeaderPanelForceTransparentLabels
		{
			get { return m_forceTransparentLabels; }
			set
			{
				m_forceTransparentLabels = value;
				if (value)
				{
					foreach (Control control in headerPanel.Controls)
					{
						if (control is Label)
						{
							control.BackColor = Color.Transparent;
						}
					}
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Keeps the files whose tags can be read and shows their tags. A field shows the value
		/// the files share, and is blank where they differ.
		/// </summary>
		public void ViewSelectedID3Tags(FileInfo[] files)
		{
			m_files.Clear();
			ArrayList id3Files = new ArrayList();
			foreach (FileInfo file in files)
			{
				try
				{
					id3Files.Add(new ID3File(file.FullName));
					m_files.Add(file);
				}
				catch (Exception)
				{
					// not an MP3, or unreadable: skipped
				}
			}

			for (int i=0; i<ID3File.FIELD_COUNT; i++)
			{
				m_v1TextBoxes[i].Text = SharedValue(id3Files, i, true);
				m_v2TextBoxes[i].Text = SharedValue(id3Files, i, false);
			}
		}

		public void ClearID3Info()
		{
			for (int i=0; i<ID3File.FIELD_COUNT; i++)
			{
				m_v1TextBoxes[i].Text = String.Empty;
				m_v2TextBoxes[i].Text = String.Empty;
			}
		}

		public void ClearSelectedID3s()
		{
			m_files.Clear();
		}

		/// <summary>
		/// Writes the fields into the kept files. With one file every field is written, so a blank
		/// field clears it; with several, a blank field leaves each file's own value.
		/// </summary>
		public void SaveID3Tags()
		{
			bool single = (m_files.Count == 1);
			foreach (FileInfo file in m_files)
			{
				try
				{
					ID3File id3 = new ID3File(file.FullName);
					MergeFields(id3.ID3v1, m_v1TextBoxes, single);
					MergeFields(id3.ID3v2, m_v2TextBoxes, single);
					id3.Write(true, true);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, "Error saving ID3 tags: "+ex.Message, file.FullName);
				}
			}
			ViewKeptFiles();
		}

		/// <summary>
		/// Removes both tags from the file. Errors are left to the caller.
		/// </summary>
		public void RemoveID3Tags(string path)
		{
			ID3File id3 = new ID3File(path);
			id3.RemoveTags();
		}

		/// <summary>
		/// Puts the control's own items at the top of the menu, before what it already holds.
		/// </summary>
		public void AddMenuActions(MenuItem menu)
		{
			menu.MenuItems.Add(0, copyFromID3v2MenuItem);
			menu.MenuItems.Add(1, copyToID3v2MenuItem);
			menu.MenuItems.Add(2, saveID3TagsMenuItem);
		}

		/// <summary>
		/// The control's menu items work only while the tag panel is shown with files kept.
		/// </summary>
		public void ActionsMenu_Popup(object sender, EventArgs e)
		{
			bool enabled = m_panelVisible && m_files.Count > 0;
			copyFromID3v2MenuItem.Enabled = enabled;
			copyToID3v2MenuItem.Enabled = enabled;
			saveID3TagsMenuItem.Enabled = enabled;
		}

		/// <summary>
		/// Reads the fields out of each kept file's name by the format and writes them into the
		/// chosen tags. Fields not in the format keep their values, and a name that does not fit
		/// the format is left alone.
		/// </summary>
		public void FilenameToID3(string format, ID3Version version)
		{
			Regex regex = FormatToRegex(format);
			bool v1 = (version != ID3Version.ID3v2);
			bool v2 = (version != ID3Version.ID3v1);
			string[] tokens = new string[] { ARTIST, TITLE, ALBUM, TRACK };
			foreach (FileInfo file in m_files)
			{
				Match match = regex.Match(file.Name);
				if (!match.Success)
				{
					continue;
				}
				try
				{
					ID3File id3 = new ID3File(file.FullName);
					foreach (string token in tokens)
					{
						string value = match.Groups[token].Value.Trim();
						if (value.Length > 0)
						{
							int field = (int)TokenField(token);
							if (v1)
							{
								id3.ID3v1[field] = value;
							}
							if (v2)
							{
								id3.ID3v2[field] = value;
							}
						}
					}
					id3.Write(v1, v2);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, "Error saving ID3 tags: "+ex.Message, file.FullName);
				}
			}
			ViewKeptFiles();
		}

		/// <summary>
		/// Fills the format from each kept file's chosen tags and returns the new names keyed by
		/// full path. With both versions, ID3v2 comes first and ID3v1 fills what it lacks. A file
		/// with no value for any of the format's fields is left out.
		/// </summary>
		public Hashtable ID3ToFilename(string format, ID3Version version)
		{
			Hashtable filenames = new Hashtable();
			MatchCollection tokens = TokenRegex.Matches(format);
			foreach (FileInfo file in m_files)
			{
				ID3File id3;
				try
				{
					id3 = new ID3File(file.FullName);
				}
				catch (Exception)
				{
					continue;
				}

				StringBuilder name = new StringBuilder();
				bool found = false;
				int last = 0;
				foreach (Match token in tokens)
				{
					name.Append(format.Substring(last, token.Index - last));
					last = token.Index + token.Length;

					string key = token.Groups[1].Value;
					if (key == EXT)
					{
						name.Append(file.Extension.TrimStart('.'));
						continue;
					}
					string value = TagValue(id3, TokenField(key), version);
					if (value.Length > 0)
					{
						found = true;
						if (key == TRACK)
						{
							value = UInt32.Parse(value).ToString("00");
						}
					}
					name.Append(value);
				}
				name.Append(format.Substring(last));

				if (found)
				{
					filenames[file.FullName] = name.ToString();
				}
			}
			return filenames;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Copies the ID3v2 fields into the ID3v1 fields.
		/// </summary>
		public void copyFromID3v2Button_Click(object sender, EventArgs e)
		{
			for (int i=0; i<ID3File.FIELD_COUNT; i++)
			{
				m_v1TextBoxes[i].Text = m_v2TextBoxes[i].Text;
			}
		}

		/// <summary>
		/// Copies the ID3v1 fields into the ID3v2 fields.
		/// </summary>
		public void copyToID3v2Button_Click(object sender, EventArgs e)
		{
			for (int i=0; i<ID3File.FIELD_COUNT; i++)
			{
				m_v2TextBoxes[i].Text = m_v1TextBoxes[i].Text;
			}
		}

		private void saveButton_Click(object sender, System.EventArgs e)
		{
			SaveID3Tags();
		}

		private void headerPanel_Click(object sender, System.EventArgs e)
		{
			ID3PanelVisible = !ID3PanelVisible;
		}

		/// <summary>
		/// The two groups share the width left beside the button column.
		/// </summary>
		private void tagPanel_Resize(object sender, System.EventArgs e)
		{
			// the controls' own sizes, which the form may have scaled to its font
			int buttonWidth = copyFromID3v2Button.Width;
			int groupWidth = (tagPanel.Width - buttonWidth - 16) / 2;
			v1GroupBox.Width = groupWidth;
			copyFromID3v2Button.Left = groupWidth + 8;
			copyToID3v2Button.Left = groupWidth + 8;
			saveButton.Left = groupWidth + 8;
			v2GroupBox.SetBounds(groupWidth + buttonWidth + 12, 0, groupWidth, v1GroupBox.Height);
			for (int i=0; i<ID3File.FIELD_COUNT; i++)
			{
				m_v1TextBoxes[i].Width = groupWidth - m_v1TextBoxes[i].Left - 8;
				m_v2TextBoxes[i].Width = groupWidth - m_v2TextBoxes[i].Left - 8;
			}
		}

		/// <summary>
		/// Remembers the height while the tag panel is shown, so showing it again restores it.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			if (m_panelVisible)
			{
				m_shownHeight = this.Height;
			}
			base.OnResize(e);
		}

		#endregion

		#region Private Methods

		private void ViewKeptFiles()
		{
			ViewSelectedID3Tags((FileInfo[])m_files.ToArray(typeof(FileInfo)));
		}

		/// <summary>
		/// The value all the files share in one field of one tag, or blank where they differ.
		/// </summary>
		private string SharedValue(ArrayList id3Files, int field, bool id3v1)
		{
			string shared = null;
			string value;
			foreach (ID3File id3 in id3Files)
			{
				value = id3v1 ? id3.ID3v1[field] : id3.ID3v2[field];
				if (shared == null)
				{
					shared = value;
				}
				else if (shared != value)
				{
					return String.Empty;
				}
			}
			if (shared == null)
			{
				return String.Empty;
			}
			return shared;
		}

		/// <summary>
		/// Puts the text box values into the tag values; blanks count only when single is true.
		/// </summary>
		private void MergeFields(string[] values, TextBox[] textBoxes, bool single)
		{
			string text;
			for (int i=0; i<values.Length; i++)
			{
				text = textBoxes[i].Text.Trim();
				if (single || text.Length > 0)
				{
					values[i] = text;
				}
			}
		}

		/// <summary>
		/// The field's value in the chosen tag; with both, ID3v2 first and ID3v1 where it is blank.
		/// </summary>
		private string TagValue(ID3File id3, ID3Field field, ID3Version version)
		{
			if (version == ID3Version.ID3v1)
			{
				return id3.ID3v1[(int)field];
			}
			string value = id3.ID3v2[(int)field];
			if (version == ID3Version.ID3v1_AND_ID3v2 && value.Length == 0)
			{
				value = id3.ID3v1[(int)field];
			}
			return value;
		}

		/// <summary>
		/// Turns a format such as "&lt;track&gt; - &lt;artist&gt;.&lt;ext&gt;" into an anchored
		/// pattern with a lazy named group for each token and the text between them escaped.
		/// </summary>
		private Regex FormatToRegex(string format)
		{
			StringBuilder pattern = new StringBuilder("^");
			int last = 0;
			foreach (Match token in TokenRegex.Matches(format))
			{
				pattern.Append(Regex.Escape(format.Substring(last, token.Index - last)));
				pattern.Append("(?<" + token.Groups[1].Value + ">.*?)");
				last = token.Index + token.Length;
			}
			pattern.Append(Regex.Escape(format.Substring(last)));
			pattern.Append("$");
			return new Regex(pattern.ToString(), RegexOptions.IgnoreCase);
		}

		private static ID3Field TokenField(string token)
		{
			switch (token)
			{
				case ARTIST:
					return ID3Field.Artist;
				case ALBUM:
					return ID3Field.Album;
				case TRACK:
					return ID3Field.Track;
				default:
					return ID3Field.Title;
			}
		}

		#endregion
	}
}
