// Stand-in for the platform's utilities (_3S.CoDeSys.Utilities): its string builder, and its file access
// (AuthFile, AuthFileStream), here the plain file system.
using System.IO;
using System.Text;

namespace _3S.CoDeSys.Utilities
{
	public class LStringBuilder
	{
		private readonly StringBuilder _builder = new StringBuilder();

		public int Length { get { return _builder.Length; } }
		public LStringBuilder Append(string value) { _builder.Append(value); return this; }
		public LStringBuilder Append(char value) { _builder.Append(value); return this; }
		public override string ToString() { return _builder.ToString(); }
	}

	public class AuthFileStream : FileStream
	{
		public AuthFileStream(string path, FileMode mode, FileAccess access) : base(path, mode, access) { }
	}

	public static partial class AuthFile
	{
		public static AuthFileStream OpenWrite(string path)
		{
			return new AuthFileStream(path, FileMode.Create, FileAccess.Write);
		}
	}
}
