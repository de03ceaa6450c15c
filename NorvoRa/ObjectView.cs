/*
 * Supplies the parts of an object-list view of drive objects: a factory that creates ObjectView
 * and gives its name and icons from resources, a message category, a print painter, and two
 * tree-table models with their node types. The subtheme model builds a recursive tree of
 * subthemes, while the objects model builds a flat list with one row per drive object, except that
 * objects of type VS share one row per index and subindex. Object rows compute every cell on
 * demand from the owning view's Values dictionary, keyed by "Assortment No", and from its
 * DisplayFormat. Edits are range-checked, passed to the view's WriteObjectValue and then announced
 * with a change event. Both models wrap UnderlyingModel, and their callers refill them with
 * ClearRootNodes followed by AddRootNodes.
 */
namespace NorvoRa
{
	using _3S.CoDeSys.Controls;
	using _3S.CoDeSys.Core;
	using _3S.CoDeSys.Core.Components;
	using _3S.CoDeSys.Core.Commands;
	using _3S.CoDeSys.Core.Messages;
	using _3S.CoDeSys.Core.Objects;
	using _3S.CoDeSys.Core.Views;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using _3S.CoDeSys.Utilities;
	using VirtualDiskSystem;
    using _3S.CoDeSys.Engine;
    using _3S.CoDeSys.DeviceObject;
    using _3S.CoDeSys.Controls.Controls;
    using _3S.CoDeSys.ObjectsWin;
    using NorvoRa.Properties;

    #region ObjectViewFactory

    /// <summary>
    /// The view factory for the <see cref="ObjectView">ObjectView</see>.
    /// </summary>
    [TypeGuid("{81E469F1-9C9D-440D-91DA-1E10C161AE8D}")]
	public class ObjectViewFactory : IViewFactory
	{
		#region IViewFactory Members

		/// <summary>
		/// The guid messages of the name and description are found in.
		/// </summary>
		public static Guid Guid
		{
			// Reads the TypeGuid attribute placed on this class by reflection. Index [0] depends
			// on that attribute staying on the class; without it the array is empty and the getter
			// throws.
			get { return ((TypeGuidAttribute)typeof(ObjectViewFactory).GetCustomAttributes(typeof(TypeGuidAttribute), false)[0]).Guid; }
		}

		/// <summary>
		/// Returns the name of the view. This name is used when creating a view.
		/// </summary>
		/// <returns>The name of the view</returns>
		public string Name
		{
			get { return NorvoRa.Properties.Resources.ObjectView_Name; }
		}

		/// <summary>
		/// Returns the description of the view.
		/// </summary>
		/// <returns>Description of the view</returns>
		public string Description
		{
			get { return NorvoRa.Properties.Resources.ObjectView_Desc; }
		}

		/// <summary>
		/// The small icon of the view.
		/// </summary>
		public Icon SmallIcon
		{
			get { return NorvoRa.Properties.Resources.ObjectView; }
		}

		/// <summary>
		/// The large icon of the view.
		/// </summary>
		public Icon LargeIcon
		{
			// The large icon reuses the small one, so both sizes show the same image.
			get { return SmallIcon; }
		}


		/// <summary>
		/// Creates and returns a new object view.
		/// </summary>
		public IView Create()
		{
			// Each call builds a new ObjectView; the factory itself keeps no state between calls.
			return new ObjectView();
		}
		#endregion
	}

	/// <summary>
	/// Message category for the <see cref="ObjectView">object view</see>.
	/// Has no icon.
	/// </summary>
	[TypeGuid("{DAADC9CE-4BA3-4A0D-A9BE-61EF6A00DCEF}")]
	public class ObjectViewMessageCategory : IMessageCategory
	{
		/// <summary>
		/// The class has no fields, so this single shared instance serves every message filed under
		/// this category.
		/// </summary>
		internal static readonly IMessageCategory Singleton = new ObjectViewMessageCategory();

		#region IMessageCategory Members

		public Icon Icon
		{
			get { return null; }
		}

		public string Text
		{
			// Reuses the view's name resource, so messages in this category carry the same label
			// as the view.
			get { return NorvoRa.Properties.Resources.ObjectView_Name; }
		}
		#endregion
	}
    #endregion

    #region ObjectViewPrintPainter

    /// <summary>
    /// Overall print painter for object view.
    /// </summary>
	internal class ObjectViewPrintPainter : AbstractPrintPainter
	{
		/// <summary>
		/// Creates new instance of the <see cref="ObjectViewPrintPainter"/> class with specified parameters.
		/// </summary>
		/// <param name="lstObjects">List of object lists.</param>
		/// <param name="editorFont">Font of editor.</param>
		internal ObjectViewPrintPainter(LList<LList<string>> lstObjects, Font editorFont)
		{
			// Parts are printed in the order they are added here: first a header, then the object
			// table.
			_allPartsToPrint = new LList<AbstractPartPrintPainter>();

			#region Paint header
			// Online, the header shows the active axis's model and serial numbers, or empty
			// strings when there is no active axis. Offline, it shows only the first
			// space-separated word of AmpKind, so "ABC 230V" prints as "ABC".
			if (APEnvironment.DataManager.Online)
			{
				if (APEnvironment.DataManager.ActiveAxis != null)
					_allPartsToPrint.Add(new OnlineHeaderPrintPainter(APEnvironment.DataManager.ActiveAxis?.ModelNumber, APEnvironment.DataManager.ActiveAxis?.SerialNumber, editorFont));
				else
					_allPartsToPrint.Add(new OnlineHeaderPrintPainter(string.Empty, string.Empty, editorFont));
			}
			else
				_allPartsToPrint.Add(new OfflineHeaderPrintPainter(APEnvironment.DataManager.AmpKind.Split(' ')[0], editorFont));
			#endregion

			#region Paint object list table in a body.
			// One entry per table column in each list. The widths add up to 100 percent
			// (15+15+55+15), giving the third column most of the page. Headers are centred, while
			// cells in that column are left-aligned (Near) and cells in the last column are
			// right-aligned (Far).
			LList<byte> columnPercentWidths = new LList<byte>() { 15, 15, 55, 15 };
			LList<StringAlignment> headersTextAlignment = new LList<StringAlignment>() { StringAlignment.Center, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center };
			LList<StringAlignment> cellsTextAlignment = new LList<StringAlignment>() { StringAlignment.Center, StringAlignment.Center, StringAlignment.Near, StringAlignment.Far };
			_allPartsToPrint.Add(new TablePrintPainter(NorvoRa.Properties.Resources.ObjectView_PrintTitleObjectList, columnPercentWidths, headersTextAlignment, cellsTextAlignment, lstObjects, editorFont));
			#endregion
			// Printing starts at the header. Both branches above add a header, so the list always
			// has at least one part at index 0.
			_printNext = _allPartsToPrint[0];
		}
	}
    #endregion

    #region ObjectSubthemesTreeTableModel

    /// <summary>
    /// Tree model for subthemes, with a single column that has an empty header and shows each
    /// subtheme's name.
    /// </summary>
    internal class ObjectSubthemesTreeTableModel : AbstractTreeTableModel
	{
		internal ObjectSubthemesTreeTableModel() : base()
		{
			UnderlyingModel.AddColumn(string.Empty, HorizontalAlignment.Left,
				LabelTreeTableViewRenderer.NormalString, TextBoxTreeTableViewEditor.TextBox, false);
		}

		internal void ClearRootNodes()
		{
			UnderlyingModel.ClearRootNodes();
		}

		/// <summary>
		/// A null list leaves the model unchanged. Each subtheme becomes a root node whose whole
		/// subtree is built before the node is added.
		/// </summary>
		internal void AddRootNodes(LList<DriveObjectSubtheme> subthemes)
		{
			if (subthemes == null)
				return;

			foreach (DriveObjectSubtheme subtheme in subthemes)
			{
				ObjectSubthemeTreeTableNode node = new ObjectSubthemeTreeTableNode(subtheme);
				node.RefillChildren();
				UnderlyingModel.AddRootNode(node);
			}
		}
	}
	#endregion

	#region ObjectSubthemeTreeTableNode

	/// <summary>
	/// Node for one subtheme. Its children are built eagerly by RefillChildren, and each child
	/// keeps a link to its parent.
	/// </summary>
	internal class ObjectSubthemeTreeTableNode : ITreeTableNode
	{
		ITreeTableNode _parent = null;
		LList<ITreeTableNode> _children = new LList<ITreeTableNode>();
		private DriveObjectSubtheme _subtheme;

		/// <summary>
		/// Constructor for root nodes, which have no parent.
		/// </summary>
		internal ObjectSubthemeTreeTableNode(DriveObjectSubtheme subtheme)
		{
			_parent = null;
			_subtheme = subtheme;
		}

		internal ObjectSubthemeTreeTableNode(ITreeTableNode parent, DriveObjectSubtheme subtheme)
		{
			_parent = parent;
			_subtheme = subtheme;
		}

		public bool HasChildren
		{
			get { return _children.Count > 0; }
		}

		public int ChildCount
		{
			get { return _children.Count; }
		}

		public ITreeTableNode Parent
		{
			get { return _parent; }
		}

		internal DriveObjectSubtheme Subtheme
		{
			get { return _subtheme; }
		}

		public object GetValue(int nColumnIndex)
		{
			// Only column 0 exists; any other index throws, and IsEditable does the same.
			if (nColumnIndex == 0)
			{
                return _subtheme.Name;
			}
			else
				throw new InvalidOperationException("Invalid Index.");
		}

		public void SetValue(int nColumnIndex, object value)
		{
			throw new InvalidOperationException("This node is read-only.");
		}

		public ITreeTableNode GetChild(int nIndex)
		{
			// An index at or beyond the child count returns null instead of throwing.
			if (nIndex < _children.Count)
				return _children[nIndex];
			return null;
		}

		public int GetIndex(ITreeTableNode node)
		{
			// Returns -1 for every node, and SwapChildren does nothing, so the tree keeps the
			// order in which it was built.
			return -1;
		}

		public void SwapChildren(int nIndex1, int nIndex2)
		{
		}

		public bool IsEditable(int nColumnIndex)
		{
			if (nColumnIndex == 0)
				return false;
			else
				throw new InvalidOperationException("Invalid Index.");
		}

		/// <summary>
		/// Builds the subtree depth-first, creating each child and filling its own children before
		/// appending it. It appends to _children without clearing, so each node is filled once,
		/// right after it is constructed, as AddRootNodes does.
		/// </summary>
		internal void RefillChildren()
		{
			foreach (DriveObjectSubtheme child in _subtheme.Subthemes)
			{
				ObjectSubthemeTreeTableNode childNode = new ObjectSubthemeTreeTableNode(this, child);
				childNode.RefillChildren();
				_children.Add(childNode);
			}
		}
	}
	#endregion

	#region ObjectsTreeTableModel

	/// <summary>
	/// Flat model for drive objects with nine columns. It also maps each column to a print or draw
	/// alignment.
	/// </summary>
	internal class ObjectsTreeTableModel : AbstractTreeTableModel, ITreeTableModelWithCustomAlignment
	{
		/// <summary>
		/// These indices must match the order of the AddColumn calls in the constructor; the nodes'
		/// GetValue and IsEditable test against them.
		/// </summary>
		internal static readonly int COLUMNIDX_MAININDEX = 0;
		internal static readonly int COLUMNIDX_SUBINDEX = 1;
		internal static readonly int COLUMNIDX_NAME = 2;
		internal static readonly int COLUMNIDX_DATATYPE = 3;
		internal static readonly int COLUMNIDX_ATTRIBUTES = 4;
		internal static readonly int COLUMNIDX_MINVALUE = 5;
		internal static readonly int COLUMNIDX_MAXVALUE = 6;
		internal static readonly int COLUMNIDX_VALUE = 7;
		internal static readonly int COLUMNIDX_UNIT = 8;

		private ObjectView _view;

		internal ObjectsTreeTableModel(ObjectView view, bool online) : base()
		{
			_view = view;
			UnderlyingModel.AddColumn(NorvoRa.Properties.Resources.ObjectView_ColumnNameMainIndex, HorizontalAlignment.Left,
				CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
			UnderlyingModel.AddColumn(NorvoRa.Properties.Resources.ObjectView_ColumnNameSubIndex, HorizontalAlignment.Left,
				CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
			UnderlyingModel.AddColumn(NorvoRa.Properties.Resources.ObjectView_ColumnNameName, HorizontalAlignment.Left,
				CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
			UnderlyingModel.AddColumn(NorvoRa.Properties.Resources.ObjectView_ColumnNameDataType, HorizontalAlignment.Left,
				CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
			UnderlyingModel.AddColumn(NorvoRa.Properties.Resources.ObjectView_ColumnNameAttributes, HorizontalAlignment.Left,
				CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
			UnderlyingModel.AddColumn(NorvoRa.Properties.Resources.ObjectView_ColumnNameMin, HorizontalAlignment.Left,
				CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
			UnderlyingModel.AddColumn(NorvoRa.Properties.Resources.ObjectView_ColumnNameMax, HorizontalAlignment.Left,
				CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
			// The value column is the only one passed true and given the custom prompt editor.
			// After all columns are added, the constructor hands that editor the view, and the
			// cast it uses relies on this column keeping that editor.
			UnderlyingModel.AddColumn(NorvoRa.Properties.Resources.ObjectView_ColumnNameValue, HorizontalAlignment.Left,
				CustomLabelTreeTableViewRenderer.CustomLabel, CustomObjectGenericCellTreeTableViewEditor.Prompt, true);
			UnderlyingModel.AddColumn(NorvoRa.Properties.Resources.ObjectView_ColumnNameUnit, HorizontalAlignment.Left,
				CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
			((CustomObjectGenericCellTreeTableViewEditor)UnderlyingModel.GetColumn(COLUMNIDX_VALUE).Editor).ObjectView = view;
		}

		internal ObjectView View
		{
			get { return _view; }
		}

		#region ITreeTableModelWithCustomAlignment Members

		/// <summary>
		/// Index, subindex, min, max and value columns align Far (right); text columns align Near.
		/// An index outside the nine known columns falls back to the column's own
		/// HorizontalAlignment: Center maps to Center, Right to Far, and anything else to Near.
		/// </summary>
		public StringAlignment GetHorizontalAlignment(int columnIndex)
		{
			if (columnIndex == COLUMNIDX_MAININDEX)
				return StringAlignment.Far;
			else if (columnIndex == COLUMNIDX_SUBINDEX)
				return StringAlignment.Far;
			else if (columnIndex == COLUMNIDX_NAME)
				return StringAlignment.Near;
			else if (columnIndex == COLUMNIDX_DATATYPE)
				return StringAlignment.Near;
			else if (columnIndex == COLUMNIDX_ATTRIBUTES)
				return StringAlignment.Near;
			else if (columnIndex == COLUMNIDX_MINVALUE)
				return StringAlignment.Far;
			else if (columnIndex == COLUMNIDX_MAXVALUE)
				return StringAlignment.Far;
			else if (columnIndex == COLUMNIDX_VALUE)
				return StringAlignment.Far;
			else if (columnIndex == COLUMNIDX_UNIT)
				return StringAlignment.Near;
			else
			{
				HorizontalAlignment alignment = GetColumnAlignment(columnIndex);
				if (alignment == HorizontalAlignment.Center)
					return StringAlignment.Center;
				else if (alignment == HorizontalAlignment.Right)
					return StringAlignment.Far;
				else
					return StringAlignment.Near;
			}
		}

		#endregion

		internal void ClearRootNodes()
		{
			UnderlyingModel.ClearRootNodes();
		}

		/// <summary>
		/// Keeps only the first VS object for each index and subindex pair, because the VS row's
		/// value cell joins all parts sharing that pair. For example, two VS objects at index 8192,
		/// subindex 1 give one row. Objects of other types are always added, but their key is
		/// recorded too, so a later VS object at the same pair gets no row.
		/// </summary>
		internal void AddRootNodes(LList<DriveObject> driveObjects)
		{
			if (driveObjects == null)
				return;
			LList<string> vsObject = new LList<string>();
			foreach (DriveObject driveObject in driveObjects)
			{
				// The key uses the decimal index and subindex; it is unrelated to the "Assortment
				// No" key used for Values.
				string idxstr =  string.Format("{0} {1}", driveObject.Index, driveObject.Subindex); 
				if (driveObject.DataType != DriveObjectDataType.VS || (driveObject.DataType == DriveObjectDataType.VS && !vsObject.Contains(idxstr)))
				{
					ObjectTreeTableNode node = new ObjectTreeTableNode(this, driveObject);
					UnderlyingModel.AddRootNode(node);
					vsObject.Add(idxstr);
				}
			}
		}

        /// <summary>
        /// Raises one change event per root row so each row's cells are read again, for example
        /// after Values or DisplayFormat change.
        /// </summary>
        internal void UpdateNodes()
        {
	        for (int ii = 0; ii < UnderlyingModel.Sentinel.ChildCount; ++ii)
            {
                ObjectTreeTableNode node = UnderlyingModel.Sentinel.GetChild(ii) as ObjectTreeTableNode;
				RaiseChanged(node);
            }
        }

        internal void RaiseChanged(ITreeTableNode node)
		{
			TreeTableModelEventArgs e = new TreeTableModelEventArgs(null, 0, node);
			RaiseChanged(e);
		}
    }
	#endregion

	#region ObjectTreeTableNode

	/// <summary>
	/// Leaf row for one drive object. It has no children and stores no cell text; each cell is
	/// built from the object and the view on every GetValue call.
	/// </summary>
	internal class ObjectTreeTableNode : ITreeTableNode
	{
		private ObjectsTreeTableModel _model;
		private DriveObject _driveObject;

		internal ObjectTreeTableNode(ObjectsTreeTableModel model, DriveObject driveObject)
		{
			_model = model;
			_driveObject = driveObject;
		}

		public bool HasChildren
		{
			get { return false; }
		}

		public int ChildCount
		{
			get { return 0; }
		}

		public ITreeTableNode Parent
		{
			get { return null; }
		}

		internal DriveObject DriveObject
		{
			get { return _driveObject; }
		}

		public object GetValue(int nColumnIndex)
		{
			if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_MAININDEX)
			{
				// Index as four hex digits and subindex as two, each with an "h" suffix: index
				// 24640 becomes "6040h" and subindex 1 becomes "01h".
				return string.Format("{0:X4}h", _driveObject.Index);
			}
			else if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_SUBINDEX)
			{
				return string.Format("{0:X2}h", _driveObject.Subindex);
			}
			else if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_NAME)
			{
				return _driveObject.Name;
			}
			else if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_DATATYPE)
			{
				return _driveObject.DataType;
			}
			else if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_ATTRIBUTES)
			{
				// Bit value 256 in Attributes marks the object read-only. IsEditable and SetValue
				// use the same test.
				return (_driveObject.Attributes & 256) == 0 ? "RW" : "RO";
			}
			else if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_MINVALUE)
			{
				// Min and max are shown in decimal only when the view is in Dec; both Hex and Bin
				// show them in hex.
				if (_driveObject.MinValue == null)
					return string.Empty;
				else
					return GetFormatedValue(_driveObject.MinValue, _driveObject.DataType, (_model.View.DisplayFormat == DisplayFormat.Dec ? DisplayFormat.Dec : DisplayFormat.Hex));
			}
			else if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_MAXVALUE)
			{
				if (_driveObject.MaxValue == null)
					return string.Empty;
				else
					return GetFormatedValue(_driveObject.MaxValue, _driveObject.DataType, (_model.View.DisplayFormat == DisplayFormat.Dec ? DisplayFormat.Dec : DisplayFormat.Hex));
			}
			else if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_VALUE)
			{
                // The starting text for the seven integer and BOOL types is a formatted zero (U16
                // in Hex gives "0000h"); for other types it is empty. The text is replaced below
                // when Values has an entry or an upload is pending.
                string value = _driveObject.DataType == DriveObjectDataType.BOOL ||
                               _driveObject.DataType == DriveObjectDataType.U8 ||
                               _driveObject.DataType == DriveObjectDataType.U16 ||
                               _driveObject.DataType == DriveObjectDataType.U32 ||
                               _driveObject.DataType == DriveObjectDataType.I8 ||
                               _driveObject.DataType == DriveObjectDataType.I16 ||
                               _driveObject.DataType == DriveObjectDataType.I32 ? GetFormatedValue(0, _driveObject.DataType, _model.View.DisplayFormat) : string.Empty;
				// Values is keyed by assortment and number, not by index and subindex.
				string key = string.Format("{0} {1}", _driveObject.Assortment, _driveObject.No);

				if (_model.View.Values.ContainsKey(key))
				{
					// An entry is either a read DriveObjectValue, a string holding error text
					// (shown in angle brackets), or anything else, which shows as "???".
					if (_model.View.Values[key] is DriveObjectValue)
					{
						if (_driveObject.DataType == DriveObjectDataType.VS)
						{
                            // For a VS row, every object with the same index and subindex is
                            // collected and sorted by No. Each part's raw, unformatted value is
                            // then appended in that order. Parts with no entry in Values add
                            // nothing, and value starts empty because VS is not among the seven
                            // types above.
                            LList<DriveObject> objs = _model.View.ObjectData.Objects.FindAll(x => x.Index == _driveObject.Index && x.Subindex == _driveObject.Subindex);
                            objs.Sort(delegate(DriveObject x, DriveObject y) {  return x.No.CompareTo(y.No); });

                            objs.ForEach(driveObject =>
                            {
                                string strkey = string.Format("{0} {1}", driveObject.Assortment, driveObject.No);
                                // A part whose read failed shows its error text, as a whole object does.
                                if (_model.View.Values.ContainsKey(strkey))
                                    value += _model.View.Values[strkey] is DriveObjectValue ? ((DriveObjectValue)_model.View.Values[strkey]).Value : string.Format("<{0}>", _model.View.Values[strkey]);
                            });
                        }
						else
						{
                            // Unlike VS parts, other types are formatted in the view's current
                            // format. Text that does not parse as a long is shown unchanged.
                            value = GetFormatedValue(((DriveObjectValue)_model.View.Values[key]).Value, _driveObject.DataType, _model.View.DisplayFormat);
						}
					}
					else if (_model.View.Values[key] is string)
						value = string.Format("<{0}>", _model.View.Values[key]);
					else
						value = "???";
				}
				else if (_model.View.ValuesSelection == ValuesSelection.FromDrive)
					value = string.Format("<{0}>", NorvoRa.Properties.Resources.PleaseWaitUploadInProgress);
				// With no entry in Values and an upload from the drive selected, value holds a
				// wait message in angle brackets. A null result, which the string overload of
				// GetFormatedValue returns for null input, becomes an empty string.
				return value != null ?value : string.Empty;
			}
			else if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_UNIT)
			{
				return _driveObject.Units;
			}
			else
				return string.Empty;

		}

		/// <summary>
		/// Only the value column of a read-write object is editable, and only while no upload is in
		/// progress.
		/// </summary>
		public bool IsEditable(int nColumnIndex)
		{
			if (!_model.View.UploadInProgress && nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_VALUE && (_driveObject.Attributes & 256) == 0)
				return true;
			else
				return false;
		}

		public void SetValue(int nColumnIndex, object value)
		{

            // Editing any other column or a read-only object throws. During an upload the edit is
            // dropped silently.
            if (nColumnIndex == ObjectsTreeTableModel.COLUMNIDX_VALUE && (_driveObject.Attributes & 256) == 0)
			{
				if (_model.View.UploadInProgress)
					return;
                string svalue = null;
				if (value is string)
				{
                    svalue = (string)value;
                    // Non-numeric text makes Convert.ToInt64 throw before anything is written. For
                    // example, with Min 0 and Max 100, "150" raises the out-of-range editor
                    // exception. A null bound fails both lifted comparisons, so it never rejects a
                    // value.
                    long lvalue = Convert.ToInt64(svalue);
                    if (lvalue < _driveObject.MinValue || lvalue > _driveObject.MaxValue)
						throw new WelvarexEditorException(string.Format(NorvoRa.Properties.Resources.Range32Cell_OutOfRangeExceptionMessage, lvalue, _driveObject.MinValue, _driveObject.MaxValue));
					// Online with a device, a cached DriveObjectValue gets the new text first, so
					// the next GetValue shows the written value.
					if (APEnvironment.DataManager.Online && APEnvironment.DataManager.OnlineDevice != null)
					{
						string key = string.Format("{0} {1}", _driveObject.Assortment, _driveObject.No);
						// An entry whose read failed holds its error text; the write below replaces it.
						if (_model.View.Values.ContainsKey(key) && _model.View.Values[key] is DriveObjectValue)
						{
							((DriveObjectValue)_model.View.Values[key]).Value = svalue;
						}
					}
				}
				// A value that is not a string reaches the write as null. If the write sets
				// HasSpecificError, the flag is cleared and no change event is raised; otherwise
				// the row is announced as changed.
				_model.View.WriteObjectValue(_driveObject, svalue);
				if (_model.View.HasSpecificError)
				{
					_model.View.HasSpecificError = false;
				}
				else
					_model.RaiseChanged(this);
			}
			else
				throw new InvalidOperationException("This node is read-only.");
		}

		public ITreeTableNode GetChild(int nIndex)
		{
			return null;
		}

		public int GetIndex(ITreeTableNode node)
		{
			return -1;
		}

		public void SwapChildren(int nIndex1, int nIndex2)
		{
		}

		/// <summary>
		/// Parses decimal text as a long and formats it. Text that fails to parse, such as empty or
		/// hex text, is returned as it is.
		/// </summary>
		internal static string GetFormatedValue(string value, DriveObjectDataType dataType, DisplayFormat displayFormat)
		{
            long longValue;
            if (long.TryParse(value, out longValue))
                return GetFormatedValue(longValue, dataType, displayFormat);
            return value;
        }

		/// <summary>
		/// A null value yields an empty string. Bin and Hex depend on the data type, and Dec or any
		/// other format gives plain decimal.
		/// </summary>
		internal static string GetFormatedValue(long? value, DriveObjectDataType dataType, DisplayFormat displayFormat)
		{
            string resultStr;
            if (value == null)
                resultStr = string.Empty;
            else
		    {
                // Each type's value is cast to its width and padded with zeros. U8 5 gives
                // "00000101b"; I8 -1 is cast to byte 255 and gives "11111111b", and I16 -1 gives
                // sixteen ones. BOOL just gets a "b" appended, and other types fall through to
                // decimal.
                if (displayFormat == DisplayFormat.Bin)
                {
                    switch (dataType)
                    {
                        case DriveObjectDataType.BOOL:
                            resultStr = value.ToString() + "b";
                            break;
                        case DriveObjectDataType.U8:
                            resultStr = Convert.ToString((byte)value, 2).PadLeft(8, '0') + "b";
                            break;
                        case DriveObjectDataType.U16:
                            resultStr = Convert.ToString((ushort)value, 2).PadLeft(16, '0') + "b";
                            break;
                        case DriveObjectDataType.U32:
                        case DriveObjectDataType.OS:
                            resultStr = Convert.ToString((uint)value, 2).PadLeft(32, '0') + "b";
                            break;
                        case DriveObjectDataType.I8:
                            resultStr = Convert.ToString((byte)value, 2).PadLeft(8, '0') + "b";
                            break;
                        case DriveObjectDataType.I16:
                            resultStr = Convert.ToString((short)value, 2).PadLeft(16, '0') + "b";
                            break;
                        case DriveObjectDataType.I32:
                            resultStr = Convert.ToString((int)value, 2).PadLeft(32, '0') + "b";
                            break;
                        default:
                            resultStr = value.ToString();
                            break;
                    }
                }
                else if (displayFormat == DisplayFormat.Hex)
                {
                    // Signed types are cast to their width first, so negative values print as
                    // two's complement: I8 -1 gives "FFh" and I16 -1 gives "FFFFh". Unsigned types
                    // format the long directly, where X2, X4 and X8 set the minimum digit count,
                    // so U8 10 gives "0Ah".
                    switch (dataType)
                    {
                        case DriveObjectDataType.BOOL:
                            resultStr = value.ToString() + "h";
                            break;
                        case DriveObjectDataType.U8:
                            resultStr = string.Format("{0:X2}h", value);
                            break;
                        case DriveObjectDataType.U16:
                            resultStr = string.Format("{0:X4}h", value);
                            break;
                        case DriveObjectDataType.U32:
                        case DriveObjectDataType.OS:
                            resultStr = string.Format("{0:X8}h", value);
                            break;
                        case DriveObjectDataType.I8:
                            resultStr = string.Format("{0:X2}h", (sbyte)value);
                            break;
                        case DriveObjectDataType.I16:
                            resultStr = string.Format("{0:X4}h", (short)value);
                            break;
                        case DriveObjectDataType.I32:
                            resultStr = string.Format("{0:X8}h", (int)value);
                            break;
                        default:
                            resultStr = value.ToString();
                            break;
                    }
                }
                else
                    resultStr = value.ToString();
            }
            return resultStr;
		}
	}
    #endregion
}
