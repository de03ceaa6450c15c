using System;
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
	public class ParameterView : UserControl, IView, IPrintableObject
	{
		/// <summary>
		/// The values of each drive at its last read, keyed by serial number, then by "class no":
		/// the EEPROM check lists what differs from them.
		/// </summary>
		private static readonly LDictionary<string, LDictionary<string, object>> s_valuesAtRead = new LDictionary<string, LDictionary<string, object>>();

		private readonly LDictionary<string, object> _values = new LDictionary<string, object>();
		private readonly object _connectObject = new object();
		private ValuesSelection _valuesSelection;
		private bool _displaySetValueDescription = true;
		private Axis _axis;
		private int _uploadIndex;

		private ParameterSubthemesTreeTableModel _subthemesModel = new ParameterSubthemesTreeTableModel();
		private ParametersTreeTableModel _parametersModel;
		private TreeTableView _subthemesTree = new TreeTableView();
		private TreeTableView _parametersTable = new TreeTableView();
		private ToolStripComboBox _cbTheme = new ToolStripComboBox();
		private ToolStripButton _btnRead, _btnEEPROM, _btnBinHex, _btnDescription;

		public ParameterView()
		{
			Name = "ParameterView";
			_axis = APEnvironment.DataManager.ActiveAxis;
			bool online = APEnvironment.DataManager.Online;
			ParameterData = APEnvironment.DataManager.GetParameterData() ?? new ParameterData(new LList<DriveParameterTheme>(), new LList<DriveParameter>());
			_parametersModel = new ParametersTreeTableModel(this, online);

			ToolStrip toolStrip = new ToolStrip();
			toolStrip.Items.Add(new ToolStripLabel(Resources.ParameterView_Theme));
			toolStrip.Items.Add(_cbTheme);
			_cbTheme.DropDownStyle = ComboBoxStyle.DropDownList;
			_btnRead = AddButton(toolStrip, Resources.ParameterView_BtnRead, delegate { ReadFromDrive(); });
			_btnEEPROM = AddButton(toolStrip, Resources.ParameterView_BtnWriteEEPROM, delegate { WriteEEPROM(); });
			_btnBinHex = AddButton(toolStrip, Resources.ParameterView_BtnBinHex, delegate { EditBinHex(); });
			_btnDescription = AddButton(toolStrip, Resources.ParameterView_BtnDescription, delegate { DisplaySetValueDescription = _btnDescription.Checked; });
			_btnDescription.CheckOnClick = true;
			_btnDescription.Checked = _displaySetValueDescription;
			AddButton(toolStrip, Resources.ParameterView_BtnOpen, delegate { string path = DriveValuesFile.AskPath(false, Resources.ParameterView_FileFilter); if (path != null) LoadValues(path); });
			AddButton(toolStrip, Resources.ParameterView_BtnSave, delegate { string path = DriveValuesFile.AskPath(true, Resources.ParameterView_FileFilter); if (path != null) SaveValues(path); });
			AddButton(toolStrip, Resources.ParameterView_BtnPrint, delegate { Helper.Print(this); });
			_btnRead.Enabled = _btnEEPROM.Enabled = online;

			_subthemesTree.Dock = DockStyle.Left;
			_subthemesTree.Width = 200;
			_parametersTable.Dock = DockStyle.Fill;
			_subthemesTree.Model = _subthemesModel;
			_subthemesTree.Columns2[0].Width = 200;
			_subthemesTree.Click += delegate { ShowSubtheme(); };
			_parametersTable.Model = _parametersModel;
			_parametersTable.Columns2[ParametersTreeTableModel.COLUMNIDX_CLASS].Width = 45;
			_parametersTable.Columns2[ParametersTreeTableModel.COLUMNIDX_NO].Width = 45;
			_parametersTable.Columns2[ParametersTreeTableModel.COLUMNIDX_NAME].Width = 260;
			_parametersTable.Columns2[ParametersTreeTableModel.COLUMNIDX_RANGE].Width = 150;
			_parametersTable.Columns2[ParametersTreeTableModel.COLUMNIDX_VALUE].Width = 160;
			Controls.Add(_parametersTable);
			Controls.Add(new Splitter { Dock = DockStyle.Left });
			Controls.Add(_subthemesTree);
			Controls.Add(toolStrip);

			foreach (DriveParameterTheme theme in ParameterData.Groups)
				_cbTheme.Items.Add(theme.Name);
			_cbTheme.SelectedIndexChanged += delegate { FillSubthemes(); };
			if (_cbTheme.Items.Count > 0)
				_cbTheme.SelectedIndex = 0;

			if (ParameterData.ExcelErrors.Count > 0)
				((IMessageService5)APEnvironment.Engine.MessageService).ErrorWithDetails(Resources.ErrorReadDescriptionFiles, new EventHandler(Helper.OnDetailsClickHandler), new DetailsEventArgs(ParameterData.ExcelErrors), "ErrorReadParameters");

			if (online)
				ReadFromDrive();
			else
				ValuesSelection = ValuesSelection.Default;
		}

		private static ToolStripButton AddButton(ToolStrip toolStrip, string text, EventHandler click)
		{
			ToolStripButton button = new ToolStripButton(text, null, click) { DisplayStyle = ToolStripItemDisplayStyle.Text };
			toolStrip.Items.Add(button);
			return button;
		}

		#region Properties

		internal ParameterData ParameterData { get; private set; }

		/// <summary>
		/// Keyed "class no": a DriveParameterValue, or a status text (an error) to show instead.
		/// </summary>
		internal LDictionary<string, object> Values
		{
			get { return _values; }
		}

		/// <summary>Where the shown values come from; the caption names it.</summary>
		internal ValuesSelection ValuesSelection
		{
			get { return _valuesSelection; }
			set
			{
				_valuesSelection = value;
				if (APEnvironment.Engine.Frame != null)
					APEnvironment.Engine.Frame.UpdateViewAppearance(this);
			}
		}

		/// <summary>On: scaled values and enum texts; off: the raw values.</summary>
		internal bool DisplaySetValueDescription
		{
			get { return _displaySetValueDescription; }
			set
			{
				_displaySetValueDescription = value;
				_btnDescription.Checked = value;
				_parametersModel.UpdateNodes();
			}
		}

		internal bool UploadInProgress { get; private set; }

		internal ParametersTreeTableModel ParametersModel
		{
			get { return _parametersModel; }
		}

		#endregion

		#region Subthemes

		private void FillSubthemes()
		{
			_subthemesModel.ClearRootNodes();
			DriveParameterTheme theme = ParameterData.Groups.Find(x => x.Name == (string)_cbTheme.SelectedItem);
			if (theme != null)
				theme.Subthemes.ForEach(_subthemesModel.AddRootNode);
			ShowSubtheme(theme == null || theme.Subthemes.Count == 0 ? null : theme.Subthemes[0]);
		}

		private void ShowSubtheme()
		{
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
					DriveParameter parameter = ParameterData.Parameters.Find(x => x.Assortment == id.Item1 && x.No == id.Item2);
					if (parameter != null)
						parameters.Add(parameter);
				}
			_parametersModel.ClearRootNodes();
			_parametersModel.AddRootNodes(parameters);
		}

		#endregion

		#region Values

		internal static string KeyOf(DriveParameter parameter)
		{
			return string.Format("{0} {1}", parameter.Assortment, parameter.No);
		}

		/// <summary>
		/// The raw value of a text as shown: with the description on and an Increase, the text is
		/// the scaled value (raw * Increase), so 48.0 with Increase 0.1 gives 480.
		/// </summary>
		internal static long ToRawValue(DriveParameter parameter, string value, bool scaled)
		{
			decimal number = decimal.Parse(value.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture);
			if (scaled && parameter.Increase != null && parameter.Increase.Value != 0)
				number /= parameter.Increase.Value;
			return (long)Math.Round(number, MidpointRounding.AwayFromZero);
		}

		/// <summary>
		/// Online: reads every parameter of the axis, MAX_EXECUTECOMMANDS in one call; the rows show
		/// the waiting text until their value arrives.
		/// </summary>
		internal void ReadFromDrive()
		{
			if (!APEnvironment.DataManager.Online || _axis == null || UploadInProgress)
				return;
			_values.Clear();
			ValuesSelection = ValuesSelection.FromDrive;
			UploadInProgress = true;
			_uploadIndex = 0;
			SetControlStates();
			_parametersModel.UpdateNodes();
			APEnvironment.DataManager.SharedConnect(_connectObject);
			ReadNextParameters();
		}

		private void ReadNextParameters()
		{
			LList<DriveParameter> batch = new LList<DriveParameter>();
			batch.AddRange(ParameterData.Parameters.GetRange(_uploadIndex, Math.Min(DataManager.MAX_EXECUTECOMMANDS, ParameterData.Parameters.Count - _uploadIndex)));
			if (batch.Count == 0)
			{
				UploadCompleted();
				return;
			}
			IExecuteCommand[] commands = batch.ConvertAll(p => DataManager.ReadParameterCommand(_axis.DriveType, p.Assortment, p.No)).ToArray();
			try
			{
				APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(APEnvironment.DataManager.OnlineDevice, _axis, commands, OnParametersRead, batch);
			}
			catch (Exception ex)
			{
				batch.ForEach(p => _values[KeyOf(p)] = ex.Message);
				UploadCompleted();
			}
		}

		private void OnParametersRead(IAsyncResult result)
		{
			LList<DriveParameter> batch = (LList<DriveParameter>)result.AsyncState;
			try
			{
				var replies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(result);
				for (int i = 0; i < batch.Count; i++)
					_values[KeyOf(batch[i])] = new DriveParameterValue(batch[i].Assortment, batch[i].No, DataManager.ParameterValueOf(replies[i].Reply));
			}
			catch (Exception ex)
			{
				batch.ForEach(p => _values[KeyOf(p)] = ex.Message);
			}
			if (IsDisposed)
				return;
			_uploadIndex += batch.Count;
			_parametersModel.UpdateNodes();
			ReadNextParameters();
		}

		private void UploadCompleted()
		{
			UploadInProgress = false;
			s_valuesAtRead[_axis.SerialNumber ?? string.Empty] = new LDictionary<string, object>(_values);
			APEnvironment.DataManager.SharedDisconnect(_connectObject);
			SetControlStates();
			_parametersModel.UpdateNodes();
		}

		/// <summary>
		/// Writes the value as the cell shows it (scaled with the description on). Online the drive
		/// takes it and the value read back is shown; offline the value is kept in the view.
		/// </summary>
		internal void WriteParameterValue(DriveParameter parameter, string value)
		{
			WriteParameterRawValue(parameter, ToRawValue(parameter, value, DisplaySetValueDescription && parameter.EnumValues.Count == 0));
		}

		private void WriteParameterRawValue(DriveParameter parameter, long raw)
		{
			if (!APEnvironment.DataManager.Online)
			{
				_values[KeyOf(parameter)] = new DriveParameterValue(parameter.Assortment, parameter.No, raw);
				return;
			}
			try
			{
				APEnvironment.DataManager.SharedConnect(_connectObject);
				var replies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(APEnvironment.DataManager.OnlineDevice, _axis,
					new IExecuteCommand[] { DataManager.WriteParameterCommand(_axis.DriveType, parameter.Assortment, parameter.No, raw), DataManager.ReadParameterCommand(_axis.DriveType, parameter.Assortment, parameter.No) }, null, null));
				_values[KeyOf(parameter)] = new DriveParameterValue(parameter.Assortment, parameter.No, DataManager.ParameterValueOf(replies[1].Reply));
			}
			catch (Exception ex)
			{
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ParameterView_ErrorWriteParameterWithReason, ex.Message));
			}
			finally
			{
				APEnvironment.DataManager.SharedDisconnect(_connectObject);
			}
		}

		/// <summary>
		/// Lists the parameters changed since this drive was last read; the EEPROM is written only
		/// when the list is empty or confirmed with OK.
		/// </summary>
		internal void WriteEEPROM()
		{
			if (!APEnvironment.DataManager.Online || _axis == null || UploadInProgress)
				return;
			using (EEPROMCheckDialog dialog = new EEPROMCheckDialog(_values, s_valuesAtRead.ContainsKey(_axis.SerialNumber ?? string.Empty) ? s_valuesAtRead : null, this))
			{
				if (dialog.Haschangedparameter && dialog.ShowDialog(APEnvironment.FrameForm) != DialogResult.OK)
				{
					// Cancel disposes the dialog while it is shown; Mono then leaves the other
					// windows disabled, so they are enabled again here.
					foreach (Form form in Application.OpenForms)
					{
						form.Enabled = false;
						form.Enabled = true;
					}
					return;
				}
			}
			try
			{
				APEnvironment.DataManager.SharedConnect(_connectObject);
				APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(APEnvironment.DataManager.OnlineDevice, _axis,
					new IExecuteCommand[] { DataManager.WriteEEPROMCommand(_axis.DriveType) }, null, null));
			}
			catch (Exception ex)
			{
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
			ParameterTreeTableNode node = _parametersTable.SelectedNode == null ? null : _parametersTable.GetModelNode(_parametersTable.SelectedNode) as ParameterTreeTableNode;
			if (node == null || !node.IsEditable(ParametersTreeTableModel.COLUMNIDX_VALUE))
				return;
			using (BinHexDialog dialog = new BinHexDialog(node.Parameter, RawValueOf(node.Parameter)))
			{
				if (dialog.ShowDialog(APEnvironment.FrameForm) != DialogResult.OK)
					return;
				WriteParameterRawValue(node.Parameter, dialog.Value);
			}
			_parametersModel.RaiseChanged(node);
		}

		internal long RawValueOf(DriveParameter parameter)
		{
			object value;
			return _values.TryGetValue(KeyOf(parameter), out value) && value is DriveParameterValue ? ((DriveParameterValue)value).Value : parameter.DefaultValue;
		}

		internal void SaveValues(string path)
		{
			DriveValuesFile file = new DriveValuesFile { Series = APEnvironment.DataManager.ActiveSeries, Model = _axis == null ? null : _axis.ModelNumber };
			foreach (DriveParameter parameter in ParameterData.Parameters)
				file.Entries.Add(new DriveValuesFile.Entry { Key = KeyOf(parameter), Value = RawValueOf(parameter).ToString(CultureInfo.InvariantCulture) });
			try
			{
				file.Save(path);
			}
			catch (Exception ex)
			{
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ParameterView_ErrorFileWithReason, ex.Message));
			}
		}

		/// <summary>The file's values of this series' parameters replace the shown ones.</summary>
		internal void LoadValues(string path)
		{
			if (UploadInProgress)
				return;
			try
			{
				DriveValuesFile file = DriveValuesFile.Load(path);
				_values.Clear();
				foreach (DriveValuesFile.Entry entry in file.Entries)
				{
					DriveParameter parameter = ParameterData.Parameters.Find(x => KeyOf(x) == entry.Key);
					if (parameter != null)
						_values[entry.Key] = new DriveParameterValue(parameter.Assortment, parameter.No, long.Parse(entry.Value, CultureInfo.InvariantCulture));
				}
				ValuesSelection = ValuesSelection.FromFile;
			}
			catch (Exception ex)
			{
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ParameterView_ErrorFileWithReason, ex.Message));
			}
			_parametersModel.UpdateNodes();
		}

		private void SetControlStates()
		{
			_btnRead.Enabled = _btnEEPROM.Enabled = APEnvironment.DataManager.Online && !UploadInProgress;
			_btnBinHex.Enabled = !UploadInProgress;
		}

		#endregion

		#region IView Member

		public string Caption
		{
			get { return Resources.ParameterView_Name; }
		}

		public Control Control
		{
			get { return this; }
		}

		public Control[] Panes
		{
			get { return null; }
		}

		public string Description
		{
			get { return Resources.ParameterView_Desc; }
		}

		public Icon SmallIcon
		{
			get { return Resources.ParameterView; }
		}

		public Icon LargeIcon
		{
			get { return SmallIcon; }
		}

		public DockingPosition DefaultDockingPosition
		{
			get { return DockingPosition.Center; }
		}

		public DockingPosition PossibleDockingPositions
		{
			get { return DockingPosition.Any; }
		}

		public bool CanExecuteStandardCommand(Guid commandGuid)
		{
			return false;
		}

		public void ExecuteStandardCommand(Guid commandGuid)
		{
		}

		#endregion

		#region IPrintableObject Member

		public bool AllowSelection()
		{
			return false;
		}

		/// <summary>All parameters of the series: a header row, then class, no, name and value (with unit) as shown.</summary>
		public IPrintPainter CreatePrintPainter(bool bSelectionOnly)
		{
			LList<LList<string>> rows = new LList<LList<string>>();
			rows.Add(new LList<string> { Resources.ParameterView_ColumnNameClass, Resources.ParameterView_ColumnNameNumber, Resources.ParameterView_ColumnNameName, Resources.ParameterView_ColumnNameValue });
			foreach (DriveParameter parameter in ParameterData.Parameters)
			{
				ParameterTreeTableNode node = new ParameterTreeTableNode(_parametersModel, parameter);
				rows.Add(new LList<string> { (string)node.GetValue(ParametersTreeTableModel.COLUMNIDX_CLASS), (string)node.GetValue(ParametersTreeTableModel.COLUMNIDX_NO), parameter.Name,
					(node.GetValue(ParametersTreeTableModel.COLUMNIDX_VALUE) + " " + node.GetValue(ParametersTreeTableModel.COLUMNIDX_UNIT)).Trim() });
			}
			return new ParameterViewPrintPainter(rows, Font);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && UploadInProgress)
				APEnvironment.DataManager.SharedDisconnect(_connectObject);
			base.Dispose(disposing);
		}
	}
}
