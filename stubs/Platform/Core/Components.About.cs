// Stand-in component model, part: what the about dialog and the servo-drive tool read about the plug-ins
// (versions, the profile's constraints), the program's root folder and the culture in effect.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace _3S.CoDeSys.Core.Components
{
	public sealed partial class PlugInName
	{
		public PlugInName(Guid guid, Version version)
			: this(ComponentManager.Singleton.PlugInCache.PlugIns.First(p => p.Guid == guid && p.Version == version).Name.Name)
		{
		}
	}

	public partial class PlugInCache
	{
		public Guid[] GetPlugInsFast()
		{
			return _plugIns.Select(p => p.Guid).Distinct().ToArray();
		}

		public IEnumerable<Version> GetPlugInVersionsFast(Guid guid)
		{
			return _plugIns.Where(p => p.Guid == guid).Select(p => p.Version).ToList();
		}
	}

	/// <summary>The versions of a plug-in a profile accepts: here any, the newest found.</summary>
	public class VersionConstraint
	{
		public Version FindVersionFast(IEnumerable<Version> versions)
		{
			return versions.OrderByDescending(v => v).FirstOrDefault();
		}
	}

	public partial class ComponentManager
	{
		/// <summary>The folder the program runs from; its data folders (e.g. WELVAREX) sit beside it.</summary>
		public string RootFolder
		{
			get { return ProgramDirectory; }
		}

		/// <summary>The override, else the startup culture the settings name, else the thread's.</summary>
		public CultureInfo EffectiveCulture
		{
			get { return CultureOverride ?? (SameStartupCultureAsOS ? Thread.CurrentThread.CurrentUICulture : SpecificStartupCulture); }
		}
	}
}

namespace _3S.CoDeSys.Core.OnlineHelp
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class AssociatedOnlineHelpTopicAttribute : Attribute
	{
		public AssociatedOnlineHelpTopicAttribute(string topic) { Topic = topic; }
		public string Topic { get; private set; }
	}
}

namespace _3S.CoDeSys.Core.Components
{
	public interface IAdditionalLicenseAgreementInformation
	{
		string Title { get; }
		string LicenseText { get; }
	}

	public interface IAdditionalLicenseAgreementSupplier { }
}
