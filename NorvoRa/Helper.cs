/*
 * Groups shared static helpers: language selection, paths of per-series Excel files, printing a
 * view, saving a screenshot, showing a details dialog, and mapping an amplifier model number to a
 * series name. Print and SaveScreenshot both wrap their work in a non-abortable lengthy-operation
 * progress that is finished in finally. Both report any exception through the message service
 * instead of letting it escape. INIDEFBASEDIR anchors file lookups under the component root
 * folder.
 */
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Printing;
using _3S.CoDeSys.Core.Views;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Lorvolin.GMProgrammer.GMCommon;

namespace NorvoRa
{
	/// <summary>
	/// ヘルパークラス。
	/// </summary>
	static class Helper
	{
		#region constants
		/// <summary>
		/// AWELVAREXの基本的なディレクトリ
		/// </summary>
		internal static readonly string INIDEFBASEDIR = Path.Combine(
			ComponentManager.Singleton.RootFolder, "WELVAREX", "ini", "def");

		/// <summary>
		/// ハイライト色。
		/// </summary>
		internal static readonly Color HIGHLIGHTCOLOR = Color.FromArgb(
			0xB9, 0xD9, 0xF4);
		#endregion

		#region variables
		private static List<string> a5NList = new List<string>();

		private static List<string> a6NEList = new List<string>();

		private static List<string> a6NFList = new List<string>();
		#endregion

		#region methods
		/// <summary>
		/// 現在の言語を取得する。
		/// </summary>
		/// <returns>取得した文化情報</returns>
		internal static string GetCurrentCulture()
		{
			// 現時点言語
			var ci = _3S.CoDeSys.Core.Components.ComponentManager.Singleton.EffectiveCulture;
			// Only Japanese and simplified Chinese are recognised. The Chinese check compares with
			// LANGUAGEZHCHS but returns LANGUAGEZH, and every other language falls back to
			// LANGUAGEEN.
			if (CultureUtil.GetLanguageName(ci).Equals(GMProgrammerDefine.LANGUAGEJA))
			{
				return GMProgrammerDefine.LANGUAGEJA;
			}
			else if (CultureUtil.GetLanguageName(ci).Equals(GMProgrammerDefine.LANGUAGEZHCHS))
			{
				return GMProgrammerDefine.LANGUAGEZH;
			}
			return GMProgrammerDefine.LANGUAGEEN;
		}

		/// <summary>
		/// 連携ファイルのパスを取得する。
		/// </summary>
		/// <param name="series">ドライブシリーズ</param>
		/// <param name="currentCulture"></param>
		/// <param name="excelFileName">初期化ファイルのファイル名</param>
		/// <returns>ファイルのパス</returns>
		internal static string GetExcelFilePath(string series, string currentCulture, string excelFileName)
		{
			// Builds the root folder followed by WELVAREX, ini, def, the series folder, the
			// culture folder and the file name. Series is therefore a folder name, such as the one
			// TranslateAMPNo returns in folderName.
			return Path.Combine(INIDEFBASEDIR, series, currentCulture, excelFileName);
		}

		/// <summary>
		/// 印刷する。
		/// </summary>
		/// <param name="view">ビュー</param>
		internal static void Print(IPrintableObject view)
		{
			IProgressCallback pcb = null;
			string projectDir = string.Empty;
			try
			{
				// 作業の開始
				pcb = APEnvironment.Engine.StartLengthyOperation();
				// All further work, including printing itself, happens only when a progress
				// callback was obtained.
				if (pcb != null)
				{
					// Abortはできない
					pcb.Abortable = false;
					// 項目の追加
					pcb.NextTask(Properties.Resources.InfoPrintView, 1, null);

					// Printing needs a primary project, so when none is open a temporary one is
					// created in a new GUID-named folder under the temp path. A non-empty
					// projectDir later marks it for removal.
					if (APEnvironment.Engine.Projects.PrimaryProject == null)
					{
						projectDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
						Directory.CreateDirectory(projectDir);
						var project = APEnvironment.Engine.Projects.CreateProject(projectDir, "PrintProject",
							new Guid[] { ProjectAttributes.Primary, ProjectAttributes.ProvidesLanguageModel });
						APEnvironment.ObjectMgr.FinishLoadProject(project.Handle);
					}
					// 印刷エンジンの生成
					var printEngine = APEnvironment.CreatePrintEngine();
					if (printEngine == null)
						throw new WelvarexEditorException(Properties.Resources.ErrorCreatePrintEngineFailed);

					// The progress is finished and set to null before printing, so the finally
					// block does not finish it a second time.
					if (pcb != null)
					{
						pcb.Finish();
					}
					pcb = null;

					if (printEngine != null)
					{
						// 印刷
						printEngine.Print(view);
					}
				}
			}
			catch
			{
				((IMessageService3)APEnvironment.Engine.MessageService).Error(Properties.Resources.ErrorPrintingFailed, "ErrorPrintException");
			}
			finally
			{
				// Only a project created here is closed and its folder deleted. Exceptions during
				// this cleanup are swallowed so they do not replace the outcome already reported.
				if (projectDir != string.Empty)
				{
					try
					{
						// プロジェクトを削除する
						if (APEnvironment.Engine.Projects.PrimaryProject != null)
							APEnvironment.Engine.Projects.PrimaryProject.Close();
						if (Directory.Exists(projectDir))
							Directory.Delete(projectDir, true);
					}
					catch { }
				}
				if (pcb != null)
				{
					pcb.Finish();
				}
			}
		}

		/// <summary>
		/// スクリーンショットを保存する
		/// </summary>
		/// <param name="view">現時点なアクティブビュー</param>
		internal static void SaveScreenshot(IView view)
		{
			var saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "PNG|*.png|BMP|*.bmp";
			saveFileDialog.DefaultExt = "png";
			// Appending the current ticks makes the suggested file name differ on each call.
			saveFileDialog.FileName = $"{view.Caption}_{DateTime.Now.Ticks}.png";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				IProgressCallback progress = null;
				try
				{
					progress = APEnvironment.Engine.StartLengthyOperation();
					progress.Abortable = false;
					progress.NextTask(Properties.Resources.InfoSaveScreenshot, 1, null);

					var showControl = view.Control;
					ImageFormat format = ImageFormat.Png;
					var fileExtension = Path.GetExtension(saveFileDialog.FileName);
					// The comparison is case-sensitive, so only a lowercase .bmp extension selects
					// BMP; any other extension saves PNG data.
					if (fileExtension == ".bmp") format = ImageFormat.Bmp;

					const int HEADER_HEIGHT = 25;

					// The bitmap is 25 pixels taller than the control, leaving a title strip above
					// the captured control image.
					using (var bitmap = new Bitmap(showControl.Width, showControl.Height + HEADER_HEIGHT))
					{
						using (var graph = Graphics.FromImage(bitmap))
						{
							// update background
							graph.FillRectangle(SystemBrushes.ActiveCaption,
								new Rectangle(0, 0, showControl.Width, HEADER_HEIGHT));

							// update icon
							int iconWidth = 0;
							if (view.SmallIcon != null)
							{
								iconWidth = view.SmallIcon.Width;
								// The icon is centred vertically in the strip: a 16-pixel icon is
								// drawn at y = (25 - 16) / 2 = 4.
								graph.DrawIcon(view.SmallIcon, 5, (HEADER_HEIGHT - view.SmallIcon.Height) / 2);
							}

							// update caption
							var captionFormat = new StringFormat();
							captionFormat.Alignment = StringAlignment.Near;
							captionFormat.LineAlignment = StringAlignment.Center;
							// The caption starts 5 pixels in, or after the icon with a 5-pixel gap
							// on each side. With a 16-pixel icon and a 400-pixel control, it spans
							// x 26 to 395; without an icon it spans x 5 to 395, leaving 5 pixels
							// at the right either way.
							graph.DrawString(view.Caption, view.Control.Font, SystemBrushes.WindowText,
								new Rectangle(iconWidth == 0 ? 5 : 5 + iconWidth + 5, 0,
									iconWidth == 0 ? showControl.Width - 10 : showControl.Width - iconWidth - 15, HEADER_HEIGHT),
								captionFormat);

							// draw control image
							showControl.DrawToBitmap(bitmap, new Rectangle(0, HEADER_HEIGHT, showControl.Width, showControl.Height));

							// save image
							bitmap.Save(saveFileDialog.FileName, format);
						}
					}
				}
				catch
				{
					((IMessageService3)APEnvironment.Engine.MessageService).Error(Properties.Resources.ErrorSaveScreenshot, "ErrorSaveScreenshotException");
				}
				finally
				{
					if (progress != null)
					{
						progress.Finish();
					}
				}
			}
		}

		/// <summary>
		/// 詳細ダイアログの表示
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event args</param>
		internal static void OnDetailsClickHandler(object sender, System.EventArgs e)
		{
			// Events that do not carry DetailsEventArgs are ignored. The sender must implement
			// IWin32Window because it becomes the dialog's owner.
			DetailsEventArgs arg = e as DetailsEventArgs;
			if (arg == null)
				return;

			using DetailsDialog dlg = new DetailsDialog(arg.Details);
			dlg.ShowDialog((IWin32Window)sender);
		}

		/// <summary>
		/// Driveのシリズ翻訳
		/// </summary>
		/// <param name="ampNo"></param>
		/// <param name="folderName"></param>
		/// <returns></returns>
		internal static string TranslateAMPNo(string ampNo, out string folderName)
		{
			string retStr = string.Empty;
			folderName = string.Empty;
			if (ampNo != null)
			{
				// Patterns are tried in the order A5N, A6N E, then A6N F, and E and F share the
				// A6N folder. For example, a model matching the E pattern returns MINAS-A6NE with
				// folder MINAS-A6N. A null or unmatched number returns empty strings for both.
				if (Regex.IsMatch(ampNo, Constants.MATCHA5NREGEX))
				{
					retStr = Constants.A5NSERIES;
					folderName = Constants.A5NSERIES;
				}
				else if (Regex.IsMatch(ampNo, Constants.MATCHA6NEREGEX))
				{
					retStr = Constants.A6NESERIES;
					folderName = Constants.A6NSERIES;
				}
				else if (Regex.IsMatch(ampNo, Constants.MATCHA6NFREGEX))
				{
					retStr = Constants.A6NFSERIES;
					folderName = Constants.A6NSERIES;
				}
			}
			return retStr;
		}
		#endregion
	}




}
