using System.Windows.Forms;
using Lorvolin.GMProgrammer.GMCommon.Properties;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// Lays out the object-management dialogs: captioned controls top to bottom, OK and Cancel below
    /// </summary>
    internal static class FormLayout
    {
        /// <summary>
        /// items: caption, control, caption, control, ... (the first control fills the space left)
        /// </summary>
        internal static void Build(Form form, params object[] items)
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancel = new Button { Name = "btnCancel", Text = Resources.Option_Cancel, DialogResult = DialogResult.Cancel };
            Button ok = new Button { Name = "btnOK", Text = Resources.Option_OK, DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            for (int i = 0; i < items.Length; i += 2)
            {
                Control control = (Control)items[i + 1];
                control.Dock = i == 0 ? DockStyle.Fill : DockStyle.Bottom;
                Label label = new Label { Text = (string)items[i], Dock = i == 0 ? DockStyle.Top : DockStyle.Bottom, Height = 20 };
                form.Controls.Add(i == 0 ? control : label);
                form.Controls.Add(i == 0 ? label : control);
            }
            form.Controls.Add(buttons);
        }
    }
}
