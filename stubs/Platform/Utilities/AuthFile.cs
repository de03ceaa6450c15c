// Stand-in for the platform's checked file access (_3S.CoDeSys.Utilities.AuthFile): plain file calls.
using System.IO;

namespace _3S.CoDeSys.Utilities
{
	public static partial class AuthFile
	{
		public static bool Exists(string path) => File.Exists(path);

		public static void Copy(string sourceFileName, string destFileName, bool overwrite) => File.Copy(sourceFileName, destFileName, overwrite);

		public static FileAttributes GetAttributes(string path) => File.GetAttributes(path);

		public static void SetAttributes(string path, FileAttributes fileAttributes) => File.SetAttributes(path, fileAttributes);
	}
}
