/*
 * Base for custom tree-table cell values that report a type and sort.
 */
using System;

namespace NorvoRa
{
	internal abstract class AbstractCustomGenericCellTreeTableViewCellData : IComparable
	{
		internal abstract CustomGenericCellDataType Type
		{ get; }

		public abstract int CompareTo(object obj);
	}
}
