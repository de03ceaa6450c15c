using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.DeviceObject;
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// The unit slots of the primary project's Unit_Configuration: a unit is added to a slot or
    /// removed from it
    /// </summary>
    public class GMUnitManageForm : Form
    {
        private readonly ListBox lstSlot = new ListBox { Name = "lstSlot" };
        private readonly ComboBox cmbUnit = new ComboBox { Name = "cmbUnit", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ISlotDeviceObject[] slots = new ISlotDeviceObject[0];
        // The unit shown in each slot (null: empty); the slots take them on OK
        private readonly _3S.CoDeSys.Core.Device.IDeviceIdentification[] units;

        public GMUnitManageForm()
        {
            Text = Resources.COMMAND_NAME_UNIT_MANAGE;
            ClientSize = new Size(420, 360);
            StartPosition = FormStartPosition.CenterParent;
            IMetaObject unitConfiguration = FindUnitConfiguration();
            if (unitConfiguration != null)
            {
                slots = unitConfiguration.SubObjectGuids
                    .Select(guid => GMObjectsHelper.GetMetaObject(unitConfiguration.ProjectHandle, guid).Object as ISlotDeviceObject)
                    .Where(slot => slot != null).Take(GMProgrammerDefine.LIMITSLOTDEVICE).ToArray();
            }
            units = slots.Select(slot => slot.HasDevice ? slot.DeviceIdentification : null).ToArray();
            cmbUnit.Items.AddRange(SystemInstances.DeviceRepository.GetAllDevices()
                .Where(device => GMProgrammerDefine.SLOTDEVICENAMEDICTIONARY.ContainsKey(Tuple.Create(device.DeviceIdentification.Type, device.DeviceIdentification.Id)))
                .Select(device => new DeviceDescriptionEntry(device)).ToArray());
            if (cmbUnit.Items.Count > 0)
            {
                cmbUnit.SelectedIndex = 0;
            }
            Button btnAdd = new Button { Name = "btnAdd", Text = Resources.UNIT_ADD };
            Button btnRemove = new Button { Name = "btnRemove", Text = Resources.UNIT_REMOVE };
            btnAdd.Click += (sender, e) => AddUnit();
            btnRemove.Click += (sender, e) => RemoveUnit();
            FlowLayoutPanel pnlEdit = new FlowLayoutPanel { Height = 34 };
            pnlEdit.Controls.AddRange(new Control[] { btnAdd, btnRemove });
            FormLayout.Build(this, Resources.WIZARD_UNIT_SLOT, lstSlot, Resources.WIZARD_DEVICE, cmbUnit, string.Empty, pnlEdit);
            ShowSlots();
        }

        /// <summary>
        /// The slots shown, one entry each
        /// </summary>
        public string[] Entries
        {
            get { return lstSlot.Items.Cast<string>().ToArray(); }
        }

        /// <summary>
        /// Puts the chosen unit into the dialog's list at the selected slot, or at the first empty
        /// one when the selected one holds a unit; the slot is plugged on OK
        /// </summary>
        public void AddUnit()
        {
            DeviceDescriptionEntry entry = cmbUnit.SelectedItem as DeviceDescriptionEntry;
            if (entry == null)
            {
                return;
            }
            int index = lstSlot.SelectedIndex >= 0 && units[lstSlot.SelectedIndex] == null
                ? lstSlot.SelectedIndex : Array.FindIndex(units, unit => unit == null);
            if (index < 0)
            {
                SystemInstances.Engine.MessageService.Warning(string.Format(Resources.MSG_UNIT_LIMIT, GMProgrammerDefine.LIMITSLOTDEVICE));
                return;
            }
            _3S.CoDeSys.Core.Device.IDeviceIdentification identification = entry.DeviceDescription.DeviceIdentification;
            units[index] = new DeviceIdentification(identification.Type, identification.Id, identification.Version);
            ShowSlots();
            lstSlot.SelectedIndex = index;
        }

        /// <summary>
        /// Takes the unit out of the dialog's list at the selected slot; the slot is unplugged on OK
        /// </summary>
        public void RemoveUnit()
        {
            int index = lstSlot.SelectedIndex;
            if (index < 0 || units[index] == null)
            {
                return;
            }
            units[index] = null;
            ShowSlots();
            lstSlot.SelectedIndex = index;
        }

        public void SelectSlot(int index)
        {
            lstSlot.SelectedIndex = index;
        }

        /// <summary>
        /// Ended with OK: unplugs the slots emptied and plugs the units added (Cancel leaves the slots)
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            for (int i = 0; DialogResult == DialogResult.OK && i < slots.Length; i++)
            {
                if (units[i] == null && slots[i].HasDevice)
                {
                    slots[i].UnplugDevice();
                }
                else if (units[i] is DeviceIdentification) // made by AddUnit
                {
                    slots[i].PlugDevice(units[i]);
                }
            }
        }

        private void ShowSlots()
        {
            lstSlot.Items.Clear();
            for (int i = 0; i < slots.Length; i++)
            {
                string unitName = GMProgrammerDefine.DEFAULTINSTANCENAMEEMPTY;
                if (units[i] != null && !GMProgrammerDefine.SLOTDEVICENAMEDICTIONARY.TryGetValue(
                    Tuple.Create(units[i].Type, units[i].Id), out unitName))
                {
                    unitName = GMProgrammerDefine.UNKNOWNNAMESLOT;
                }
                lstSlot.Items.Add(string.Format(GMProgrammerDefine.ENTRYNAMESLOT, i + 1, unitName));
            }
        }

        /// <summary>
        /// The Unit_Configuration device under the primary project's controller
        /// </summary>
        private static IMetaObject FindUnitConfiguration()
        {
            IMetaObject device = GMObjectsHelper.GetProjectDevice();
            return device?.SubObjectGuids
                .Select(guid => GMObjectsHelper.GetMetaObject(device.ProjectHandle, guid))
                .FirstOrDefault(meta => GMObjectsHelper.CheckDeviceIdentification(meta.Object as IDeviceObject, SpecifiedObject.GMPRG_OffLine));
        }
    }
}
