/*
 * Declares status codes and P/Invoke bindings into the native PTUsbDrvIF.dll for talking to an
 * amplifier. PTUDL_Connect fills an IntPtr handle through its ref argument for a given amp number.
 * PTUDL_SndCmdAndRcvRsp and PTUDL_Disconnect take that handle, so Connect must succeed first. Send
 * and receive buffers are raw pointers with 16-bit sizes, so callers supply the unmanaged memory.
 * Each call returns a uint status to compare against the constants.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace NorvoRa
{
    /// <summary>
    /// Holds only constants and static externs, so it keeps no state between calls and the caller
    /// owns the handle.
    /// </summary>
    class PTUsbDrvIFRef
    {
        //----------------------------------------------------
        //  Const
        //----------------------------------------------------
        public const ulong PTUDL_ER_OK = 0x00000000; // Ž³í
        /// <summary>
        /// The DLL returns uint while these constants are ulong. In a comparison the uint is
        /// widened, so a returned 0xE0000001 still equals PTUDL_ER_BAD_PARAM. Every failure code
        /// here shares the high word 0xE000.
        /// </summary>
        public const ulong PTUDL_ER_BAD_PARAM = 0xE0000001; // ˆø”ŠÔˆá‚¢
        public const ulong PTUDL_ER_AXIS_NOT_FOUND = 0xE0000002; // ²ˆÚ“®‚ª‚È‚¢
        public const ulong PTUDL_ER_AXIS_NOT_UNIQUE = 0xE0000003; // ²ˆÚ“®‚ª•¡”
        public const ulong PTUDL_ER_ALREADY_CONNECTED = 0xE0000004; // Šù‚ÉÚ‘±‚Å‚«‚Ä‚é
        public const ulong PTUDL_ER_INVALID_AMPHDL = 0xE0000005; // –³Œø‚Èƒnƒ“ƒhƒ‹
        public const ulong PTUDL_ER_RCV_SIZE = 0xE0000006; // ‚Ç‚¤l‚¦‚Ä‚àƒTƒCƒY‚ª‘«‚è‚È‚¢
        public const ulong PTUDL_ER_TIMEOUT = 0xE0000007; // ƒ^ƒCƒ€ƒAƒEƒg
        public const ulong PTUDL_ER_FATAL_INSIDE = 0xE000FFFF; // “à•”ƒGƒ‰[(‚±‚ê‚ª¶¬‚³‚ê‚½ê‡‚Íƒoƒ‰ƒ”ŽÒ‚É‘q–â‚¢‡‚í‚¹)

        //----------------------------------------------------
        //  API List
        //----------------------------------------------------

        // アンプ(ドライブ)仮想接続
        [DllImport("PTUsbDrvIF.dll", EntryPoint = "PTUDL_Connect", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern uint PTUDL_Connect(byte ampNo, ref IntPtr hAmp);

        // 情報取得
        [DllImport("PTUsbDrvIF.dll", EntryPoint = "PTUDL_GetInfo", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern uint PTUDL_GetInfo(char usbAddr, IntPtr axisAddr, IntPtr ampKind, IntPtr ampNo, IntPtr motKind, IntPtr motNo);

        // アンプ(ドライブ)仮想接続解除
        [DllImport("PTUsbDrvIF.dll", EntryPoint = "PTUDL_Disconnect", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern uint PTUDL_Disconnect(IntPtr hAmp);

        // 送信・受信
        [DllImport("PTUsbDrvIF.dll", EntryPoint = "PTUDL_SndCmdAndRcvRsp", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern uint PTUDL_SndCmdAndRcvRsp(IntPtr hAmp, UInt16 sndSize, IntPtr sndData, UInt16 rcvSize, IntPtr rcvData);

    }
}
