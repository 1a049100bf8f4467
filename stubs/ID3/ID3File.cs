// Stand-in for the outside ID3 tag library the program was built on, which can't be had; hands the
// work on to TagLibSharp. One MP3 file's ID3v1 and ID3v2 tags, each as an array of strings indexed
// by ID3Field; a blank string is a missing field.
using System;
using TagLib;

namespace ID3
{
	public class ID3File
	{
		/// <summary>
		/// The number of fields in each value array.
		/// </summary>
		public const int FIELD_COUNT = 7;

		private TagLib.File m_file;
		private string[] m_id3v1;
		private string[] m_id3v2;

		/// <summary>
		/// Reads the tags of the file at path. Only the tags are read, so the audio frames need
		/// not be valid, but a file that TagLib does not take for MPEG audio throws
		/// UnsupportedFormatException.
		/// </summary>
		public ID3File(string path)
		{
			m_file = TagLib.File.Create(path, ReadStyle.None);
			if (!(m_file is TagLib.Mpeg.AudioFile))
			{
				throw new UnsupportedFormatException("Not an MP3 file: " + path);
			}
			m_id3v1 = ReadTag(TagTypes.Id3v1);
			m_id3v2 = ReadTag(TagTypes.Id3v2);
		}

		/// <summary>
		/// Whether the file holds an ID3v1 tag.
		/// </summary>
		public bool HasID3v1
		{
			get { return (m_file.TagTypesOnDisk & TagTypes.Id3v1) != 0; }
		}

		/// <summary>
		/// Whether the file holds an ID3v2 tag.
		/// </summary>
		public bool HasID3v2
		{
			get { return (m_file.TagTypesOnDisk & TagTypes.Id3v2) != 0; }
		}

		/// <summary>
		/// The ID3v1 field values; Write stores them.
		/// </summary>
		public string[] ID3v1
		{
			get { return m_id3v1; }
			set { m_id3v1 = value; }
		}

		/// <summary>
		/// The ID3v2 field values; Write stores them.
		/// </summary>
		public string[] ID3v2
		{
			get { return m_id3v2; }
			set { m_id3v2 = value; }
		}

		/// <summary>
		/// Writes the ID3v1 values, the ID3v2 values or both into the file. A tag that is not
		/// written is left as it is, and a missing tag is not created while its values are all
		/// blank.
		/// </summary>
		public void Write(bool id3v1, bool id3v2)
		{
			WriteTag(TagTypes.Id3v1, id3v1, m_id3v1, HasID3v1);
			WriteTag(TagTypes.Id3v2, id3v2, m_id3v2, HasID3v2);
			m_file.Save();
		}

		/// <summary>
		/// Removes both tags from the file.
		/// </summary>
		public void RemoveTags()
		{
			m_file.RemoveTags(TagTypes.Id3v1 | TagTypes.Id3v2);
			m_file.Save();
			m_id3v1 = ReadTag(TagTypes.Id3v1);
			m_id3v2 = ReadTag(TagTypes.Id3v2);
		}

		private string[] ReadTag(TagTypes type)
		{
			string[] values = new string[FIELD_COUNT];
			Tag tag = m_file.GetTag(type, false);
			if (tag == null || (m_file.TagTypesOnDisk & type) == 0)
			{
				for (int i=0; i<FIELD_COUNT; i++)
				{
					values[i] = String.Empty;
				}
				return values;
			}
			values[(int)ID3Field.Title] = Text(tag.Title);
			values[(int)ID3Field.Artist] = Text(tag.FirstPerformer);
			values[(int)ID3Field.Album] = Text(tag.Album);
			values[(int)ID3Field.Year] = Number(tag.Year);
			values[(int)ID3Field.Track] = Number(tag.Track);
			values[(int)ID3Field.Comment] = Text(tag.Comment);
			values[(int)ID3Field.Genre] = Text(tag.FirstGenre);
			return values;
		}

		/// <summary>
		/// TagLib keeps an ID3v1 and an ID3v2 tag in memory for every MP3 it opens, and saves
		/// whichever it holds, so a tag that should not be on disk is dropped before saving.
		/// </summary>
		private void WriteTag(TagTypes type, bool write, string[] values, bool exists)
		{
			if (!exists && (!write || IsBlank(values)))
			{
				m_file.RemoveTags(type);
				return;
			}
			if (!write)
			{
				return;
			}
			Tag tag = m_file.GetTag(type, true);
			tag.Title = values[(int)ID3Field.Title];
			tag.Performers = List(values[(int)ID3Field.Artist]);
			tag.Album = values[(int)ID3Field.Album];
			tag.Year = ToNumber(values[(int)ID3Field.Year]);
			tag.Track = ToNumber(values[(int)ID3Field.Track]);
			tag.Comment = values[(int)ID3Field.Comment];
			tag.Genres = List(values[(int)ID3Field.Genre]);
		}

		private static bool IsBlank(string[] values)
		{
			foreach (string value in values)
			{
				if (value.Length > 0)
				{
					return false;
				}
			}
			return true;
		}

		private static string Text(string value)
		{
			if (value == null)
			{
				return String.Empty;
			}
			return value.Trim();
		}

		private static string Number(uint value)
		{
			if (value == 0)
			{
				return String.Empty;
			}
			return value.ToString();
		}

		private static uint ToNumber(string value)
		{
			if (value.Length == 0)
			{
				return 0;
			}
			return UInt32.Parse(value);
		}

		private static string[] List(string value)
		{
			if (value.Length == 0)
			{
				return new string[0];
			}
			return new string[] { value };
		}
	}
}
