// Stand-in component model, part: the plug-ins a profile takes, read from its file in the Profiles folder
// (one plug-in name a line, "ext" after the name for an extension; '#' starts a comment).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace _3S.CoDeSys.Core.Components
{
	public partial class Profile
	{
		/// <summary>Any version of a plug-in the profile lists (the newest found), null for one it doesn't.</summary>
		public VersionConstraint GetVersionConstraint(Guid plugInGuid)
		{
			return Entry(plugInGuid) != null ? new VersionConstraint() : null;
		}

		public bool IsExtension(Guid plugInGuid)
		{
			string[] entry = Entry(plugInGuid);
			return entry != null && entry.Contains("ext");
		}

		private string[] Entry(Guid plugInGuid)
		{
			PlugInInformation plugIn = ComponentManager.Singleton.PlugInCache.PlugIns.FirstOrDefault(p => p.Guid == plugInGuid);
			string file = Path.Combine(ComponentManager.ProgramDirectory, "Profiles", ProfileName + ".profile");
			if (plugIn == null || !File.Exists(file))
				return null;
			return Entries(file).FirstOrDefault(e => e[0] == plugIn.Name.Name);
		}

		private static IEnumerable<string[]> Entries(string file)
		{
			return File.ReadAllLines(file).Select(l => l.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)).Where(e => e.Length > 0);
		}

		/// <summary>The names of the plug-ins that any profile lists.</summary>
		internal static ISet<string> AllPlugInNames
		{
			get { return new HashSet<string>(ComponentManager.Singleton.ProfileNames.SelectMany(n => Entries(Path.Combine(ComponentManager.ProgramDirectory, "Profiles", n + ".profile"))).Select(e => e[0])); }
		}
	}
}
