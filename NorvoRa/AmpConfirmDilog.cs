/*
 * Shows a dialog with a five-column grid, filled row by row through SetAmpInfo, and OK and Cancel
 * buttons that set the dialog result; closing it in any way calls AMPInitManager.Disconnect.
 */
using System;
using System.Windows.Forms;

using _3S.CoDeSys;
using _3S.CoDeSys.DeviceObject;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.OnlineCommunicationHandler;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
    public partial class AmpConfirmDilog : Form
    {
        public AmpConfirmDilog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The array's elements fill the columns in grid order, one new row per call.
        /// </summary>
        public void SetAmpInfo(string[] ampInfo)
        {
            AMPInfoDataGridView.Rows.Add(ampInfo);
        }

        internal void DisableOkButton()
        {
            ok_Btn.Enabled = false;
        }

        private void AmpConfirmDilog_Load(object sender, EventArgs e)
        {
            ok_Btn.TabIndex = 0;
        }

        private void AmpConfirmDilog_FormClosing(object sender, FormClosingEventArgs e)
        {
            AMPInitManager.Disconnect();
        }
    }
}
