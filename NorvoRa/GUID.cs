using System;

namespace NorvoRa
{
	/// <summary>
	/// GUIDを定義する。
	/// </summary>
	static class GUID
	{
		#region variables
		/// <summary>
		/// 通信設定ダイアログの表示
		/// </summary>
		internal static readonly Guid COMMUNICATIONSETTINGCOMMAND =
			new Guid("{6192803E-7D90-49C9-8EF2-B8246BE9EC94}");
		#endregion
	}
}
