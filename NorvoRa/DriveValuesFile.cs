using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Xml.Serialization;
using _3S.CoDeSys.Utilities;
using Welvarex.Editors;

namespace NorvoRa
{
	/// <summary>
	/// The values of one view saved to a file: a gzip-compressed XML list of "key = value" entries
	/// with the series and model they were taken from. The parameter view keys its entries
	/// "class no"; the object view can keep its own keys and value texts in the same form.
	/// </summary>
	[XmlRoot("DriveValues")]
	public class DriveValuesFile
	{
		public class Entry
		{
			[XmlAttribute("Key")]
			public string Key { get; set; }

			[XmlAttribute("Value")]
			public string Value { get; set; }
		}

		[XmlAttribute("Series")]
		public string Series { get; set; }

		[XmlAttribute("Model")]
		public string Model { get; set; }

		[XmlElement("Value")]
		public LList<Entry> Entries { get; set; } = new LList<Entry>();

		internal void Save(string path)
		{
			using (FileStream stream = File.Create(path))
			using (GZipStream zip = new GZipStream(stream, CompressionMode.Compress))
				new XmlSerializer(typeof(DriveValuesFile)).Serialize(zip, this);
		}

		internal static DriveValuesFile Load(string path)
		{
			using (FileStream stream = File.OpenRead(path))
			using (GZipStream zip = new GZipStream(stream, CompressionMode.Decompress))
				return (DriveValuesFile)new XmlSerializer(typeof(DriveValuesFile)).Deserialize(zip);
		}

		/// <summary>
		/// Asks for the file to save to or to open, starting in the folder used last; the folder
		/// chosen is kept for the next time. Null when the user cancels.
		/// </summary>
		internal static string AskPath(bool save, string filter)
		{
			using (FileDialog dialog = save ? (FileDialog)new SaveFileDialog() : new OpenFileDialog())
			{
				dialog.Filter = filter;
				dialog.InitialDirectory = OptionsHelper.ReadSaveInitialDirectory;
				if (dialog.ShowDialog(APEnvironment.FrameForm) != DialogResult.OK)
					return null;
				OptionsHelper.ReadSaveInitialDirectory = Path.GetDirectoryName(dialog.FileName);
				return dialog.FileName;
			}
		}
	}
}
