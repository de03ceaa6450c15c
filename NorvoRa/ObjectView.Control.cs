using System;
using System.Collections;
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
	public class ObjectView : AbstractDriveValuesView
	{
		/// <summary>
		/// The values of each drive at its last read, keyed by serial number, then by "class no":
		/// the EEPROM check lists what differs from them.
		/// </summary>
		private static readonly LDictionary<string, LDictionary<string, object>> s_valuesAtRead = new LDictionary<string, LDictionary<string, object>>();

		private DisplayFormat _displayFormat = DisplayFormat.Hex;

		private ObjectSubthemesTreeTableModel _subthemesModel = new ObjectSubthemesTreeTableModel();
		private ObjectsTreeTableModel _objectsModel;
		private ToolStripComboBox _cbFormat = new ToolStripComboBox();

		public ObjectView()
		{
			Name = "ObjectView";
			ObjectData = APEnvironment.DataManager.GetObjectData() ?? new ObjectData(new LList<DriveObjectTheme>(), new LList<DriveObject>(), new LList<Tuple<string, string>>());
			_objectsModel = new ObjectsTreeTableModel(this, APEnvironment.DataManager.Online);
			BuildView(_subthemesModel, _objectsModel, 180, Resources.ObjectView_FileFilter, ObjectData.Themes.ConvertAll(x => x.Name), ObjectData.ExcelErrors, "ErrorReadObjects");
		}

		protected override void AddItemsBeforeRead(ToolStrip toolStrip)
		{
			toolStrip.Items.Add(new ToolStripLabel(Resources.ObjectView_DisplayFormat));
			toolStrip.Items.Add(_cbFormat);
			_cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
			_cbFormat.Items.AddRange(new object[] { DisplayFormat.Hex, DisplayFormat.Dec, DisplayFormat.Bin });
			_cbFormat.SelectedItem = _displayFormat;
			_cbFormat.SelectedIndexChanged += delegate { DisplayFormat = (DisplayFormat)_cbFormat.SelectedItem; };
		}

		protected override void SetColumnWidths()
		{
			int[] widths = { 60, 45, 200, 70, 50, 90, 90, 120, 60 };
			for (int i = 0; i < widths.Length; i++)
				_itemsTable.Columns2[i].Width = widths[i];
		}

		protected override void ShowDefaultValues()
		{
			SetDefaultValues();
		}

		#region Properties

		internal ObjectData ObjectData { get; private set; }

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

		/// <summary>Set when the drive refused the value last written; the node clears it.</summary>
		internal bool HasSpecificError { get; set; }

		internal ObjectsTreeTableModel ObjectsModel
		{
			get { return _objectsModel; }
		}

		#endregion

		#region Subthemes

		protected override void FillSubthemes()
		{
			_subthemesModel.ClearRootNodes();
			DriveObjectTheme theme = ObjectData.Themes.Find(x => x.Name == (string)_cbTheme.SelectedItem);
			if (theme != null)
				_subthemesModel.AddRootNodes(theme.Subthemes);
			ShowSubtheme(theme == null || theme.Subthemes.Count == 0 ? null : theme.Subthemes[0]);
		}

		protected override void ShowSelectedSubtheme()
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
			Values.Clear();
			LDictionary<string, string> defaults = DataManager.ObjectDefaults(ObjectData);
			foreach (DriveObject driveObject in ObjectData.Objects)
				if (defaults.ContainsKey(KeyOf(driveObject)))
					Values[KeyOf(driveObject)] = ValueOf(driveObject, defaults[KeyOf(driveObject)]);
			ValuesSelection = ValuesSelection.Default;
			_objectsModel.UpdateNodes();
		}

		protected override LDictionary<string, LDictionary<string, object>> ValuesAtRead
		{
			get { return s_valuesAtRead; }
		}

		protected override IList Items
		{
			get { return ObjectData.Objects; }
		}

		protected override string KeyOfItem(object item)
		{
			return KeyOf((DriveObject)item);
		}

		protected override IExecuteCommand ReadCommand(object item)
		{
			return DataManager.ReadObjectCommand((DriveObject)item);
		}

		protected override object ValueOfReply(object item, byte[] reply)
		{
			DriveObject driveObject = (DriveObject)item;
			return ValueOf(driveObject, DataManager.ObjectValueOf(driveObject.DataType, reply, PartOf(driveObject)));
		}

		/// <summary>The values read, each object value made anew.</summary>
		protected override LDictionary<string, object> ValuesAtReadOf(LDictionary<string, object> values)
		{
			LDictionary<string, object> atRead = new LDictionary<string, object>();
			foreach (var pair in values)
				atRead[pair.Key] = pair.Value is DriveObjectValue ? ValueOf(ObjectData.Objects.Find(x => KeyOf(x) == pair.Key), ((DriveObjectValue)pair.Value).Value) : pair.Value;
			return atRead;
		}

		protected override string FileValueOf(object item)
		{
			object value;
			return Values.TryGetValue(KeyOf((DriveObject)item), out value) && value is DriveObjectValue ? ((DriveObjectValue)value).Value : null;
		}

		protected override object ValueOfFileEntry(object item, string value)
		{
			return ValueOf((DriveObject)item, value);
		}

		protected override string WriteErrorFormat
		{
			get { return Resources.ObjectView_ErrorWriteObjectWithReason; }
		}

		protected override void UpdateNodes()
		{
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
				Values[KeyOf(driveObject)] = ValueOf(driveObject, value);
				return;
			}
			try
			{
				APEnvironment.DataManager.SharedConnect(_connectObject);
				var replies = Execute(DataManager.WriteObjectCommand(driveObject, value), DataManager.ReadObjectCommand(driveObject));
				SetDriveValue(KeyOf(driveObject), ValueOf(driveObject, DataManager.ObjectValueOf(driveObject.DataType, replies[1].Reply, 0)));
			}
			catch (Exception ex)
			{
				HasSpecificError = true;
				APEnvironment.Engine.MessageService.Error(string.Format(Resources.ObjectView_ErrorWriteObjectWithReason, ex.Message));
				try
				{
					SetDriveValue(KeyOf(driveObject), ValueOf(driveObject, DataManager.ObjectValueOf(driveObject.DataType, Execute(DataManager.ReadObjectCommand(driveObject))[0].Reply, 0)));
				}
				catch (Exception readEx)
				{
					Values[KeyOf(driveObject)] = readEx.Message;
				}
				_objectsModel.UpdateNodes();
			}
			finally
			{
				APEnvironment.DataManager.SharedDisconnect(_connectObject);
			}
		}

		#endregion

		#region IView Member

		public override string Caption
		{
			get { return Resources.ObjectView_Name; }
		}

		public override string Description
		{
			get { return Resources.ObjectView_Desc; }
		}

		public override Icon SmallIcon
		{
			get { return Resources.ObjectView; }
		}

		#endregion

		#region IPrintableObject Member

		/// <summary>All objects of the series (a visible string once): a header row, then index, subindex, name and value (with unit) as shown.</summary>
		public override IPrintPainter CreatePrintPainter(bool bSelectionOnly)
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
	}
}
