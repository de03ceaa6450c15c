// Stand-in for the platform's collections (_3S.CoDeSys.Utilities.LList, LDictionary): the plain
// framework list and dictionary under the platform's names.
using System;
using System.Collections.Generic;

namespace _3S.CoDeSys.Utilities
{
	public class LList<T> : List<T>
	{
		public LList() { }
		public LList(int capacity) : base(capacity) { }
		public LList(IEnumerable<T> items) : base(items) { }
		public new LList<T> FindAll(Predicate<T> match) { return new LList<T>(base.FindAll(match)); }
	}

	public class LDictionary<TKey, TValue> : Dictionary<TKey, TValue>
	{
		public LDictionary() { }
		public LDictionary(IDictionary<TKey, TValue> items) : base(items) { }
	}
}
