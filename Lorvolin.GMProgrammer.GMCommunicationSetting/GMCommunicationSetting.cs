/*
 * Holds the outcome of the last communication setting as static state. CommunicationSetting clears
 * every result and consumes the one-shot USB flag. Then, for a non-null gateway, it shows the
 * dialog; on OK with a selection it stores the gateway name, the target's address and
 * identification, and an online device created through the online manager. The results stay until
 * the next call. ExecuteSendEchoService is independent of this state and checks a device with an
 * echo round trip.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Device;
using _3S.CoDeSys.Core.Online;

namespace Lorvolin.GMProgrammer.GMCommunicationSetting
{
    /// <summary>
    /// 通信設定。CommunicationSettingCommandはこのクラスを指す。
    /// </summary>
    public static class GMCommunicationSetting
    {
        /// <summary>
        /// エコーサービスで送るデータの長さ
        /// </summary>
        private const int ECHO_DATA_LENGTH = 16;

        /// <summary>
        /// 応答待ちのタイムアウト（秒）
        /// </summary>
        public static long TimeOutValue
        {
            // A constant 5; nothing here changes it.
            get { return 5; }
        }

        /// <summary>
        /// USB接続のデバイスもスキャン結果に加えるフラグ。一回の通信設定で使われ、リセットされる。
        /// </summary>
        public static bool AddUSBFlag { get; set; }

        public static string GatewayName { get; private set; }

        public static IDeviceAddress DeviceAddress { get; private set; }

        public static IDeviceIdentification DeviceID { get; private set; }

        public static IOnlineDevice3 OnlineDevice { get; private set; }

        /// <summary>
        /// 通信設定ダイアログを表示し、選ばれたデバイスを設定する。キャンセルの場合、全てnullのまま。
        /// </summary>
        /// <param name="gateway">ゲートウェイ</param>
        public static void CommunicationSetting(IGateway gateway)
        {
            // The results are cleared first, so a null gateway or a cancel leaves null rather than
            // the previous device.
            GatewayName = null;
            DeviceAddress = null;
            DeviceID = null;
            OnlineDevice = null;
            // The flag is read and reset before the null-gateway check, so even an early return
            // consumes it.
            bool addUSB = AddUSBFlag;
            AddUSBFlag = false;
            if (gateway == null)
            {
                return;
            }
            using (CommunicationSettingDialog dialog = new CommunicationSettingDialog(gateway, addUSB))
            {
                if (dialog.ShowDialog() != DialogResult.OK || dialog.SelectedTarget == null)
                {
                    return;
                }
                ITargetInfo target = dialog.SelectedTarget;
                // The `as` cast yields null if the created device is not an IOnlineDevice3, while
                // the other three values are still set.
                OnlineDevice = SystemInstances.Engine.OnlineManager.CreateOnlineDevice(gateway.Guid, target.Address) as IOnlineDevice3;
                GatewayName = gateway.Name;
                DeviceAddress = target.Address;
                DeviceID = target.DeviceId;
            }
        }

        /// <summary>
        /// エコーサービスを実行し、送ったデータがそのまま返るかを確認する。
        /// </summary>
        /// <param name="onlineDevice">オンラインデバイス</param>
        /// <returns>同じデータが返った場合true。応答なし・通信エラーの場合false。</returns>
        public static bool ExecuteSendEchoService(IOnlineDevice19 onlineDevice)
        {
            // Each call sends 16 fresh random bytes, so only a reply that returns exactly these
            // bytes counts as success.
            byte[] data = new byte[ECHO_DATA_LENGTH];
            new Random().NextBytes(data);
            try
            {
                byte[] reply = onlineDevice.SendEchoService(data);
                // SequenceEqual checks both the length and each byte; a null reply is false.
                return reply != null && reply.SequenceEqual(data);
            }
            catch (Exception)
            {
                // Any exception from the device counts as a failed echo, not an error.
                return false;
            }
        }
    }
}
