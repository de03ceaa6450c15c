// Stand-in for the platform's homepage command (File commands): it opens the homepage the OEM
// customization names, with the program the system has for it.
using System;
using System.Diagnostics;
using System.Drawing;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core
{
	/// <summary>The platform's File command category: its commands join the frame's File menu.</summary>
	[TypeGuid("{3B8D6F21-5C4A-4E7B-9D10-2A6E8C4F7B32}")]
	public sealed class FileCommandCategory : ICommandCategory
	{
		public string Text => "File";
		public string Description => "File commands";
	}

	[TypeGuid("{96897ABE-7708-40af-B691-002366D5CACF}")]
	public class HomepageCommand : IStandardCommand
	{
		private static string Url
		{
			get { return OEMCustomization.GetValue("FileCommands", "Homepage") as string ?? string.Empty; }
		}

		public Guid Category { get { return TypeGuidAttribute.FromType(typeof(FileCommandCategory)).Guid; } }
		public string Name { get { return "Homepage"; } }
		public string Description { get { return Url; } }
		public string ToolTipText { get { return Url; } }
		public Icon SmallIcon { get { return null; } }
		public Icon LargeIcon { get { return null; } }
		public string[] BatchCommand { get { return new[] { "file", "homepage" }; } }
		public bool Enabled { get { return Url.Length > 0; } }
		public void AddedToUI() { }
		public void RemovedFromUI() { }
		public bool IsVisible(bool bContextMenu) { return !bContextMenu; }
		public string[] CreateBatchArguments() { return new string[0]; }

		public void ExecuteBatch(string[] arguments)
		{
			Process.Start(Url);
		}
	}
}
