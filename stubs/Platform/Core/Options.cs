// Stand-in for the platform's option storage (_3S.CoDeSys.Core.Options): keys and values kept in memory
// for the run, one tree a root.
using System;
using System.Collections.Generic;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core.Options
{
	public enum OptionRoot
	{
		LocalMachine,
		User,
		Project
	}

	public interface IOptionKey
	{
		object this[string stValueName] { get; set; }
		bool HasValue(string stValueName, Type type);
		IOptionKey CreateSubKey(string stName);
	}

	public interface IOptionStorage
	{
		IOptionKey GetRootKey(OptionRoot root);
	}

	[TypeGuid("{C3E1A0D2-5B7F-4E88-9A1C-2F6D4B8E7A31}")]
	public class OptionStorage : IOptionStorage
	{
		private readonly Dictionary<OptionRoot, OptionKey> _roots = new Dictionary<OptionRoot, OptionKey>();

		public IOptionKey GetRootKey(OptionRoot root)
		{
			lock (_roots)
			{
				OptionKey key;
				if (!_roots.TryGetValue(root, out key))
					_roots[root] = key = new OptionKey();
				return key;
			}
		}

		private sealed class OptionKey : IOptionKey
		{
			private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
			private readonly Dictionary<string, OptionKey> _subKeys = new Dictionary<string, OptionKey>();

			public object this[string stValueName]
			{
				get { object value; return _values.TryGetValue(stValueName, out value) ? value : null; }
				set { _values[stValueName] = value; }
			}

			public bool HasValue(string stValueName, Type type)
			{
				object value;
				return _values.TryGetValue(stValueName, out value) && type.IsInstanceOfType(value);
			}

			public IOptionKey CreateSubKey(string stName)
			{
				OptionKey key;
				if (!_subKeys.TryGetValue(stName, out key))
					_subKeys[stName] = key = new OptionKey();
				return key;
			}
		}
	}
}
