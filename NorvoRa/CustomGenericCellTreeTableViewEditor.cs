/*
 * Supplies in-place editors for custom tree-table cells. BeginEdit builds a drop-down list for
 * fixed-choice data or a numeric spinner for Range32 data, and stores the original cell data in
 * the control's Tag. AcceptEdit later reads that Tag back and builds a new cell value from the
 * control's state. The Silent and Prompt instances differ only in how AcceptEdit treats an
 * out-of-range number: Silent trims it, Prompt throws.
 */
using System;
using System.Windows.Forms;
using _3S.CoDeSys.Controls.Controls;

namespace NorvoRa
{
	internal class CustomGenericCellTreeTableViewEditor : ITreeTableViewEditor
	{
		private bool _silent;

		#region Ctor statics Silent, Prompt

		/// <summary>
		/// Shared instances; Silent trims invalid Range32 text on accept, Prompt throws instead.
		/// </summary>
		private static ITreeTableViewEditor ssilent = new CustomGenericCellTreeTableViewEditor(true);
		private static ITreeTableViewEditor sprompt = new CustomGenericCellTreeTableViewEditor(false);

		internal CustomGenericCellTreeTableViewEditor(bool silent)
		{
			_silent = silent;
		}

		internal static ITreeTableViewEditor Silent
		{
			get { return ssilent; }
		}

		internal static ITreeTableViewEditor Prompt
		{
			get { return sprompt; }
		}
		#endregion

		#region ITreeTableViewEditor-Members
		/// <summary>
		/// Begins the edit.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="nModelColumnIndex">Index of the model column.</param>
		/// <param name="cImmediate">The character typed to start editing, or 0.</param>
		/// <param name="bEditComplete">if set to <c>true</c> editing is completed, so DLG_OK will not be reported in AcceptEdit</param>
		public System.Windows.Forms.Control BeginEdit(TreeTableViewNode node, int nModelColumnIndex, char cImmediate, ref bool bEditComplete)
		{
			// A null node, a node without a view, or a cell value that isn't custom cell data
			// throws; a known type whose object is of an unexpected class falls through to null.
			if (node == null)
				throw new ArgumentNullException("node");

			TreeTableView view = node.View;
			if (view == null)
				throw new ArgumentException("The node is not associated with a view.");

			AbstractCustomGenericCellTreeTableViewCellData data = node.CellValues[nModelColumnIndex] as AbstractCustomGenericCellTreeTableViewCellData;
			if (data == null)
				throw new ArgumentException("The node does not contain CustomGenericCellTreeTableViewCellData.");

			if (data.Type == CustomGenericCellDataType.FixedChoice)
			{
				CustomFixedChoiceCellTreeTableViewCellData fcData = data as CustomFixedChoiceCellTreeTableViewCellData;
				if (fcData != null)
				{
					HorizontalAlignment align = view.Columns2[nModelColumnIndex].TextAlign;

					ComboBox editor = new ComboBox(); //create combobox edit

					editor.BackColor = view.BackColor;
					editor.Bounds = node.GetBounds(nModelColumnIndex, CellBoundsPortion.Text);
					// DropDownList forbids free text, so SelectedIndex is the only result
					// AcceptEdit needs.
					editor.DropDownStyle = ComboBoxStyle.DropDownList;
					editor.Font = view.Font;
					editor.ForeColor = view.ForeColor;
					editor.IntegralHeight = true;
					editor.Sorted = false;

					foreach (object value in fcData.Items)
						editor.Items.Add(value.ToString());
					// Selection must be -1 or a valid index of Items, otherwise the ComboBox
					// setter throws.
					editor.SelectedIndex = fcData.Selection;

					// The original data travels in Tag so AcceptEdit can recover the type, item
					// list and limits.
					editor.Tag = fcData;
					
					return editor;
				}
			}
			else if (data.Type == CustomGenericCellDataType.Range32)
			{
				CustomRange32CellTreeTableViewCellData value = data as CustomRange32CellTreeTableViewCellData;
				if (value != null)
				{
					HorizontalAlignment align = view.Columns2[nModelColumnIndex].TextAlign;

					NumericUpDown editor = new NumericUpDown(); //create updown edit

					editor.BackColor = view.BackColor;
					editor.BorderStyle = BorderStyle.FixedSingle;
					editor.Bounds = node.GetBounds(nModelColumnIndex, CellBoundsPortion.Text);
					editor.Font = view.Font;
					editor.ForeColor = view.ForeColor;
					editor.Minimum = value.Min;
					editor.Maximum = value.Max;
					editor.DecimalPlaces = value.DecimalPlaces;
					editor.Increment = value.Increment;

					// When editing starts with a typed character, that character replaces the
					// value: typing '5' sets Text to "5" and the caret is then placed after it;
					// otherwise the whole current value is selected so typing overwrites it.
					editor.Text = cImmediate == 0 ? ConvertToString(value) : cImmediate.ToString();
					editor.TextAlign = align;

					editor.Tag = value;

					if (cImmediate == 0)
						editor.Select(0, editor.Text.Length);
					else editor.Select(1, 0);
					
					return editor;
				}
			}

			return null;
		}

		public object AcceptEdit(TreeTableViewNode node, System.Windows.Forms.Control control)
		{
			// The control must be one returned by BeginEdit, since its Tag supplies the original
			// data.
			AbstractCustomGenericCellTreeTableViewCellData data = (AbstractCustomGenericCellTreeTableViewCellData)control.Tag;
			if (data.Type == CustomGenericCellDataType.FixedChoice)
			{
				CustomFixedChoiceCellTreeTableViewCellData fcData = data as CustomFixedChoiceCellTreeTableViewCellData;
				// Keeps the same item list; with no selection the new value's index is -1 and it
				// displays as empty.
				if (fcData != null)
					return new CustomFixedChoiceCellTreeTableViewCellData(((ComboBox)control).SelectedIndex, fcData.Items);
			}
			else if (data.Type == CustomGenericCellDataType.Range32)
			{
				CustomRange32CellTreeTableViewCellData value = data as CustomRange32CellTreeTableViewCellData;
				if (value != null)
				{
					string text = ((NumericUpDown)control).Text;

					// Text the data rejects is passed to its Trim in silent mode and otherwise
					// reported with the attempted text and both bounds.
					if (!value.Validate(text))
					{
						if (_silent)
							text = value.Trim(text);
						else
							throw new CustomRange32CellOutOfRangeException(text, value.Min, value.Max);
					}
					return new CustomRange32CellTreeTableViewCellData(text, value.Min, value.Max, value.Signed, value.Increment, value.DecimalPlaces, value.Converter);
				}
			}
			return null;
		}

		public bool OneClickEdit(TreeTableViewNode node, int nColumnIndex)
		{
			return false;
		}
		#endregion

		/// <summary>
		/// Returns the cell data's text, or an empty string for anything that isn't custom cell
		/// data.
		/// </summary>
		private string ConvertToString(object value)
		{
			AbstractCustomGenericCellTreeTableViewCellData data = value as AbstractCustomGenericCellTreeTableViewCellData;
			return data != null ? data.ToString() : string.Empty;
		}
	}
}
