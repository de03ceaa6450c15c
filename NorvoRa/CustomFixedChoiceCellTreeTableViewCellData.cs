/*
 * Holds a fixed-choice cell value: a copied item list and a selected index, which the editor turns
 * into a drop-down and which displays and sorts by the selected item's text.
 */
using System;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	internal class CustomFixedChoiceCellTreeTableViewCellData : AbstractCustomGenericCellTreeTableViewCellData
	{
		private LList<object> _items = new LList<object>();
		private int _selection;

		internal CustomFixedChoiceCellTreeTableViewCellData(int selection, System.Collections.ICollection items)
		{
			_selection = selection;

			_items.Capacity = items.Count;
			foreach (object item in items)
				_items.Add(item);
		}

		internal override CustomGenericCellDataType Type
		{
			get { return CustomGenericCellDataType.FixedChoice; }
		}

		internal System.Collections.IList Items
		{ get { return _items; } }

		internal int Selection
		{ get { return _selection; } }

		#region overrides - IComparable, ToString
		public override int CompareTo(object obj)
		{
			return ToString().CompareTo(obj.ToString());
		}

		public override string ToString()
		{
			string text;
			try
			{
				// A Selection outside the list, such as -1 or 5 for two items, or a null item,
				// gives an empty string.
				text = _items[_selection].ToString();
			}
			catch
			{
				text = String.Empty;
			}
			return text;
		}
		#endregion
	}
}
