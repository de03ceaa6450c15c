/*
 * Provides a command, also exposed as the batch command "welvarex connect". It closes any open
 * alarm, monitor, parameter and object views after confirmation and then runs the connection
 * dialog. ShowConnectDialog sets DataManager.ConnectInProgress for its whole run and clears it in
 * finally; ExecuteBatch checks that flag to refuse a second start. For an online USB or LAN
 * choice, it drives the communication-setting command by reflection and passes the resulting
 * gateway and device to DataManager.SetOnline. Offline, it either confirms amplifier
 * initialisation and opens the parameter dialog or starts drive-series selection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Device;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Devices;
using _3S.CoDeSys.Utilities;


namespace NorvoRa
{
	/// <summary>
	/// 通信設定ダイアログを表示する。
	/// </summary>
	[TypeGuid("{7BC5814A-78D7-45D2-AD31-AC2AA58594E0}")]
	public class ConnectCommand : AbstractStandardCommand
	{
		/// <summary>
		/// batch command values.
		/// </summary>
		private static readonly string[] BATCH_COMMAND = new string[] { "welvarex", "connect" };

		/// <summary>
		/// コマンドの名前を取得する。
		/// </summary>
		public override string Name
		{
			get
			{
				return Properties.Resources.Connect_CmdName;
			}
		}

		/// <summary>
		/// コマンドの説明を取得する。
		/// </summary>
		public override string Description
		{
			get
			{
				return Properties.Resources.Connect_CmdDesc;
			}
		}

		/// <summary>
		/// アイコンを取得する。
		/// </summary>
		public override System.Drawing.Icon SmallIcon
		{
			get
			{
				return Properties.Resources.ConnectDialog;
			}
		}

		public override string[] BatchCommand
		{
			get
			{
				return BATCH_COMMAND;
			}
		}

		/// <summary>
		/// Refuses to start while a connection or a drive-series selection is already running, by
		/// throwing rather than returning.
		/// </summary>
		public override void ExecuteBatch(string[] arguments)
		{
			if (APEnvironment.DataManager.ConnectInProgress)
			{
				throw new WelvarexEditorException(Properties.Resources.ErrorConnectInProgress);
			}
			if (APEnvironment.DataManager.SelectDriveSeriesInProgress)
			{
				throw new WelvarexEditorException(Properties.Resources.ErrorSelectDriveSeriesInProgress);
			}

			LList<IView> openedView = new LList<IView>();
			foreach (IView view in APEnvironment.Engine.Frame.GetViews())
			{
				if ((view is AlarmView) || (view is MonitorView)
					|| (view is ParameterView) || (view is ObjectView))
				{
					openedView.Add(view);
				}
			}
			// The prompt appears only when at least one of the four view kinds is open; with none
			// open, the dialog is shown directly.
			if (openedView.Count > 0)
			{
				PromptResult result = ((IMessageService3)APEnvironment.Engine.MessageService).Prompt(Properties.Resources.Connect_PromptCloseAllViews,
					PromptChoice.YesNo, PromptResult.Yes, "PromptCloaseAllViews");
				if (result != PromptResult.Yes)
				{
					// stop on any but "yes" (Esc, no, n/a, etc.)
					return;
				}
			}
			// Views are closed only after Yes, or when the list is empty, so answering anything
			// else leaves every view open and shows no dialog.
			openedView.ForEach((view) =>
			{
				APEnvironment.Engine.Frame.CloseView(view);
			});
			ShowConnectDialog();
		}

		/// <summary>
		/// 接続ダイアログの表示。
		/// </summary>
		internal static void ShowConnectDialog()
		{
			ConnectDialog dialog = null;
			AmpConfirmDilog ampDialog = null;
			ParameterSetting parameterSetting = null;
			try
			{
				APEnvironment.DataManager.ConnectInProgress = true;
				dialog = new ConnectDialog();
				if (dialog.ShowDialog(APEnvironment.FrameForm) == DialogResult.OK)
				{
					// オンラインの場合
					if (dialog.OnlineUSB || dialog.OnlineLAN)
					{
						// The loop exits only through a break. Without a communication-setting
						// command that is an IStandardCommand it ends at once; if SetOnline returns
						// false, the loop repeats the communication-setting dialog.
						while (true)
						{
							// オンライン通信設定のコマンドの取得
							ICommand cmd = SystemInstances.Engine.CommandManager.GetCommand(GUID.COMMUNICATIONSETTINGCOMMAND);
							if (cmd is IStandardCommand)
							{
								IStandardCommand cmdTmp = cmd as IStandardCommand;
								// 通信設定コンポーネントの場合
								// 通信設定ダイアログの作るフラグがTrueにする
								PropertyInfo flagInfo = cmdTmp.GetType().GetProperty("Flag");
								// The communication-setting command is configured through
								// properties looked up by name, so its type must expose properties
								// named Flag, AddUSBFlag, GatewayName, OnlineDevice and DeviceID.
								flagInfo.SetValue(cmdTmp, true);
								// USB接続の場合、USB接続フラグがTrueにする
								PropertyInfo onlineUSBInfo = cmdTmp.GetType().GetProperty("AddUSBFlag");
								onlineUSBInfo.SetValue(cmdTmp, dialog.OnlineUSB);
								// 通信設定コンポーネントのExecuteBatchメソッドで、オンライン設定する
								cmd.ExecuteBatch(cmdTmp.CreateBatchArguments());

								// 通信設定情報の取得
								PropertyInfo gatewayNameInfo = cmdTmp.GetType().GetProperty("GatewayName");
								string gatewayName = gatewayNameInfo.GetValue(cmdTmp) as string;
								PropertyInfo onlineDeviceInfo = cmdTmp.GetType().GetProperty("OnlineDevice");
								IOnlineDevice3 onlineDevice = onlineDeviceInfo.GetValue(cmdTmp) as IOnlineDevice3;
								// A null gateway name or a null online device ends the loop
								// without going online.
								if ((gatewayName == null) || onlineDevice == null)
								{
									break;
								}

								// デバイスの種類の取得
								PropertyInfo deviceInfo = cmdTmp.GetType().GetProperty("DeviceID");
								IDeviceIdentification deviceId = deviceInfo.GetValue(cmdTmp) as IDeviceIdentification;
								// A device whose identification ID appears in GM1PDEVICETYPE is
								// reported as unsupported, and the loop ends without calling
								// SetOnline.
								if (Constants.GM1PDEVICETYPE.Contains(deviceId.Id))
								{
									APEnvironment.Engine.MessageService.Error(Properties.Resources.GM1PDeviceUnsupported);
									break;
								}

								// モーションパネルのオンライン設定
								if (APEnvironment.DataManager.SetOnline(gatewayName, onlineDevice))
								{
									// オンライン設定はできた場合
									// 軸一覧画面を開く
									APEnvironment.Engine.Frame.OpenView(AxesViewFactory.Guid, null);
									break;
								}
							}
							else
								break;
						}
					}
					else
					{
						if (dialog.DefaultSetting)
						{
							AMPInitManager manager = new AMPInitManager();
							string[] ampInfo = manager.GetAMPInfo();
							// The null-conditional makes a null result compare as false, so a null
							// or empty amplifier list skips the confirmation dialog entirely.
							if (ampInfo?.Length > 0)
							{
								ampDialog = new AmpConfirmDilog();
								// When the first entry equals the already-used text, the
								// confirmation dialog is shown with its OK button disabled.
								if (ampInfo[0].Equals(Properties.Resources.AMPInit_AlreadyUsed))
								{
									ampDialog.DisableOkButton();
								}
								ampDialog.SetAmpInfo(ampInfo);
								// 初期化確認ダイアログの表示
								if (ampDialog.ShowDialog(APEnvironment.FrameForm) == DialogResult.OK)
								{
									// The second entry holds the model string. A match with the
									// third ECAT pattern skips the drive-type check. Any other
									// model is classified by Constants.GetDriveType, and a result
									// of None produces the unsupported-drive error.
									if (!Regex.IsMatch(ampInfo[1], Constants.ECATSERIES[2]))
									{
										// 選択された軸の初期化された場合ドライブ種類判定
										if (Constants.GetDriveType(ampInfo[1]) != Constants.DriveType.None)
										{
											// パラメータダイアログの表示
											parameterSetting = new ParameterSetting();
											parameterSetting.ShowDialog();
										}
										else
										{
											APEnvironment.Engine.MessageService.Error(Properties.Resources.UnsupportedDriveType);
										}
										return;
									}
								}
							}
						}
						else
						{
							// ドライブシリーズ初期化
							DriveSeriesSelectionCommand.SelectDriveSerie();
						}
					}
				}
			}
			finally
			{
				// Cleanup runs on every exit, including the early return after the parameter
				// dialog and exceptions from the online branch. ConnectInProgress is cleared last
				// so ExecuteBatch can run again.
				if (parameterSetting != null)
				{
					parameterSetting.Dispose();
				}
				if (ampDialog != null)
				{
					ampDialog.Dispose();
				}
				dialog.Dispose();
				APEnvironment.DataManager.ConnectInProgress = false;
			}
		}

		#region fields
		private static object _connectObject = new object();
		#endregion
	}
}
