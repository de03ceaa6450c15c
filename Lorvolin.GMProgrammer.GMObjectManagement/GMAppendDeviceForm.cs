/*
 * Dialog that takes a slot device object, lists every repository device description that the slot
 * can accept, and plugs the chosen device into that slot when the dialog closes with OK and a
 * selection. If the given object is not a slot, the list stays empty and nothing is plugged.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.DeviceObject;
using Lorvolin.GMProgrammer.GMCommon.Properties;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// Lists the devices the selected slot takes; OK plugs the chosen one in
    /// </summary>
    public class GMAppendDeviceForm : Form
    {
        private readonly ListBox lstDevice = new ListBox { Name = "lstDevice" };
        private readonly ISlotDeviceObject slot;

        public GMAppendDeviceForm(IMetaObject device, FunctionMode mode)
        {
            Text = Resources.COMMAND_NAME_PLUG_DEVICE;
            ClientSize = new Size(420, 260);
            StartPosition = FormStartPosition.CenterParent;
            // A non-slot object leaves slot null and skips filling the list.
            slot = device.Object as ISlotDeviceObject;
            if (slot != null)
            {
                lstDevice.Items.AddRange(SystemInstances.DeviceRepository.GetAllDevices()
                    .Where(description => slot.CanPlug(description.DeviceIdentification))
                    .Select(description => new DeviceDescriptionEntry(description)).ToArray());
            }
            if (lstDevice.Items.Count > 0)
            {
                // The first entry is preselected, so pressing OK at once plugs it.
                lstDevice.SelectedIndex = 0;
            }
            FormLayout.Build(this, Resources.WIZARD_DEVICE, lstDevice);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Plugging happens here on close, not on the OK click; an empty list gives a null
            // entry, so nothing is plugged.
            DeviceDescriptionEntry entry = lstDevice.SelectedItem as DeviceDescriptionEntry;
            if (DialogResult == DialogResult.OK && entry != null)
            {
                _3S.CoDeSys.Core.Device.IDeviceIdentification identification = entry.DeviceDescription.DeviceIdentification;
                // The identification is rebuilt as the device-object type from its type, id and
                // version before plugging.
                slot.PlugDevice(new DeviceIdentification(identification.Type, identification.Id, identification.Version));
            }
            // The base handler runs after the plug, so event subscribers see the device already
            // plugged.
            base.OnFormClosing(e);
        }
    }
}
