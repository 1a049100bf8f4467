// Stand-in for WMI's System.Management.ManagementObject, a Windows service that Mono lacks. It
// answers only what Fire asks of a Win32_LogicalDisk, its DriveType, worked out by
// System.IO.DriveInfo, whose numbers are WMI's: 2 removable, 3 local disk, 4 network, 5 CD/DVD,
// 6 RAM disk.
using System;
using System.IO;

namespace System.Management
{
	public class ManagementObject
	{
		private string m_deviceId;

		/// <summary>
		/// A path such as win32_logicaldisk.deviceid="C:"; the quoted device id names the drive.
		/// </summary>
		public ManagementObject(string path)
		{
			int start = path.IndexOf('"') + 1;
			m_deviceId = path.Substring(start, path.LastIndexOf('"') - start);
		}

		public object this[string propertyName]
		{
			get
			{
				if (propertyName != "DriveType")
				{
					throw new NotSupportedException(propertyName);
				}
				return (uint)new DriveInfo(m_deviceId).DriveType;
			}
		}
	}
}
