using System;
using System.Collections;
using System.IO;
using System.Reflection;

namespace Dranovan.Utils
{
	public class IOUtil
	{
		/// <summary>
		/// Creates the folder that will hold the file, if it is missing.
		/// </summary>
		public static void Mkdir(string filePath)
		{
			string folder = Path.GetDirectoryName(filePath);
			if (folder != null && folder.Length > 0 && !Directory.Exists(folder))
			{
				Directory.CreateDirectory(folder);
			}
		}

		public static string[] ReadTextFile(string path)
		{
			using (StreamReader reader = new StreamReader(path))
			{
				return ReadLines(reader);
			}
		}

		/// <summary>
		/// Reads the manifest resource named by the type's namespace and the name, such as
		/// "Dranovan.Fire." + "docs.regex-help.txt".
		/// </summary>
		public static string[] ReadTextFileFromResource(Assembly assembly, Type type, string name)
		{
			Stream stream = assembly.GetManifestResourceStream(type, name);
			if (stream == null)
			{
				throw new FileNotFoundException("Resource not found: " + type.Namespace + "." + name);
			}
			using (StreamReader reader = new StreamReader(stream))
			{
				return ReadLines(reader);
			}
		}

		private static string[] ReadLines(TextReader reader)
		{
			ArrayList lines = new ArrayList();
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				lines.Add(line);
			}
			return (string[])lines.ToArray(typeof(string));
		}
	}
}
