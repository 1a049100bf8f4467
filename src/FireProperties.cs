/*
 * Keeps the user's settings for the Fire tool in memory and stores them through RegistryUtil under
 * a main folder and three list folders. The settings are window placement, panel states, startup
 * folder, tree color scheme, ID3 version choice, the chosen filename format index, and lists of
 * root nodes, predefined regex replacements and filename formats. Load reads every value back and
 * parses each one, keeping the current value when parsing fails. Saving is split in two:
 * SaveRenamerUIProperties writes the window, panel and format-index values, and
 * SavePropertiesUIProperties writes the folder, color, ID3 and list values. RootNode packs an
 * image index and a folder path into one "index;path" string.
 */
using System;
using System.Drawing;
using Dranovan.Utils;
using System.Collections;
using Dranovan.ID3;

namespace Dranovan.Fire {

	public class FireProperties {

		#region Private Constants

		// Keys and Folders 
		private const string FOLDER_MAIN = "Dranovan Systems\\Fire";
		/// <summary>
		/// Each list folder holds one value per item, named by the matching prefix below plus the
		/// item's 1-based position.
		/// </summary>
		private const string FOLDER_ROOT_NODES = "Dranovan Systems\\Fire\\Root Nodes";
		private const string FOLDER_PREDEFINED_REGEX = "Dranovan Systems\\Fire\\Predefined Regular Expressions";
		private const string FOLDER_FILENAME_FORMATS = "Dranovan Systems\\Fire\\Filename Formats";
		private const string KEY_WINDOW_POSITION = "Window Position";
		private const string KEY_WINDOW_SIZE = "Window Size";
		private const string KEY_INITIAL_FOLDER = "Startup folder";
		private const string KEY_MEDIAPLAYER = "Media Player Panel expanded";
		private const string KEY_ID3PANEL = "ID3 Panel expanded";
		private const string KEY_REGEXPANEL = "Regex Panel expanded";
		private const string KEY_FILENAME_FORMAT_INDEX = "Filename Format Index";
		/// <summary>
		/// Followed by a 1-based position, so the third root node is stored as "Root Node #3".
		/// </summary>
		private const string KEY_ROOT_NODE = "Root Node #";
		private const string KEY_REGEX = "Regex #";
		private const string KEY_FORMAT = "Format #";
		private const string KEY_COLOR_SCHEME = "Color scheme";
		private const string KEY_ID3_CHOICE = "ID3 Version Choice";

		#endregion Private Constants

		#region Public Constants

		/// <summary>
		/// Also serves as the fallback size when Load cannot parse a stored size.
		/// </summary>
		public static readonly int WINDOW_WIDTH = 960;
		public static readonly int WINDOW_HEIGHT = 704;

		#endregion

		#region Private Member Vars

		// First load up (UI) values
		private Point m_windowPosition;
		private Size m_windowSize;
		private bool m_mediaPlayerPanelExpanded;
		private bool m_id3PanelExpanded;
		private bool m_regexPanelExpanded;

		// Second load up
		private string m_initialFolder;
		/// <summary>
		/// Holds -1 until a value is loaded or set, and nothing ties it to the length of
		/// m_filenameFormats.
		/// </summary>
		private int m_filenameFormatIndex;
		/// <summary>
		/// The three lists are untyped: root nodes hold boxed RootNode values, regexes hold
		/// RegexReplacement objects, and formats hold strings.
		/// </summary>
		private ArrayList m_rootNodes;
		private ArrayList m_predefinedRegexs;
		private ArrayList m_filenameFormats;
		private ColorScheme m_colorScheme;
		private ID3Version m_id3Choice;

		#endregion Private Member Vars

		#region Public Constructors

		/// <summary>
		/// Empty lists and no chosen filename format (-1), which an empty format list accepts.
		/// </summary>
		public FireProperties() {
			m_rootNodes = new ArrayList();
			m_predefinedRegexs = new ArrayList();
			m_filenameFormats = new ArrayList();
			m_filenameFormatIndex = -1;
		}

		#endregion Public Constructors

		#region Public Properties

		// First load up (UI) values
		public Point WindowPosition {
			get { return m_windowPosition; }
			// Only negative coordinates are clamped, so (-8, 120) is stored as (0, 120); values
			// past the screen edge are kept as given.
			set {
				Point p = value;
				if( p.X < 0)
					p.X = 0;
				if( p.Y < 0)
					p.Y = 0;
				m_windowPosition = p;
			}
		}
		public Size WindowSize {
			get { return m_windowSize; }
			set { m_windowSize = value; }
		}
		public bool MediaPlayerPanelExpanded {
			get { return m_mediaPlayerPanelExpanded; }
			set { m_mediaPlayerPanelExpanded = value; }
		}
		public bool ID3PanelExpanded {
			get { return m_id3PanelExpanded; }
			set { m_id3PanelExpanded = value; }
		}
		public bool RegexPanelExpanded {
			get { return m_regexPanelExpanded; }
			set { m_regexPanelExpanded = value; }
		}

		// Second load up
		public string InitialFolder {
			get { return m_initialFolder; }
			set {
				// A null or empty folder becomes "C:\\", so the getter returns a non-empty path
				// once this has been set.
				if( null != value && value.Length > 0)
					m_initialFolder = value;
				else
					m_initialFolder = "C:\\";
			}
		}
		public int FilenameFormatIndex {
			get { return m_filenameFormatIndex; }
			set { m_filenameFormatIndex = value; }
		}
		/// <summary>
		/// Returns the live list, so items added here directly skip the duplicate check that
		/// AddRootNode performs.
		/// </summary>
		public ArrayList RootNodes {
			get { return m_rootNodes; }
		}
		public ArrayList PredefinedRegexList {
			get { return m_predefinedRegexs; }
		}
		public ArrayList FilenameFormatsList {
			get { return m_filenameFormats; }
		}
		public ColorScheme TreeColorScheme {
			get { return m_colorScheme; }
			set { m_colorScheme = value; }
		}
		public ID3Version ID3VersionChoice {
			get { return m_id3Choice; }
			set { m_id3Choice = value; }
		}

		#endregion Public Properties

		#region Public Load\Save Methods

		/// <summary>
		/// Reads scalar settings first, then clears and refills the three lists, so calling Load
		/// again does not duplicate list items.
		/// </summary>
		public void Load() {

			// Second load up
			InitialFolder = RegistryUtil.GetUserSoftwareValue( FOLDER_MAIN, KEY_INITIAL_FOLDER);
			string color = RegistryUtil.GetUserSoftwareValue( FOLDER_MAIN, KEY_COLOR_SCHEME);
			if ( color != null && color.Length > 0) {
				try {
					// Non-numeric text throws and is swallowed, leaving the previous scheme; a
					// numeric value outside the enum is cast without validation.
					TreeColorScheme = ((ColorScheme)(Int32.Parse( color)));
				}
				catch {}
			}

			string filenameFormatIndex = RegistryUtil.GetUserSoftwareValue( FOLDER_MAIN, KEY_FILENAME_FORMAT_INDEX);
			if( filenameFormatIndex != null && (filenameFormatIndex.Length > 0)) {
				try {
					FilenameFormatIndex = int.Parse( filenameFormatIndex);
				}
				catch {}
			}

			string id3Choice = RegistryUtil.GetUserSoftwareValue( FOLDER_MAIN, KEY_ID3_CHOICE);
			if( id3Choice != null && (id3Choice.Length > 0)) {
				try {
					ID3VersionChoice = (ID3Version)int.Parse( id3Choice);
				}
				catch {}
			}

			string wPos       = RegistryUtil.GetUserSoftwareValue( FOLDER_MAIN, KEY_WINDOW_POSITION);

			// A stored "100,50" becomes Point(100, 50) through the clamping setter, and a value
			// with no comma throws on split[1] and leaves the position unchanged.
			if( null != wPos) {
				try {
					string[] split = wPos.Split(',');
					WindowPosition = new Point( int.Parse(split[0]), int.Parse(split[1]));
				}
				catch {}
			}

			string wSize = RegistryUtil.GetUserSoftwareValue( FOLDER_MAIN, KEY_WINDOW_SIZE);
			// There is no null check here, so a missing or malformed size throws and falls to the
			// 960x704 default.
			try {
				string[] split = wSize.Split(',');
				WindowSize = new Size( int.Parse(split[0]), int.Parse(split[1]));
			} catch {
				WindowSize = new Size( WINDOW_WIDTH, WINDOW_HEIGHT);
			}

			string mediaPlayerExpanded = RegistryUtil.GetUserSoftwareValue( FOLDER_MAIN, KEY_MEDIAPLAYER);
			// Only the exact text "True", which bool.ToString writes on save, gives true; null or
			// any other text gives false.
			MediaPlayerPanelExpanded = bool.TrueString==mediaPlayerExpanded;
			string id3PanelExpanded = RegistryUtil.GetUserSoftwareValue( FOLDER_MAIN, KEY_ID3PANEL);
			ID3PanelExpanded = bool.TrueString==id3PanelExpanded;
			string regexPanelExpanded = RegistryUtil.GetUserSoftwareValue( FOLDER_MAIN, KEY_REGEXPANEL);
			RegexPanelExpanded = bool.TrueString==regexPanelExpanded;

			// Load root nodes
			m_rootNodes.Clear();
			// Each value goes through the RootNode string constructor, so a malformed entry
			// becomes index 0 with an empty or partial path rather than being skipped.
			string[] nodes = RegistryUtil.GetUserSoftwareValues( FOLDER_ROOT_NODES);
			if( nodes != null)
				foreach( string str in nodes)
					m_rootNodes.Add( new RootNode(str));


			m_predefinedRegexs.Clear();
			string[] oldPredRegexs = RegistryUtil.GetUserSoftwareValues( FOLDER_PREDEFINED_REGEX);
			if ( oldPredRegexs != null)
				foreach( string str in oldPredRegexs)
					m_predefinedRegexs.Add( new RegexReplacement(str));

			m_filenameFormats.Clear();
			string[] ff = RegistryUtil.GetUserSoftwareValues( FOLDER_FILENAME_FORMATS);
			if ( ff != null)
				foreach( string str in ff)
					m_filenameFormats.Add( str);

		} // Load

		// Save UI properties
		public void SaveRenamerUIProperties() {
			// Writes "x,y" and "width,height", the comma-separated form that Load splits apart.
			RegistryUtil.SetUserSoftwareValue( FOLDER_MAIN, KEY_WINDOW_POSITION, WindowPosition.X.ToString()+","+WindowPosition.Y.ToString());
			RegistryUtil.SetUserSoftwareValue( FOLDER_MAIN, KEY_WINDOW_SIZE, WindowSize.Width.ToString()+","+WindowSize.Height.ToString());
			RegistryUtil.SetUserSoftwareValue( FOLDER_MAIN, KEY_MEDIAPLAYER, this.MediaPlayerPanelExpanded.ToString());
			RegistryUtil.SetUserSoftwareValue( FOLDER_MAIN, KEY_ID3PANEL, this.ID3PanelExpanded.ToString());
			RegistryUtil.SetUserSoftwareValue( FOLDER_MAIN, KEY_REGEXPANEL, this.RegexPanelExpanded.ToString());
			RegistryUtil.SetUserSoftwareValue( FOLDER_MAIN, KEY_FILENAME_FORMAT_INDEX, FilenameFormatIndex.ToString());
		}

		// Save UI properties
		public void SavePropertiesUIProperties() {
			RegistryUtil.SetUserSoftwareValue( FOLDER_MAIN, KEY_INITIAL_FOLDER, this.InitialFolder);
			RegistryUtil.SetUserSoftwareValue( FOLDER_MAIN, KEY_COLOR_SCHEME, ((int)TreeColorScheme).ToString());
			// Reads the field directly, whereas the other two lines read through properties.
			RegistryUtil.SetUserSoftwareValue( FOLDER_MAIN, KEY_ID3_CHOICE, ((int)m_id3Choice).ToString());

			// Folders are indexed: 1-n.
			SaveRootNodes();
			SavePredefinedRegexs();
			SaveFilenameFormats();
		}

		#endregion Public Load\Save Methods

		#region Public Helper Methods

		/// <summary>
		/// AddRootNode: success or failure if the root node already exists.
		/// </summary>
		public bool AddRootNode( RootNode newNode) {
			// Paths are compared ignoring case, so "C:\Music" and "c:\music" count as the same
			// node and the new one is rejected.
			foreach ( RootNode rNode in m_rootNodes) {
				if ( String.Compare( rNode.FolderPath, newNode.FolderPath, true) == 0)
					return false;
			}

			m_rootNodes.Add( newNode);
			return true;
		}

		public void RemoveRootNode( string nodeFolderPath) {
			// A struct cannot be null, so this placeholder stands in and the found flag records
			// whether a real match replaced it.
			RootNode node = new RootNode( 0, String.Empty);

			bool found = false;
			foreach( RootNode rNode in m_rootNodes) {
				if ( String.Compare( rNode.FolderPath, nodeFolderPath, true) == 0) {
					found = true;
					node = rNode;
					break;
				}
			}

			if ( found) {
				m_rootNodes.Remove( node);
				// Removes the value whose name equals the node's "index;path" text.
				RegistryUtil.DeleteUserSoftwareValue( FOLDER_ROOT_NODES, node.ToString());
			}
		}

		public void AddRegex( RegexReplacement newRegex) {
			// No duplicates
			foreach( RegexReplacement rep in m_predefinedRegexs) {
				// Duplicates are judged by their ToString text with case-sensitive equality.
				if( rep.ToString() == newRegex.ToString())
					return;
			}
			m_predefinedRegexs.Add( newRegex);
		}

		public void RemoveRegex( string regexToRemove) {
			RegexReplacement rex = null;
			foreach( RegexReplacement rep in m_predefinedRegexs) {
				if( rep.ToString() == regexToRemove) {
					rex = rep;
					break;
				}
			}

			if( rex != null) {
				m_predefinedRegexs.Remove( rex);
				// The value name passed is the regex's ToRegistryString form, not its ToString
				// form used for matching above.
				RegistryUtil.DeleteUserSoftwareValue( FOLDER_PREDEFINED_REGEX, rex.ToRegistryString());
			}
		}

		/// <summary>
		/// Passing save as true rewrites the formats folder at once; passing false changes only
		/// memory until SavePropertiesUIProperties runs.
		/// </summary>
		public void AddFilenameFormat( string newFormat, bool save) {
			// No duplicates
			foreach( string ff in m_filenameFormats) {
				// Uses exact, case-sensitive string equality, so "%A - %T" and "%a - %t" are both
				// kept.
				if( ff == newFormat)
					return;
			}
			m_filenameFormats.Add( newFormat);
			if ( save)
				SaveFilenameFormats();
		}

		public void RemoveFilenameFormat( string formatToRemove) {
			string ff = null;
			foreach( string format in m_filenameFormats) {
				if( format == formatToRemove) {
					ff = format;
					break;
				}
			}

			if( ff != null) {
				m_filenameFormats.Remove( ff);
				// The format text itself is passed as the value name to delete.
				RegistryUtil.DeleteUserSoftwareValue( FOLDER_FILENAME_FORMATS, ff);
			}
		}

		#endregion Public Helper Methods


		#region Private Helper Methods

		/// <summary>
		/// Save root nodes for this user
		/// </summary>
		private void SaveRootNodes() {
			// Deleting first stops stale keys from surviving; if the list shrank from three to
			// two, "Root Node #3" would otherwise remain and come back on the next Load.
			RegistryUtil.DeleteUserSoftwareFolder( FOLDER_ROOT_NODES);
			for( int i = 0; i < m_rootNodes.Count; i++) {
				string name = KEY_ROOT_NODE + (i + 1);
				string path = ((RootNode)m_rootNodes[i]).ToString();
				RegistryUtil.SetUserSoftwareValue( FOLDER_ROOT_NODES, name, path);
			}
		} // SaveRootNodes

		/// <summary>
		/// Save predefined regex's for this user
		/// </summary>
		public void SavePredefinedRegexs() {
			// Unlike the other two savers this one is public, so callers can rewrite the regex
			// folder on its own.
			RegistryUtil.DeleteUserSoftwareFolder( FOLDER_PREDEFINED_REGEX);
			for( int i = 0; i < m_predefinedRegexs.Count; i++) {
				string name = KEY_REGEX + (i + 1);
				string expression = ((RegexReplacement)m_predefinedRegexs[i]).ToRegistryString();  
				RegistryUtil.SetUserSoftwareValue( FOLDER_PREDEFINED_REGEX, name, expression);
			}
		} // SavePredefinedRegexs

		private void SaveFilenameFormats() {
			RegistryUtil.DeleteUserSoftwareFolder( FOLDER_FILENAME_FORMATS);
			for( int i = 0; i < m_filenameFormats.Count; i++) {
				string name = KEY_FORMAT + (i + 1);
				string format = (string)m_filenameFormats[i];  
				RegistryUtil.SetUserSoftwareValue( FOLDER_FILENAME_FORMATS, name, format);
			}
		} // SaveFilenameFormats

		#endregion Private Helper Methods

	} // class FireProperties

	/// <summary>
	/// A value type pairing a non-negative image index with a folder path, and it converts to and
	/// from the "index;path" text used in storage.
	/// </summary>
	public struct RootNode {

		#region Private Constants

		private const string SEMICOLON = ";";

		#endregion Private Constants

		#region Public Constructors

		public RootNode( int imageIndex, string folderPath) {
			// A negative index is stored as 0, the same rule the ImageIndex setter applies.
			this.imageIndex = imageIndex >= 0 ? imageIndex : 0;
			this.folderPath = folderPath;
		}

		/// <summary>
		/// "3;D:\Music" parses to index 3 and path "D:\Music", and because the split is at the
		/// first semicolon, later semicolons stay in the path.
		/// </summary>
		public RootNode( string registryValue) {
			this.imageIndex = 0;
			this.folderPath = string.Empty;

			if( registryValue != null) {
				int splitIndex = registryValue.IndexOf( SEMICOLON);
				// Without a semicolon both fields keep their defaults of 0 and an empty path.
				if( splitIndex != -1) {
					try {
						// The path is assigned before the index is parsed, so "x;D:\Music" keeps
						// the path "D:\Music" while the index stays 0 after the parse throws.
						this.folderPath = registryValue.Substring( splitIndex + 1, registryValue.Length - splitIndex - 1);
						this.imageIndex = Int32.Parse( registryValue.Substring( 0, splitIndex));
					}
					catch {}
				}
			}
		}

		#endregion Public Constructors

		#region Private Member Variables

		private int imageIndex;
		private string folderPath;

		#endregion Private Member Variables

		#region Public Properties

		public int ImageIndex {
			get { return imageIndex; }
			set { imageIndex = ( value >= 0) ? value : 0; }
		}
		public string FolderPath {
			get { return folderPath; }
			set { folderPath = value; }
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Produces the exact text the string constructor parses, so a node saved and then loaded
		/// comes back with the same index and path.
		/// </summary>
		public override string ToString() {
			return imageIndex.ToString() + SEMICOLON + folderPath;
		}

		#endregion Public Methods
	} // struct RootNode
}
