// Stand-in for the Windows Media Player ActiveX control (its interop assembly AxWMPLib), a
// renderer this machine lacks. It keeps the URL it is handed and shows which file it holds; it
// plays nothing, so its playState never says playing.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace AxWMPLib
{
	public class AxWindowsMediaPlayer : System.Windows.Forms.Label, ISupportInitialize
	{
		private string url = String.Empty;
		private bool ctlenabled = true;
		private ContainerControl containingControl;
		private AxHost.State ocxState;

		public AxWindowsMediaPlayer()
		{
			TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		}

		public ContainerControl ContainingControl
		{
			get { return containingControl; }
			set { containingControl = value; }
		}

		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		/// <summary>
		/// The file to play; null or empty clears the player.
		/// </summary>
		public string URL
		{
			get { return url; }
			set
			{
				url = (value == null) ? String.Empty : value;
				Text = (url.Length > 0) ? Path.GetFileName(url) : String.Empty;
			}
		}

		public bool Ctlenabled
		{
			get { return ctlenabled; }
			set { ctlenabled = value; }
		}

		public WMPLib.WMPPlayState playState
		{
			get { return (url.Length > 0) ? WMPLib.WMPPlayState.wmppsReady : WMPLib.WMPPlayState.wmppsUndefined; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
