using System;
using System.Drawing;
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
	/// Shows the objects of the active EtherCAT axis grouped by theme and subtheme, with their
	/// values: read by SDO online, the definitions' defaults offline, or loaded from a file. A value
	/// edited in the table is written to the drive and read back.
	/// </summary>
	public class ObjectView : UserControl, IView, IPrintableObject
	{
		/// <summary>
		/// The values of each drive at its last read, keyed by serial number, then by "class no":
		/// the EEPROM check lists what differs from them.
		/// </summary>
		private static readonly LDictionary<string, LDictionary<string, object>> s_valuesAtRead = new LDictionary<string, LDictionary<string, object>>();

		private readonly LDictionary<string, object> _values = new LDictionary<string, object>();
		private readonly object _connectObject = new object();
		private ValuesSelection _valuesSelection;
		private DisplayFormat _displayFormat = DisplayFormat.Hex;
		private Axis _axis;
		private int _uploadIndex;

		private ObjectSubthemesTreeTableModel _subthemesModel = new ObjectSubthemesTreeTableModel();
		private ObjectsTreeTableModel _objectsModel;
		private TreeTableView _subthemesTree = new TreeTableView();
		private TreeTableView _objectsTable = new TreeTableView();
		private ToolStripComboBox _cbTheme = new ToolStripComboBox();
		private ToolStripComboBox _cbFormat = new ToolStripComboBox();
		private ToolStripButton _btnRead, _btnEEPROM;

		public ObjectView()
		{
			Name = "ObjectView";
			_axis = APEnvironment.DataManager.ActiveAxis;
			bool online = APEnvironment.DataManager.Online;
			ObjectData = APEnvironment.DataManager.GetObjectData() ?? new ObjectData(new LList<DriveObjectTheme>(), new LList<DriveObject>(), new LList<Tuple<string, string>>());
			_objectsModel = new ObjectsTreeTableModel(this, online);

			ToolStrip toolStrip = new ToolStrip();
			toolStrip.Items.Add(new ToolStripLabel(Resources.ParameterView_Theme));
			toolStrip.Items.Add(_cbTheme);
			_cbTheme.DropDownStyle = ComboBoxStyle.DropDownList;
			toolStrip.Items.Add(new ToolStripLabel(Resources.ObjectView_DisplayFormat));
			toolStrip.Items.Add(_cbFormat);
			_cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			_cbFormat.Items.AddRange(new object[] { DisplayFormat.Hex, DisplayFormat.Dec, DisplayFormat.Bin });
			_cbFormat.SelectedItem = _displayFormat;
			_cbFormat.SelectedIndexChanged += delegate { DisplayFormat = (DisplayFormat)_cbFormat.SelectedItem; };
			_btnRead = AddButton(toolStrip, Resources.ParameterView_BtnRead, delegate { ReadFromDrive(); });
			_btnEEPROM = AddButton(toolStrip, Resources.ParameterView_BtnWriteEEPROM, delegate { WriteEEPROM(); });
			AddButton(toolStrip, Resources.ParameterView_BtnOpen, delegate { string path = DriveValuesFile.AskPath(false, Resources.ObjectView_FileFilter); if (path != null) LoadValues(path); });
			AddButton(toolStrip, Resources.ParameterView_BtnSave, delegate { string path = DriveValuesFile.AskPath(true, Resources.ObjectView_FileFilter); if (path != null) SaveValues(path); });
			AddButton(toolStrip, Resources.ParameterView_BtnPrint, delegate { Helper.Print(this); });
			_btnRead.Enabled = _btnEEPROM.Enabled = online;

			_subthemesTree.Dock = DockStyle.Left;
			_subthemesTree.Width = 180;
			_objectsTable.Dock = DockStyle.Fill;
			_subthemesTree.Model = _subthemesModel;
			_subthemesTree.Columns2[0].Width = 180;
			_subthemesTree.Click += delegate { ShowSubtheme(); };
			_objectsTable.Model = _objectsModel;
			int[] widths = { 60, 45, 200, 70, 50, 90, 90, 120, 60 };
			for (int i = 0; i < widths.Length; i++)
				_objectsTable.Columns2[i].Width = widths[i];
			Controls.Add(_objectsTable);
			Controls.Add(new Splitter { Dock = DockStyle.Left });
			Controls.Add(_subthemesTree);
			Controls.Add(toolStrip);

			foreach (DriveObjectTheme theme in ObjectData.Themes)
				_cbTheme.Items.Add(theme.Name);
			_cbTheme.SelectedIndexChanged += delegate { FillSubthemes(); };
			if (_cbTheme.Items.Count > 0)
				_cbTheme.SelectedIndex = 0;

			if (ObjectData.ExcelErrors.Count > 0)
				((IMessageService5)APEnvironment.Engine.MessageService).ErrorWithDetails(Resources.ErrorReadDescriptionFiles, new EventHandler(Helper.OnDetailsClickHandler), new DetailsEventArgs(ObjectData.ExcelErrors), "ErrorReadObjects");

			if (online)
				ReadFromDrive();
			else
				SetDefaultValues();
		}

		private static ToolStripButton AddButton(ToolStrip toolStrip, string text, EventHandler click)
		{
			ToolStripButton button = new ToolStripButton(text, null, click) { DisplayStyle = ToolStripItemDisplayStyle.Text };
			toolStrip.Items.Add(button);
			return button;
		}

		#region Properties

		internal ObjectData ObjectData { get; private set; }

		/// <summary>Keyed "class no": a DriveObjectValue, or a status text (an error) to show instead.</summary>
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

		/// <summary>How values, min and max show: hexadecimal, decimal or binary.</summary>
		internal DisplayFormat DisplayFormat
		{
			get { return _displayFormat; }
			set
			{
				_displayFormat = value;
				if (!Equals(_cbFormat.SelectedItem, value))
					_cbFormat.SelectedItem = value;
				_objectsModel.UpdateNodes();
			}
		}

		internal bool UploadInProgress { get; private set; }

		/// <summary>Set when the drive refused the value last written; the node clears it.</summary>
		internal bool HasSpecificError { get; set; }

		internal ObjectsTreeTableModel ObjectsModel
		{
			get { return _objectsModel; }
		}

		#endregion

		#region Subthemes

		private void FillSubthemes()
		{
			_subthemesModel.ClearRootNodes();
			DriveObjectTheme theme = ObjectData.Themes.Find(x => x.Name == (string)_cbTheme.SelectedItem);
			if (theme != null)
				_subthemesModel.AddRootNodes(theme.Subthemes);
			ShowSubtheme(theme == null || theme.Subthemes.Count == 0 ? null : theme.Subthemes[0]);
		}

		private void ShowSubtheme()
		{
			if (_subthemesTree.SelectedNode != null)
				ShowSubtheme(((ObjectSubthemeTreeTableNode)_subthemesTree.GetModelNode(_subthemesTree.SelectedNode)).Subtheme);
		}

		/// <summary>The table lists the subtheme's objects in the subtheme's order.</summary>
		internal void ShowSubtheme(DriveObjectSubtheme subtheme)
		{
			LList<DriveObject> objects = new LList<DriveObject>();
			if (subtheme != null)
				foreach (Tuple<byte, byte> id in subtheme.Objects)
				{
					DriveObject driveObject = ObjectData.Objects.Find(x => x.Assortment == id.Item1 && x.No == id.Item2);
					if (driveObject != null)
						objects.Add(driveObject);
				}
			_objectsModel.ClearRootNodes();
			_objectsModel.AddRootNodes(objects);
		}

		#endregion

		#region Values

		internal static string KeyOf(DriveObject driveObject)
		{
			return string.Format("{0} {1}", driveObject.Assortment, driveObject.No);
		}

		private static DriveObjectValue ValueOf(DriveObject driveObject, string value)
		{
			return new DriveObjectValue(driveObject.Index, driveObject.Subindex, driveObject.Name, value, driveObject.Assortment, driveObject.No);
		}

		/// <summary>The place of a visible-string entry among the entries of its index, by number.</summary>
		private int PartOf(DriveObject driveObject)
		{
			return ObjectData.Objects.FindAll(x => x.Index == driveObject.Index && x.Subindex == driveObject.Subindex && x.No < driveObject.No).Count;
		}

		private void SetDefaultValues()
		{
			_values.Clear();
			LDictionary<string, string> defaults = DataManager.ObjectDefaults(ObjectData);
			foreach (DriveObject driveObject in ObjectData.Objects)
				if (defaults.ContainsKey(KeyOf(driveObject)))
					_values[KeyOf(driveObject)] = ValueOf(driveObject, defaults[KeyOf(driveObject)]);
			ValuesSelection = ValuesSelection.Default;
			_objectsModel.UpdateNodes();
		}

		/// <summary>
		/// Online: reads every object of the axis by SDO, MAX_EXECUTECOMMANDS in one call; the rows
		/// show the waiting text until their value arrives.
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
			_objectsModel.UpdateNodes();
			APEnvironment.DataManager.SharedConnect(_connectObject);
			ReadNextObjects();
		}

		private void ReadNextObjects()
		{
			LList<DriveObject> batch = new LList<DriveObject>();
			batch.AddRange(ObjectData.Objects.GetRange(_uploadIndex, Math.Min(DataManager.MAX_EXECUTECOMMANDS, ObjectData.Objects.Count - _uploadIndex)));
			if (batch.Count == 0)
			{
				UploadCompleted();
				return;
			}
			IExecuteCommand[] commands = batch.ConvertAll(DataManager.ReadObjectCommand).ToArray();
			try
			{
				APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(APEnvironment.DataManager.OnlineDevice, _axis, commands, OnObjectsRead, batch);
			}
			catch (Exception ex)
			{
				batch.ForEach(o => _values[KeyOf(o)] = ex.Message);
				UploadCompleted();
			}
		}

		private void OnObjectsRead(IAsyncResult result)
		{
			LList<DriveObject> batch = (LList<DriveObject>)result.AsyncState;
			try
			{
				var replies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(result);
				for (int i = 0; i < batch.Count; i++)
					_values[KeyOf(batch[i])] = ValueOf(batch[i], DataManager.ObjectValueOf(batch[i].DataType, replies[i].Reply, PartOf(batch[i])));
			}
			catch (Exception ex)
			{
				batch.ForEach(o => _values[KeyOf(o)] = ex.Message);
			}
			if (IsDisposed)
				return;
			_uploadIndex += batch.Count;
			_objectsModel.UpdateNodes();
			ReadNextObjects();
		}

		private void UploadCompleted()
		{
			UploadInProgress = false;
			LDictionary<string, object> atRead = new LDictionary<string, object>();
			foreach (var pair in _values)
				atRead[pair.Key] = pair.Value is DriveObjectValue ? ValueOf(ObjectData.Objects.Find(x => KeyOf(x) == pair.Key), ((DriveObjectValue)pair.Value).Value) : pair.Value;
			s_valuesAtRead[_axis.SerialNumber ?? string.Empty] = atRead;
			APEnvironment.DataManager.SharedDisconnect(_connectObject);
			SetControlStates();
			_objectsModel.UpdateNodes();
		}

		/// <summary>
		/// Writes the value (a decimal text) by SDO and shows the value read back. A value the drive
		/// refuses sets HasSpecificError, shows the drive's message and the drive's value again.
		/// Offline the value is kept in the view.
		/// </summary>
		internal void WriteObjectValue(DriveObject driveObject, string value)
		{
			if (!APEnvironment.DataManager.Online)
			{
				_values[KeyOf(driveObject)] = ValueOf(driveObject, value);
				return;
			}
			try
			{
				APEnvironment.DataManager.SharedConnect(_connectObject);
				var replies = Execute(DataManager.WriteObjectCommand(driveObject, value), DataManager.ReadObjectCommand(driveObject));
				_values[KeyOf(driveObject)] = ValueOf(driveObject, DataManager.ObjectValueOf(driveObject.DataType, replies[1].Reply, 0));
			}
			catch (Exception ex)
			{
				HasSpecificError = true;
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ObjectView_ErrorWriteObjectWithReason, ex.Message));
				try
				{
					_values[KeyOf(driveObject)] = ValueOf(driveObject, DataManager.ObjectValueOf(driveObject.DataType, Execute(DataManager.ReadObjectCommand(driveObject))[0].Reply, 0));
				}
				catch (Exception readEx)
				{
					_values[KeyOf(driveObject)] = readEx.Message;
				}
				_objectsModel.UpdateNodes();
			}
			finally
			{
				APEnvironment.DataManager.SharedDisconnect(_connectObject);
			}
		}

		private System.Collections.Generic.IList<IExecuteCommandReply> Execute(params IExecuteCommand[] commands)
		{
			return APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(APEnvironment.DataManager.OnlineDevice, _axis, commands, null, null));
		}

		/// <summary>
		/// Lists the objects changed since this drive was last read (those kept in the EEPROM); the
		/// objects are stored only when the list is empty or confirmed with OK.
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
				Execute(DataManager.WriteEEPROMCommand(_axis.DriveType));
			}
			catch (Exception ex)
			{
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ObjectView_ErrorWriteObjectWithReason, ex.Message));
			}
			finally
			{
				APEnvironment.DataManager.SharedDisconnect(_connectObject);
			}
		}

		internal void SaveValues(string path)
		{
			DriveValuesFile file = new DriveValuesFile { Series = APEnvironment.DataManager.ActiveSeries, Model = _axis == null ? null : _axis.ModelNumber };
			foreach (DriveObject driveObject in ObjectData.Objects)
			{
				object value;
				if (_values.TryGetValue(KeyOf(driveObject), out value) && value is DriveObjectValue)
					file.Entries.Add(new DriveValuesFile.Entry { Key = KeyOf(driveObject), Value = ((DriveObjectValue)value).Value });
			}
			try
			{
				file.Save(path);
			}
			catch (Exception ex)
			{
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ParameterView_ErrorFileWithReason, ex.Message));
			}
		}

		/// <summary>The file's values of this series' objects replace the shown ones.</summary>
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
					DriveObject driveObject = ObjectData.Objects.Find(x => KeyOf(x) == entry.Key);
					if (driveObject != null)
						_values[entry.Key] = ValueOf(driveObject, entry.Value);
				}
				ValuesSelection = ValuesSelection.FromFile;
			}
			catch (Exception ex)
			{
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ParameterView_ErrorFileWithReason, ex.Message));
			}
			_objectsModel.UpdateNodes();
		}

		private void SetControlStates()
		{
			_btnRead.Enabled = _btnEEPROM.Enabled = APEnvironment.DataManager.Online && !UploadInProgress;
		}

		#endregion

		#region IView Member

		public string Caption
		{
			get { return Resources.ObjectView_Name; }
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
			get { return Resources.ObjectView_Desc; }
		}

		public Icon SmallIcon
		{
			get { return Resources.ObjectView; }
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

		/// <summary>All objects of the series (a visible string once): a header row, then index, subindex, name and value (with unit) as shown.</summary>
		public IPrintPainter CreatePrintPainter(bool bSelectionOnly)
		{
			LList<LList<string>> rows = new LList<LList<string>>();
			rows.Add(new LList<string> { Resources.ObjectView_ColumnNameMainIndex, Resources.ObjectView_ColumnNameSubIndex, Resources.ObjectView_ColumnNameName, Resources.ObjectView_ColumnNameValue });
			foreach (DriveObject driveObject in ObjectData.Objects)
			{
				if (driveObject.DataType == DriveObjectDataType.VS && PartOf(driveObject) > 0)
					continue;
				ObjectTreeTableNode node = new ObjectTreeTableNode(_objectsModel, driveObject);
				rows.Add(new LList<string> { (string)node.GetValue(ObjectsTreeTableModel.COLUMNIDX_MAININDEX), (string)node.GetValue(ObjectsTreeTableModel.COLUMNIDX_SUBINDEX), driveObject.Name,
					(node.GetValue(ObjectsTreeTableModel.COLUMNIDX_VALUE) + " " + driveObject.Units).Trim() });
			}
			return new ObjectViewPrintPainter(rows, Font);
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
