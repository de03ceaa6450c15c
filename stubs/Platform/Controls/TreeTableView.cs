// Stand-in for the platform's tree-table control (_3S.CoDeSys.Controls.Controls.TreeTableView), as far
// as the device navigator uses it: a tree whose drawing can be suspended (BeginUpdate/EndUpdate).
using System.Windows.Forms;

namespace _3S.CoDeSys.Controls.Controls
{
	public class TreeTableView : TreeView
	{
	}
}
