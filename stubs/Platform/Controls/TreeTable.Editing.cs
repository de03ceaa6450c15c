// Stand-in for the platform's tree table view editing (_3S.CoDeSys.Controls.Controls): a double click on
// an editable cell opens the column's editor over it; Enter accepts the edit into the model node, Escape or
// leaving drops it. A value the editor or the node refuses (they throw) is shown and the cell keeps its value.
using System;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core;

namespace _3S.CoDeSys.Controls.Controls
{
	public partial class TreeTableView
	{
		private Control _editor;
		private TreeTableViewNode _editNode;
		private int _editColumn;

		public Control Editor { get { return _editor; } }

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			int x = PointToClient(Cursor.Position).X, left = 0;
			for (int c = 0; c < Columns2.Count; left += Columns2[c].Width, c++)
				if (SelectedNode != null && x >= left && x < left + Columns2[c].Width)
					BeginEdit(SelectedNode, c);
		}

		/// <summary>Opens the column's editor on the cell when the node lets the cell be edited.</summary>
		public void BeginEdit(TreeTableViewNode node, int nColumnIndex)
		{
			EndEdit(false);
			if (!node.ModelNode.IsEditable(nColumnIndex) || _model.GetColumn(nColumnIndex).Editor == null)
				return;
			bool complete = false;
			Control editor = _model.GetColumn(nColumnIndex).Editor.BeginEdit(node, nColumnIndex, '\0', ref complete);
			if (editor == null)
				return;
			_editor = editor;
			_editNode = node;
			_editColumn = nColumnIndex;
			editor.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
				{
					e.SuppressKeyPress = true;
					EndEdit(e.KeyCode == Keys.Enter);
				}
			};
			editor.Leave += delegate { if (_editor == editor) EndEdit(false); };
			Controls.Add(editor);
			editor.Focus();
		}

		/// <summary>Closes the editor; with accept the edited value goes to the node. False when it was refused.</summary>
		public bool EndEdit(bool accept)
		{
			Control editor = _editor;
			if (editor == null)
				return true;
			_editor = null;
			bool done = true;
			if (accept)
			{
				try
				{
					_editNode.ModelNode.SetValue(_editColumn, _model.GetColumn(_editColumn).Editor.AcceptEdit(_editNode, editor));
				}
				catch (Exception ex)
				{
					done = false;
					SystemInstances.Engine.MessageService.Error(ex.Message);
				}
			}
			Controls.Remove(editor);
			editor.Dispose();
			Focus();
			Invalidate();
			return done;
		}
	}
}
