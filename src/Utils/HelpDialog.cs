using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dranovan.Utils
{
	/// <summary>
	/// A resizable dialog that shows lines of help text and a Close button.
	/// </summary>
	public class HelpDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox helpTextBox;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button closeButton;

		/// <summary>
		/// Shows the lines under the given title. An empty size gives the default size.
		/// </summary>
		public HelpDialog(string title, string[] lines, Size size)
		{
			InitializeComponent();

			this.Text = title;
			this.helpTextBox.Text = String.Join(Environment.NewLine, lines);
			if (size.IsEmpty)
			{
				this.Size = new Size(560, 420);
			}
			else
			{
				this.Size = size;
			}
		}

		private void InitializeComponent()
		{
			this.helpTextBox = new System.Windows.Forms.TextBox();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.closeButton = new System.Windows.Forms.Button();
			this.buttonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// helpTextBox
			// 
			this.helpTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.helpTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpTextBox.Multiline = true;
			this.helpTextBox.Name = "helpTextBox";
			this.helpTextBox.ReadOnly = true;
			this.helpTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.helpTextBox.TabIndex = 1;
			this.helpTextBox.TabStop = false;
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.closeButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(552, 36);
			this.buttonPanel.TabIndex = 0;
			// 
			// closeButton
			// 
			this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.closeButton.Location = new System.Drawing.Point(468, 6);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 0;
			this.closeButton.Text = "&Close";
			// 
			// HelpDialog
			// 
			this.AcceptButton = this.closeButton;
			this.CancelButton = this.closeButton;
			this.ClientSize = new System.Drawing.Size(552, 386);
			this.Controls.Add(this.helpTextBox);
			this.Controls.Add(this.buttonPanel);
			this.MinimizeBox = false;
			this.Name = "HelpDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.buttonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
