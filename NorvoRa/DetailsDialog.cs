/*
 * Shows the given strings one a line in a read-only, unwrapped text box filling the form, with an
 * OK button docked below.
 */
using System.Drawing;
using System.Windows.Forms;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>Shows the detail lines of a message, one a line, read-only.</summary>
	internal class DetailsDialog : Form
	{
		internal DetailsDialog(LList<string> details)
		{
			Text = Properties.Resources.DetailsDialog_Title;
			ClientSize = new Size(480, 300);
			StartPosition = FormStartPosition.CenterParent;
			TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, WordWrap = false };
			// A null list leaves the box empty instead of failing.
			if (details != null)
				text.Lines = details.ToArray();
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			Controls.Add(text);
			Controls.Add(ok);
			// The OK button answers both Enter and Escape, so either closes the dialog with
			// DialogResult.OK.
			AcceptButton = CancelButton = ok;
		}
	}
}
