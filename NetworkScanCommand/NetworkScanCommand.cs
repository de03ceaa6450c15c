/*
 * Registers a menu command that passes the gateway from GateWaySetting to GMCommunicationSetting,
 * copies the resulting gateway name, address, identification and online device into fields, and
 * checks the link with an echo service. It reports success or failure in the message service, and
 * only after success does it run the set-active-path command. It is enabled only while a primary
 * project is open, and it never appears in context menus.
 */
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Device;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Core.Projects;
using _3S.CoDeSys.DeviceObject;
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;
using Lorvolin.GMProgrammer.GMCommunicationSetting;
using System;
using System.Drawing;

namespace NetworkScanCommand
{
    [TypeGuid("301DE445-6715-4798-891B-109E8A6220D7")]
    public class NetworkScanCommand : IStandardCommand, ICommand
    {
        /// <summary>
        /// Filled from GMCommunicationSetting on every ExecuteBatch, so they hold only the last
        /// run's values.
        /// </summary>
        private string gatewayName;
        private IDeviceIdentification deviceID;
        private IDeviceAddress deviceAddress;
        private IOnlineDevice3 onlineDevice;

        public Guid Category
        {
            get
            {
                return GMProgrammerGuidDefine.GUIDONLINECOMMANDCATEGORY;
            }
        }

        public string Name
        {
            get
            {
                return Resources.NETWORKSCAN_CMD;
            }
        }

        public string Description
        {
            get
            {
                return Resources.NETWORKSCAN_CMD;
            }
        }

        public string ToolTipText
        {
            get
            {
                return Resources.NETWORKSCAN_CMD;
            }
        }

        public Icon SmallIcon
        {
            get
            {
                return null;
            }
        }

        public Icon LargeIcon
        {
            get
            {
                return this.SmallIcon;
            }
        }

        public string[] BatchCommand
        {
            get
            {
                // The command takes no batch arguments, and ExecuteBatch ignores whatever it is
                // given.
                return new string[0];
            }
        }

        public bool Enabled
        {
            get
            {
                // With no primary project loaded, the command cannot be invoked.
                return _3S.CoDeSys.Core.SystemInstances.Engine.Projects.PrimaryProject != null;
            }
        }

        public void AddedToUI()
        {
        }

        public string[] CreateBatchArguments()
        {
            return new string[0];
        }

        public void ExecuteBatch(string[] arguments)
        {
            GMCommunicationSetting.CommunicationSetting(GateWaySetting.GetGateway());
            gatewayName = GMCommunicationSetting.GatewayName;

            deviceAddress = GMCommunicationSetting.DeviceAddress;
            deviceID = GMCommunicationSetting.DeviceID;
            onlineDevice = GMCommunicationSetting.OnlineDevice;

            // Any value missing after CommunicationSetting ends the command silently, with no
            // message and no echo attempt.
            if (null == onlineDevice || null == gatewayName || null == deviceAddress || null == deviceID)
            {
                return;
            }

            // The cast throws InvalidCastException if the online device does not also implement
            // IOnlineDevice19.
            bool isSucceed = GMCommunicationSetting.ExecuteSendEchoService((IOnlineDevice19)onlineDevice);
            if (!isSucceed)
            {
                SystemInstances.Engine.MessageService.Error(Resources.CommunicationSetErr);
                return;
            }
            SystemInstances.Engine.MessageService.Information(Resources.CommunicationSetSuccess);

            // Runs only after a successful echo, and gives the other command the arguments it
            // builds itself.
            IStandardCommand command = (IStandardCommand)SystemInstances.Engine.CommandManager.GetCommand(GMProgrammerGuidDefine.GUIDSETACTIVEPATHCOMMAND);
            command.ExecuteBatch(command.CreateBatchArguments());
        }

        public bool IsVisible(bool bContextMenu)
        {
            // Shown in ordinary menus and toolbars but hidden from context menus.
            return !bContextMenu;
        }

        public void RemovedFromUI()
        {
        }

    }
}
