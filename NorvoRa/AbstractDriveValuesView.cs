using System;
using System.Collections;
using System.Collections.Generic;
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
	/// What the parameter and object views share: a theme choice, a subtheme tree and a table of the
	/// drive's values keyed "class no", read from the drive in batches, checked before the EEPROM is
	/// written, saved to and loaded from a file. The items, their commands and how a value shows are
	/// the subclass's.
	/// </summary>
	public abstract class AbstractDriveValuesView : UserControl, IView, IPrintableObject
	{
		private readonly LDictionary<string, object> _values = new LDictionary<string, object>();
		private LDictionary<string, object> _driveValues = new LDictionary<string, object>();
		protected readonly object _connectObject = new object();
		private ValuesSelection _valuesSelection;
		private protected Axis _axis;
		private int _uploadIndex;

		protected TreeTableView _subthemesTree = new TreeTableView();
		protected TreeTableView _itemsTable = new TreeTableView();
		protected ToolStripComboBox _cbTheme = new ToolStripComboBox();
		private ToolStripButton _btnRead, _btnEEPROM;

		protected AbstractDriveValuesView()
		{
			_axis = APEnvironment.DataManager.ActiveAxis;
		}

		/// <summary>
		/// Builds the toolbar (theme, the subclass's items, read, EEPROM, its further items, open,
		/// save, print), the subtheme tree and the table, lists the themes, reports the definition
		/// files' errors and shows the drive's values online, the defaults offline.
		/// </summary>
		protected void BuildView(ITreeTableModel subthemesModel, ITreeTableModel itemsModel, int subthemesWidth, string fileFilter, IEnumerable<string> themeNames, LList<string> excelErrors, string errorMessageKey)
		{
			bool online = APEnvironment.DataManager.Online;
			ToolStrip toolStrip = new ToolStrip();
			toolStrip.Items.Add(new ToolStripLabel(Resources.ParameterView_Theme));
			toolStrip.Items.Add(_cbTheme);
			_cbTheme.DropDownStyle = ComboBoxStyle.DropDownList;
			AddItemsBeforeRead(toolStrip);
			_btnRead = AddButton(toolStrip, Resources.ParameterView_BtnRead, delegate { ReadFromDrive(); });
			_btnEEPROM = AddButton(toolStrip, Resources.ParameterView_BtnWriteEEPROM, delegate { WriteEEPROM(); });
			AddItemsAfterEEPROM(toolStrip);
			AddButton(toolStrip, Resources.ParameterView_BtnOpen, delegate { string path = DriveValuesFile.AskPath(false, fileFilter); if (path != null) LoadValues(path); });
			AddButton(toolStrip, Resources.ParameterView_BtnSave, delegate { string path = DriveValuesFile.AskPath(true, fileFilter); if (path != null) SaveValues(path); });
			AddButton(toolStrip, Resources.ParameterView_BtnPrint, delegate { Helper.Print(this); });
			_btnRead.Enabled = _btnEEPROM.Enabled = online;

			_subthemesTree.Dock = DockStyle.Left;
			_subthemesTree.Width = subthemesWidth;
			_itemsTable.Dock = DockStyle.Fill;
			_subthemesTree.Model = subthemesModel;
			_subthemesTree.Columns2[0].Width = subthemesWidth;
			_subthemesTree.Click += delegate { ShowSelectedSubtheme(); };
			_itemsTable.Model = itemsModel;
			SetColumnWidths();
			Controls.Add(_itemsTable);
			Controls.Add(new Splitter { Dock = DockStyle.Left });
			Controls.Add(_subthemesTree);
			Controls.Add(toolStrip);

			foreach (string name in themeNames)
				_cbTheme.Items.Add(name);
			_cbTheme.SelectedIndexChanged += delegate { FillSubthemes(); };
			if (_cbTheme.Items.Count > 0)
				_cbTheme.SelectedIndex = 0;

			if (excelErrors.Count > 0)
				((IMessageService5)APEnvironment.Engine.MessageService).ErrorWithDetails(Resources.ErrorReadDescriptionFiles, new EventHandler(Helper.OnDetailsClickHandler), new DetailsEventArgs(excelErrors), errorMessageKey);

			if (online)
				ReadFromDrive();
			else
				ShowDefaultValues();
		}

		protected static ToolStripButton AddButton(ToolStrip toolStrip, string text, EventHandler click)
		{
			ToolStripButton button = new ToolStripButton(text, null, click) { DisplayStyle = ToolStripItemDisplayStyle.Text };
			toolStrip.Items.Add(button);
			return button;
		}

		#region Per view

		/// <summary>Toolbar items between the theme and the read button.</summary>
		protected virtual void AddItemsBeforeRead(ToolStrip toolStrip)
		{
		}

		/// <summary>Toolbar items between the EEPROM and the open button.</summary>
		protected virtual void AddItemsAfterEEPROM(ToolStrip toolStrip)
		{
		}

		protected abstract void SetColumnWidths();

		protected abstract void FillSubthemes();

		/// <summary>The table shows the subtheme selected in the tree.</summary>
		protected abstract void ShowSelectedSubtheme();

		/// <summary>Offline: what the table shows first.</summary>
		protected abstract void ShowDefaultValues();

		/// <summary>The values of each drive at its last read, keyed by serial number: one dictionary a view type.</summary>
		protected abstract LDictionary<string, LDictionary<string, object>> ValuesAtRead { get; }

		/// <summary>Every item of the series, in reading order.</summary>
		protected abstract IList Items { get; }

		protected abstract string KeyOfItem(object item);

		protected abstract IExecuteCommand ReadCommand(object item);

		/// <summary>The value to keep for the item from its read reply.</summary>
		protected abstract object ValueOfReply(object item, byte[] reply);

		/// <summary>The values as kept at the end of a read, for the EEPROM check.</summary>
		protected virtual LDictionary<string, object> ValuesAtReadOf(LDictionary<string, object> values)
		{
			return new LDictionary<string, object>(values);
		}

		/// <summary>The item's value as the file keeps it; null leaves the item out.</summary>
		protected abstract string FileValueOf(object item);

		/// <summary>The value to keep for the item from its text in the file.</summary>
		protected abstract object ValueOfFileEntry(object item, string value);

		/// <summary>The format of the message when a write fails.</summary>
		protected abstract string WriteErrorFormat { get; }

		protected abstract void UpdateNodes();

		#endregion

		#region Properties

		/// <summary>Keyed "class no": the item's value, or a status text (an error) to show instead.</summary>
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

		internal bool UploadInProgress { get; private set; }

		#endregion

		#region Values

		/// <summary>
		/// Online: reads every item of the axis, MAX_EXECUTECOMMANDS in one call; the rows show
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
			UpdateNodes();
			APEnvironment.DataManager.SharedConnect(_connectObject);
			ReadNextItems();
		}

		private void ReadNextItems()
		{
			LList<object> batch = new LList<object>();
			for (int i = _uploadIndex; i < Math.Min(_uploadIndex + DataManager.MAX_EXECUTECOMMANDS, Items.Count); i++)
				batch.Add(Items[i]);
			if (batch.Count == 0)
			{
				UploadCompleted();
				return;
			}
			IExecuteCommand[] commands = batch.ConvertAll(ReadCommand).ToArray();
			try
			{
				APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(APEnvironment.DataManager.OnlineDevice, _axis, commands, OnItemsRead, batch);
			}
			catch (Exception ex)
			{
				batch.ForEach(o => _values[KeyOfItem(o)] = ex.Message);
				UploadCompleted();
			}
		}

		private void OnItemsRead(IAsyncResult result)
		{
			LList<object> batch = (LList<object>)result.AsyncState;
			try
			{
				var replies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(result);
				for (int i = 0; i < batch.Count; i++)
					_values[KeyOfItem(batch[i])] = ValueOfReply(batch[i], replies[i].Reply);
			}
			catch (Exception ex)
			{
				batch.ForEach(o => _values[KeyOfItem(o)] = ex.Message);
			}
			if (IsDisposed)
				return;
			_uploadIndex += batch.Count;
			UpdateNodes();
			ReadNextItems();
		}

		private void UploadCompleted()
		{
			UploadInProgress = false;
			ValuesAtRead[_axis.SerialNumber ?? string.Empty] = ValuesAtReadOf(_values);
			_driveValues = ValuesAtReadOf(_values);
			APEnvironment.DataManager.SharedDisconnect(_connectObject);
			SetControlStates();
			UpdateNodes();
		}

		/// <summary>The commands in one call to the active axis; the replies in their order.</summary>
		protected IList<IExecuteCommandReply> Execute(params IExecuteCommand[] commands)
		{
			return APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(APEnvironment.DataManager.OnlineDevice, _axis, commands, null, null));
		}

		/// <summary>Online: the value that the drive holds after a write, shown and kept as the drive's.</summary>
		protected void SetDriveValue(string key, object value)
		{
			_values[key] = _driveValues[key] = value;
		}

		/// <summary>
		/// Lists the items that the drive's values (the values read, with the writes since) changed
		/// since this drive was last read, whatever the view shows; the EEPROM is written only when
		/// the list is empty or confirmed with OK.
		/// </summary>
		internal void WriteEEPROM()
		{
			if (!APEnvironment.DataManager.Online || _axis == null || UploadInProgress)
				return;
			using (EEPROMCheckDialog dialog = new EEPROMCheckDialog(_driveValues, ValuesAtRead.ContainsKey(_axis.SerialNumber ?? string.Empty) ? ValuesAtRead : null, this))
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
				APEnvironment.Engine.MessageService.Error(string.Format(WriteErrorFormat, ex.Message));
			}
			finally
			{
				APEnvironment.DataManager.SharedDisconnect(_connectObject);
			}
		}

		internal void SaveValues(string path)
		{
			DriveValuesFile file = new DriveValuesFile { Series = APEnvironment.DataManager.ActiveSeries, Model = _axis == null ? null : _axis.ModelNumber };
			foreach (object item in Items)
			{
				string value = FileValueOf(item);
				if (value != null)
					file.Entries.Add(new DriveValuesFile.Entry { Key = KeyOfItem(item), Value = value });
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

		/// <summary>The file's values of this series' items replace the shown ones.</summary>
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
					object item = null;
					foreach (object x in Items)
						if (KeyOfItem(x) == entry.Key)
						{
							item = x;
							break;
						}
					if (item != null)
						_values[entry.Key] = ValueOfFileEntry(item, entry.Value);
				}
				ValuesSelection = ValuesSelection.FromFile;
			}
			catch (Exception ex)
			{
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ParameterView_ErrorFileWithReason, ex.Message));
			}
			UpdateNodes();
		}

		protected virtual void SetControlStates()
		{
			_btnRead.Enabled = _btnEEPROM.Enabled = APEnvironment.DataManager.Online && !UploadInProgress;
		}

		#endregion

		#region IView Member

		public abstract string Caption { get; }

		public Control Control
		{
			get { return this; }
		}

		public Control[] Panes
		{
			get { return null; }
		}

		public abstract string Description { get; }

		public abstract Icon SmallIcon { get; }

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

		public abstract IPrintPainter CreatePrintPainter(bool bSelectionOnly);

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && UploadInProgress)
				APEnvironment.DataManager.SharedDisconnect(_connectObject);
			base.Dispose(disposing);
		}
	}
}
