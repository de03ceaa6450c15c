// Stand-in for the platform's component model (_3S.CoDeSys.Core.Components): it finds the classes
// marked with [TypeGuid] in the loaded assemblies (the program's, the stubs', the plug-ins beside the
// program that a profile lists and any plug-in found in the PlugIns folder), creates from the plug-ins
// that the active profile lists, keeps shared single instances, and holds the plug-in cache and the profiles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using _3S.CoDeSys.Core.Licensing;

namespace _3S.CoDeSys.Core.Components
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = false)]
	public sealed class TypeGuidAttribute : Attribute
	{
		public TypeGuidAttribute(string guid)
		{
			Guid = new Guid(guid);
		}

		public Guid Guid { get; private set; }

		public static TypeGuidAttribute FromType(Type type)
		{
			return type == null ? null : (TypeGuidAttribute)GetCustomAttribute(type, typeof(TypeGuidAttribute), false);
		}

		public static TypeGuidAttribute FromObject(object obj)
		{
			return obj == null ? null : FromType(obj.GetType());
		}
	}

	/// <summary>The licence protection data a plug-in assembly declares (element 0 names the scheme).</summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public sealed class PlugInLicenseProtectionAttribute : Attribute
	{
		public PlugInLicenseProtectionAttribute(params string[] data)
		{
			Data = data;
		}

		public string[] Data { get; private set; }
	}

	public sealed partial class PlugInName
	{
		public PlugInName(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public override bool Equals(object obj)
		{
			return obj is PlugInName other && other.Name == Name;
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class PlugInInformation
	{
		public PlugInName Name { get; set; }
		public Guid Guid { get; set; }
		public Version Version { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Company { get; set; }
		public string[] LicenseProtectionData { get; set; }
		public string[] AlternativeLicenseProtectionData { get; set; }
		internal Assembly Assembly { get; set; }
	}

	public class LicenseProgressEventArgs : EventArgs
	{
		public LicenseProgressEventArgs(string componentName, int completedJobs, int totalJobs)
		{
			ComponentName = componentName;
			CompletedJobs = completedJobs;
			TotalJobs = totalJobs;
		}

		public string ComponentName { get; private set; }
		public int CompletedJobs { get; private set; }
		public int TotalJobs { get; private set; }
	}

	public delegate void LicenseProgressEventHandler(object sender, LicenseProgressEventArgs e);

	public delegate void InitializeComponentsProgressChangedHandler(PlugInName plugInName, Guid typeGuid, int completedJobs, int totalJobs);

	/// <summary>The plug-ins: the program, the stubs, the assemblies beside the program that a profile lists, and those in the PlugIns folder.</summary>
	public partial class PlugInCache
	{
		private readonly List<PlugInInformation> _plugIns = new List<PlugInInformation>();

		public event LicenseProgressEventHandler LicenseCheckProgressChanged;

		internal IList<PlugInInformation> PlugIns
		{
			get { return _plugIns; }
		}

		internal void Load()
		{
			_plugIns.Clear();
			List<Assembly> assemblies = new List<Assembly> { typeof(PlugInCache).Assembly };
			foreach (string file in Directory.GetFiles(ComponentManager.ProgramDirectory, "*.exe"))
				assemblies.Add(Assembly.LoadFrom(file));
			// A plug-in assembly beside the program is one that a profile lists.
			ISet<string> listed = Profile.AllPlugInNames;
			foreach (string file in Directory.GetFiles(ComponentManager.ProgramDirectory, "*.dll").Where(f => listed.Contains(Path.GetFileNameWithoutExtension(f))))
				assemblies.Add(Assembly.LoadFrom(file));
			string folder = Path.Combine(ComponentManager.ProgramDirectory, "PlugIns");
			if (Directory.Exists(folder))
			{
				foreach (string file in Directory.GetFiles(folder, "*.dll").OrderBy(f => f, StringComparer.Ordinal))
					assemblies.Add(Assembly.LoadFrom(file));
			}
			foreach (Assembly assembly in assemblies.Distinct())
				_plugIns.Add(Describe(assembly));
		}

		private static PlugInInformation Describe(Assembly assembly)
		{
			AssemblyName name = assembly.GetName();
			var title = assembly.GetCustomAttribute<AssemblyTitleAttribute>();
			var description = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>();
			var company = assembly.GetCustomAttribute<AssemblyCompanyAttribute>();
			var guid = assembly.GetCustomAttribute<System.Runtime.InteropServices.GuidAttribute>();
			var licence = assembly.GetCustomAttribute<PlugInLicenseProtectionAttribute>();
			return new PlugInInformation
			{
				Name = new PlugInName(name.Name),
				Guid = guid != null ? new Guid(guid.Value) : NameGuid(name.Name),
				Version = name.Version,
				Title = title != null && title.Title.Length > 0 ? title.Title : name.Name,
				Description = description != null ? description.Description : string.Empty,
				Company = company != null ? company.Company : string.Empty,
				LicenseProtectionData = licence != null ? licence.Data : new string[0],
				Assembly = assembly
			};
		}

		/// <summary>A stable GUID made from the plug-in's name, for assemblies that declare none.</summary>
		private static Guid NameGuid(string name)
		{
			using (var md5 = System.Security.Cryptography.MD5.Create())
				return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(name)));
		}

		public PlugInInformation GetPlugInInformation(PlugInName plugInName)
		{
			return _plugIns.FirstOrDefault(p => p.Name.Equals(plugInName));
		}

		/// <summary>
		/// Asks the reporter about every plug-in that declares licence protection data. The plug-ins
		/// that fail are reported; true from the reporter checks again, false leaves them out.
		/// </summary>
		internal void CheckLicenses(ILicensingInitializationReporter reporter)
		{
			if (reporter is ILicensingInitializationReporter2 reporter2)
				reporter2.Usage = ReporterUsage.Startup;
			while (true)
			{
				List<PlugInInformation> protectedPlugIns = _plugIns.Where(p => p.LicenseProtectionData.Length != 0).ToList();
				List<PlugInInformation> missing = new List<PlugInInformation>();
				for (int i = 0; i < protectedPlugIns.Count; i++)
				{
					LicenseCheckProgressChanged?.Invoke(this, new LicenseProgressEventArgs(protectedPlugIns[i].Title, i, protectedPlugIns.Count));
					if (!reporter.CheckLicense(protectedPlugIns[i]))
						missing.Add(protectedPlugIns[i]);
				}
				if (missing.Count == 0)
					return;
				if (!reporter.ReportMissingLicenses(missing))
				{
					foreach (PlugInInformation plugIn in missing)
						_plugIns.Remove(plugIn);
					return;
				}
			}
		}
	}

	/// <summary>The component manager: type lookup by TypeGuid, instances, profiles and settings.</summary>
	public partial class ComponentManager
	{
		private static bool s_shadowCopyFiles;
		private readonly Dictionary<Guid, Type> _types = new Dictionary<Guid, Type>();
		private readonly Dictionary<Type, object> _sharedInstances = new Dictionary<Type, object>();
		private string _activeProfileName;

		protected ComponentManager()
		{
			Singleton = this;
			PlugInCache = new PlugInCache();
			Settings = new PlatformSettings();
		}

		public static ComponentManager Singleton { get; private set; }

		/// <summary>The folder of the program and the platform.</summary>
		internal static string ProgramDirectory
		{
			get { return Path.GetDirectoryName(new Uri(typeof(ComponentManager).Assembly.CodeBase).LocalPath); }
		}

		public static void SetSetShadowCopyFiles(bool value)
		{
			s_shadowCopyFiles = value;
		}

		internal PlatformSettings Settings { get; private set; }

		public PlugInCache PlugInCache { get; private set; }

		public CultureInfo CultureOverride { get; set; }

		public bool SameStartupCultureAsOS
		{
			get { return Settings.SameStartupCultureAsOS; }
			set { Settings.SameStartupCultureAsOS = value; Settings.Save(); }
		}

		public CultureInfo SpecificStartupCulture
		{
			get { return Settings.SpecificStartupCulture; }
			set { Settings.SpecificStartupCulture = value; Settings.Save(); }
		}

		/// <summary>The profile names are the files in the Profiles folder beside the program.</summary>
		public string[] ProfileNames
		{
			get
			{
				string folder = Path.Combine(ProgramDirectory, "Profiles");
				return Directory.Exists(folder)
					? Directory.GetFiles(folder, "*.profile").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToArray()
					: new string[0];
			}
		}

		public string ActiveProfileName
		{
			get { return _activeProfileName; }
			set
			{
				if (value == null || !ProfileNames.Contains(value))
					throw new ArgumentException("Unknown profile: " + value);
				_activeProfileName = value;
			}
		}

		/// <summary>Loads the plug-ins and checks their licences through the reporter.</summary>
		public void InitializePlugInCache(object progress, ILicensingInitializationReporter reporter, ref bool restartRequired)
		{
			PlugInCache.Load();
			PlugInCache.CheckLicenses(reporter);
			restartRequired = false;
		}

		/// <summary>The plug-ins that the active profile takes, with the stand-in's own (all when none is set).</summary>
		private List<PlugInInformation> ActivePlugIns()
		{
			Profile profile = _activeProfileName == null ? null : new Profile(_activeProfileName);
			return PlugInCache.PlugIns.Where(p => profile == null || p.Assembly == typeof(PlugInCache).Assembly || profile.GetVersionConstraint(p.Guid) != null).ToList();
		}

		/// <summary>The components: the types of the plug-ins given.</summary>
		private void CollectTypes(List<PlugInInformation> plugIns)
		{
			_types.Clear();
			foreach (PlugInInformation plugIn in plugIns)
			{
				Type[] types;
				try
				{
					types = plugIn.Assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException ex)
				{
					types = ex.Types.Where(t => t != null).ToArray();
				}
				foreach (Type type in types)
				{
					TypeGuidAttribute attribute = TypeGuidAttribute.FromType(type);
					if (attribute != null && !type.IsAbstract && !type.IsInterface)
						_types[attribute.Guid] = type;
				}
			}
		}

		/// <summary>Creates the platform's system instances (engine, message storage, ...).</summary>
		public void CreateSystemInstances(InitializeComponentsProgressChangedHandler progress)
		{
			if (PlugInCache.PlugIns.Count == 0)
			{
				bool restart = false;
				InitializePlugInCache(null, new RefusingReporter(), ref restart);
			}
			List<PlugInInformation> plugIns = ActivePlugIns();
			CollectTypes(plugIns);
			for (int i = 0; i < plugIns.Count; i++)
				progress?.Invoke(plugIns[i].Name, Guid.Empty, i, plugIns.Count);
			SystemInstances.Initialize(new Engine.Engine());
		}

		public IEnumerable<Type> Types
		{
			get { return _types.Values; }
		}

		public Type GetType(Guid typeGuid)
		{
			Type type;
			return _types.TryGetValue(typeGuid, out type) ? type : null;
		}

		public object CreateInstance(Guid typeGuid)
		{
			Type type = GetType(typeGuid);
			if (type == null)
				throw new ArgumentException("No component has the type GUID " + typeGuid);
			return Activator.CreateInstance(type, true);
		}

		public T CreateInstance<T>(Guid typeGuid)
		{
			return (T)CreateInstance(typeGuid);
		}

		/// <summary>One shared instance a type.</summary>
		public object GetSharedInstance(Type type)
		{
			lock (_sharedInstances)
			{
				object instance;
				if (!_sharedInstances.TryGetValue(type, out instance))
				{
					instance = Activator.CreateInstance(type, true);
					_sharedInstances[type] = instance;
				}
				return instance;
			}
		}

		/// <summary>The classes that implement T, one new instance each.</summary>
		public IEnumerable<T> CreateInstances<T>()
		{
			return _types.Values.Where(t => typeof(T).IsAssignableFrom(t)).OrderBy(t => t.FullName, StringComparer.Ordinal)
				.Select(t => (T)Activator.CreateInstance(t, true)).ToList();
		}

		public void NotifyUnhandledException(UnhandledExceptionEventArgs e)
		{
			Console.Error.WriteLine(e.ExceptionObject);
		}

		/// <summary>Used only when no reporter was handed in: every plug-in with licence data is left out.</summary>
		private sealed class RefusingReporter : ILicensingInitializationReporter
		{
			public bool CheckLicense(PlugInInformation plugInInfo)
			{
				return false;
			}

			public bool ReportMissingLicenses(IEnumerable<PlugInInformation> checkedLicenses)
			{
				return false;
			}
		}
	}

	public class ComponentManager5 : ComponentManager
	{
		public ComponentManager5()
		{
		}
	}

	/// <summary>The platform's settings kept across starts (the startup culture).</summary>
	internal sealed class PlatformSettings
	{
		private readonly string _path;

		public PlatformSettings()
		{
			string folder = Environment.GetEnvironmentVariable("GMPROGRAMMER_SETTINGS")
				?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GMProgrammer");
			_path = Path.Combine(folder, "platform-settings.txt");
			SameStartupCultureAsOS = true;
			SpecificStartupCulture = CultureInfo.InvariantCulture;
			if (File.Exists(_path))
			{
				foreach (string line in File.ReadAllLines(_path))
				{
					int eq = line.IndexOf('=');
					if (eq < 0)
						continue;
					string key = line.Substring(0, eq), value = line.Substring(eq + 1);
					if (key == "SameStartupCultureAsOS")
						SameStartupCultureAsOS = value != "False";
					else if (key == "SpecificStartupCulture")
						SpecificStartupCulture = new CultureInfo(value);
				}
			}
		}

		public bool SameStartupCultureAsOS { get; set; }

		public CultureInfo SpecificStartupCulture { get; set; }

		public void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(_path));
			File.WriteAllLines(_path, new[]
			{
				"SameStartupCultureAsOS=" + SameStartupCultureAsOS,
				"SpecificStartupCulture=" + SpecificStartupCulture.Name
			});
		}
	}
}
