// Stand-in for the platform's view appearance refresh (_3S.CoDeSys.Core.Views): a view whose caption
// changed (e.g. the source of its values) asks the frame to show it again as the OEM provider words it.
using System.Windows.Forms;

namespace _3S.CoDeSys.Core.Views
{
	public partial interface IFrame
	{
		void UpdateViewAppearance(IView view);
	}

	public partial class Frame
	{
		public void UpdateViewAppearance(IView view)
		{
			Control host = view.Control.Parent;
			if (host is TabPage || host is Form)
				host.Text = OEMCustomization.GetCaption(view);
		}
	}
}
