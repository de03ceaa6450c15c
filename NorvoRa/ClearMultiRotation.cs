/*
 * Extends the axis-specific asynchronous result with four nullable 32-bit readings. The
 * constructor passes the online device, axis, callback and state to the base class unchanged, and
 * the readings are read and written only through plain properties.
 */
namespace NorvoRa {
	using System;
	using _3S.CoDeSys.Core.Online;
	using _3S.CoDeSys.OnlineCommunicationHandler;

	/// <summary>
	/// ExtPoleAxisEditor 内部クラス：多回転データのクリアー
	/// </summary>
	internal class ClearMultiRotation: AxisSpecificAsyncResult {
		// field
		private Int32? _commandPosition = null;            // 指令位置データ
		/// <summary>
		/// All four readings start as null and their setters do no checking, so null marks a value
		/// not yet stored and can be written back again at any time.
		/// </summary>
		private Int32? _encoderpulseSum = null;            // エンコーダ累積パルス数
		private Int32? _oneRotationData = null;            // １回転データ
		private Int32? _multiRotationData = null;          // 多回転データ

		/// <summary>初期化処理を実行します。</summary>
		/// <param name="onlineDevice">オンラインデバイスを指定します。</param>
		/// <param name="axis">軸情報を指定します。</param>
		/// <param name="callback">コールバックを指定します。</param>
		/// <param name="state">ステート情報を指定します。</param>
		internal ClearMultiRotation(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, Object state)
			: base(onlineDevice, axis, callback, state) {
		}

		/// <summary>指令位置</summary>
		internal Int32? CommandPosition {
			get { return _commandPosition; }
			set { _commandPosition = value; }
		}

		/// <summary>エンコーダ累積パルス数</summary>
		internal Int32? EncoderpulseSum {
			get { return _encoderpulseSum; }
			set { _encoderpulseSum = value; }
		}

		/// <summary>１回転データ</summary>
		internal Int32? OneRotationData {
			get { return _oneRotationData; }
			set { _oneRotationData = value; }
		}

		/// <summary>多回転データ</summary>
		internal Int32? MultiRotationData {
			get { return _multiRotationData; }
			set { _multiRotationData = value; }
		}
	}
}
