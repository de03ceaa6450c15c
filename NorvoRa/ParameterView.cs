/*
 * Shows the drive parameters of the active axis, one subtheme at a time, and keeps their values in
 * the inherited Values dictionary under "class no" keys. The constructor loads the parameter
 * definitions and builds both tree models. FillSubthemes then fills the subtheme tree from the
 * theme chosen in the combo box and shows its first subtheme in the table. Values come from the
 * drive, from the definitions' defaults or from a file. Edits in a cell or in the bit/hex dialog
 * go through WriteParameterRawValue. Offline that only stores the value. Online it writes the
 * value and stores what the drive returns on a read-back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using _3S.CoDeSys.Controls.Controls;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Printing;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Utilities;
using NorvoRa.Properties;
using Welvarex.OnlineCommunicationHandler;

namespace NorvoRa
{
	/// <summary>
	/// Shows the parameters of the active axis grouped by theme and subtheme, with their values:
	/// read from the drive online, the definitions' defaults offline, or loaded from a file. A value
	/// edited in the table is written to the drive and read back.
	/// </summary>
	public class ParameterView : AbstractDriveValuesView
	{
		/// <summary>
		/// The values of each drive at its last read, keyed by serial number, then by "class no":
		/// the EEPROM check lists what differs from them.
		/// </summary>
		private static readonly LDictionary<string, LDictionary<string, object>> s_valuesAtRead = new LDictionary<string, LDictionary<string, object>>();

		/// <summary>
		/// Starts true, so scaled values and enum texts are shown first, and the description button
		/// starts checked to match.
		/// </summary>
		private bool _displaySetValueDescription = true;

		private ParameterSubthemesTreeTableModel _subthemesModel = new ParameterSubthemesTreeTableModel();
		private ParametersTreeTableModel _parametersModel;
		private ToolStripButton _btnBinHex, _btnDescription;

		public ParameterView()
		{
			Name = "ParameterView";
			// An empty ParameterData replaces a null result, so Groups and Parameters can be used
			// without null checks everywhere after this.
			ParameterData = APEnvironment.DataManager.GetParameterData() ?? new ParameterData(new LList<DriveParameterTheme>(), new LList<DriveParameter>());
			// The model is created before BuildView because BuildView receives it. The online flag
			// is fixed at construction.
			_parametersModel = new ParametersTreeTableModel(this, APEnvironment.DataManager.Online);
			BuildView(_subthemesModel, _parametersModel, 200, Resources.ParameterView_FileFilter, ParameterData.Groups.ConvertAll(x => x.Name), ParameterData.ExcelErrors, "ErrorReadParameters");
		}

		protected override void AddItemsAfterEEPROM(ToolStrip toolStrip)
		{
			// The DisplaySetValueDescription setter dereferences _btnDescription, so that setter
			// needs this method to have run first.
			_btnBinHex = AddButton(toolStrip, Resources.ParameterView_BtnBinHex, delegate { EditBinHex(); });
			_btnDescription = AddButton(toolStrip, Resources.ParameterView_BtnDescription, delegate { DisplaySetValueDescription = _btnDescription.Checked; });
			_btnDescription.CheckOnClick = true;
			_btnDescription.Checked = _displaySetValueDescription;
		}

		protected override void SetColumnWidths()
		{
			_itemsTable.Columns2[ParametersTreeTableModel.COLUMNIDX_CLASS].Width = 45;
			_itemsTable.Columns2[ParametersTreeTableModel.COLUMNIDX_NO].Width = 45;
			_itemsTable.Columns2[ParametersTreeTableModel.COLUMNIDX_NAME].Width = 260;
			_itemsTable.Columns2[ParametersTreeTableModel.COLUMNIDX_RANGE].Width = 150;
			_itemsTable.Columns2[ParametersTreeTableModel.COLUMNIDX_VALUE].Width = 160;
		}

		protected override void ShowDefaultValues()
		{
			// Every parameter gets its default. This overwrites any earlier entry, including
			// status strings.
			ParameterData.Parameters.ForEach(p => Values[KeyOf(p)] = new DriveParameterValue(p.Assortment, p.No, p.DefaultValue));
			ValuesSelection = ValuesSelection.Default;
		}

		#region Properties

		internal ParameterData ParameterData { get; private set; }

		/// <summary>On: scaled values and enum texts; off: the raw values.</summary>
		internal bool DisplaySetValueDescription
		{
			get { return _displaySetValueDescription; }
			set
			{
				_displaySetValueDescription = value;
				// Keeps the button in step when the mode is set from code. After a click, Checked
				// already equals value.
				_btnDescription.Checked = value;
				// The range, value and unit texts all depend on this mode, so every row is
				// redrawn.
				_parametersModel.UpdateNodes();
			}
		}

		internal ParametersTreeTableModel ParametersModel
		{
			get { return _parametersModel; }
		}

		#endregion

		#region Subthemes

		protected override void FillSubthemes()
		{
			_subthemesModel.ClearRootNodes();
			// The theme is matched by name to the combo selection. With no match, both the
			// subtheme tree and the table end up empty.
			DriveParameterTheme theme = ParameterData.Groups.Find(x => x.Name == (string)_cbTheme.SelectedItem);
			if (theme != null)
				theme.Subthemes.ForEach(_subthemesModel.AddRootNode);
			// Only the first top-level subtheme is shown. Nested subthemes appear once they are
			// selected in the tree.
			ShowSubtheme(theme == null || theme.Subthemes.Count == 0 ? null : theme.Subthemes[0]);
		}

		protected override void ShowSelectedSubtheme()
		{
			// With no selection, the table keeps its current rows.
			if (_subthemesTree.SelectedNode != null)
				ShowSubtheme(((ParameterSubthemeTreeTableNode)_subthemesTree.GetModelNode(_subthemesTree.SelectedNode)).Subtheme);
		}

		/// <summary>The table lists the subtheme's parameters in the subtheme's order.</summary>
		internal void ShowSubtheme(DriveParameterSubtheme subtheme)
		{
			LList<DriveParameter> parameters = new LList<DriveParameter>();
			if (subtheme != null)
				foreach (Tuple<byte, byte> id in subtheme.Parameters)
				{
					// An id with no matching definition is skipped, so the table can have fewer
					// rows than the subtheme lists.
					DriveParameter parameter = ParameterData.Parameters.Find(x => x.Assortment == id.Item1 && x.No == id.Item2);
					if (parameter != null)
						parameters.Add(parameter);
				}
			// The old rows are cleared first, otherwise the new parameters would be appended below
			// them.
			_parametersModel.ClearRootNodes();
			_parametersModel.AddRootNodes(parameters);
		}

		#endregion

		#region Values

		internal static string KeyOf(DriveParameter parameter)
		{
			// Gives keys such as "2 15" for class 2, number 15. ParameterTreeTableNode builds the
			// same format on its own, so the two must stay identical.
			return string.Format("{0} {1}", parameter.Assortment, parameter.No);
		}

		/// <summary>
		/// The raw value of a text as shown: with the description on and an Increase, the text is
		/// the scaled value (raw * Increase), so 48.0 with Increase 0.1 gives 480.
		/// </summary>
		internal static long ToRawValue(DriveParameter parameter, string value, bool scaled)
		{
			// The text is parsed in the current culture. Text that is not a number throws
			// FormatException, and no catch for it exists here.
			decimal number = decimal.Parse(value.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture);
			// A null or zero Increase leaves the number unscaled, which also avoids dividing by
			// zero.
			if (scaled && parameter.Increase != null && parameter.Increase.Value != 0)
				number /= parameter.Increase.Value;
			// Rounding is away from zero: 2.5 gives 3 and -2.5 gives -3.
			return (long)Math.Round(number, MidpointRounding.AwayFromZero);
		}

		protected override LDictionary<string, LDictionary<string, object>> ValuesAtRead
		{
			// Static, so every ParameterView instance shares the values read per drive.
			get { return s_valuesAtRead; }
		}

		protected override IList Items
		{
			get { return ParameterData.Parameters; }
		}

		protected override string KeyOfItem(object item)
		{
			return KeyOf((DriveParameter)item);
		}

		protected override IExecuteCommand ReadCommand(object item)
		{
			DriveParameter parameter = (DriveParameter)item;
			return DataManager.ReadParameterCommand(_axis.DriveType, parameter.Assortment, parameter.No);
		}

		protected override object ValueOfReply(object item, byte[] reply)
		{
			DriveParameter parameter = (DriveParameter)item;
			return new DriveParameterValue(parameter.Assortment, parameter.No, DataManager.ParameterValueOf(reply));
		}

		protected override string FileValueOf(object item)
		{
			// Files hold the raw integer in invariant culture, which is what ValueOfFileEntry
			// parses back.
			return RawValueOf((DriveParameter)item).ToString(CultureInfo.InvariantCulture);
		}

		protected override object ValueOfFileEntry(object item, string value)
		{
			DriveParameter parameter = (DriveParameter)item;
			// A file entry that is not an integer makes long.Parse throw.
			return new DriveParameterValue(parameter.Assortment, parameter.No, long.Parse(value, CultureInfo.InvariantCulture));
		}

		protected override string WriteErrorFormat
		{
			get { return Resources.ParameterView_ErrorWriteParameterWithReason; }
		}

		protected override void UpdateNodes()
		{
			_parametersModel.UpdateNodes();
		}

		/// <summary>
		/// Writes the value as the cell shows it (scaled with the description on). Online the drive
		/// takes it and the value read back is shown; offline the value is kept in the view.
		/// </summary>
		internal void WriteParameterValue(DriveParameter parameter, string value)
		{
			// Enum codes are always raw, so scaling applies only with descriptions on and no enum
			// values. For example, "48.0" with Increase 0.1 is written as 480.
			WriteParameterRawValue(parameter, ToRawValue(parameter, value, DisplaySetValueDescription && parameter.EnumValues.Count == 0));
		}

		private void WriteParameterRawValue(DriveParameter parameter, long raw)
		{
			if (!APEnvironment.DataManager.Online)
			{
				// Offline, only the view's dictionary changes. Both callers redraw the row
				// afterwards.
				Values[KeyOf(parameter)] = new DriveParameterValue(parameter.Assortment, parameter.No, raw);
				return;
			}
			try
			{
				// Every SharedConnect is paired with the SharedDisconnect in finally, even when
				// Execute throws.
				APEnvironment.DataManager.SharedConnect(_connectObject);
				// The write is followed by a read. replies[1] is the read reply, so the stored
				// value is what the drive actually holds, which may differ from what was sent.
				var replies = Execute(DataManager.WriteParameterCommand(_axis.DriveType, parameter.Assortment, parameter.No, raw), DataManager.ReadParameterCommand(_axis.DriveType, parameter.Assortment, parameter.No));
				SetDriveValue(KeyOf(parameter), new DriveParameterValue(parameter.Assortment, parameter.No, DataManager.ParameterValueOf(replies[1].Reply)));
			}
			catch (Exception ex)
			{
				// On failure, the error is reported and the stored value stays as it was.
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ParameterView_ErrorWriteParameterWithReason, ex.Message));
			}
			finally
			{
				APEnvironment.DataManager.SharedDisconnect(_connectObject);
			}
		}

		/// <summary>The selected row's value in the bit/hex dialog; OK writes it.</summary>
		private void EditBinHex()
		{
			// Returns when the selection is not a parameter row, or when the value cell is not
			// editable (read-only flag or upload running).
			ParameterTreeTableNode node = _itemsTable.SelectedNode == null ? null : _itemsTable.GetModelNode(_itemsTable.SelectedNode) as ParameterTreeTableNode;
			if (node == null || !node.IsEditable(ParametersTreeTableModel.COLUMNIDX_VALUE))
				return;
			// The dialog works on the raw value, so its result is written without scaling.
			using (BinHexDialog dialog = new BinHexDialog(node.Parameter, RawValueOf(node.Parameter)))
			{
				if (dialog.ShowDialog(APEnvironment.FrameForm) != DialogResult.OK)
					return;
				WriteParameterRawValue(node.Parameter, dialog.Value);
			}
			// The row is redrawn after the dialog closes, whether or not a write took place.
			_parametersModel.RaiseChanged(node);
		}

		internal long RawValueOf(DriveParameter parameter)
		{
			object value;
			// An entry that is not a DriveParameterValue, such as a status text, falls back to the
			// definition's default.
			return Values.TryGetValue(KeyOf(parameter), out value) && value is DriveParameterValue ? ((DriveParameterValue)value).Value : parameter.DefaultValue;
		}

		protected override void SetControlStates()
		{
			base.SetControlStates();
			// The bit/hex dialog stays unavailable while an upload runs, matching IsEditable on
			// the rows.
			_btnBinHex.Enabled = !UploadInProgress;
		}

		#endregion

		#region IView Member

		public override string Caption
		{
			get { return Resources.ParameterView_Name; }
		}

		public override string Description
		{
			get { return Resources.ParameterView_Desc; }
		}

		public override Icon SmallIcon
		{
			get { return Resources.ParameterView; }
		}

		#endregion

		#region IPrintableObject Member

		/// <summary>All parameters of the series: a header row, then class, no, name and value (with unit) as shown.</summary>
		public override IPrintPainter CreatePrintPainter(bool bSelectionOnly)
		{
			LList<LList<string>> rows = new LList<LList<string>>();
			rows.Add(new LList<string> { Resources.ParameterView_ColumnNameClass, Resources.ParameterView_ColumnNameNumber, Resources.ParameterView_ColumnNameName, Resources.ParameterView_ColumnNameValue });
			foreach (DriveParameter parameter in ParameterData.Parameters)
			{
				// A temporary node reuses the table's formatting, so the printout follows the
				// current description mode.
				ParameterTreeTableNode node = new ParameterTreeTableNode(_parametersModel, parameter);
				// Trim drops the trailing space when the unit is empty.
				rows.Add(new LList<string> { (string)node.GetValue(ParametersTreeTableModel.COLUMNIDX_CLASS), (string)node.GetValue(ParametersTreeTableModel.COLUMNIDX_NO), parameter.Name,
					(node.GetValue(ParametersTreeTableModel.COLUMNIDX_VALUE) + " " + node.GetValue(ParametersTreeTableModel.COLUMNIDX_UNIT)).Trim() });
			}
			return new ParameterViewPrintPainter(rows, Font);
		}

		#endregion
	}
}
