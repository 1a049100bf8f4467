using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

namespace Dranovan.Utils
{
	/// <summary>
	/// Lets only one instance run per assembly location, and lets a second launch reach the first.
	/// </summary>
	public class SingleInstance
	{
		#region Win32

		private const int SW_RESTORE = 9;

		[DllImport("user32.dll")]
		private static extern bool IsIconic(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		private static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		#endregion

		/// <summary>
		/// Held for the life of the process, so the name stays taken while this instance runs.
		/// </summary>
		private static Mutex s_mutex = null;

		/// <summary>
		/// True when another instance started from the same location already runs.
		/// </summary>
		public static bool IsRunning(string assemblyLocation)
		{
			bool createdNew;
			s_mutex = new Mutex(true, MutexName(assemblyLocation), out createdNew);
			return !createdNew;
		}

		/// <summary>
		/// Restores and brings forward the main window of the other instance and returns its
		/// handle, or IntPtr.Zero when there is none.
		/// </summary>
		public static IntPtr SwitchToCurrentInstance()
		{
			try
			{
				IntPtr handle = FindOtherWindow();
				if (handle != IntPtr.Zero)
				{
					if (IsIconic(handle))
					{
						ShowWindow(handle, SW_RESTORE);
					}
					SetForegroundWindow(handle);
				}
				return handle;
			}
			catch (DllNotFoundException)
			{
				return IntPtr.Zero;
			}
			catch (EntryPointNotFoundException)
			{
				return IntPtr.Zero;
			}
		}

		/// <summary>
		/// Posts the message, with zero wParam and lParam, to the window when the handle is not zero.
		/// </summary>
		public static void SendMessageToWindow(IntPtr handle, uint message)
		{
			if (handle == IntPtr.Zero)
			{
				return;
			}
			try
			{
				PostMessage(handle, message, IntPtr.Zero, IntPtr.Zero);
			}
			catch (DllNotFoundException)
			{
			}
			catch (EntryPointNotFoundException)
			{
			}
		}

		/// <summary>
		/// The main window of another process with this process's name, or IntPtr.Zero.
		/// </summary>
		private static IntPtr FindOtherWindow()
		{
			Process current = Process.GetCurrentProcess();
			Process[] processes = Process.GetProcessesByName(current.ProcessName);
			foreach (Process p in processes)
			{
				if (p.Id != current.Id && p.MainWindowHandle != IntPtr.Zero)
				{
					return p.MainWindowHandle;
				}
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// A mutex name made from the location, with the characters a name cannot hold replaced by
		/// '_'.
		/// </summary>
		private static string MutexName(string assemblyLocation)
		{
			return "Dranovan.SingleInstance_" + assemblyLocation.Replace('\\', '_').Replace('/', '_').Replace(':', '_');
		}
	}
}
