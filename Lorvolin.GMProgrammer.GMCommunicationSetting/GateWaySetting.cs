/*
 * Chooses the communication gateway as the first entry in the online manager's gateway list.
 */
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Online;

namespace Lorvolin.GMProgrammer.GMCommunicationSetting
{
    /// <summary>
    /// ゲートウェイの設定
    /// </summary>
    public static class GateWaySetting
    {
        /// <summary>
        /// 通信に使うゲートウェイ（オンラインマネージャの最初のゲートウェイ）を取得する。
        /// </summary>
        /// <returns>ゲートウェイ。無い場合はnull。</returns>
        public static IGateway GetGateway()
        {
            IGateway[] gateways = SystemInstances.Engine.OnlineManager.Gateways;
            // An empty list yields null.
            return gateways.Length > 0 ? gateways[0] : null;
        }
    }
}
