// Stand-in for the platform's zip reader (_3S.CoDeSys.Compression.Zip), on the framework's ZipArchive.
using System.IO;
using System.IO.Compression;

namespace _3S.CoDeSys.Compression.Zip
{
	public class ZipEntry
	{
		internal ZipEntry(ZipArchiveEntry entry) { Entry = entry; }
		internal ZipArchiveEntry Entry { get; private set; }
		public string Name { get { return Entry.FullName; } }
	}

	public class ZipFile
	{
		private readonly ZipArchive _archive;

		public ZipFile(Stream stream) { _archive = new ZipArchive(stream, ZipArchiveMode.Read, true); }

		/// <summary>The entry of that path, or null.</summary>
		public ZipEntry GetEntry(string name)
		{
			ZipArchiveEntry entry = _archive.GetEntry(name);
			return entry == null ? null : new ZipEntry(entry);
		}

		public Stream GetInputStream(ZipEntry entry) { return entry.Entry.Open(); }
	}
}
