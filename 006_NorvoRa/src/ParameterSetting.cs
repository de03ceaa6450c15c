using System.Windows.Forms;

namespace NorvoRa
{
	/// <summary>Placeholder until its own issue fills it: only the members its callers use.</summary>
	internal class ParameterSetting : Form
	{
	}
}
