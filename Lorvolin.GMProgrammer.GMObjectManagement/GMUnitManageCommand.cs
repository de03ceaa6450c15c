/*
 * Provides the navigator command that opens the unit management dialog. With the navigator focused
 * and the project offline, it is shown for a GMPRG device, or for a GMPRG_OffLine device named
 * "Unit_Configuration". For a slot device, the same test is applied to its parent device instead.
 * Enabled is not overridden, so the base class decides it. ExecuteBatch opens the dialog without
 * passing on the selection.
 */
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.DeviceObject;

namespace Lorvolin.GMProgrammer.GMObjectManagement
{
    /// <summary>
    /// ユニット管理コマンドクラス
    /// </summary>
    [TypeGuid("{1D256292-74DF-44E4-A497-C675DBDB78DA}")]
    public class GMUnitManageCommand : CustomCommandBase, IStandardCommand
    {

        #region IStandardCommand メンバ

        /// <summary>
        /// Name of the command
        /// </summary>
        public string Name
        {
            get { return Resources.COMMAND_NAME_UNIT_MANAGE + "..."; }
        }

        /// <summary>
        /// Description text for the command
        /// </summary>
        public string Description
        {
            get { return string.Format(Resources.COMMAND_DESCRIPTION, Resources.COMMAND_NAME_UNIT_MANAGE); }
        }

        /// <summary>
        /// Tooltip text for the toolbar item
        /// </summary>
        public string ToolTipText
        {
            get { return Resources.COMMAND_NAME_UNIT_MANAGE; }
        }

        /// <summary>
        /// Determines, whether item is visible on toolbars or in menues
        /// </summary>
        public override bool IsVisible(bool bContextMenu)
        {
            if (GMCommonUtil.IsNavigatorFocused())
            {
                if (GMCommonUtil.IsOnLine())
                {
                    return false;
                }

                // The parent is looked up only for objects below the top level; otherwise it stays
                // null.
                IMetaObject device = GetSelectedObject(true);
                IMetaObject parentDevice = null;
                if (device != null && device.ParentObjectGuid != System.Guid.Empty)
                {
                    parentDevice = GMObjectsHelper.GetMetaObject(device.ProjectHandle, device.ParentObjectGuid);
                }

                IDeviceObject parentDeviceObject = null;
                // The assignment inside the condition keeps the parent's device object. For a slot
                // device under a device, only the parent is tested, and the slot's own
                // identification is never checked.
                if (device?.Object is ISlotDeviceObject && (parentDeviceObject = parentDevice?.Object as IDeviceObject) != null)
                {
                    // A GMPRG device matches under any name. A GMPRG_OffLine device matches only
                    // when its name is exactly "Unit_Configuration", compared case-sensitively.
                    return GMObjectsHelper.CheckDeviceIdentification(parentDeviceObject, SpecifiedObject.GMPRG) ||
                        (GMObjectsHelper.CheckDeviceIdentification(parentDeviceObject, SpecifiedObject.GMPRG_OffLine) &&
                        parentDeviceObject.MetaObject.Name == "Unit_Configuration");
                }

                // Reached for non-slot objects, or for slots whose parent is missing or not a
                // device; the selected object is then tested on its own.
                IDeviceObject deviceObject = device?.Object as IDeviceObject;
                if (deviceObject != null)
                {
                    return GMObjectsHelper.CheckDeviceIdentification(deviceObject, SpecifiedObject.GMPRG) ||
                        (GMObjectsHelper.CheckDeviceIdentification(deviceObject, SpecifiedObject.GMPRG_OffLine) &&
                        deviceObject.MetaObject.Name == "Unit_Configuration");
                }

                // The selection is not a device, or nothing is selected.
                return false;
            }

            // Outside the navigator, visibility falls back to the base command.
            return base.IsVisible(bContextMenu);
        }

        /// <summary>
        /// バッチコマンド処理
        /// </summary>
        /// <param name="arguments">パラメータ配列</param>
        public override void ExecuteBatch(string[] arguments)
        {
            // The form is built without the selection or the arguments.
            GMUnitManageForm frm = new GMUnitManageForm();
            frm.ShowDialog(SystemInstances.FrameForm);
        }

        #endregion

    }
}
