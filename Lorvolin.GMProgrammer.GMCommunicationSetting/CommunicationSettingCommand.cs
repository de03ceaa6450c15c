/*
 * Provides a command that never appears in a menu and opens the communication settings dialog for
 * the first gateway, but only when Flag is set at the time ExecuteBatch runs. Its read-only
 * properties forward to the static GMCommunicationSetting state, so a caller sets Flag (and
 * AddUSBFlag if USB devices should be listed), calls ExecuteBatch, then reads the chosen gateway
 * name, device identification and online device from the same command.
 */
using System;
using System.Drawing;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Device;
using _3S.CoDeSys.Core.Online;
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;

namespace Lorvolin.GMProgrammer.GMCommunicationSetting
{
    /// <summary>
    /// 通信設定ダイアログを表示するコマンド。他のコンポーネントからリフレクションで使われ、
    /// 設定内容はGMCommunicationSettingが保持する。
    /// </summary>
    [TypeGuid("{6192803E-7D90-49C9-8EF2-B8246BE9EC94}")]
    public class CommunicationSettingCommand : IStandardCommand
    {
        /// <summary>
        /// 通信設定ダイアログを作るフラグ。次のExecuteBatchで使われ、リセットされる。
        /// </summary>
        public bool Flag { get; set; }

        /// <summary>
        /// Writes straight through to the static flag that CommunicationSetting reads and then
        /// clears, so it must be set again before each run that should list USB devices.
        /// </summary>
        public bool AddUSBFlag
        {
            get { return GMCommunicationSetting.AddUSBFlag; }
            set { GMCommunicationSetting.AddUSBFlag = value; }
        }

        /// <summary>
        /// These values are null after a cancelled run or when no gateway exists, because
        /// CommunicationSetting clears them before showing anything.
        /// </summary>
        public string GatewayName
        {
            get { return GMCommunicationSetting.GatewayName; }
        }

        public IDeviceIdentification DeviceID
        {
            get { return GMCommunicationSetting.DeviceID; }
        }

        public IOnlineDevice3 OnlineDevice
        {
            get { return GMCommunicationSetting.OnlineDevice; }
        }

        /// <summary>
        /// Always 5, because GMCommunicationSetting returns a constant.
        /// </summary>
        public long TimeOutValue
        {
            get { return GMCommunicationSetting.TimeOutValue; }
        }

        public Guid Category
        {
            get { return GMProgrammerGuidDefine.GUIDONLINECOMMANDCATEGORY; }
        }

        public string Name
        {
            get { return Resources.COMMUNICATIONSETTING_CMD; }
        }

        public string Description
        {
            get { return Resources.COMMUNICATIONSETTING_CMD; }
        }

        public string ToolTipText
        {
            get { return Resources.COMMUNICATIONSETTING_CMD; }
        }

        /// <summary>
        /// There is no icon, and LargeIcon reuses SmallIcon, so it is null as well.
        /// </summary>
        public Icon SmallIcon
        {
            get { return null; }
        }

        public Icon LargeIcon
        {
            get { return SmallIcon; }
        }

        public string[] BatchCommand
        {
            get { return new string[0]; }
        }

        public bool Enabled
        {
            get { return true; }
        }

        public void AddedToUI()
        {
        }

        public void RemovedFromUI()
        {
        }

        public string[] CreateBatchArguments()
        {
            return new string[0];
        }

        /// <summary>
        /// Flagが立っている場合、通信設定ダイアログを表示する。
        /// </summary>
        public void ExecuteBatch(string[] arguments)
        {
            // Without Flag the call does nothing, so a batch run that nobody armed leaves the
            // previous results untouched.
            if (!Flag)
            {
                return;
            }
            // Flag is cleared before the dialog opens, so a failing or cancelled dialog still
            // disarms the command.
            Flag = false;
            // GetGateway returns null when there are no gateways; CommunicationSetting then clears
            // the results and shows no dialog.
            GMCommunicationSetting.CommunicationSetting(GateWaySetting.GetGateway());
        }

        /// <summary>
        /// 他のコマンドから使われるため、メニューには表示しない。
        /// </summary>
        public bool IsVisible(bool bContextMenu)
        {
            return false;
        }
    }
}
