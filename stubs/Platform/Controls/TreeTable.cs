// Stand-in for the platform's TreeTableView family (_3S.CoDeSys.Controls.Controls): a model of nodes
// and columns (each column with its renderer and editor), and a plain WinForms control that shows the
// model's nodes one a row, expanded, each cell drawn by its column's renderer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace _3S.CoDeSys.Controls.Controls
{
	public interface ITreeTableNode
	{
		bool HasChildren { get; }
		int ChildCount { get; }
		ITreeTableNode Parent { get; }
		object GetValue(int nColumnIndex);
		void SetValue(int nColumnIndex, object value);
		ITreeTableNode GetChild(int nIndex);
		int GetIndex(ITreeTableNode node);
		void SwapChildren(int nIndex1, int nIndex2);
		bool IsEditable(int nColumnIndex);
	}

	public interface ITreeTableModel
	{
		int ColumnCount { get; }
		ITreeTableNode Sentinel { get; }
		TreeTableModelColumn GetColumn(int nColumnIndex);
		event EventHandler<TreeTableModelEventArgs> Changed;
	}

	public interface ITreeTableViewRenderer
	{
		void DrawCell(TreeTableViewNode node, int nModelColumnIndex, Graphics g, Rectangle bounds);
		int GetPreferredWidth(TreeTableViewNode node, int nModelColumnIndex, Graphics g);
	}

	public interface ITreeTableViewEditor
	{
		Control BeginEdit(TreeTableViewNode node, int nModelColumnIndex, char cImmediate, ref bool bEditComplete);
		object AcceptEdit(TreeTableViewNode node, Control control);
		bool OneClickEdit(TreeTableViewNode node, int nColumnIndex);
	}

	public enum CellBoundsPortion { Entire, Cell, Text }

	public class TreeTableModelEventArgs : EventArgs
	{
		public TreeTableModelEventArgs(ITreeTableNode parentNode, int nIndex, ITreeTableNode node)
		{
			ParentNode = parentNode;
			Index = nIndex;
			Node = node;
		}

		public ITreeTableNode ParentNode { get; private set; }
		public int Index { get; private set; }
		public ITreeTableNode Node { get; private set; }
	}

	public class TreeTableModelColumn
	{
		public string Caption { get; set; }
		public HorizontalAlignment Alignment { get; set; }
		public ITreeTableViewRenderer Renderer { get; set; }
		public ITreeTableViewEditor Editor { get; set; }
		public bool Editable { get; set; }
	}

	/// <summary>The nodes and columns; the sentinel is the invisible parent of the root nodes.</summary>
	public class DefaultTreeTableModel : ITreeTableModel
	{
		private readonly List<TreeTableModelColumn> _columns = new List<TreeTableModelColumn>();
		private readonly SentinelNode _sentinel = new SentinelNode();

		public event EventHandler<TreeTableModelEventArgs> Changed;

		public int ColumnCount { get { return _columns.Count; } }
		public ITreeTableNode Sentinel { get { return _sentinel; } }
		public TreeTableModelColumn GetColumn(int nColumnIndex) { return _columns[nColumnIndex]; }

		public void AddColumn(string stCaption, HorizontalAlignment alignment, ITreeTableViewRenderer renderer, ITreeTableViewEditor editor, bool bEditable)
		{
			_columns.Add(new TreeTableModelColumn { Caption = stCaption, Alignment = alignment, Renderer = renderer, Editor = editor, Editable = bEditable });
		}

		public void AddRootNode(ITreeTableNode node) { _sentinel.Children.Add(node); RaiseChanged(new TreeTableModelEventArgs(null, _sentinel.Children.Count - 1, node)); }
		public void ClearRootNodes() { _sentinel.Children.Clear(); RaiseChanged(new TreeTableModelEventArgs(null, 0, null)); }
		public void RaiseChanged(TreeTableModelEventArgs e) { if (Changed != null) Changed(this, e); }

		private sealed class SentinelNode : ITreeTableNode
		{
			internal readonly List<ITreeTableNode> Children = new List<ITreeTableNode>();
			public bool HasChildren { get { return Children.Count > 0; } }
			public int ChildCount { get { return Children.Count; } }
			public ITreeTableNode Parent { get { return null; } }
			public object GetValue(int nColumnIndex) { return null; }
			public void SetValue(int nColumnIndex, object value) { throw new InvalidOperationException(); }
			public ITreeTableNode GetChild(int nIndex) { return Children[nIndex]; }
			public int GetIndex(ITreeTableNode node) { return Children.IndexOf(node); }
			public void SwapChildren(int nIndex1, int nIndex2) { ITreeTableNode n = Children[nIndex1]; Children[nIndex1] = Children[nIndex2]; Children[nIndex2] = n; }
			public bool IsEditable(int nColumnIndex) { return false; }
		}
	}

	/// <summary>A model built on a DefaultTreeTableModel it holds.</summary>
	public abstract class AbstractTreeTableModel : ITreeTableModel
	{
		protected AbstractTreeTableModel()
		{
			UnderlyingModel = new DefaultTreeTableModel();
			UnderlyingModel.Changed += (s, e) => { if (Changed != null) Changed(this, e); };
		}

		public event EventHandler<TreeTableModelEventArgs> Changed;

		protected DefaultTreeTableModel UnderlyingModel { get; private set; }
		public int ColumnCount { get { return UnderlyingModel.ColumnCount; } }
		public ITreeTableNode Sentinel { get { return UnderlyingModel.Sentinel; } }
		public TreeTableModelColumn GetColumn(int nColumnIndex) { return UnderlyingModel.GetColumn(nColumnIndex); }
		public HorizontalAlignment GetColumnAlignment(int nColumnIndex) { return UnderlyingModel.GetColumn(nColumnIndex).Alignment; }
		protected void RaiseChanged(TreeTableModelEventArgs e) { UnderlyingModel.RaiseChanged(e); }
	}

	/// <summary>A row of the view: the model node it shows and the cell values read from it.</summary>
	public class TreeTableViewNode
	{
		internal TreeTableViewNode(TreeTableView view, ITreeTableNode node, int row)
		{
			View = view;
			ModelNode = node;
			Row = row;
		}

		public TreeTableView View { get; private set; }
		internal ITreeTableNode ModelNode { get; private set; }
		internal int Row { get; private set; }
		public bool Selected { get { return View.SelectedNode == this; } }
		public object[] CellValues { get { return Enumerable.Range(0, View.Model.ColumnCount).Select(ModelNode.GetValue).ToArray(); } }

		public Rectangle GetBounds(int nColumnIndex, CellBoundsPortion portion)
		{
			int x = View.Columns2.Take(nColumnIndex).Sum(c => c.Width);
			return new Rectangle(x, (Row + 1) * View.RowHeight, View.Columns2[nColumnIndex].Width, View.RowHeight);
		}
	}

	public class TreeTableViewColumn
	{
		public string Text { get; set; }
		public int Width { get; set; }
		public HorizontalAlignment TextAlign { get; set; }
	}

	public partial class TreeTableView : Control
	{
		private ITreeTableModel _model;
		private List<TreeTableViewNode> _rows = new List<TreeTableViewNode>();

		public TreeTableView()
		{
			DoubleBuffered = true;
			BackColor = SystemColors.Window;
			Columns2 = new List<TreeTableViewColumn>();
		}

		public List<TreeTableViewColumn> Columns2 { get; private set; }
		public List<TreeTableViewColumn> Columns { get { return Columns2; } }
		public int RowHeight { get { return Font.Height + 4; } }
		public TreeTableViewNode SelectedNode { get; set; }

		public ITreeTableModel Model
		{
			get { return _model; }
			set
			{
				_model = value;
				Columns2 = Enumerable.Range(0, value.ColumnCount).Select(i => new TreeTableViewColumn { Text = value.GetColumn(i).Caption, Width = 100, TextAlign = value.GetColumn(i).Alignment }).ToList();
				value.Changed += delegate { Refill(); };
				Refill();
			}
		}

		public ITreeTableNode GetModelNode(TreeTableViewNode node) { return node.ModelNode; }

		public void BeginUpdate() { SuspendLayout(); }

		public void EndUpdate() { ResumeLayout(); Invalidate(); }

		private void Refill()
		{
			_rows = new List<TreeTableViewNode>();
			Add(_model.Sentinel);
			Invalidate();
		}

		/// <summary>
		/// Each model node becomes one row, parent before its children, and every level is always
		/// shown, with no indentation, expand glyphs or collapsed state; the platform's tree table
		/// lets nodes be expanded and collapsed.
		/// </summary>
		private void Add(ITreeTableNode parent)
		{
			for (int i = 0; i < parent.ChildCount; i++)
			{
				_rows.Add(new TreeTableViewNode(this, parent.GetChild(i), _rows.Count));
				Add(parent.GetChild(i));
			}
		}

		/// <summary>
		/// A click here only changes the selection; this stub never calls a column's editor
		/// (BeginEdit, OneClickEdit, AcceptEdit), whereas the platform's view edits cells in place
		/// through them.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int row = e.Y / RowHeight - 1;
			SelectedNode = row >= 0 && row < _rows.Count ? _rows[row] : null;
			Invalidate();
		}

		/// <summary>
		/// Rows are painted at fixed offsets below the header with no scrolling, so in this stub
		/// rows past the bottom of the client area are never shown, unlike the platform's view,
		/// which scrolls.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (_model == null)
				return;
			for (int c = 0, x = 0; c < Columns2.Count; x += Columns2[c].Width, c++)
				TextRenderer.DrawText(e.Graphics, Columns2[c].Text, Font, new Rectangle(x, 0, Columns2[c].Width, RowHeight), ForeColor, TextFormatFlags.Left);
			foreach (TreeTableViewNode node in _rows)
				for (int c = 0; c < Columns2.Count; c++)
					_model.GetColumn(c).Renderer.DrawCell(node, c, e.Graphics, node.GetBounds(c, CellBoundsPortion.Entire));
		}
	}

	/// <summary>Draws a cell's value as text.</summary>
	public class LabelTreeTableViewRenderer : ITreeTableViewRenderer
	{
		public static readonly ITreeTableViewRenderer NormalString = new LabelTreeTableViewRenderer(false);
		private readonly bool _pathEllipses;

		public LabelTreeTableViewRenderer(bool pathEllipses) { _pathEllipses = pathEllipses; }

		public void DrawCell(TreeTableViewNode node, int nModelColumnIndex, Graphics g, Rectangle bounds)
		{
			g.FillRectangle(GetBackColorBrush(node, nModelColumnIndex), bounds);
			using (Brush fore = new SolidBrush(node.View.ForeColor))
			using (StringFormat format = GetStringFormat(node.View, nModelColumnIndex))
				g.DrawString(ConvertToString(node.CellValues[nModelColumnIndex]), node.View.Font, fore, bounds, format);
		}

		public virtual int GetPreferredWidth(TreeTableViewNode node, int nModelColumnIndex, Graphics g)
		{
			return (int)g.MeasureString(ConvertToString(node.CellValues[nModelColumnIndex]), node.View.Font).Width + 4;
		}

		protected virtual Brush GetBackColorBrush(TreeTableViewNode node, int nColumnIndex)
		{
			return new SolidBrush(node.Selected ? SystemColors.Highlight : node.View.BackColor);
		}

		protected virtual StringFormat GetStringFormat(TreeTableView view, int nModelColumnIndex)
		{
			HorizontalAlignment a = view.Model.GetColumn(nModelColumnIndex).Alignment;
			return new StringFormat(StringFormatFlags.NoWrap)
			{
				Alignment = a == HorizontalAlignment.Center ? StringAlignment.Center : a == HorizontalAlignment.Right ? StringAlignment.Far : StringAlignment.Near,
				Trimming = _pathEllipses ? StringTrimming.EllipsisPath : StringTrimming.EllipsisCharacter
			};
		}

		protected virtual string ConvertToString(object value)
		{
			return value == null ? string.Empty : value.ToString();
		}
	}

	/// <summary>Edits a cell's text in a text box.</summary>
	public class TextBoxTreeTableViewEditor : ITreeTableViewEditor
	{
		public static readonly ITreeTableViewEditor TextBox = new TextBoxTreeTableViewEditor();

		public Control BeginEdit(TreeTableViewNode node, int nModelColumnIndex, char cImmediate, ref bool bEditComplete)
		{
			object value = node.CellValues[nModelColumnIndex];
			return new TextBox { Bounds = node.GetBounds(nModelColumnIndex, CellBoundsPortion.Text), Font = node.View.Font, Text = cImmediate == 0 ? Convert.ToString(value) : cImmediate.ToString() };
		}

		public object AcceptEdit(TreeTableViewNode node, Control control) { return control.Text; }

		public bool OneClickEdit(TreeTableViewNode node, int nColumnIndex) { return false; }
	}
}
