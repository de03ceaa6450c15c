/*
 * Shows a fixed-size form, built in code, that displays the gateway's name read-only and lists the
 * devices found by scanning its network. Scan runs once the form is first shown and again on each
 * Scan click. Each scan replaces the target list and refills the list box in the same order, so a
 * list index is also an index into targets. SelectedTarget relies on that pairing, and OK is
 * enabled only while a row is selected.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Online;
using Lorvolin.GMProgrammer.GMCommon.Properties;

namespace Lorvolin.GMProgrammer.GMCommunicationSetting
{
    /// <summary>
    /// 通信設定ダイアログ：ゲートウェイ、そのネットワークのスキャン結果、選ばれたデバイス。
    /// </summary>
    public class CommunicationSettingDialog : Form
    {
        /// <summary>
        /// USB接続のデバイスのアドレスの接頭辞
        /// </summary>
        private const string USB_ADDRESS_PREFIX = "USB";

        private readonly IGateway gateway;
        private readonly bool addUSB;
        /// <summary>
        /// Kept parallel to deviceList.Items: entry i here is row i in the list box, and each Scan
        /// replaces both.
        /// </summary>
        private List<ITargetInfo> targets = new List<ITargetInfo>();
        private readonly ListBox deviceList = new ListBox { Location = new Point(12, 44), Size = new Size(476, 160) };
        /// <summary>
        /// Starts disabled, so OK cannot be confirmed until a scan has selected a row.
        /// </summary>
        private readonly Button okButton = new Button { Text = Resources.Option_OK, DialogResult = DialogResult.OK, Location = new Point(316, 214), Enabled = false };

        public CommunicationSettingDialog(IGateway gateway, bool addUSB)
        {
            this.gateway = gateway;
            this.addUSB = addUSB;
            Text = Resources.COMMUNICATIONSETTING_CMD;
            ClientSize = new Size(500, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Button scanButton = new Button { Text = Resources.COMMUNICATIONSETTING_SCAN, Location = new Point(388, 10), Size = new Size(100, 24) };
            Button cancelButton = new Button { Text = Resources.Option_Cancel, DialogResult = DialogResult.Cancel, Location = new Point(404, 214), Size = new Size(84, 24) };
            // Gives OK the same 84 by 24 size as Cancel.
            okButton.Size = cancelButton.Size;
            scanButton.Click += delegate { Scan(); };
            // Keeps OK in step with the selection whenever the user changes it.
            deviceList.SelectedIndexChanged += delegate { okButton.Enabled = SelectedTarget != null; };
            Controls.Add(new Label { Text = Resources.COMMUNICATIONSETTING_GATEWAY, Location = new Point(12, 14), AutoSize = true });
            Controls.Add(new TextBox { Text = gateway.Name, ReadOnly = true, Location = new Point(100, 11), Size = new Size(280, 22) });
            Controls.AddRange(new Control[] { scanButton, deviceList, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // The first scan starts on Shown, after the form is displayed, not in the constructor.
            Shown += delegate { Scan(); };
        }

        /// <summary>
        /// 選ばれたデバイス。選ばれていない場合はnull。
        /// </summary>
        public ITargetInfo SelectedTarget
        {
            // For example, with row 2 selected this returns targets[2]; with no selection, index
            // -1 gives null.
            get { return deviceList.SelectedIndex < 0 ? null : targets[deviceList.SelectedIndex]; }
        }

        /// <summary>
        /// ゲートウェイのネットワークをスキャンし、見つかったデバイスを一覧に表示する。
        /// USB接続のデバイスはaddUSBの場合だけ表示する。最初のデバイスを選ぶ。
        /// </summary>
        public void Scan()
        {
            // A target whose address text starts with "USB" is kept only when addUSB is true.
            // ToList fixes the order for later index lookups.
            targets = gateway.ScanNetwork().Where(t => addUSB || !t.Address.ToString().StartsWith(USB_ADDRESS_PREFIX)).ToList();
            deviceList.Items.Clear();
            foreach (ITargetInfo target in targets)
            {
                deviceList.Items.Add(string.Format(Resources.COMMUNICATIONSETTING_DEVICE, target.DeviceName, target.Address, target.DeviceId.Id, target.DeviceId.Version));
            }
            // An empty result sets the index to -1, so SelectedTarget is null and OK stays
            // disabled.
            deviceList.SelectedIndex = targets.Count > 0 ? 0 : -1;
            okButton.Enabled = SelectedTarget != null;
        }
    }
}
