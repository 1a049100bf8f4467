using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dranovan.Fire;
using Microsoft.Win32;
using Xunit;

// The forms share one display and Mono's registry: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fire.Tests
{
	/// <summary>
	/// Each test gets a fresh folder of its own and empty settings. test.runsettings points HOME at
	/// /tmp/fire-tests/home, so Mono's registry, the Desktop and the application data are the
	/// tests' own.
	/// </summary>
	public abstract class FireTestBase : IDisposable
	{
		protected readonly string Dir;
		private readonly ArrayList forms = new ArrayList();

		protected FireTestBase()
		{
			string home = Environment.GetEnvironmentVariable("HOME");
			Assert.StartsWith("/tmp/fire-tests/", home);
			Registry.CurrentUser.DeleteSubKeyTree("Software\\Dranovan Systems", false);
			Directory.CreateDirectory(Path.Combine(home, "Desktop"));
			Dir = Path.Combine(Path.Combine("/tmp/fire-tests", "work"), Guid.NewGuid().ToString("N").Substring(0, 8));
			Directory.CreateDirectory(Dir);
		}

		public void Dispose()
		{
			foreach (Form f in forms)
			{
				if (!f.IsDisposed)
					f.Dispose();
			}
			Application.DoEvents();
			Directory.Delete(Dir, true);
		}

		/// <summary>Starts Fire as Main does, with these paths, and shows its window.</summary>
		protected FireUI Open(params string[] paths)
		{
			FireUI ui = new FireUI(paths);
			forms.Add(ui);
			ui.Show();
			Application.DoEvents();
			return ui;
		}

		protected string MakeFile(string relative, string text = "x")
		{
			string path = Path.Combine(Dir, relative);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		/// <summary>A small MP3: twenty MPEG-1 Layer III frames of silence, no tags.</summary>
		protected string MakeMp3(string relative)
		{
			string path = Path.Combine(Dir, relative);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (FileStream fs = File.Create(path))
			{
				for (int i = 0; i < 20; i++)
				{
					fs.Write(new byte[] { 0xFF, 0xFB, 0x90, 0x00 }, 0, 4);
					fs.Write(new byte[413], 0, 413);
				}
			}
			return path;
		}

		/// <summary>Keeps this folder as a root node of the tree, as Options > Properties does.</summary>
		protected void AddRootFolder(string folder)
		{
			FireProperties props = new FireProperties();
			props.Load();
			props.AddRootNode(new RootNode(16, folder));
			props.SavePropertiesUIProperties();
		}

		protected static T Field<T>(object owner, string name)
		{
			FieldInfo field = owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
			return (T)field.GetValue(owner);
		}

		protected static T Find<T>(Control owner, string name) where T : Control
		{
			Control[] found = owner.Controls.Find(name, true);
			Assert.True(found.Length == 1, name);
			return (T)found[0];
		}

		protected static void Click(Control owner, string buttonName)
		{
			Find<Button>(owner, buttonName).PerformClick();
			Application.DoEvents();
		}

		protected static void ClickMenu(object owner, string menuItemName)
		{
			Field<MenuItem>(owner, menuItemName).PerformClick();
			Application.DoEvents();
		}

		protected static ListView RenameList(FireUI ui)
		{
			return Find<ListView>(ui, "renameListView");
		}

		/// <summary>Output names of the rename list, in list order.</summary>
		protected static string[] Outputs(FireUI ui)
		{
			ListView list = RenameList(ui);
			string[] names = new string[list.Items.Count];
			for (int i = 0; i < names.Length; i++)
				names[i] = list.Items[i].Text;
			return names;
		}

		protected static void SelectOnly(FireUI ui, params string[] inputNames)
		{
			ListView list = RenameList(ui);
			foreach (ListViewItem item in list.Items)
				item.Selected = Array.IndexOf(inputNames, item.SubItems[1].Text) >= 0;
			Application.DoEvents();
		}

		protected static TreeNode TopNode(FireUI ui, string text)
		{
			foreach (TreeNode node in Find<TreeView>(ui, "folderTreeView").Nodes)
			{
				if (node.Text == text)
					return node;
			}
			throw new Exception("no top-level node " + text);
		}

		/// <summary>
		/// Runs the action, which opens a modal dialog; while it is open, inDialog gets it, and then
		/// the dialog is closed. Returns the dialog that was open.
		/// </summary>
		protected static Form WithDialog(Action action, Action<Form> inDialog = null)
		{
			Form dialog = null;
			Form[] before = OpenForms();
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form f in OpenForms())
				{
					if (Array.IndexOf(before, f) < 0 && f.Visible && dialog == null)
					{
						dialog = f;
						timer.Stop();
						if (inDialog != null)
							inDialog(f);
						if (!f.IsDisposed && f.Visible)
							f.Close();
					}
				}
			};
			timer.Start();
			try
			{
				action();
				Application.DoEvents();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return dialog;
		}

		private static Form[] OpenForms()
		{
			return Application.OpenForms.Cast<Form>().ToArray();
		}

		/// <summary>Pumps messages until the condition holds or the seconds pass.</summary>
		protected static bool WaitFor(Func<bool> condition, int seconds = 5)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return condition();
		}
	}
}
