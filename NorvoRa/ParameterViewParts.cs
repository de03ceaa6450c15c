/*
 * Plugs a drive-parameter editor view into the CoDeSys view framework and supplies the parts it
 * uses to show and print parameters. A factory creates ParameterView instances, a message category
 * labels messages with the view's name, and a print painter stacks a header part and a four-column
 * table part for output. Two tree-table models back the view: one holds the subtheme hierarchy,
 * the other lists parameters as flat root rows. The parameter nodes read shared state from the
 * owning ParameterView: its value map, display mode, value source and upload flag. Edits to the
 * value column go through ParameterView.WriteParameterValue, and the model is then told to redraw
 * the row.
 */
using _3S.CoDeSys.Controls;
using _3S.CoDeSys.Controls.Controls;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Application;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Engine;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Objects.FileFormat;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Core.Win32;
using _3S.CoDeSys.Engine;
using _3S.CoDeSys.Engine.Online;
using _3S.CoDeSys.Objects;
using _3S.CoDeSys.Printing;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.Utilities.Gui;
using _3S.CoDeSys.Utilities.PrintAndPreview;
using NorvoRa.Properties;
using System;
using System.Drawing;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;

#region EditorTemplate
namespace NorvoRa
{
    /// <summary>
    /// The TypeGuid attribute identifies the factory to the framework, and the static Guid property
    /// reads that same attribute back by reflection, so the GUID is written only once.
    /// </summary>
    [TypeGuid("{57BB7A1B-553B-4B5A-AEC4-D8C1133EA382}")]
    public class ParameterViewFactory : IViewFactory
    {
        public static Guid Guid
        {
            get
            {
                // Element 0 of the attribute array is taken directly, so removing the TypeGuid
                // attribute would make this getter throw instead of returning a default.
                return ((TypeGuidAttribute)typeof(ParameterViewFactory).GetCustomAttributes(typeof(TypeGuidAttribute), false)[0]).Guid;
            }
        }



        #region IViewFactory メンバ

        /// <summary>
        /// The view's display name, its description and its icon all come from the resource file.
        /// </summary>
        public string Name
        {
            get
            {
                return Resources.ParameterView_Name;
            }
        }
        public string Description
        {
            get
            {
                return Resources.ParameterView_Desc;
            }
        }

        public Icon SmallIcon
        {
            get
            {
                return Resources.ParameterView;
            }
        }

        /// <summary>
        /// The large icon is the same object as the small one; no separate size is provided.
        /// </summary>
        public Icon LargeIcon
        {
            get { return SmallIcon; }
        }

        /// <summary>
        /// ビューをつくる。
        /// </summary>
        /// <returns></returns>
        public IView Create()
        {
            // Every call builds a new view, so no instance is cached or shared between callers.
            return new ParameterView();
        }
        #endregion
    }

    /// <summary>
    /// Message category for this view, identified by its own TypeGuid; its text reuses the
    /// view-name resource.
    /// </summary>
    [TypeGuid("{595EBF74-8CA7-4772-9657-50CB10C1105D}")]
    public class ParameterViewMessageCategory : IMessageCategory
    {
        /// <summary>
        /// Shared instance, so callers can refer to the category without creating new objects.
        /// </summary>
        internal static readonly IMessageCategory Singleton = new ParameterViewMessageCategory();

        #region IMessageCategory メンバ

        public Icon Icon
        {
            // The category has no icon of its own.
            get { return null; }
        }

        public string Text
        {
            get
            {
                return Resources.ParameterView_Name;
            }
        }
        #endregion
    }

    /// <summary>
    /// Print painter that lays out the parameter list as a sequence of part painters: a header part
    /// first, then a table part.
    /// </summary>
    class ParameterViewPrintPainter :
        AbstractPrintPainter
    {
        /// <summary>
        /// lstParameters is handed unchanged to the table part; editorFont is used by every part.
        /// </summary>
        internal ParameterViewPrintPainter(LList<LList<string>> lstParameters, Font editorFont)
        {
            _allPartsToPrint = new LList<AbstractPartPrintPainter>();
            // Online, the header shows the active axis's model and serial number, or two empty
            // strings when no axis is active. Offline, it shows AmpKind up to its first space; for
            // example "ABC 100" gives "ABC", and text with no space is used whole.
            if (APEnvironment.DataManager.Online)
            {
                if (APEnvironment.DataManager.ActiveAxis != null)
                    _allPartsToPrint.Add(new OnlineHeaderPrintPainter(
                        APEnvironment.DataManager.ActiveAxis.ModelNumber,
                        APEnvironment.DataManager.ActiveAxis.SerialNumber,
                        editorFont));
                else
                    _allPartsToPrint.Add(new OnlineHeaderPrintPainter(string.Empty, string.Empty, editorFont));
            }
            else
                _allPartsToPrint.Add(new OfflineHeaderPrintPainter(
                    APEnvironment.DataManager.AmpKind.Split(new char[] { ' ' })[0],
                    editorFont));
            // The table has four columns. The four widths add up to 100, and each of the two
            // alignment lists has one entry per column. In the second list the third column is
            // near-aligned and the fourth far-aligned.
            _allPartsToPrint.Add(new TablePrintPainter(Resources.ParameterView_PrintTitleParameterList,
                new LList<byte>() { 10, 10, 65, 15 },
                new LList<StringAlignment>() { StringAlignment.Center, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center },
                new LList<StringAlignment>() { StringAlignment.Center, StringAlignment.Center, StringAlignment.Near, StringAlignment.Far },
                lstParameters, editorFont));
            // _printNext starts at the header, the first entry of the parts list, so printing
            // begins with it.
            _printNext = _allPartsToPrint[0];
        }
    }

    /// <summary>
    /// Single-column, read-only model that shows the subtheme hierarchy as a tree.
    /// </summary>
    class ParameterSubthemesTreeTableModel :
        AbstractTreeTableModel
    {
        internal ParameterSubthemesTreeTableModel()
        {
            // One untitled text column. Its final argument is false, as it is for every non-value
            // column of the parameter model.
            UnderlyingModel.AddColumn(String.Empty, HorizontalAlignment.Left,
                LabelTreeTableViewRenderer.NormalString, TextBoxTreeTableViewEditor.TextBox, false);
        }

        internal void ClearRootNodes()
        {
            UnderlyingModel.ClearRootNodes();
        }
        /// <summary>
        /// A null subtheme is ignored. The node's whole subtree is built before the node is added,
        /// so the model always receives a complete branch.
        /// </summary>
        internal void AddRootNode(DriveParameterSubtheme subtheme)
        {
            if (subtheme == null)
                return;
            ParameterSubthemeTreeTableNode node
                = new ParameterSubthemeTreeTableNode(subtheme);
            node.RefillChildren();
            UnderlyingModel.AddRootNode(node);
        }
    }

    /// <summary>
    /// Tree node that wraps one subtheme. Its children are built once by RefillChildren and are not
    /// refreshed afterwards.
    /// </summary>
    class ParameterSubthemeTreeTableNode :
        ITreeTableNode
    {
        /// <summary>
        /// Null for root nodes; set to the parent node for children.
        /// </summary>
        private ITreeTableNode _parent;
        private DriveParameterSubtheme _subtheme;
        /// <summary>
        /// Filled only by RefillChildren.
        /// </summary>
        private LList<ITreeTableNode> _children
            = new LList<ITreeTableNode>();

        /// <summary>
        /// Constructor for a root node, which has no parent.
        /// </summary>
        internal ParameterSubthemeTreeTableNode(DriveParameterSubtheme subtheme)
        {
            _parent = null;
            _subtheme = subtheme;
        }

        /// <summary>
        /// Constructor for a child node, used by RefillChildren.
        /// </summary>
        internal ParameterSubthemeTreeTableNode(ITreeTableNode parent, DriveParameterSubtheme subtheme)
        {
            _parent = parent;
            _subtheme = subtheme;
        }

        public int ChildCount
        {
            get
            {
                return _children.Count;
            }
        }

        public bool HasChildren
        {
            get
            {
                return _children.Count > 0;
            }
        }

        public ITreeTableNode Parent
        {
            get
            {
                return _parent;
            }
        }

        internal DriveParameterSubtheme Subtheme
        {
            get
            {
                return _subtheme;
            }
        }
        /// <summary>
        /// An index at or past the end returns null rather than throwing. A negative index goes
        /// straight to the list indexer.
        /// </summary>
        public ITreeTableNode GetChild(int nIndex)
        {
            if (nIndex < _children.Count)
                return _children[nIndex];
            return null;
        }

        /// <summary>
        /// Returns -1 for any node; the children list is not searched.
        /// </summary>
        public int GetIndex(ITreeTableNode node)
        {
            return -1;
        }

        /// <summary>
        /// Only column 0 exists and returns the subtheme name; any other index throws.
        /// </summary>
        public object GetValue(int nColumnIndex)
        {
            if (nColumnIndex == 0)
                return _subtheme.Name;
            else
                throw new InvalidOperationException("Invalid Index .");
        }

        /// <summary>
        /// Nodes are never editable, which matches SetValue always throwing.
        /// </summary>
        public bool IsEditable(int nColumnIndex)
        {
            return false;
        }

        public void SetValue(int nColumnIndex, object value)
        {
            throw new InvalidOperationException("This node is read-only.");
        }

        /// <summary>
        /// Empty body, so the child order set by RefillChildren stays fixed.
        /// </summary>
        public void SwapChildren(int nIndex1, int nIndex2)
        {
        }

        /// <summary>
        /// Builds the subtree depth-first by recursing into each nested subtheme. New children are
        /// appended to the existing list, so it is called once per node, right after construction,
        /// as AddRootNode does.
        /// </summary>
        internal void RefillChildren()
        {
            foreach (DriveParameterSubtheme subtheme in _subtheme.Subthemes)
            {
                ParameterSubthemeTreeTableNode node
                    = new ParameterSubthemeTreeTableNode(this, subtheme);
                node.RefillChildren();
                _children.Add(node);
            }
        }

    }

    /// <summary>
    /// Six-column model with one flat row per drive parameter. The columns are class, number, name,
    /// range, value and unit.
    /// </summary>
    class ParametersTreeTableModel :
        AbstractTreeTableModel, ITreeTableModelWithCustomAlignment
    {
        /// <summary>
        /// These indexes must match the order of the AddColumn calls in the constructor, because
        /// nodes and alignment look columns up by them.
        /// </summary>
        internal static readonly int COLUMNIDX_CLASS = 0;
        internal static readonly int COLUMNIDX_NO = 1;
        internal static readonly int COLUMNIDX_NAME = 2;
        internal static readonly int COLUMNIDX_RANGE = 3;
        internal static readonly int COLUMNIDX_VALUE = 4;
        internal static readonly int COLUMNIDX_UNIT = 5;

        /// <summary>
        /// Back reference that gives each node access to the view's values, display mode and upload
        /// state.
        /// </summary>
        private ParameterView _view;

        /// <summary>
        /// Columns are added in COLUMNIDX order. Only the value column passes true and uses the
        /// Prompt editor; the other five use text boxes.
        /// </summary>
        internal ParametersTreeTableModel(ParameterView view, bool online)
        {
            _view = view;
            UnderlyingModel.AddColumn(Resources.ParameterView_ColumnNameClass, HorizontalAlignment.Left,
                CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
            UnderlyingModel.AddColumn(Resources.ParameterView_ColumnNameNumber, HorizontalAlignment.Left,
                CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
            UnderlyingModel.AddColumn(Resources.ParameterView_ColumnNameName, HorizontalAlignment.Left,
                CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
            UnderlyingModel.AddColumn(Resources.ParameterView_ColumnNameSetupRange, HorizontalAlignment.Left,
                CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
            UnderlyingModel.AddColumn(Resources.ParameterView_ColumnNameValue, HorizontalAlignment.Left,
                CustomLabelTreeTableViewRenderer.CustomLabel, CustomGenericCellTreeTableViewEditor.Prompt, true);
            UnderlyingModel.AddColumn(Resources.ParameterView_ColumnNameUnit, HorizontalAlignment.Left,
                CustomLabelTreeTableViewRenderer.CustomLabel, TextBoxTreeTableViewEditor.TextBox, false);
        }

        internal ParameterView View
        {
            get { return _view; }
        }

        /// <summary>
        /// Alignment used when drawing cells. The six known columns have fixed alignments. Any
        /// other index falls back to the column's HorizontalAlignment: Center maps to Center, Right
        /// to Far, and anything else to Near.
        /// </summary>
        public StringAlignment GetHorizontalAlignment(int columnIndex)
        {
            if (columnIndex == COLUMNIDX_CLASS)
                return StringAlignment.Center;
            else if (columnIndex == COLUMNIDX_NO)
                return StringAlignment.Center;
            else if (columnIndex == COLUMNIDX_NAME)
                return StringAlignment.Near;
            else if (columnIndex == COLUMNIDX_RANGE)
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

        internal void ClearRootNodes()
        {
            UnderlyingModel.ClearRootNodes();
        }

        /// <summary>
        /// Adds one childless root row per parameter, in list order. A null list adds nothing.
        /// </summary>
        internal void AddRootNodes(LList<DriveParameter> parameters)
        {
            if (parameters == null)
                return;
            foreach (DriveParameter parameter in parameters)
            {
                ParameterTreeTableNode node
                    = new ParameterTreeTableNode(this, parameter);
                UnderlyingModel.AddRootNode(node);
            }
        }

        /// <summary>
        /// Raises a change for every root row with its position, so the whole list redraws, for
        /// example after new values are stored in the view.
        /// </summary>
        internal void UpdateNodes()
        {
            for (int i = 0; i < UnderlyingModel.Sentinel.ChildCount; ++i)
            {
                ParameterTreeTableNode child
                    = UnderlyingModel.Sentinel.GetChild(i) as ParameterTreeTableNode;
                RaiseChanged(new TreeTableModelEventArgs(null, i, child));
            }
        }

        /// <summary>
        /// Raises a change for a single row. The index passed is always 0, whatever the row's
        /// actual position.
        /// </summary>
        internal void RaiseChanged(ParameterTreeTableNode node)
        {
            TreeTableModelEventArgs e = new TreeTableModelEventArgs(null, 0, node);
            RaiseChanged(e);
        }
    }
    /// <summary>
    /// One row of the parameter table. It formats a DriveParameter for each column and forwards
    /// edits of the value column to the view.
    /// </summary>
    class ParameterTreeTableNode :
        ITreeTableNode, ITreeTableNodeWithCustomBackColor
    {
        private ParametersTreeTableModel _model;
        private DriveParameter _driveParameter;

        internal ParameterTreeTableNode(ParametersTreeTableModel model, DriveParameter driveParameter)
        {
            _model = model;
            _driveParameter = driveParameter;
        }

        /// <summary>
        /// Background colour chosen by attribute priority: not-use, then read-only, then reset,
        /// then system, then other. For example, a parameter flagged both read-only and reset is
        /// shown orange. A parameter with none of these flags is transparent.
        /// </summary>
        public Color Color
        {
            get
            {
                if ((_driveParameter.Attributes & DriveParameterAttributeFlags.ATTRMASK_NOTUSE) != 0)
                    return Color.Silver;
                else if ((_driveParameter.Attributes & DriveParameterAttributeFlags.ATTRMASK_READONLY) != 0)
                    return Color.Orange;
                else if ((_driveParameter.Attributes & DriveParameterAttributeFlags.ATTRMASK_RESET) != 0)
                    return Color.Yellow;
                else if ((_driveParameter.Attributes & DriveParameterAttributeFlags.ATTRMASK_SYSTEM) != 0)
                    return Color.Pink;
                else if ((_driveParameter.Attributes & DriveParameterAttributeFlags.ATTRMASK_OTHER) != 0)
                    return Color.Gray;
                else
                    return Color.Transparent;
            }
        }

        /// <summary>
        /// Parameter rows are leaves in a flat list: no children and no parent.
        /// </summary>
        public int ChildCount
        {
            get
            {
                return 0;
            }
        }

        public bool HasChildren
        {
            get
            {
                return false;
            }
        }

        public ITreeTableNode Parent
        {
            get
            {
                return null;
            }
        }

        internal DriveParameter Parameter
        {
            get
            {
                return _driveParameter;
            }
        }

        public ITreeTableNode GetChild(int nIndex)
        {
            return null;
        }

        public int GetIndex(ITreeTableNode node)
        {
            return -1;
        }

        public object GetValue(int nColumnIndex)
        {
            // Class is zero-padded to two digits and number to three; for example, assortment 3
            // and No 7 show as "03" and "007". Longer values are not truncated.
            if (nColumnIndex == ParametersTreeTableModel.COLUMNIDX_CLASS)
                return _driveParameter.Assortment.ToString().PadLeft(2, '0');
            else if (nColumnIndex == ParametersTreeTableModel.COLUMNIDX_NO)
                return _driveParameter.No.ToString().PadLeft(3, '0');
            else if (nColumnIndex == ParametersTreeTableModel.COLUMNIDX_NAME)
                return _driveParameter.Name;
            else if (nColumnIndex == ParametersTreeTableModel.COLUMNIDX_RANGE)
            {
                string min, max;
                // In description mode, and when Increase is set, the limits are scaled by
                // Increase. For example, Min 0, Max 1000, Increase 0.1 and Decimals 1 give "0.0 -
                // 100.0". Otherwise the raw limits are shown, here "0 - 1000".
                if (_model.View.DisplaySetValueDescription && _driveParameter.Increase != null)
                {
                    if (_driveParameter.Decimals != null && _driveParameter.Decimals != 0)
                    {
                        // The format string is built at run time from Decimals, for example
                        // "{0:F2}" when Decimals is 2.
                        min = String.Format("{0:F" + _driveParameter.Decimals.ToString() + "}", _driveParameter.Min * _driveParameter.Increase);
                        max = String.Format("{0:F" + _driveParameter.Decimals.ToString() + "}", _driveParameter.Max * _driveParameter.Increase);
                    }
                    else
                    {
                        min = (_driveParameter.Min * _driveParameter.Increase).ToString();
                        max = (_driveParameter.Max * _driveParameter.Increase).ToString();
                    }
                }
                else
                {
                    min = _driveParameter.Min.ToString();
                    max = _driveParameter.Max.ToString();
                }
                return String.Format("{0} - {1}", min, max);
            }
            else if (nColumnIndex == ParametersTreeTableModel.COLUMNIDX_VALUE)
            {
                // The default value is the fallback. The lookup key is assortment and number
                // joined by one space without padding, for example "3 7", and it must match the
                // keys stored in View.Values.
                string value = _driveParameter.DefaultValue.ToString();
                bool isUploadOngoing = false;
                string key = String.Format("{0} {1}"
                    , _driveParameter.Assortment
                    , _driveParameter.No);
                // A DriveParameterValue entry is scaled the same way as the range column. A string
                // entry is shown in angle brackets, and any other type shows "???".
                if (_model.View.Values.ContainsKey(key))
                {
                    if (_model.View.Values[key] is DriveParameterValue)
                    {
                        if (_model.View.DisplaySetValueDescription && _driveParameter.Increase != null && _driveParameter.Decimals != null && _driveParameter.Decimals != 0)
                            value = String.Format("{0:F" + _driveParameter.Decimals.ToString() + "}"
                                , ((DriveParameterValue)_model.View.Values[key]).Value * _driveParameter.Increase);
                        else if (_model.View.DisplaySetValueDescription && _driveParameter.Increase != null)
                            value = (((DriveParameterValue)_model.View.Values[key]).Value * _driveParameter.Increase).ToString();
                        else
                            value = ((DriveParameterValue)_model.View.Values[key]).Value.ToString();
                    }
                    else if (_model.View.Values[key] is string)
                        value = String.Format("<{0}>", _model.View.Values[key]);
                    else
                        value = "???";
                }
                else if (_model.View.ValuesSelection == ValuesSelection.FromDrive)
                {
                    // With no stored value while values come from the drive, a wait message is
                    // shown, and the choice list below is skipped.
                    value = String.Format("<{0}>", Resources.PleaseWaitUploadInProgress);
                    isUploadOngoing = true;
                }
                // Enumerated parameters in description mode get a choice cell. The selection is
                // the index of the first item that starts with the value text followed by an ASCII
                // or full-width colon; for example, value "2" with items "1:Off" and "2:On"
                // selects index 1.
                if (_driveParameter.EnumValues.Count > 0 && _model.View.DisplaySetValueDescription && !isUploadOngoing)
                {
                    int index = _driveParameter.EnumValues.IndexOf(_driveParameter.EnumValues.Find(x => x.StartsWith(value + ":") || x.StartsWith(value + "：")));
                    return new CustomFixedChoiceCellTreeTableViewCellData(index, _driveParameter.EnumValues);
                }
                else
                {
                    // Numeric cell: in description mode with Increase set, the limits and step are
                    // scaled and Decimals applies (0 when null). Otherwise the raw limits are used
                    // with step 1 and no decimals. The fourth argument is true when either limit
                    // is negative.
                    decimal min, max, step;
                    int decimals;
                    if (_model.View.DisplaySetValueDescription && _driveParameter.Increase != null)
                    {
                        min = _driveParameter.Min * _driveParameter.Increase.Value;
                        max = _driveParameter.Max * _driveParameter.Increase.Value;
                        step = _driveParameter.Increase == null ? decimal.One : _driveParameter.Increase.Value;
                        decimals = _driveParameter.Decimals == null ? 0 : _driveParameter.Decimals.Value;
                    }
                    else
                    {
                        min = _driveParameter.Min;
                        max = _driveParameter.Max;
                        step = decimal.One;
                        decimals = 0;
                    }
                    return new CustomRange32CellTreeTableViewCellData(value, min, max, min < 0 || max < 0, step, decimals, null);
                }
            }
            else if (nColumnIndex == ParametersTreeTableModel.COLUMNIDX_UNIT)
            {
                // When description mode is off and Increase is set to something other than 1, the
                // increase is put in front of the unit. For example, Increase 0.01, Decimals 2 and
                // unit "mm" give "0.01mm". A unit starting with "1/" loses its leading 1, so
                // "1/min" becomes "0.01/min". If Decimals is null or 0, only the unit is shown.
                if (!string.IsNullOrWhiteSpace(_driveParameter.Unit))
                {
                    if (!_model.View.DisplaySetValueDescription && _driveParameter.Increase != null && _driveParameter.Increase != 1)
                    {
                        string text = string.Empty;
                        if (_driveParameter.Decimals != null && _driveParameter.Decimals != 0)
                            text = String.Format("{0:F" + _driveParameter.Decimals.ToString() + "}", _driveParameter.Increase);
                        string unit = _driveParameter.Unit;
                        if (unit.StartsWith("1/"))
                            unit = unit.TrimStart('1');
                        return String.Format("{0}{1}", text, unit);
                    }
                    else
                        return _driveParameter.Unit;
                }
                else
                    return string.Empty;
            }
            // Unknown column indexes show an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Only the value column of a parameter that is not read-only is editable, and only while
        /// no upload is in progress.
        /// </summary>
        public bool IsEditable(int nColumnIndex)
        {
            if (_model.View.UploadInProgress)
                return false;
            if (nColumnIndex == ParametersTreeTableModel.COLUMNIDX_VALUE
                && (_driveParameter.Attributes & DriveParameterAttributeFlags.ATTRMASK_READONLY) == 0)
                return true;
            return false;
        }

        public void SetValue(int nColumnIndex, object value)
        {
            // Uses the same checks as IsEditable. During an upload the edit is silently dropped,
            // while any other column or a read-only parameter throws.
            if (nColumnIndex == ParametersTreeTableModel.COLUMNIDX_VALUE
                && (_driveParameter.Attributes & DriveParameterAttributeFlags.ATTRMASK_READONLY) == 0)
            {
                if (_model.View.UploadInProgress)
                    return;
                string sValue = null;
                // A range cell passes its text as is. A choice cell passes the code parsed from
                // the selected item. Any other type leaves sValue null, and null is still handed
                // to the view.
                if (value is CustomRange32CellTreeTableViewCellData)
                    sValue = ((CustomRange32CellTreeTableViewCellData)value).Value;
                else if (value is CustomFixedChoiceCellTreeTableViewCellData)
                {
                    CustomFixedChoiceCellTreeTableViewCellData choice = (CustomFixedChoiceCellTreeTableViewCellData)value;
                    try
                    {
                        string itemText = choice.Items[choice.Selection].ToString();
                        // The written value is the code before the first ASCII colon, or before
                        // the full-width colon if there is no ASCII one. An item with neither
                        // colon makes Substring get -1 and throw, which surfaces as
                        // WelvarexEditorException.
                        sValue = itemText.Substring(0, itemText.IndexOf(':') >= 0 ? itemText.IndexOf(':') : itemText.IndexOf('：'));
                    }
                    catch
                    {
                        throw new WelvarexEditorException("Invalid selection.");
                    }
                }
                // The view performs the write. Afterwards the row is redrawn so it shows whatever
                // the view now holds for this parameter.
                _model.View.WriteParameterValue(_driveParameter, sValue);

                // Sends a synthetic left-button-up event through user32 at the current cursor
                // position before the change notification is raised.
                mouse_event((int)MouseEvernt.MOUSEEVENTF_LEFTUP, Cursor.Position.X, Cursor.Position.Y, 0, 0);
                _model.RaiseChanged(this);
            }
            else
                throw new InvalidOperationException("This node is read-only.");
        }

        /// <summary>
        /// Platform-invoke declaration of user32 mouse_event. Its return value is not used by
        /// SetValue.
        /// </summary>
        [DllImport("user32")]
        public static extern int mouse_event(
      int dwFlags,// motion and click options
      int dx,// horizontal position or change
    int dy,// vertical position or change
    int cButtons,// wheel movement
    int dwExtraInfo // application-defined information
    );

        /// <summary>
        /// Empty body: parameter rows have no children to reorder.
        /// </summary>
        public void SwapChildren(int nIndex1, int nIndex2)
        {
        }
    }

    /// <summary>
    /// Label renderer that knows how to measure and show generic cell data objects.
    /// </summary>
    class CustomGenericCellTreeTableViewRenderer :
        CustomLabelTreeTableViewRenderer
    {
        internal CustomGenericCellTreeTableViewRenderer()
            : base(false)
        {
        }

        /// <summary>
        /// Cells holding generic cell data are widened by the system's vertical scroll-bar width;
        /// all other cells keep the base width.
        /// </summary>
        public override int GetPreferredWidth(TreeTableViewNode node, int nModelColumnIndex, Graphics g)
        {
            int width = base.GetPreferredWidth(node, nModelColumnIndex, g);
            if (node.CellValues[nModelColumnIndex] is AbstractCustomGenericCellTreeTableViewCellData)
                width += SystemInformation.VerticalScrollBarWidth;
            return width;
        }

        /// <summary>
        /// Generic cell data is shown through its own ToString, and any other value, including
        /// null, is shown as an empty string.
        /// </summary>
        protected override string ConvertToString(object value)
        {
            AbstractCustomGenericCellTreeTableViewCellData cellData = value as AbstractCustomGenericCellTreeTableViewCellData;
            if (cellData != null)
                return cellData.ToString();
            return string.Empty;
        }
    }
}
#endregion
