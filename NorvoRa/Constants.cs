using System.Text.RegularExpressions;

namespace NorvoRa
{
    /// <summary>
    /// 定数定義クラス。
    /// </summary>
    static class Constants
    {
        #region constants
        /// <summary>
        /// サービスグループパナタームのナンバー。
        /// </summary>
        internal const int SERVICEGROUP_WELVAREX = 0x8000;

        /// <summary>
        /// 連携ファイルを読み込みまたは保存の場合、
        /// オブジェクトコレクションに設定する必要なOLEDBプロバイダ名と拡張子
        /// </summary>
        internal const string OLEDB_CONNECTIONSTRINGPROVIDER = "Microsoft.ACE.OLEDB.12.0";

        /// <summary>
        /// 連携ファイルを読み込みまたは保存の場合、
        /// オブジェクトコレクションに設定する必要なOLEDBプロバイダ名と拡張子
        /// </summary>
        internal const string OLEDB_CONNECTIONSTRINGKEY = "Extended Properties";

        /// <summary>
        /// 連携ファイルを読み込みまたは保存の場合、
        /// オブジェクトコレクションに設定する必要なOLEDBプロバイダ名と拡張子
        /// </summary>
        internal const string OLEDB_CONNECTIONSTRINGVALUE = "Excel 12.0 Xml;HDR=YES";

        /// <summary>
        /// 取得するSQLステートメント。
        /// </summary>
        internal const string SELECTALLFROMWORKSHEET_STATEMENT = "SELECT * FROM [{0}$]";

        /// <summary>
        /// A5N 6N Eシリーズマッチングの正規表現
        /// </summary>
        internal const string MATCH6NSERIES = "^M[A-Z]D[H|L][0-9A-Z]{3}N";

        /// <summary>
        /// A5N 再生後ドライバデータが正規表現
        /// </summary>
        internal const string MATCHA5NREGEX = "^M[A-Z]DH[0-9A-Z]{5}N[0A]1$";

        /// <summary>
        /// A6N Eシリーズ 再生後ドライバデータが正規表現
        /// </summary>
        internal const string MATCHA6NEREGEX = "^M[A-Z]DL[0-9A-Z]{3}N[E]$";

        /// <summary>
        /// A6N Fシリーズ 再生後ドライバデータが正規表現
        /// </summary>
        internal const string MATCHA6NFREGEX = "^M[A-Z]DL[0-9A-Z]{3}N[F]$";

        /// <summary>
        /// A5Nシリーズ
        /// </summary>
        internal const string A5NSERIES = "MINAS-A5N";

        /// <summary>
        /// A6Nシリーズ
        /// </summary>
        internal const string A6NSERIES = "MINAS-A6N";

        /// <summary>
        /// A6Nシリーズ Fシリーズ設定
        /// </summary>
        internal const string A6NFSERIES = "MINAS-A6NF";

        /// <summary>
        /// A6Nシリーズ EシリーズFシリーズ設定　ない
        /// </summary>
        internal const string A6NESERIES = "MINAS-A6NE";
        #endregion

         /// <summary>
        /// シリーズリスト
        /// </summary>
         internal static string[] RTEXSERIES =
        {
               MATCHA6NFREGEX,
               MATCHA6NEREGEX,
               MATCHA5NREGEX
        };

        /// <summary>
        /// シリーズリスト
        /// </summary>
        internal static string[] ECATSERIES =
        {
               "^M[A-Z]DH[0-9A-Z]{5}B",
               "^M[A-Z]DL[0-9A-Z]{3}B",
               "^(M[A-E]DLN[0-9A-Z]{2}BD)|(M[A-E]DLN[0-9A-Z]{2}BD0P1)"
        };

        /// <summary>
        /// シリーズリスト(ECAT)
        /// </summary>
        internal static string[] ECATSERIESCODE =
        {
               "^MINAS-A[0-9]{1}B",
               "^MINAS-A[0-9]{1}CZ1"
        };

        /// <summary>
        /// ドライブタイプ設定
        /// </summary>
        internal static DriveType DriveTypeValue = DriveType.None;

        #region Emum 列挙型の定義
        /// <summary>
        /// ドライブタイブ
        /// </summary>
        public enum DriveType : ushort
        {
            /// <summary>
            /// ドライブタイブ  不明
            /// </summary>
            None = 0,
            /// <summary>
            /// ドライブタイブ ECAT通信ドライブ
            /// </summary>
            ECAT,
            /// <summary>
            /// ドライブタイブ RTEX通信ドライブ
            /// </summary>
            RTEX,
        }
        #endregion

        /// <summary>
        /// 未対応のさくモデル
        /// </summary>
        internal static string[] GM1PDEVICETYPE =
        {
            "16A9 0006",
            "16A9 0007",
            "16A9 0008"
        };

        /// <summary>
        /// 解析用Excelのドライブタイプ判定処理
        /// </summary>
        /// <param name="ampKind"></param>
        /// <returns></returns>
        internal static DriveType GetDriveType(string ampKind)
        {
            // Each call starts from None, so a model that matches no pattern gives None.
            DriveTypeValue = DriveType.None;
            // A6NEシリーズ、A6NFシリーズ、A5Nシリーズ
            foreach (var pattern in RTEXSERIES)
            {
                // A match on a later pattern overrides an earlier one. ECAT patterns are checked
                // after RTEX, so ECAT wins when both match.
                if (Regex.IsMatch(ampKind, pattern))
                {
                    // This writes the shared static DriveTypeValue.
                    DriveTypeValue = DriveType.RTEX;
                    break;
                }
            }

            // A6 or A5
            foreach (var pattern in ECATSERIES)
            {
                if (Regex.IsMatch(ampKind, pattern))
                {
                    DriveTypeValue = DriveType.ECAT;
                    break;
                }
            }

            // A result of 0 (None) means no pattern matched.
            return DriveTypeValue;
        }

        /// <summary>
        /// EtherCat通信設定
        /// </summary>
        /// <param name="series"></param>
        /// <returns></returns>
        internal static bool IsEcatAxis(string series)
        {
            // The patterns match series names such as "MINAS-A6B..." or "MINAS-A5CZ1...", with the
            // anchor applied to the start only.
            foreach (string sc in ECATSERIESCODE)
            {
                if (Regex.IsMatch(series, sc))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
