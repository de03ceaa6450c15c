/*
 * Lets the user pick a library template: the files with the library extension in the
 * LibraryTemplates folder under the program's base directory are listed, and the full path of the
 * one selected is given back through TemplateAbsolutePath.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// New library: one of the templates shipped in the program's LibraryTemplates folder
    /// </summary>
    public class LibraryWizardForm : Form
    {
        private readonly ListBox lstTemplate = new ListBox { Name = "lstTemplate", FormattingEnabled = true };

        public LibraryWizardForm()
        {
            Text = Resources.COMMON_PRODUCT_NAME;
            ClientSize = new Size(420, 260);
            StartPosition = FormStartPosition.CenterParent;
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LibraryTemplates");
            // Without the folder the list stays empty, no item is selected and
            // TemplateAbsolutePath is null.
            if (Directory.Exists(folder))
            {
                lstTemplate.Items.AddRange(Directory.GetFiles(folder, "*" + GMProgrammerDefine.LIBRARYEXTENSION).OrderBy(file => file).ToArray());
            }
            // The items are full paths and only their display is cut to the file name, so the
            // selected item is still the absolute path.
            lstTemplate.Format += (sender, e) => e.Value = Path.GetFileNameWithoutExtension((string)e.ListItem);
            if (lstTemplate.Items.Count > 0)
            {
                lstTemplate.SelectedIndex = 0;
            }
            FormLayout.Build(this, Resources.WIZARD_TEMPLATE, lstTemplate);
        }

        /// <summary>
        /// The chosen template's full path, or null
        /// </summary>
        public string TemplateAbsolutePath
        {
            get { return lstTemplate.SelectedItem as string; }
        }
    }
}
