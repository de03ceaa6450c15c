/*****************************************************************************
* ファイル    ： GMProgrammerDefine.cs
* ファイル説明： 定数の管理されたコンテナです。
******************************************************************************/

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Lorvolin.GMProgrammer.GMCommon.Properties;

namespace Lorvolin.GMProgrammer.GMCommon
{

    /// <summary>
    /// 定数の管理されたコンテナです。
    /// </summary>   
    public static class GMProgrammerDefine
    {
        /// <summary>
        /// Profileパラメータ
        /// </summary>
        public const string CMDLINEOPTIONPROFILE = "profile";

        /// <summary>
        /// en-US: Culture parameter
        /// </summary>
        public const string CMDLINEOPTIONCULTURE = "culture";

        /// <summary>
        /// コンソールで完全に応答しないモード
        /// </summary>
        public const string CMDLINEOPTIONNOUI = "noUI";

        /// <summary>
        /// キーが指定され、コードが割り当てられていない場合は、netプラグインが試行されません
        /// </summary>
        public const string CMDLINEOPTIONSKIPUNLICENSEDPLUGINS = "skipunlicensedplugins";

        /// <summary>
        /// コンソールのプロンプトと入力が実行される
        /// </summary>
        public const string CMDLINEOPTIONTEXTPROMPTS = "textPrompts";

        /// <summary>
        /// 「SkipcopyToShadowCopy」を削除します。ユーザーエラーで、ビルド異常が発生する可能性があります。
        /// </summary>
        public const string CMDLINEOPTIONNOSHADOWCOPY = "noShadowCopy";

        /// <summary>
        /// 「crash」レポートを[ドキュメント]フォルダに保存する場合は、[Yes]をクリックします。
        /// </summary>
        public const string CMDLINEOPTIONAUTOSAVECRASHREPORT = "autoSaveCrashReport";

        /// <summary>
        /// 著作権（英語）
        /// </summary>
        public const string GMCopyright = null;

        /// <summary>
        /// バージョン情報（英語）
        /// </summary>
        public const string GMVersion = "Ver. 2.0.1.0";

        /// <summary>
        /// タイトルバー表示文（GMPrograme）
        /// </summary>
        public const string PROFILENAMEGM = "GM Programmer V2.0.1.0";

        /// <summary>
        /// タイトルバー表示文（WELVAREX）
        /// </summary>
        public const string PROFILENAMEWELVAREX = "WELVAREX Lite for GM V2.0.1.0";

        /// <summary>
        /// 対象コンパイラのバージョン
        /// </summary>
        public const string TARGETCOMPILEHIGHRVERSION = "3.5.21.10";

        /// <summary>
        /// 共通PCIモジュールタイプ
        /// </summary>
        public const int MODULETYPECOMMONPCI = 256;

        /// <summary>
        /// CPUIOモジュールタイプ
        /// </summary>
        public const int MODULETYPECPUIO = 50012;

        /// <summary>
        /// CPUPWMモジュールタイプ
        /// </summary>
        public const int MODULETYPECPUPWM = 50013;

        /// <summary>
        /// CPUHSCモジュールタイプ
        /// </summary>
        public const int MODULETYPECPUHSC = 50014;

        /// <summary>
        /// AGM_1X_64D2_1モジュールタイプ
        /// </summary>
        public const int MODULETYPEAGM1X64D21 = 50020;

        /// <summary>
        /// AGM_1XY_64D2_T1モジュールタイプ
        /// </summary>
        public const int MODULETYPEAGM1XY64D2T1 = 50023;

        /// <summary>
        /// AGM_1XY_64D2_PモジュールタイプIDの追加
        /// </summary>
        public const int MODULETYPEAGM1XY64D2P = 50024;
        /// <summary>
        /// CPUIOのParameterID
        /// </summary>
        public const uint PARAMETERIDCPUIO = 2200001001;

        /// <summary>
        /// CPUHSCのParameterID
        /// </summary>
        public const uint PARAMETERIDCPUHSC = 2200001201;

        /// <summary>
        /// RTEX Masterモジュールタイプ
        /// </summary>
        public const int MODULETYPERTEX = 8004;

        /// <summary>
        /// RTEXマスタ設定周期パラメータ
        /// </summary>
        public const uint PARAMETERIDRTEXMASTERCOMMUNICATIONCYCLE = 2231369730;

        /// <summary>
        /// RTEX Server共通モジュールタイプ
        /// </summary>
        public const uint MODULETYPECOMMONRTEX = 8005;

        /// <summary>
        /// RTEX  Server共通ドライブタイプ
        /// </summary>
        public const uint DRIVETYPECOMMONRTEX = 1029;

        /// <summary>
        /// RTEX  MasterのMAC ID
        /// </summary>
        public const uint PARAMETERRTEXMASTERMACID = 1;

        /// <summary>
        /// RTEX  Master共通データサイズ
        /// </summary>
        public const uint PARAMETERRTEXMASTERBYTETYPE = 1300;

        /// <summary>
        /// RTEXサーボモータ識別パラメータ
        /// </summary>
        public const uint PARAMETERSERVOMOTORIDENTIFIERID = 805306688;

        /// <summary>
        /// AGM-1X-64D2-1モジュールID
        /// </summary>
        public const uint PARAMETERIDAGM1X64D21 = 2200002001;

        /// <summary>
        /// AGM-1XY-64D2-T1モジュールID
        /// </summary>
        public const uint PARAMETERIDAGM1XY64D2T1 = 2200005001;

        /// <summary>
        /// AGM-1XY-64D2-PモジュールID
        /// </summary>
        public const uint PARAMETERIDAGM1XY64D2P = 2200006001;

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_In00[0-7]
        /// </summary>
        public const string CPUIOPARAMETERNAMEIN00 = "ExUnitCfg_t_Select_Ch0_In00";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_In00[8-15]
        /// </summary>
        public const string CPUIOPARAMETERNAMEIN01 = "ExUnitCfg_t_Select_Ch0_In01";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_In00[16-23]
        /// </summary>
        public const string CPUIOPARAMETERNAMEIN02 = "ExUnitCfg_t_Select_Ch0_In02";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_In00[24-31]
        /// </summary>
        public const string CPUIOPARAMETERNAMEIN03 = "ExUnitCfg_t_Select_Ch0_In03";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_Out00[0-7]
        /// </summary>
        public const string CPUIOPARAMETERNAMEOUT00 = "ExUnitCfg_t_Select_Ch0_Out00";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_Out00[8-15]
        /// </summary>
        public const string CPUIOPARAMETERNAMEOUT01 = "ExUnitCfg_t_Select_Ch0_Out01";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_Out00[16-23]
        /// </summary>
        public const string CPUIOPARAMETERNAMEOUT02 = "ExUnitCfg_t_Select_Ch0_Out02";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_Out00[24-31]
        /// </summary>
        public const string CPUIOPARAMETERNAMEOUT03 = "ExUnitCfg_t_Select_Ch0_Out03";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_Out00[32-39]
        /// </summary>
        public const string CPUIOPARAMETERNAMEOUT04 = "ExUnitCfg_t_Select_Ch0_Out04";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_Out00[40-47]
        /// </summary>
        public const string CPUIOPARAMETERNAMEOUT05 = "ExUnitCfg_t_Select_Ch0_Out05";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_Out00[48-55]
        /// </summary>
        public const string CPUIOPARAMETERNAMEOUT06 = "ExUnitCfg_t_Select_Ch0_Out06";

        /// <summary>
        /// CPUIOのUnitCnfg_t_Select_Ch0_Out00[56-63]
        /// </summary>
        public const string CPUIOPARAMETERNAMEOUT07 = "ExUnitCfg_t_Select_Ch0_Out07";

        /// <summary>
        /// CPUIOの入力定義
        /// </summary>
        public const string CPUIOPARAMETERNAMEINCNST = "ExUnitCfg_t_InCnst";

        /// <summary>
        /// EtherCAT Master設定周期パラメータ
        /// </summary>
        public const uint PARAMETERIDETCMASTERCYCLETIME = 805326848;

        /// <summary>
        /// EtherCATスレーブデバイスプロファイル番号
        /// </summary>
        public const string ETHERCATSLAVEPROFILES = "[402]";

        /// <summary>
        /// LANポートのモジュールタイプ
        /// </summary>
        public const int LANPOPRTMODULETYPE = 111;

        /// <summary>
        /// ネットワーク設定ParameterID
        /// </summary>
        public const long DEVICEPARAMETERIDNETWORKSETTINGS = 2300000001;

        /// <summary>
        /// ネットワーク設定DeviceIdentifier
        /// </summary>
        public const string DEVICEIDENTIFIERNETWORKSETTINGS = "NetworkSettings_t_{0}_NetworkSettings";

        /// <summary>
        /// IPアドレスのDeviceIdentifier
        /// </summary>
        public const string DEVICEIDENTIFIERIPADDRESS = "{0}_NetworkSettings_t_{1}_IPAddress";

        /// <summary>
        /// SubnetMaskのDeviceIdentifier
        /// </summary>
        public const string DEVICEIDENTIFIERSUBNETMASK = "{0}_NetworkSettings_t_{1}_SubnetMask";

        /// <summary>
        /// Default GatewayのDeviceIdentifier
        /// </summary>
        public const string DEVICEIDENTIFIERDEFAULTGATEWAY = "{0}_NetworkSettings_t_{1}_DefaultGateway";

        /// <summary>
        /// Setting値用カスタマイズ情報格納セクション名
        /// </summary>
        public const string OEMCUSTOMIZESECTIONFILECOMMANDS = "FileCommands";

        /// <summary>
        /// Frame表示用カスタマイズ情報格納セクション名
        /// </summary>
        public const string OEMCUSTOMIZESECTIONFRAME = "Frame";

        /// <summary>
        /// LoadAndSaveコントロール用カスタマイズ情報格納セクション名
        /// </summary>
        public const string OEMCUSTOMIZESECTIONLOADANDSAVE = "LoadAndSaveOptionControl";

        /// <summary>
        /// 【GMPrograme】用カスタマイズ情報格納セクション名
        /// </summary>
        public const string OEMCUSTOMIZESECTIONONLINEHELP = "OnlineHelp";

        /// <summary>
        /// カスタマイズ情報格納セクション名
        /// </summary>
        public const string OEMCUSTOMIZESECTIONLANGUAGEMODELMANAGER = "LanguageModelManager";

        /// <summary>
        /// TaskConfigObject用カスタマイズ情報格納セクション名
        /// </summary>
        public const string OemCustomizeSectionTaskConfigObject = "TaskConfigObject";

        /// <summary>
        /// PlcLogicObject用カスタマイズ情報格納セクション名
        /// </summary>
        public const string OemCustomizeSectionPlcLogicObject = "PlcLogicObject";

        /// <summary>
        /// 企業名
        /// </summary>
        public const string OEMCUSTOMIZEKEYCOMPANY = "Company";

        /// <summary>
        /// 製品名
        /// </summary>
        public const string OEMCUSTOMIZEKEYPRODUCTNAME = "ProductName";

        /// <summary>
        /// 製品パスの構成要素
        /// </summary>
        public const string OEMCUSTOMIZEKEYPRODUCTPATH = "ProductPathComponent";

        /// <summary>
        /// 通知センターサーバURL
        /// </summary>
        public const string OEMCUSTOMIZEKEYNOTIFICATION = "NotificationCenterServerUrl";

        /// <summary>
        /// アプリケーションパス名情報
        /// </summary>
        public const string OEMCUSTOMIZEKEYWELVAREX = "welvarex";

        /// <summary>
        /// 【GMPrograme】アイコン設定
        /// </summary>
        public const string OEMCUSTOMIZEKEYICON = "Icon";

        /// <summary>
        /// Startページ.
        /// </summary>
        public const string OEMCUSTOMIZEKEYNEWSPAGE = "NewsPage";

        /// <summary>
        /// データ損失警告の振る舞い
        /// </summary>
        public const string OEMCUSTOMIZELOSSOFDATAWARNINGBEHAVIOR2 = "LossOfDataWarningBehavior2";

        /// <summary>
        /// 初期化オプションUI制御のカルチャ
        /// </summary>
        public const string OEMCUSTOMIZEKEYOPTIONCONTROLUICULTURE = "I18NOptionControlUICultures";

        /// <summary>
        /// 起動時に使用不可名称
        /// </summary>
        public const string OEMCUSTOMIZEKEYDISABLEATSTARTUP = "DisableAtStartup";

        /// <summary>
        /// ウェブヘルプの無効化
        /// </summary>
        public const string OEMCUSTOMIZEKEYDISABLEWEBHELP = "DisableWebHelp";

        /// <summary>
        /// ウィンドウの設定を表示する
        /// </summary>
        public const string OEMCUSTOMIZEKEYDISPLAYOPTIONEDITOR = "DisplayOptionEditor_";

        /// <summary>
        /// コンパイラバージョンフィルタ
        /// </summary>
        public const string OEMCUSTOMIZEKEYCOMPILERVERSIONFILTEREX = "CompilerVersionFilterEx";

        /// <summary>
        /// 拡張マップバージョン
        /// </summary>
        public const string OEMCUSTOMIZEKEYEXTENDEDMAPVERSION = "ExtendedMapVersion:";

        /// <summary>
        /// タスクの自動生成を禁止するためのキー
        /// </summary>
        public const string OemCustomizeKeyProhibitAutomaticTaskGeneration = "ProhibitAutomaticTaskGeneration";

        /// <summary>
        /// LocalizedDisplayName
        /// </summary>
        public const string OemCustomizeKeyLocalizedDisplayName = "LocalizedDisplayName";

        /// <summary>
        /// アプリケーションオブジェクトを自動的に生成するためのキー
        /// </summary>
        public const string OemCustomizeKeyAutomaticallyCreateApplicationObject = "AutomaticallyCreateApplicationObject";

        /// <summary>
        /// ライブラリを正常に読み込めない
        /// </summary>
        public const string LIBRARYCANNOTOPEN = "CanNotOpen";

        /// <summary>
        /// セキュリティ
        /// </summary>
        public const string OEMCUSTOMIZEKEYSECURITY = "Security";

        /// <summary>
        /// プロジェクトの整合性確認することができるかどうか
        /// </summary>
        public const string OEMCUSTOMIZEKEYSECURITYDPFILEINTERRITY = "DisableProjectFileIntegrity";

        /// <summary>
        /// CHMヘルプの名前
        /// </summary>
        public const string OEMCUSTOMIZEKEYCHMHELP = "ChmName";

        /// <summary>
        /// 新規ページに表示される画像のパス
        /// </summary>
        public const string PATHNEWSPAGEPICTURE = "/Common/pic/GM_Programmer_Start.bmp";

        /// <summary>
        /// FBGuidance
        /// </summary>
        public const string GMFUNCTIONBLOCKDOCUMENTPATH = @"Online Help\{0}\FBGuidance\";

        /// <summary>
        /// ヘルプ用のファイル格納フォルダパス
        /// </summary>
        public const string GMFUNCTIONBLOCKHELPDOCUMENTPATH = "/Online Help/{0}/GMProgrammer_instruction.chm";

        /// <summary>
        /// ソースのプロジェクトをダンロードのパス
        /// </summary>
        public const string DOWNLOADEDSOURCECODEPATH = "LimitDir/PlcLogic/Archive.prj";

        /// <summary>
        /// 日時フォマット
        /// </summary>
        public const string FORMATTIMEHHMMSS = "HH:mm:ss";

        /// <summary>
        /// バージョン情報フォマット
        /// </summary>
        public const string FORMATVERSION = "({0})";

        /// <summary>
        /// 言語 [ja]
        /// </summary>
        public const string LANGUAGEJA = "ja";

        /// <summary>
        /// 言語 [ja-JP]
        /// </summary>
        public const string LANGUAGEJAJP = "ja-JP";

        /// <summary>
        /// 言語 [en]
        /// </summary>
        public const string LANGUAGEEN = "en";

        /// <summary>
        /// 中国語"zh"
        /// </summary>
        public const string LANGUAGEZH = "zh";

        /// <summary>
        /// 中国語 簡体字中国語
        /// [zh-CHS]
        /// </summary>
        public const string LANGUAGEZHCHS = "zh-CHS";

        /// <summary>
        /// 中国語
        /// [zh-CN]
        /// </summary>
        public const string LANGUAGEZHCN = "zh-CN";

        /// <summary>
        /// 言語 [zh-SG]
        /// </summary>
        public const string LANGUAGEZHSG = "zh-SG";

        /// <summary>
        /// SMとの連動設定ページのキー値
        /// </summary>
        public const string SMCOMMISSIONINGPAGE = "SM_Commissioning";

        /// <summary>
        /// IOマッピングエディタのキー値
        /// </summary>
        public const string IECOBJECTANDIOMAPPINGPAGE = "IOMappingEditor";

        /// <summary>
        /// IOマッピング編集ページのキー値
        /// </summary>
        public const string IOMAPPINGPAGENAME = "IoMappingEditorPage";

        /// <summary>
        /// IEC Objectsのページのキー値
        /// </summary>
        public const string IECOBJECTPAGENAME = "IECObjectsPage";

        /// <summary>
        /// 設定ページのキー値
        /// </summary>
        public const string PARAMETERPAGE = "ParameterEditor";

        /// <summary>
        /// IPコンフィギュレーション設定ページのキー値
        /// </summary>
        public const string ETHERNETGENERALPAGE = "EthernetPage";

        /// <summary>
        /// システム設定コンフィギュレーション設定ページのキー値
        /// </summary>
        public const string ETHERNETSYSTEMGENERALPAGE = "EthernetSystemConfigPage";

        /// <summary>
        /// 一般ページのキー値
        /// </summary>
        public const string ETHERNETIPADAPTERGENERALPAGE = "AdapterEditorPage";

        /// <summary>
        /// シリアル通信ページのキー値
        /// </summary>
        public const string COMMUNICATIONPAGE = "CommunicationPage";

        /// <summary>
        /// バックアップリストアページのキー値
        /// </summary>
        public const string BACKUPANDRESTOREPAGE = "BackupAndRestorePage";

        /// <summary>
        /// アップ/ダウンロードページのキー値
        /// </summary>
        public const string FILEPAGE = "UpDownloadPage";

        /// <summary>
        /// シンボルアクセス権限ページのキー値
        /// </summary>
        public const string SYMBOLRIGHTSPAGE = "SymbolAuthorizationPage";

        /// <summary>
        /// PLC設定ページのキー値
        /// </summary>
        public const string PLCOPTIONPAGE = "PLCOptionsPage";

        /// <summary>
        /// PLCシェルページのキー値
        /// </summary>
        public const string PLCSHELLPAGE = "PLCShellPage";

        /// <summary>
        /// パラメータ情報ページのキー値
        /// </summary>
        public const string PLCPARAMETERPAGE = "ParameterEditor";

        /// <summary>
        /// ログページのキー値
        /// </summary>
        public const string LOGGERPAGE = "LoggerPage";

        /// <summary>
        /// ライセンスソフトウェアメトリックスページのキー値
        /// </summary>
        public const string LICENSEDSOFTWAREMETRICSPAGE = "LicensedSoftwareMetrics";

        /// <summary>
        /// ModbusTCP Gateway ページのキー値
        /// </summary>
        public const string MODBUSTCPSLAVEGATEWAYPAGE = "ModbusTCPSlaveGatewayPage";

        /// <summary>
        /// 大なり記号'>'
        /// </summary>
        public const char GREATERTHAN = '>';

        /// <summary>
        /// 小なり記号'<'
        /// </summary>
        public const char LESSTHAN = '<';

        /// <summary>
        /// DotsButton
        /// </summary>
        public const string OPENDIALOG = "...";

        /// <summary>
        /// スペース文字列
        /// </summary>
        public const string SPACESTRING = " ";

        /// <summary>
        /// カンマ文字列
        /// </summary>
        public const string COMMASTRING = ",";

        /// <summary>
        /// 改行文字列
        /// </summary>
        public const string TABENTER = "\n";

        /// <summary>
        /// 文字列のシングルクォート'
        /// </summary>
        public const string SINGLEQUOTATION = "'";

        /// <summary>
        /// 文字列のダブルクォート"
        /// </summary>
        public const string DOUBLEQUOTATION = "\"";

        /// <summary>
        /// アンダーバー
        /// </summary>
        public const string UNDERSCORE = "_";

        /// <summary>
        /// ハイフン
        /// </summary>
        public const string HYPHEN = "-";

        /// <summary>
        /// タブ文字
        /// </summary>
        public const char TABSTRING = '\t';

        /// <summary>
        /// 文字列の（＊）
        /// </summary>
        public const char ASTERISK = '*';

        /// <summary>
        /// 文字列の開き括弧'('
        /// </summary>
        public const char OPENINGBRACKET = '(';

        /// <summary>
        /// 文字列の閉じ括弧')'
        /// </summary>
        public const char CLOSINGBRACKET = ')';

        /// <summary>
        /// 文字列のコロン':'
        /// </summary>
        public const string COLON = ":";

        /// <summary>
        /// 文字列アンド記号'&'
        /// </summary>
        public const string AMPERSAND = "&";

        /// <summary>
        /// 時間フォーマット "t#"
        /// </summary>
        public const string TIMEFORMAT = "t#";

        /// <summary>
        /// CFCファンクションブロック入力変数接続文字列 ":="
        /// </summary>
        public const string STINPUT = ":=";

        /// <summary>
        /// CFCファンクションブロック出力変数接続文字列"=>"
        /// </summary>
        public const string STOUTPUT = "=>";

        /// <summary>
        /// LDファンクションブロック布尔值出力"eneno"
        /// </summary>
        public const string LDFUNCTIONBLOCKENENO = "eneno";

        /// <summary>
        /// SLOTパラーメタ定義ページ（名称は未設定）
        /// </summary>
        public const string UNKNOWNNAMESLOT = "Unknown";

        /// <summary>
        /// SlotPageの定義
        /// </summary>
        public const string ENTRYNAMESLOT = "Slot{0}_{1}";

        /// <summary>
        /// 空の装置
        /// </summary>
        public const string DEFAULTINSTANCENAMEEMPTY = "Empty";

        /// <summary>
        /// STファンクションブロック表示形式
        /// </summary>
        public const string STFUNCTIONBLOCKFORMAT = "{0}(\n{1});\n";

        /// <summary>
        /// STファンクション表示形式
        /// </summary>
        public const string STFUNCTIONFORMAT = "{0}({1});";

        /// <summary>
        /// ミリ秒
        /// </summary>
        public const string MILLISECOND = "ms";

        /// <summary>
        /// マイクロ秒
        /// </summary>
        public const string MICROSECOND = "µs";

        /// <summary>
        /// 500マイクロ秒
        /// </summary>
        public const string MICROSECOND500 = "500µs";

        /// <summary>
        /// 1ミリ秒
        /// </summary>
        public const string MILLISECOND1 = "1ms";

        /// <summary>
        /// 2ミリ秒
        /// </summary>
        public const string MILLISECOND2 = "2ms";

        /// <summary>
        /// 4ミリ秒
        /// </summary>
        public const string MILLISECOND4 = "4ms";

        /// <summary>
        /// デフォルト周期間隔
        /// </summary>
        public const string DEFAULTCYCLICINTERVAL = "4000";

        /// <summary>
        /// デバイス名＋ベンダーを表記するフォーマット
        /// </summary>
        public const string DEVICENAMEANDVENDOR = "{0} ({1})";

        /// <summary>
        /// デバイス
        /// </summary>
        public const string DEFAULTINSTANCENAMEDEVICE = "Device";

        /// <summary>
        /// PLCロジック
        /// </summary>
        public const string DEFAULTINSTANCENAMEPLCLOGIC = "Plc Logic";

        /// <summary>
        /// アプリケーション
        /// </summary>
        public const string DEFAULTINSTANCENAMEAPPLICATION = "Application";

        /// <summary>
        /// システム変数
        /// </summary>
        public const string DEFAULTINSTANCENAMESYSTEMVAR = "SystemVar";

        /// <summary>
        /// システムGVL
        /// </summary>
        public const string DEFAULTINSTANCENAMESYSTEMGVL = "System_GVL";

        /// <summary>
        /// システムPRG
        /// </summary>
        public const string DEFAULTINSTANCENAMESYSTEMPRG = "System_PRG";

        /// <summary>
        /// GVL
        /// </summary>
        public const string DEFAULTINSTANCENAMEGVL = "GVL";

        /// <summary>
        /// ライブラリ管理
        /// </summary>
        public const string DEFAULTINSTANCENAMELIBRARYMANAGER = "LibraryManager";

        /// <summary>
        /// ビジュアライゼーション管理
        /// </summary>
        public const string DEFAULTINSTANCENAMEVISUALIZATIONMANAGER = "VisualizationManager";

        /// <summary>
        /// ターゲットの視覚化
        /// </summary>
        public const string DEFAULTINSTANCENAMETARGETVISUALIZATION = "TargetVisualization";

        /// <summary>
        /// Webビジュアライゼーション
        /// </summary>
        public const string DEFAULTINSTANCENAMEWEBVISUALIZATION = "WebVisualization";

        /// <summary>
        /// POU
        /// </summary>
        public const string DEFAULTINSTANCENAMEPOU = "MC_PRG";

        /// <summary>
        /// タスク設定
        /// </summary>
        public const string DEFAULTINSTANCENAMETASKCONFIGURATION = "Task Configuration";

        /// <summary>
        /// モーションタスク
        /// </summary>
        public const string DEFAULTINSTANCENAMEMOTIONTASK = "MotionTask";

        /// <summary>
        /// モーションタスクの外部イベント
        /// </summary>
        public const string DEFAULTMOTIONTASKEXTERNALEVENT = "Cyclic_Interrupt";

        /// <summary>
        /// ユーザタスク
        /// </summary>
        public const string DEFAULTINSTANCENAMEUSERTASK = "UserTask01";

        /// <summary>
        /// GVLの定義
        /// </summary>
        public const string STGVLDECLARATIONFORMAT = "VAR_GLOBAL\nEND_VAR;";

        /// <summary>
        /// SystemGVLの定義
        /// </summary>
        public const string STGVLDECLARATIONSYSTEMGVLFORMAT = "VAR_GLOBAL\nEND_VAR;";

        /// <summary>
        /// プログラム変数定義
        /// </summary>
        public const string STPROGRAMDECLARATIONFORMAT = "PROGRAM {0}\nVAR\nEND_VAR";

        /// <summary>
        /// System_PRGの変数定義
        /// </summary>
        public const string SYSTEMPRGSTPROGRAMDECLARATIONFORMAT = "PROGRAM {0}\nVAR\nEND_VAR";

        /// <summary>
        /// System_PRGの実装
        /// </summary>
        public const string SYSTEMPRGSTIMPLEMENTATIONFORMAT = "// コンテンツ待ち";

        /// <summary>
        /// 1_Motion
        /// </summary>
        public const string DEFAULTINSTANCENAMEMOTION = "1_Motion";

        /// <summary>
        /// 2_User
        /// </summary>
        public const string DEFAULTINSTANCENAMEUSER = "2_User";

        /// <summary>
        /// 3_System
        /// </summary>
        public const string DEFAULTINSTANCENAMESYSTEM = "3_System";

        /// <summary>
        /// トレース
        /// </summary>
        public const string DEFAULTINSTANCENAMETRACE = "Trace";

        /// <summary>
        /// RTEXマスタ
        /// </summary>
        public const string DEFAULTINSTANCENAMERTEXMASTER = "RTEX_Master";

        /// <summary>
        /// EtherCAT_Master_SoftMotion
        /// </summary>
        public const string DEFAULTINSTANCENAMEECATMASTER = "EtherCAT_Master_SoftMotion";

        /// <summary>
        /// EtherCAT_Master
        /// </summary>
        public const string DEFAULTINSTANCENAMEECATPMASTER = "EtherCAT_Master";

        /// <summary>
        /// ソフトモーション通用軸プール
        /// </summary>
        public const string DEFAULTINSTANCENAMESOFTMOTIONGENERALAXISPOOL = "SoftMotion General Axis Pool";

        /// <summary>
        /// ユニット設定
        /// </summary>
        public const string DEFAULTINSTANCENAMEUNITCONFIGURATION = "Unit_Configuration";

        /// <summary>
        /// CPU内蔵IOユニット
        /// </summary>
        public const string DEFAULTINSTANCENAMECPUIO = "CPU_IO";

        /// <summary>
        /// CPU内蔵PWMユニット
        /// </summary>
        public const string DEFAULTINSTANCENAMECPUPWM = "CPU_PWM";

        /// <summary>
        /// CPU内蔵HSCユニット
        /// </summary>
        public const string DEFAULTINSTANCENAMECPUHSC = "CPU_HSC";

        /// <summary>
        /// LANPortの正規表現
        /// </summary>
        public const string DEFAULTINSTANCENAMELANPORT = "LANPort([0-9]+)";

        /// <summary>
        /// DeviceManegerのベース名称を抜き出す正規表現
        /// </summary>
        public const string DEVICEMANAGERBASENAME = "(.+)_[0-9]+";

        /// <summary>
        /// ベース名称と番号のフォーマット
        /// </summary>
        public const string DEVICEMANAGERBASENAMEANDCOUNT = "{0}_{1}";

        /// <summary>
        /// On-board LANポート1のデフォルトのインスタンス名
        /// </summary>
        public const string DEFAULTINSTANCENAMELANPORT1 = "LANPort1";

        /// <summary>
        /// On-board LANポート1のデフォルトのインスタンス名
        /// </summary>
        public const string DEFAULTINSTANCENAMELANPORT1JA = "LANポート1";

        /// <summary>
        /// On-board LANポート1のデフォルトのインスタンス名
        /// </summary>
        public const string DEFAULTINSTANCENAMELANPORT1ZH = "LAN端口1";

        /// <summary>
        /// On-board LANポート2のデフォルトのインスタンス名
        /// </summary>
        public const string DEFAULTINSTANCENAMELANPORT2 = "LANPort2";

        /// <summary>
        /// On-board LANポート2のデフォルトのインスタンス名
        /// </summary>
        public const string DEFAULTINSTANCENAMELANPORT2JA = "LANポート2";

        /// <summary>
        /// On-board LANポート2のデフォルトのインスタンス名
        /// </summary>
        public const string DEFAULTINSTANCENAMELANPORT2ZH = "LAN端口2";

        /// <summary>
        /// TCP Masterのデフォルトのインスタンス名
        /// </summary>
        public const string DEFAULTINSTANCENAMEMODBUSTCPMASTER = "Modbus_TCP_Master";

        /// <summary>
        /// EIP_Scanerのデフォルトのインスタンス名
        /// </summary>
        public const string DEFAULTINSTANCENAMEETHERNETIPSCANNER = "EtherNet_IP_Scanner";

        /// <summary>
        /// EIP_Adapterのデフォルトのインスタンス名
        /// </summary>
        public const string DEFAULTINSTANCENAMEETHERNETIPADAPTER = "EtherNet_IP_Adapter";

        /// <summary>
        /// 数値アップダウンボックスの最小値
        /// </summary>
        public const int NUDCYCLICMICROSECONDMIN = 500;

        /// <summary>
        /// 周期実行インターバルms周期収集枠最小値
        /// </summary>
        public const int NUDCYCLICMILLISECONDMIN = 1;

        /// <summary>
        /// モーション制御タスクの優先度
        /// </summary>
        public const int MOTIONTASKPRIORITY = 3;

        /// <summary>
        /// ユーザータスクの優先度の最小値7
        /// </summary>
        public const int USERTASKMINPRIORITY = 7;

        /// <summary>
        /// ユーザータスクの優先度の優先度の最大値15
        /// </summary>
        public const int USERTASKMAXPRIORITY = 15;

        /// <summary>
        /// システムの優先度の優先度の最小値7
        /// </summary>
        public const int SYSTEMTASKMINPRIORITY = 7;

        /// <summary>
        /// システムの優先度の優先度の最大値30
        /// </summary>
        public const int SYSTEMTASKMAXPRIORITY = 30;

        /// <summary>
        /// LANポート1ネットワークインターフェース名称
        /// </summary>
        public const string LANPORT1NETWORKINTERFACENAME = "eth0";

        /// <summary>
        /// LANポート2ネットワークインターフェース名称
        /// </summary>
        public const string LANPORT2NETWORKINTERFACENAME = "eth1";

        /// <summary>
        /// デバイスIPアドレス
        /// </summary>
        public const long PARAMETERIPADDRESS = 0;

        /// <summary>
        /// デバイスサブネットマスク
        /// </summary>
        public const long PARAMETERSUBNETMASK = 1;

        /// <summary>
        /// デバイスゲートウェイアドレス
        /// </summary>
        public const long PARAMETERGATEWAYADDRESS = 2;

        /// <summary>
        /// デバイスネットワークインターフェース名（文字列）
        /// </summary>
        public const long PARAMETERNETWORKINTERFACENAMESTRING = 10;

        /// <summary>
        /// デバイスワイド文字変数
        /// </summary>
        public const long PARAMETERNETWORKINTERFACENAMEWSTRING = 12;

        /// <summary>
        /// EtherNetデバイスタイプ
        /// </summary>
        public const int ETHERNETTYPE = 110;

        /// <summary>
        /// EtherNetデバイスID
        /// </summary>
        public const string ETHERNETID = "0000 0002";

        /// <summary>
        /// EtherNetのバージョン
        /// </summary>
        public const string ETHERNETVERSION = "4.2.0.0";

        /// <summary>
        /// 制限下にシリアル通信ModbusRTUマスタのデバイス数の上限
        /// </summary>
        public const int LIMITMODBUSCOM = 1;

        /// <summary>
        /// 制限下にシリアル通信Modbusマスタ/スレーブCOMポート（子）デバイス数の上限
        /// </summary>
        public const int LIMITMODBUSCOMCHILD = 1;

        /// <summary>
        /// 制限下の子デバイスRTEXマスタ/スレーブの数の上限
        /// </summary>
        public const int LIMITCHILDDEVICERTEXMASTER = 16;

        /// <summary>
        /// 制限下の子デバイスRTEXマスタ/スレーブの数の上限
        /// </summary>
        public const int LIMITCHILDDEVICERTEXMASTER2 = 32;

        /// <summary>
        /// RTEXデバイスのデフォルトのデータサイズ(16台)
        /// </summary>
        public const int RTEXDEVICEDEFAULTBYTE16 = 1;

        /// <summary>
        /// RTEXデバイスのデフォルトのデータサイズ(32台)
        /// </summary>
        public const int RTEXDEVICEDEFAULTBYTE32 = 2;

        /// <summary>
        /// AGM1CSEC16ETHERCATMASTERモータの子デバイス数の上限
        /// </summary>
        public const int LIMITAGM1CSEC16ETHERCATMASTERMOTOR = 32;

        /// <summary>
        /// AGM1CSEC16ETHERCATMASTERスレーブの子デバイス数の上限
        /// </summary>
        public const int LIMITAGM1CSEC16ETHERCATMASTERSLAVE = 32;

        /// <summary>
        /// AGM1C-EC008のEtherCAT Masterモータの子デバイス数
        /// </summary>
        public const int LIMITAGM1CEEC008ETHERCATMASTERMOTOR = 12;

        /// <summary>
        /// AGM1C-EC008のEtherCAT Masterスレーブの子デバイス数
        /// </summary>
        public const int LIMITAGM1CEEC008ETHERCATMASTERSLAVE = 16;

        /// <summary>
        /// AGM1C-EC032のEtherCAT Masterモータの子デバイス数
        /// </summary>
        public const int LIMITAGM1CEEC032ETHERCATMASTERMOTOR = 32;

        /// <summary>
        /// AGM1C-EC032のEtherCAT Masterスレーブの子デバイス数
        /// </summary>
        public const int LIMITAGM1CEEC032ETHERCATMASTERSLAVE = 32;

        /// <summary>
        /// AGM1C-EC064のEtherCAT Masterモータの子デバイス数
        /// </summary>
        public const int LIMITAGM1CEEC064ETHERCATMASTERMOTOR = 64;

        /// <summary>
        /// AGM1C-EC064のEtherCAT Masterスレーブの子デバイス数
        /// </summary>
        public const int LIMITAGM1CEEC064ETHERCATMASTERSLAVE = 64;

        /// <summary>
        /// ソフトモーションRTEXプロジェクトの子デバイス数の上限
        /// </summary>
        public const int LIMITCHILDDEVICESOFTMOTIONRTEXPROJECT = 20;

        /// <summary>
        /// ソフトモーションETHERCATプロジェクトの子デバイス数の上限
        /// </summary>
        public const int LIMITCHILDDEVICESOFTMOTIONETHERCATPROJECT = 20;

        /// <summary>
        /// 各RTEXのマスタ数
        /// </summary>
        public const int LIMITCHILDDEVICEAXIS = 20;

        /// <summary>
        /// 各スロットの数
        /// </summary>
        public const int LIMITSLOTDEVICE = 15;

        /// <summary>
        /// LANポート1の上限接続数
        /// </summary>
        public const int LIMITLANPORT1CONNECTION = 16;

        /// <summary>
        /// LANポート２の上限接続数
        /// </summary>
        public const int LIMITLANPORT2CONNECTION = 32;

        /// <summary>
        /// EIP Adapter上限接続数
        /// </summary>
        public const int LIMITETHERNETADAPTERCONNECTION = 2;

        /// <summary>
        /// モーションタスクの上限数
        /// </summary>
        public const int LIMITMOTIONTASK = 1;

        /// <summary>
        /// 使用者タスクの上限数
        /// </summary>
        public const int LIMITUSERTASK = 50;

        /// <summary>
        /// deviceTraceの上限数
        /// </summary>
        public const int LIMITDEVICETRACE = 1;

        /// <summary>
        /// 軸グループの数
        /// </summary>
        public const int LIMITAXISGROUP = 3;

        /// <summary>
        /// ユーザータスクのデフォルトのインスタンス名のフォーマット
        /// </summary>
        public const string USERTASKINSTANCENAME = "UserTask{0:00}";

        /// <summary>
        /// 空きの正規表現
        /// </summary>
        public const string DEFAULTINSTANCENAMESLOTEMPTY = "Empty([0-9]+)";

        /// <summary>
        /// GMPrograme関数追加（GMTaskEditorViewFactory）
        /// </summary>
        public const string GMTASKEDITORVIEWFACTORYNAME = "GMTaskEditorViewFactory";

        /// <summary>
        /// ナビゲータのドラッグデータフォーマット
        /// </summary>
        public const string NAVIGATORDRAGDATAFORMAT = "NavigatorDragData";

        /// <summary>
        /// _3S.CoDeSys.TaskObject.Resources.TaskObjectSmallIco
        /// </summary>
        public const string TASKOBJECTSMALLICONPATH = "_3S.CoDeSys.TaskObject.Resources.TaskObjectSmallIcon.ico";

        /// <summary>
        /// _3S.CoDeSys.TaskObject.Resources.TaskObjectLargeIco
        /// </summary>
        public const string TASKOBJECTLARGEICONPATH = "_3S.CoDeSys.TaskObject.Resources.TaskObjectLargeIcon.ico";

        /// <summary>
        /// _3S.CoDeSys.TaskEditor.Resources.TaskEditorSmallIco
        /// </summary>
        public const string TASKEDITORSMALLICONPATH = "_3S.CoDeSys.TaskEditor.Resources.TaskEditorSmallIcon.ico";

        /// <summary>
        /// _3S.CoDeSys.ProjectInfoEditor.Resources.ProjectInfoSmal
        /// </summary>
        public const string PROJECTINFOSMALLIICONPATH = "_3S.CoDeSys.ProjectInfoEditor.Resources.ProjectInfoSmall.ico";

        /// <summary>
        /// _3S.CoDeSys.TaskEditor.Resources.TaskEditorLargeIco
        /// </summary>
        public const string TASKEDITORLARGEICONPATH = "_3S.CoDeSys.TaskEditor.Resources.TaskEditorLargeIcon.ico";

        /// <summary>
        /// _3S.CoDeSys.TaskEditor.Resources.TaskEmpt
        /// </summary>
        public const string TASKOBJECTTASKEMPTYPATH = "_3S.CoDeSys.TaskEditor.Resources.TaskEmpty.ico";

        /// <summary>
        /// _3S.CoDeSys.TaskEditor.Resources.TaskFre
        /// </summary>
        public const string TASKOBJECTTASKFREEPATH = "_3S.CoDeSys.TaskEditor.Resources.TaskFree.ico";

        /// <summary>
        /// _3S.CoDeSys.TaskEditor.Resources.TaskEventStatu
        /// </summary>
        public const string TASKOBJECTTASKEVENTSTATUSPATH = "_3S.CoDeSys.TaskEditor.Resources.TaskEventStatus.ico";

        /// <summary>
        /// _3S.CoDeSys.TaskEditor.Resources.TaskPeriodi
        /// </summary>
        public const string TASKOBJECTTASKPERIODICPATH = "_3S.CoDeSys.TaskEditor.Resources.TaskPeriodic.ico";

        /// <summary>
        /// _3S.CoDeSys.TaskEditor.Resources.TaskEventInterna
        /// </summary>
        public const string TASKOBJECTTASKEVENTINTERNALPATH = "_3S.CoDeSys.TaskEditor.Resources.TaskEventInternal.ico";

        /// <summary>
        /// CNCの設定
        /// </summary>
        public const string CNCOBJETCSETTING = "_3S.CoDeSys.CNCEditor.CNCASettings";

        /// <summary>
        /// 入力引数の順序の保存
        /// ソート
        /// </summary>
        public const string INPUTSPINORDER = "pin_presentation_order_inputs";

        /// <summary>
        /// 出力引数の順序の保存
        /// </summary>
        public const string OUTPUTSPINORDER = "pin_presentation_order_outputs";

        /// <summary>
        /// 入出力引数のデフォルト順序
        /// </summary>
        public const char PINDEFAULTORDER = '*';

        /// <summary>
        /// 矩形図を作成する入出力引数の名称
        /// </summary>
        public const string PINGROUP = "pingroup";

        /// <summary>
        /// IoDrvRTEX
        /// </summary>
        public const string IODRVRTEX = "IoDrvRTEX";

        /// <summary>
        /// ファンクションブロック
        /// </summary>
        public const string FUNCTIONBLOCK = "FUNCTION_BLOCK";

        /// <summary>
        /// ファンクション
        /// </summary>
        public const string FUNCTION = "FUNCTION";

        /// <summary>
        /// CFCファンクション入力イネーブル
        /// </summary>
        public const string CFCFUNCTIONBLOCKEN = "EN";

        /// <summary>
        /// CFCファンクションブロック出力パスイネーブル
        /// </summary>
        public const string CFCFUNCTIONBLOCKENO = "ENO";

        /// <summary>
        /// ファンクションブロックの幅
        /// </summary>
        public const int GMFUNCTIONBLOCKWIDTH = 15;

        /// <summary>
        /// GMFunctionBlockListList
        /// </summary>
        public const string GMFUNCTIONBLOCKDBNAME = "GMFunctionBlockListList";

        /// <summary>
        /// GMFunctionBlockList
        /// </summary>
        public const string GMFUNCTIONBLOCKLISTNAME = "GMFunctionBlockList_{0}.csv";

        /// <summary>
        /// シフトJIS
        /// </summary>
        public const string GMFUNCTIONBLOCKLISTENCODE = "shift_jis";

        /// <summary>
        /// 名称（機能ブロック）
        /// </summary>
        public const string GMFUNCTIONBLOCKLISTSEARCHCONDITION = "Name LIKE '%{0}%'";

        /// <summary>
        /// ベンダーID
        /// </summary>
        public const string LORVOLINVENDERID = "16A9 ";

        /// <summary>
        /// ソフトモーションDeviceType
        /// </summary>
        public const int SOFTMOTIONDEVICETYPE = 4102;

        /// <summary>
        /// ソフトモーションDeviceID
        /// </summary>
        public const string AGM1CSRX16T1ID = "16A9 0001";
        public const string AGM1CSEC16TPID = "16A9 0002";
        public const string AGM1CEEC008ID = "16A9 0006";
        public const string AGM1CEEC032ID = "16A9 0007";
        public const string AGM1CEEC064ID = "16A9 0008";

        /// <summary>
        /// AGM1C_EC008ソフトモーションバージョン
        /// </summary>
        public const string AGM1CEEC008VERSION = "2.0.0.0";

        /// <summary>
        /// AGM1C_EC032ソフトモーションバージョン
        /// </summary>
        public const string AGM1CEEC032VERSION = "2.0.0.0";

        /// <summary>
        /// AGM1C_EC064ソフトモーションバージョン
        /// </summary>
        public const string AGM1CEEC064VERSION = "2.0.0.0";

        /// <summary>
        /// AGM-1C-SRX16-T1ソフトモーションバージョン
        /// </summary>
        public const string AGM1CSRX16T1VERSION = "1.0.0.0";

        /// <summary>
        /// AGM-1C-SEC16-TPソフトモーションバージョン
        /// </summary>
        public const string AGM1CSEC16TPVERSION = "1.0.0.0";

        /// <summary>
        /// シミュレーションデバイスDeviceType
        /// </summary>
        public const int SIMULATIONDEVICETYPE = 4097;

        /// <summary>
        /// シミュレーションデバイスID
        /// </summary>
        public const string SIMULATIONID = "0000 000a";

        /// <summary>
        /// シミュレーションデバイスバージョン
        /// </summary>
        public const string SIMULATIONVERSION = "3.5.21.10";

        /// <summary>
        /// AGM-1X-64D2-1デバイス設定情報IDの追加
        /// </summary>
        public const string AGM1X64D2ID = "16A9 0200";

        /// <summary>
        /// AGM-1X-64D2-1デバイス設定情報バージョン
        /// </summary>
        public const string AGM1X64D21VERSION = "1.0.0.0";

        /// <summary>
        /// AGM-1Y-64-T
        /// </summary>
        public const string AGM1Y64TID = "16A9 0202";

        /// <summary>
        /// AGM-1Y-64-T(バージョン)
        /// </summary>
        public const string AGM1Y64TIDVERSION = "1.0.0.0";

        /// <summary>
        /// AGM-1XY-64D2-Tモジュールタイプで使用するID
        /// </summary>
        public const string AGM1XY64D2TID = "16A9 0206";

        /// <summary>
        /// AGM-1AD8-*モジュールタイプで使用するID
        /// </summary>
        public const string AGM1AD8ID = "16A9 0400";

        /// <summary>
        /// AGM-1DA4-*モジュールタイプで使用するID
        /// </summary>
        public const string AGM1DA4ID = "16A9 0500";

        /// <summary>
        /// AGM-1PG04リレーモジュールタイプで使用するID
        /// </summary>
        public const string AGM1PG04LID = "16A9 0601";

        /// <summary>
        /// AGM-1PG04-Tモジュールタイプで使用するID
        /// </summary>
        public const string AGM1PG04TID = "16A9 0600";

        /// <summary>
        /// AGM-1XY-64D2-Pモジュールタイプで使用するID
        /// </summary>
        public const string AGM1XY64D2PID = "16A9 0207";

        /// <summary>
        /// AGM-1Y-64-Pモジュールタイプで使用するID
        /// </summary>
        public const string AGM1Y64PID = "16A9 0203";

        /// <summary>
        /// AGM-1NSC-S1-*モジュールタイプで使用するID
        /// </summary>
        public const string AGM1NSCS1M1ID = "16A9 0801";

        /// <summary>
        /// AGM-1NSC-MまたはAGM-1NSC-S2（モジュールタイプで使用するID）
        /// </summary>
        public const string AGM1NSCM2ID = "16A9 0804";

        /// <summary>
        /// AGM-1NSC-S2モジュールタイプで使用するID
        /// </summary>
        public const string AGM1NSCS2ID = "16A9 0805";

        /// <summary>
        /// AGM-1XY-64D2-T1デバイス設定情報バージョン
        /// </summary>
        public const string AGM1XY64D2T1VERSION = "1.0.0.0";

        /// <summary>
        /// スロットの空きのデバイスID
        /// </summary>
        public const string UNITSLOTEMPTYID = "0000 0000";

        /// <summary>
        /// スロットの空きのデバイスタイプ
        /// </summary>
        public const int UNITSLOTEMPTYTYPE = 0;

        /// <summary>
        /// RTEX Masterデバイスのデバイスタイプ
        /// </summary>
        public const int RTEXDEVICETYPE = 8000;

        /// <summary>
        /// EtherCAT masterのデバイスタイプ
        /// </summary>
        public const int ETHERCATMASTERTYPE = 64;

        /// <summary>
        /// EtherCAT Slaveのデバイスタイプ
        /// </summary>
        public const int ETHERCATSLAVETYPE = 65;

        /// <summary>
        /// RTEX MasterデバイスのデバイスID
        /// </summary>
        public const string RTEXMASTERID = "16A9 5000";

        /// <summary>
        /// EtherCAT MasterデバイスのデバイスID
        /// </summary>
        public const string ECATMASTERID = "0000 1002";

        /// <summary>
        /// EtherCAT PMasterデバイスのデバイスID
        /// </summary>
        public const string ECATPMASTERID = "0000 0001";

        /// <summary>
        /// RTEX MasterデバイスのデバイスVersion
        /// </summary>
        public const string RTEXMASTERVERSION = "1.0.0.0";

        /// <summary>
        /// EtherCAT MasterデバイスのデバイスVersion
        /// </summary>
        public const string ETHERCATMASTERVERSION = "3.5.15.30";

        /// <summary>
        /// EtherCAT Masterデバイス
        /// </summary>
        public const string ETHERCATPMASTERVERSION = "2.0.1.0";

        /// <summary>
        /// ボードユニットのデバイスタイプ
        /// </summary>
        public const int UNITDEVICETYPE = 40000;

        /// <summary>
        /// ユニット設定デバイスのID
        /// </summary>
        public const string UNITCONFIGURATIONID = "16A9 0010";

        /// <summary>
        /// ユニット設定デバイスのバージョン
        /// </summary>
        public const string UNITCONFIGURATIONVERSION = "1.0.0.0";

        /// <summary>
        /// CPU内蔵IOユニットのID
        /// </summary>
        public const string CPUIOID = "16A9 0100";

        /// <summary>
        /// CPU内蔵IOユニットのバージョン
        /// </summary>
        public const string CPUIOVERSION = "1.0.0.0";

        /// <summary>
        /// CPU内蔵PWMユニットのID
        /// </summary>
        public const string CPUPWMID = "16A9 0110";

        /// <summary>
        /// CPU内蔵PWMユニットのバージョン
        /// </summary>
        public const string CPUPWMVERSION = "1.0.0.0";

        /// <summary>
        /// CPU内蔵HSCユニットのID
        /// </summary>
        public const string CPUHSCID = "16A9 0120";

        /// <summary>
        /// CPU内蔵HSCユニットのバージョン
        /// </summary>
        public const string CPUHSCVERSION = "1.0.0.0";

        /// <summary>
        /// RTEX通信ユニットA5Nのデバイスタイプ
        /// </summary>
        public const string RTEXA5NDEVICEID = "16A9 5010";

        /// <summary>
        /// RTEX通信ユニットA5Nのデバイスタイプのバージョン
        /// </summary>
        public const string RTEXA5NDEVICEVERSION = "1.0.0.0";

        /// <summary>
        /// RTEX通信DEVICEA6N_IDのデバイスタイプ
        /// </summary>
        public const string RTEXA6NDEVICEID = "16A9 5011";

        /// <summary>
        /// RTEX通信DEVICEA6NのデバイスタイプのバージョンVERSION
        /// </summary>
        public const string RTEXA6NDEVICEVERSION = "1.0.0.0";

        /// <summary>
        /// ドライブ設定のドライブタイプ
        /// </summary>
        public const int RTEXDRIVETYPE = 1029;

        /// <summary>
        /// RTEXA5Nドライブ設定デバイスのID
        /// </summary>
        public const string RTEXA5NDRIVEID = "16A9 5020";

        /// <summary>
        /// RTEXA5Nドライブ設定デバイスのバージョン
        /// </summary>
        public const string RTEXA5NDRIVEVERSION = "1.0.0.0";

        /// <summary>
        /// RTEXA6Nドライブ設定デバイスのID
        /// </summary>
        public const string RTEXA6NDRIVEID = "16A9 5021";

        /// <summary>
        /// RTEXA6Nドライブ設定デバイスのバージョン
        /// </summary>
        public const string RTEXA6NDRIVEVERSION = "1.0.0.0";

        /// <summary>
        /// フリーエンコーダの設定のデバイスタイプ
        /// </summary>
        public const int SMCFREEENCODERTYPE = 1152;

        /// <summary>
        /// SMCフリーエンコーダのデバイスID
        /// </summary>
        public const string SMCFREEENCODERID = "FFFF 0001";

        /// <summary>
        /// SMCフリーエンコーダのデバイスバージョン
        /// </summary>
        public const string SMCFREEENCODERVERSION = "3.5.5.0";

        /// <summary>
        /// ソフトモーション軸仮想モード設定のドライブタイプ
        /// </summary>
        public const int SMDRIVEVIRTUALTYPE = 1024;

        /// <summary>
        /// SM3仮想デバイスののID
        /// </summary>
        public const string SMDRIVEVIRTUALID = "FFFF 0001";

        /// <summary>
        /// SM3仮想デバイスのバージョン
        /// </summary>
        public const string SMDRIVEVIRTUALVERSION = "4.0.0.0";

        /// <summary>
        /// 論理ドライブ設定のドライブタイプ
        /// </summary>
        public const int SMDRIVELOGICALTYPE = 1248;

        /// <summary>
        /// SM3ロジックのデバイスID
        /// </summary>
        public const string SMDRIVELOGICALID = "FFFF 0001";

        /// <summary>
        /// SM3ロジックのデバイスバージョン
        /// </summary>
        public const string SMDRIVELOGICALVERSION = "3.5.5.0";

        /// <summary>
        /// Modbus_TCP_Masterのデバイスタイプ
        /// </summary>
        public const int MODBUSTCPMASTERTYPE = 88;

        /// <summary>
        /// Modbus_TCP_MasterのデバイスのID
        /// </summary>
        public const string MODBUSTCPMASTERID = "0000 0003";

        /// <summary>
        /// Modbus_TCP_Masterのバージョン
        /// </summary>
        public const string MODBUSTCPMASTERVERSION = "3.5.15.0";

        /// <summary>
        /// Modbus_TCP_Slaveのデバイスタイプ
        /// </summary>
        public const int MODBUSTCPSLAVETYPE = 89;

        /// <summary>
        /// Modbus_TCP_SlaveのデバイスのID
        /// </summary>
        public const string MODBUSTCPSLAVEID = "0000 0005";

        /// <summary>
        /// Modbus_TCP_Slaveのバージョン
        /// </summary>
        public const string MODBUSTCPSLAVEVERSION = "3.5.15.0";

        /// <summary>
        /// EIPスキャナのデバイスタイプ
        /// </summary>
        public const int ETHERNETIPSCANNERTYPE = 100;

        /// <summary>
        ///  汎用EIP_SCANNER ETHERNET_IPのデバイスタイプ
        /// </summary>
        public const int GENERICETHERNETIPSCANNERTYPE = 101;

        /// <summary>
        /// FP7で使用の識別データーAFP7CPS31E
        /// </summary>
        public const string FP7CPUUNITAFP7CPS31E = "216_12_1_1";

        /// <summary>
        /// FP7で使用の識別データーAFP7CPS41E
        /// </summary>
        public const string FP7CPUUNITAFP7CPS41E = "216_12_2_1";

        /// <summary>
        /// FP7で使用の識別データーAFP7CPS31ES
        /// </summary>
        public const string FP7CPUUNITAFP7CPS31ES = "216_12_3_1";

        /// <summary>
        /// FP7で使用の識別データーAFP7CPS41ES
        /// </summary>
        public const string FP7CPUUNITAFP7CPS41ES = "216_12_4_1";

        /// <summary>
        /// FP7で使用の識別データーAGM_1C_SRX16_T
        /// </summary>
        public const string RTEXETHERNETAGM1CSRX16 = "216_12_5_1";

        /// <summary>
        /// FP7で使用の識別データーAGM_1C_SEC16
        /// </summary>
        public const string ECATETHERNETAGM1CSEC16 = "216_12_6_1";

        /// <summary>
        /// FPFHで使用の識別データAFP0HC32E
        /// </summary>
        public const string FP0HCONTROLUNITAFP0HC32E = "216_12_10_1";

        /// <summary>
        /// FPXHコントロールユニットで使用の識別データAFPXHC40ETC60ET
        /// </summary>
        public const string FPXHCONTROLUNITAFPXHC40ETC60ET = "216_12_11_1";

        /// <summary>
        /// EIP スキャナ・汎用デバイスの識別データ
        /// </summary>
        public const string GenericEtherNetIPDevice = "0000 1001";

        /// <summary>
        /// EIP スキャナ・RTEXマスタの識別データ
        /// </summary>
        public const string RTEXETHERNETIPSCANNERID = "0000 100B";

        /// <summary>
        /// EIP スキャナ・EtherCatマスタの識別データ
        /// </summary>
        public const string ECATETHERNETIPSCANNERID = "16A9 100B";

        /// <summary>
        /// EIP SCANNERのバージョン
        /// </summary>
        public const string ETHERNETIPSCANNERVERSION = "3.5.15.20";

        /// <summary>
        /// EIPアダプタのデバイスタイプ
        /// </summary>
        public const int ETHERNETIPADAPTERTYPE = 120;

        /// <summary>
        /// EIP アダプタ・RTEXマスタの識別データ
        /// </summary>
        public const string RTEXETHERNETIPADAPTERID = "0000 1016";

        /// <summary>
        /// EIP アダプタ・EtherCatマスタの識別データ
        /// </summary>
        public const string ECATETHERNETIPADAPTERID = "16A9 1016";

        /// <summary>
        /// EIPアダプタのバージョン
        /// </summary>
        public const string ETHERNETIPADAPTERVERSION = "3.5.15.20";

        /// <summary>
        /// Modbus RTUマスタのデバイスタイプ
        /// </summary>
        public const int MODBUSCOMTYPE = 92;

        /// <summary>
        /// Modbus RTUマスタのデバイスの識別データ
        /// </summary>
        public const string MODBUSCOMID = "0000 0001";

        /// <summary>
        /// Modbus_RTUマスタのバージョン
        /// </summary>
        public const string MODBUSCOMVERSION = "3.5.15.0";

        /// <summary>
        /// Modbus RTUマスタCOMポート（子）デバイスのタイプ
        /// </summary>
        public const int MODBUSMASTERCOMPORTTYPE = 90;

        /// <summary>
        /// Modbus RTUマスタCOMポート（子）デバイスの識別データ
        /// </summary>
        public const string MODBUSMASTERCOMPORTID = "0000 0002";

        /// <summary>
        /// Modbus RTUマスタCOMポート（子）デバイスのバージョン
        /// </summary>
        public const string MODBUSMASTERCOMPORTVERSION = "3.5.15.0";

        /// <summary>
        /// 空のデバイスの識別データ
        /// </summary>
        public const string ENPTYDEVICEID = "0000 0000";

        /// <summary>
        /// Modbus_RTU_Slaveのデバイスタイプ
        /// </summary>
        public const int MODBUSSLAVECOMPORTTYPE = 91;

        /// <summary>
        /// Modbus_RTU_Slaveデバイスの識別データ
        /// </summary>
        public const string MODBUSSLAVECOMPORTID = "0000 0001";

        /// <summary>
        /// Modbus_RTU_Slaveのバージョン
        /// </summary>
        public const string MODBUSSLAVECOMPORTVERSION = "3.5.15.0";

        /// <summary>
        /// Modbus_RTU_Masterのデバイスタイプ
        /// </summary>
        public const int MODBUSSERIALDEVICETYPE = 94;

        /// <summary>
        /// Modbus_RTU_MasterのデバイスのID
        /// </summary>
        public const string MODBUSSERIALDEVICEID = "0000 0001";

        /// <summary>
        /// Modbus_RTU_Masterのバージョン
        /// </summary>
        public const string MODBUSSERIALDEVICEVERSION = "3.5.15.0";

        /// <summary>
        /// EIPモジュールタイプ
        /// </summary>
        public const int ETHERNETIPMODULETYPE = 102;

        /// <summary>
        /// EIPモジュールRTEXデバイスID
        /// </summary>
        public const string RTEXETHERNETIPMODULEID = "0000 1016";

        /// <summary>
        /// EIPモジュールECATデバイスID
        /// </summary>
        public const string ECATETHERNETIPMODULEID = "16A9 1016";

        /// <summary>
        /// Modbus_TCP_Slaveのデバイスタイプ
        /// </summary>
        public const int MODBUSTCPSLAVEDEVICETYPE = 115;

        /// <summary>
        /// Modbus_TCP_SlaveのデバイスのID
        /// </summary>
        public const string MODBUSTCPSLAVEDEVICEID = "0000 0002";

        /// <summary>
        /// Modbus_TCP_Slaveのバージョン
        /// </summary>
        public const string MODBUSTCPSLAVEDEVICEVERSION = "3.5.15.0";

        /// <summary>
        /// ファンクションブロック製品ファイル名
        /// </summary>
        public const string GMFUNCTIONBLOCKDOCUMENTNAME = "{0}.html";

        /// <summary>
        /// GM Programmer V2対応のバージョン
        /// Controlsアセンブリ
        /// </summary>
        public const string GMASSENBLYCONTROLS = "Controls, Version=3.5.21.10, Culture=neutral, PublicKeyToken=83380e73b2486719";

        /// <summary>
        /// ソースコードeditor名
        /// </summary>
        public const string GMSYNEDCONTROLS = "_3S.CoDeSys.Controls.Controls.SynEdControl";

        /// <summary>
        /// バッファ-ソース
        /// </summary>
        public const string GMCONTROLSBUFFER = "_3S.CoDeSys.Controls.Controls.Buffer";

        /// <summary>
        /// キャリッジ位置
        /// </summary>
        public const string GMCARETPOSITION = "CaretPosition";

        /// <summary>
        /// Buffer
        /// </summary>
        public const string GMBUFFER = "Buffer";

        /// <summary>
        /// コントロールbuffer Insert name
        /// </summary>
        public const string GMINSERT = "Insert";

        /// <summary>
        /// コントロールbuffer BeginCompoundAction name
        /// </summary>
        public const string GMBEGINCOMACT = "BeginCompoundAction";

        /// <summary>
        /// コントロールbuffer EndCompoundAction name
        /// </summary>
        public const string GMENDCOMACT = "EndCompoundAction";

        /// <summary>
        /// GMBuildcodeeditor Result messageのエラーメッセージ ID
        /// </summary>
        public const string CODESYSERRORNUM = "0300";

        /// <summary>
        /// GMDeviceeditor Result messageのエラーメッセージ ID
        /// </summary>
        public const string SYSTEMERRORNUM = "0002";

        /// <summary>
        /// 表示されない
        /// </summary>
        public static readonly Dictionary<string, string> INVISIBLEVISUALTAB = new Dictionary<string, string>()
        {
            {"特殊な制御" + "\r\n", Resources.SpecialControls + "\r\n"},
            {"特殊控制" + "\r\n", Resources.SpecialControls + "\r\n"},
            {"Special controls" + "\r\n", Resources.SpecialControls + "\r\n"},
            {"ImagePool_sm3" + "\r\n", string.Empty},
            {"ImagePool_cnc_sm3" + "\r\n", string.Empty},
            {"ImagePoolDialogs" + "\r\n", string.Empty},
            {"SM3_Drive_ETC" + "\r\n", string.Empty},
            {"VisuDialogs" + "\r\n", string.Empty},
            {"CSV" + "\r\n", string.Empty},
            {"Symbols" + "\r\n", string.Empty},
            {"SM3_CNC" + "\r\n", string.Empty},
            {"SM3_Basic" + "\r\n", string.Empty}
        };

        /// <summary>
        /// 簡体字中国語のカルチャ一覧
        /// </summary>
        public static readonly string[] ZHCHSLIST = { LANGUAGEZHCHS, LANGUAGEZHCN, LANGUAGEZHSG };

        /// <summary>
        /// スロットデバイス名
        /// </summary>
        public static readonly Dictionary<Tuple<int, string>, string> SLOTDEVICENAMEDICTIONARY
            = new Dictionary<Tuple<int, string>, string>()
            {
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1X64D2ID), "64IN"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1Y64TID), "64OUT"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1XY64D2TID), "32IN_32OUT"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1AD8ID), "Analog_8IN"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1DA4ID), "Analog_4OUT"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1PG04LID), "Pulse_4Axes"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1PG04TID), "Pulse_4Axes"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1XY64D2PID), "32IN_32OUT"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1Y64PID), "64OUT"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1NSCS1M1ID), "Serial_Com"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1NSCM2ID), "Serial_Com"},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1NSCS2ID), "Serial_Com"}
            };

        public static readonly Dictionary<Tuple<int, string>, uint> SLOTDEVICEPARAMETERIDDICTIONARY
            = new Dictionary<Tuple<int, string>, uint>()
            {
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1AD8ID), 2200007001},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1DA4ID), 2200008001},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1PG04LID), 2200010001},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1PG04TID), 2200010001},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1NSCS1M1ID), 2200011001},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1NSCM2ID), 2200011001},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1NSCS2ID), 2200011001}
            };

        /// <summary>
        /// モジュールタイプ
        /// </summary>
        public static readonly Dictionary<Tuple<int, string>, int> SLOTDEVICEMODULETYPEDICTIONARY
            = new Dictionary<Tuple<int, string>, int>()
            {
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1AD8ID), 50025},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1DA4ID), 50026},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1PG04LID), 50029},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1PG04TID), 50029},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1NSCS1M1ID), 50030},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1NSCM2ID), 50030},
                {Tuple.Create(GMProgrammerDefine.UNITDEVICETYPE, GMProgrammerDefine.AGM1NSCS2ID), 50030}
            };


        /// <summary>
        /// プロパティタブに表示する項目
        /// </summary>
        public static readonly Dictionary<SpecifiedObject, List<string>> PROPERTYTABDISPLAYSITEMS = new Dictionary<SpecifiedObject, List<string>>()
        {
            {SpecifiedObject.Application, new List<string>{"BuildPropertiesControl", "ObjectAccessPropertiesEditorView"} }
        };
        
        /// <summary>
        /// LANポート1デフォルトIP
        /// </summary>
        public static readonly IPAddress LANPORT1IPADDRESS = System.Net.IPAddress.Parse("192.168.1.5");

        /// <summary>
        /// LANポート1デフォルトSM
        /// </summary>
        public static readonly IPAddress LANPORT1SUBNETMASK = System.Net.IPAddress.Parse("255.255.255.0");

        /// <summary>
        /// LANポート1デフォルトGA
        /// </summary>
        public static readonly IPAddress LANPORT1GATEWAYADDRESS = System.Net.IPAddress.Parse("192.168.1.1");

        /// <summary>
        /// LANポート2デフォルトIP
        /// </summary>
        public static readonly IPAddress LANPORT2IPADDRESS = System.Net.IPAddress.Parse("192.168.2.5");

        /// <summary>
        /// LANポート2デフォルトSM
        /// </summary>
        public static readonly IPAddress LANPORT2SUBNETMASK = System.Net.IPAddress.Parse("255.255.255.0");

        /// <summary>
        /// LANポート2デフォルトGA
        /// </summary>
        public static readonly IPAddress LANPORT2GATEWAYADDRESS = System.Net.IPAddress.Parse("0.0.0.0");

        /// <summary>
        /// USB-COM名称
        /// </summary>
        public static readonly string USBCOMNAME = "Lorvolin GM USB-COM";

        /// <summary>
        /// ライブラリ拡張子
        /// </summary>
        public static readonly string LIBRARYEXTENSION = ".library";

        /// <summary>
        /// プロジェクト拡張子
        /// </summary>
        public static readonly string PROJECTEXTENSION = ".project";

        /// <summary>
        /// 【GMProgrammer】ヘルプ起動時の共通コマンド
        /// </summary>
        public static readonly string[] COMMANDONLINEHELP = { "frame", "onlinehelp" };

        /// <summary>
        /// 開始ページ製品名
        /// </summary>
        public static readonly string STARTPAGEPRODUCTNAME = "GM Programmer";

        /// <summary>
        /// 【WELVAREX】共通コマンド
        /// </summary>
        public static readonly string[] COMMANDWELVAREX = { null, "welvarex" };

        /// <summary>
        /// [バージョン情報]ダイアログ起動時の共通コマンド
        /// </summary>
        public static readonly string[] COMMANDABOUTDIALOG = { null, "AboutDialog" };

        /// <summary>
        /// 【GMProgrammer】用共通コマンド保存変数一括消去
        /// </summary>
        public static readonly string[] COMMANDCLEARLIST = { "cancel" };

        /// <summary>
        /// Stored verbatim as a lookup key, so any lookup by this text breaks if it is renamed or
        /// its case changes. The field is static readonly rather than const, so other assemblies
        /// read its value at run time. The const fields in this class are copied into callers when
        /// they compile, so changing one of them needs those callers rebuilt; changing this one
        /// does not.
        /// </summary>
        public static readonly string COMMANDCLEARLISTMESSAGEKEY = "Query_ReorderPersistentVariables";

        /// <summary>
        /// RTEXの変数名プリフィックス
        /// </summary>
        public static readonly string NAMEPREFIXDEVICERTEX = "RTEX";

        /// <summary>
        /// ソフトモーションの変数名プリフィックス
        /// </summary>
        public static readonly string NAMEPREFIXDEVICESOFTMOTION = "SoftMotion";

        /// <summary>
        /// RTEX 1軸入力ボックスの変数名のフォーマット
        /// </summary>
        public static readonly string NAMEFORMATDEVICERTEX = NAMEPREFIXDEVICERTEX + @"_A{0}N";

        /// <summary>
        /// 1軸フォーマット変更（RTEXテキストボックスごとに使用）
        /// </summary>
        public static readonly string NAMEFORMATDEVICERTEXINSTANCE = "{0}_{1}";

        /// <summary>
        /// 1軸テキストボックスフォーマットのタイトルフォーマットをタブ
        /// </summary>
        public static readonly string NAMEDESCRIPTIONDEVICEONEAXIS = "{0} ({1})";

        /// <summary>
        /// 軸デバイス名のフォーマット
        /// </summary>
        public static readonly string NAMEPREFIXDEVICEAXIS = "SM3_Drive_{0}";

        /// <summary>
        /// RTEXの通信周期
        /// </summary>
        public static readonly int[] RTEXMASTERINTERVAL = new int[] { 500, 1000, 1000, 2000, 2000, 4000 };

        /// <summary>
        /// アップデート状態
        /// </summary>
        public static readonly string VERSIONUPSUCCESS = "Success";

        /// <summary>
        /// アップデート状態
        /// </summary>
        public static readonly string VERSIONUPFAIL = "Fail";

        /// <summary>
        /// アップデートのユニットプリフィックス
        /// </summary>
        public static readonly string VERSIONUPUNITPREFIX = "Slot";

        /// <summary>
        /// アップデートのパス
        /// </summary>
        public static readonly string VERSIONUPPATH = "update";

        /// <summary>
        /// デバイスXML名前空間
        /// </summary>
        public static readonly string DEVICEXMLNS = "http://www.3s-software.com/schemas/DeviceDescription-1.0.xsd";

        /// <summary>
        /// ECAT除く名前
        /// </summary>
        public static readonly string ECATEXCEPTSERVOMOTORNAME = "ECATExceptServoMotor";

        /// <summary>
        /// ECAT除く名前
        /// </summary>
        public static readonly string ECATEXCEPTSERVOMOTORTYPECATEGORY = "ECAT_Except_Servo_Motor";

        /// <summary>
        /// ECAT除く値
        /// </summary>
        public static readonly string ECATEXCEPTSERVOMOTORVALUEEN = "Except Servo Motor";

        /// <summary>
        /// ECAT除く値（JAの場合
        /// </summary>
        public static readonly string ECATEXCEPTSERVOMOTORVALUEJA = "サーボモータ以外";

        /// <summary>
        /// ECAT除く値（ZHの場合
        /// </summary>
        public static readonly string ECATEXCEPTSERVOMOTORVALUEZH = "\u4F3A\u670D\u9A6C\u8FBE\u4EE5\u5916";

        /// <summary>
        /// ECATサーボモータ名前
        /// </summary>
        public static readonly string ECATSERVOMOTORNAME = "ECATServoMotor";

        /// <summary>
        /// ECATサーボモータ
        /// </summary>
        public static readonly string ECATSERVOMOTORTYPECATEGORY = "ECAT_Servo_Motor";

        /// <summary>
        /// ECATサーボモータ
        /// </summary>
        public static readonly string ECATSERVOMOTORVALUEEN = "Servo Motor";

        /// <summary>
        /// ECATサーボモータの値（JAの場合）
        /// </summary>
        public static readonly string ECATSERVOMOTORVALUEJA = "サーボモータ";

        /// <summary>
        /// ECATサーボモータ（ZHを）
        /// </summary>
        public static readonly string ECATSERVOMOTORVALUEZH = "\u4F3A\u670D\u9A6C\u8FBE";

        /// <summary>
        /// デバイスバージョン
        /// </summary>
        public static readonly string DEVICEVERSION1310 = "RTEX:1.3.1.0 / EtherCAT:1.3.1.0";

        /// <summary>
        /// デバイスバージョン
        /// </summary>
        public static readonly string DEVICEVERSION1320 = "RTEX:1.3.2.0 / EtherCAT:1.3.2.0";

        /// <summary>
        /// デバイスバージョン
        /// </summary>
        public static readonly string DEVICEVERSION1330 = "RTEX:1.3.3.0 / EtherCAT:1.3.3.0";

        /// <summary>
        /// デバイスバージョン
        /// </summary>
        public static readonly string DEVICEVERSION1340 = "RTEX:1.3.4.0 / EtherCAT:1.3.4.0";

        /// <summary>
        /// デバイスバージョン
        /// </summary>
        public static readonly string DEVICEVERSION1410 = "RTEX:1.4.1.0 / EtherCAT:1.4.1.0";

        /// <summary>
        /// デバイスバージョン
        /// </summary>
        public static readonly string DEVICEVERSION1420 = "RTEX:1.4.2.0 / EtherCAT:1.4.2.0";

        /// <summary>
        /// デバイスバージョン
        /// </summary>
        public static readonly string DEVICEVERSION1510 = "RTEX:1.5.1.0 / EtherCAT:1.5.1.0";

        /// <summary>
        /// デバイスバージョン
        /// </summary>
        public static readonly string DEVICEVERSION1610 = "RTEX:1.6.1.0 / EtherCAT:1.6.1.0";

        /// <summary>
        /// デバイスバージョン
        /// </summary>
        public static readonly string DEVICEVERSION2010 = "RTEX:2.0.1.0 / EtherCAT:2.0.1.0";

        /// <summary>
        /// ライブラリバージョン
        /// (EXE上のファイル名, 変数名の先頭のプレフィックス）
        /// </summary>
        public static readonly Dictionary<string, string> LIBINFO1300 = new Dictionary<string, string>()
        {
            {"Util, 3.5.15.0 (System)", "Util"},
            {"MemoryUtils, 3.5.15.0 (3S - Smart Software Solutions GmbH)", "MEMUtils"},
            {"StringUtils, 3.5.15.0 (System)", "Stu"},
            {"CAA Memory, 3.5.12.0 (CAA Technical Workgroup)", "MEM"},
            {"Standard64, 3.5.15.0 (System)", "Standard64"}
        };

        /// <summary>
        /// ライブラリバージョン
        /// (EXE上のファイル名, 変数名の先頭のプレフィックス）
        /// </summary>
        public static readonly Dictionary<string, string> LIBINFO1410 = new Dictionary<string, string>()
        {
            {"Util, 3.5.15.0 (System)", "Util"},
            {"MemoryUtils, 3.5.15.0 (3S - Smart Software Solutions GmbH)", "MEMUtils"},
            {"StringUtils, 3.5.15.0 (System)", "Stu"},
            {"CAA Memory, 3.5.12.0 (CAA Technical Workgroup)", "MEM"},
            {"Standard64, 3.5.15.0 (System)", "Standard64"},
            {"SysTimeCore, 3.5.5.0 (System)", "SysTimeCore"},
            {"MQTT Client SL, 1.9.0.0 (CODESYS)", "MQTT"},
            {"SNTP Service SL, 1.9.0.0 (CODESYS)", "SNTP"},
            {"CSV Utility SL, 1.9.0.0 (CODESYS)", "CSV"}
        };

        /// <summary>
        /// ライブラリバージョン
        /// </summary>
        public static readonly Dictionary<string, string> LIBINFO1510 = new Dictionary<string, string>()
        {
            {"Util, 3.5.15.0 (System)", "Util"},
            {"MemoryUtils, 3.5.15.0 (3S - Smart Software Solutions GmbH)", "MEMUtils"},
            {"StringUtils, 3.5.15.0 (System)", "Stu"},
            {"CAA Memory, 3.5.12.0 (CAA Technical Workgroup)", "MEM"},
            {"Standard64, 3.5.15.0 (System)", "Standard64"},
            {"SysTimeCore, 3.5.5.0 (System)", "SysTimeCore"},
            {"MQTT Client SL, 1.9.0.0 (CODESYS)", "MQTT"},
            {"SNTP Service SL, 1.9.0.0 (CODESYS)", "SNTP"},
            {"CSV Utility SL, 1.9.0.0 (CODESYS)", "CSV"},
            {"Lorvolin_NSC, 1.5.1.0 (Lorvolin Industry)", "Lorvolin_NSC"}
        };

        /// <summary>
        /// ライブラリバージョン
        /// </summary>
        public static readonly Dictionary<string, string> LIBINFO2010 = new Dictionary<string, string>()
        {
            {"Util, 3.5.21.0 (System)", "Util"},
            {"MemoryUtils, 3.5.18.0 (3S - Smart Software Solutions GmbH)", "MEMUtils"},
            {"StringUtils, 3.5.20.0 (System)", "Stu"},
            {"CAA Memory, 3.5.17.0 (CAA Technical Workgroup)", "MEM"},
            {"Standard64, 3.5.20.0 (System)", "Standard64"},
            {"SysTimeCore, 3.5.17.0 (System)", "SysTimeCore"},
            {"MQTT Client SL, 1.9.0.0 (CODESYS)", "MQTT"},
            {"SNTP Service SL, 1.9.0.0 (CODESYS)", "SNTP"},
            {"CSV Utility SL, 1.9.0.0 (CODESYS)", "CSV"},
            {"Lorvolin_NSC, 2.0.1.0 (Lorvolin Industry)", "Lorvolin_NSC"},
            {"IoDrvEtherCAT, 4.1.0.0 (3S - Smart Software Solutions GmbH)", "IoDrvEtherCAT"}
        };

        /// <summary>
        /// 装置バージョンとその装置で使うライブラリとライブラリのバージョン
        /// </summary>
        public static readonly Dictionary<string,Dictionary<string, string>> LibraryVersionsDictionary = new Dictionary<string, Dictionary<string, string>> 
        {
            {DEVICEVERSION1310, LIBINFO1300},
            {DEVICEVERSION1320, LIBINFO1300},
            {DEVICEVERSION1330, LIBINFO1300},
            {DEVICEVERSION1340, LIBINFO1300},
            {DEVICEVERSION1410, LIBINFO1410},
            {DEVICEVERSION1420, LIBINFO1410},
            {DEVICEVERSION1510, LIBINFO1510},
            {DEVICEVERSION1610, LIBINFO1510},
            {DEVICEVERSION2010, LIBINFO2010},
        };

        /// <summary>
        /// エディタの実装の種類
        /// </summary>
        public enum EditorImplementation
        {
            /// <summary>
            /// なし
            /// </summary>
            NON = 0,

            /// <summary>
            /// ST
            /// </summary>
            ST = 1,

            /// <summary>
            /// NWL
            /// </summary>
            NWL = 2,

            /// <summary>
            /// CFC
            /// </summary>
            CFC = 3
        }

        /// <summary>
        /// ソースコード送信時のタイミング
        /// </summary>
        public enum SourceDownloadTiming
        {
            /// <summary>
            /// ダウンロード時に暗黙的に送信
            /// </summary>
            ImplicitlyAtDownload = 1,

            /// <summary>
            /// ダウンロード時にプロンプト
            /// </summary>
            PromptAtDownload = 2,

            /// <summary>
            /// ブートプロジェクト作成時に暗黙的に送信
            /// </summary>
            ImplicitlyAtCreatingBootproject = 3,

            /// <summary>
            /// オンデマンドのみ
            /// </summary>
            OnlyOnDemand = 4,

            /// <summary>
            /// ブートアプリ作成時とダウンロード時に暗黙的に送信
            /// </summary>
            ImplitBootAppAndDownload = 5
        }

        /// <summary>
        /// デフォルトのタスクプロパティ情報
        /// </summary>
        public enum TaskDefault
        {
            /// <summary>
            ///   モーション-RTEXタスク
            /// </summary>
            Motion_RTEX,

            /// <summary>
            /// モーション-EtherCATタスク
            /// </summary>
            Motion_ECAT,

            /// <summary>
            /// ユーザタスク
            /// </summary>
            User,

            /// <summary>
            /// システムタスク
            /// </summary>
            System
        }
    }
}
