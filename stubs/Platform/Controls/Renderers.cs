// Stand-in for the platform's tool strip look (_3S.CoDeSys.Controls.Common): the framework's professional renderer.
using System.Windows.Forms;

namespace _3S.CoDeSys.Controls.Common
{
	public class ProfessionalToolStripRenderer : ToolStripProfessionalRenderer
	{
	}
}
