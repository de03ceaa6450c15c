// Stand-in for the platform frame's docking: views whose default place is the bottom open in a tab
// strip along the bottom of the view area (with a splitter), the others in the tabs filling it.
using System.Windows.Forms;
using _3S.CoDeSys.Core.Views;

namespace _3S.CoDeSys.Core.Views
{
	public partial class Frame
	{
		private TabControl _bottomTabs;

		private TabControl TabsFor(IView view)
		{
			if (view.DefaultDockingPosition != DockingPosition.Bottom)
				return _tabs;
			if (_bottomTabs == null)
			{
				_bottomTabs = new TabControl { Dock = DockStyle.Bottom, Height = ViewArea.Height * 3 / 5 };
				ViewArea.Controls.Add(new Splitter { Dock = DockStyle.Bottom });
				ViewArea.Controls.Add(_bottomTabs);
				_tabs.BringToFront();
			}
			return _bottomTabs;
		}
	}
}
