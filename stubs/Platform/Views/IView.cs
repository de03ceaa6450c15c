// Stand-in for the platform's view interface (_3S.CoDeSys.Core.Views.IView), as far as the device
// navigator needs it: the controls it shows.
using System.Windows.Forms;

namespace _3S.CoDeSys.Core.Views
{
	public interface IView
	{
		Control[] Panes { get; }
	}
}
