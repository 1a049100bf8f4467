using System;
using System.Collections;

namespace Dranovan.Fire
{
	public partial class FireUI
	{
		/// <summary>
		/// Loads the settings and creates the maps and lists before the controls, because the
		/// initialisers after InitializeComponent fill both from the settings.
		/// </summary>
		public FireUI()
		{
			m_properties = new FireProperties();
			m_properties.Load();

			m_mappedFoldersMap = new Hashtable();
			m_filesMap = new Hashtable();
			m_regexMap = new Hashtable();
			m_existingRegexMap = new Hashtable();
			m_mediaExtensions = new ArrayList();
			m_imageExtensions = new ArrayList();

			InitializeComponent();

			LoadMediaExtensions();
			LoadImageExtensions();
			InitializeImageButtons();
			InitializeTreeView();
			InitializePredefinedRegex();
			AddFilenameFormats();
			EnableRegexButtons();
		}
	}
}
