/*
 * Provides the navigator command that opens the append-device dialog in Plug mode. Enabled reuses
 * IsVisible(false), so being enabled and being shown follow the same rules. With the navigator
 * focused and the project offline, the selected object must have a parent. One of its ancestors
 * must also be an EtherCAT or EtherNet/IP device. The selected object itself must be a slot device
 * with an empty Namespace. Outside the navigator, the base class decides.
 */
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.DeviceObject;
using System;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Device;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// 挿込デバイスコマンドクラス
    /// </summary>
    [TypeGuid("{643BBA7D-39B6-4D0A-B308-1923BC61CE8F}")]
    public class GMPlugDeviceCommand : CustomCommandBase, IStandardCommand
    {

        #region IStandardCommand メンバ

        /// <summary>
        /// Name of the command
        /// </summary>
        public string Name
        {
            // Name ends in "..." because the command opens a dialog; ToolTipText uses the bare
            // name.
            get { return Resources.COMMAND_NAME_PLUG_DEVICE + "..."; }
        }

        /// <summary>
        /// Description text for the command
        /// </summary>
        public string Description
        {
            // The command name is inserted into the shared COMMAND_DESCRIPTION format string.
            get { return string.Format(Resources.COMMAND_DESCRIPTION, Resources.COMMAND_NAME_PLUG_DEVICE); }
        }

        /// <summary>
        /// Tooltip text for the toolbar item
        /// </summary>
        public string ToolTipText
        {
            get { return Resources.COMMAND_NAME_PLUG_DEVICE; }
        }

        /// <summary>
        /// Determines, whether the command is enabled
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return IsVisible(false);
            }
        }

        /// <summary>
        /// Determines, whether item is visible on toolbars or in menues
        /// </summary>
        public override bool IsVisible(bool bContextMenu)
        {
            // The device checks below apply only while the navigator has focus.
            if (GMCommonUtil.IsNavigatorFocused())
            {
                if (GMCommonUtil.IsOnLine())
                {
                    return false;
                }

                IMetaObject device = GetSelectedObject(true);
                // Top-level objects, whose parent GUID is empty, cannot take a plugged device.
                if (device == null || device.ParentObjectGuid == Guid.Empty)
                {
                    return false;
                }

                IMetaObject parentDevice = device;
                // The loop climbs one parent at a time, starting with the direct parent. It stops
                // at the top level or when a lookup returns null. For a slot under a coupler under
                // an EtherCAT master, the coupler fails the check and the master passes.
                while (parentDevice != null && parentDevice.ParentObjectGuid != Guid.Empty)
                {
                    parentDevice = SystemInstances.ObjectMgr.GetObjectToRead(parentDevice.ProjectHandle, parentDevice.ParentObjectGuid);
                    if (parentDevice != null && (GMObjectsHelper.CheckDeviceIdentification(parentDevice, DeviceIdentifire.EtherCAT) ||
                        GMObjectsHelper.CheckDeviceIdentification(parentDevice, DeviceIdentifire.EtherNetIP)))
                    {
                        // This condition tests the selected device, not the ancestor. If it fails,
                        // the loop keeps climbing, but every later match tests the same device, so
                        // the result ends as false.
                        if (device.Object is ISlotDeviceObject && device.Namespace == Guid.Empty)
                        {
                            if (GMCommonUtil.CheckDeviceVersion(new Version(1, 4, 1, 0), null))
                            {
                                return GMObjectsHelper.EnableEtherCatDeviceCommand(parentDevice);
                            }

                            return true;
                        }
                    }
                }

                // Reached when no ancestor is an EtherCAT or EtherNet/IP device.
                return false;
            }

            return base.IsVisible(bContextMenu);
        }

        /// <summary>
        /// バッチコマンド処理
        /// </summary>
        /// <param name="arguments">パラメータ配列</param>
        public override void ExecuteBatch(string[] arguments)
        {
            // The arguments are not used, and with no selection nothing opens.
            IMetaObject device = GetSelectedObject(true);
            if (device == null)
            {
                return;
            }

            // The dialog is modal and owned by the main frame, so the navigator is blocked until
            // it closes.
            GMAppendDeviceForm frm = new GMAppendDeviceForm(device, FunctionMode.Plug);
            frm.ShowDialog(SystemInstances.FrameForm);
        }

        #endregion

    }
}
