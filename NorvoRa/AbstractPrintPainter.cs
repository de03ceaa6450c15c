/*
 * Prints a list of part painters across pages, resuming each call from the part held in
 * _printNext. Each part gets the running text rectangle, draws into it, and hands back the moved
 * rectangle. Its consumed height, plus a 50-unit gap between parts, is summed. The return value
 * tells the print engine whether another page is needed.
 */
using System.Drawing;
using _3S.CoDeSys.Core.Printing;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>
	/// 印刷の基本クラス。
	/// </summary>
	abstract class AbstractPrintPainter : IPrintPainter
	{
		#region variables
		/// <summary>
		/// The part where the next page resumes. When it is null, no part is called and PrintPage
		/// returns false.
		/// </summary>
		protected AbstractPartPrintPainter _printNext;
		protected LList<AbstractPartPrintPainter> _allPartsToPrint;
		#endregion

		#region IPrintPainter メンバ

		/// <summary>
		/// 印刷する。
		/// </summary>
		/// <param name="g">Graphicsオブジェクト</param>
		/// <param name="pageRect">余白を差し引いた後のページ印刷可能領域</param>
		/// <param name="nConsumedHeight">使用された高さ（ヘッダーとかの高さを引き続き計算する必要があるので）</param>
		/// <returns>次のページを持つかどうか</returns>
		public virtual bool PrintPage(Graphics g, Rectangle pageRect, out int nConsumedHeight)
		{
			// 初期化
			nConsumedHeight = 0;
			Rectangle myPageTextRect = new Rectangle(pageRect.X, pageRect.Y, pageRect.Width, pageRect.Height);
			for (int i = 0; i < _allPartsToPrint.Count; i++)
			{
				if (_allPartsToPrint[i] == _printNext)
				{
					int nTempPartTotalHeight = 0;
					if (_printNext != null)
					{
						_printNext.TextAreaRect = myPageTextRect;
						bool result = _printNext.PrintPage(g, pageRect, out nTempPartTotalHeight);
						myPageTextRect = _printNext.TextAreaRect;
						nConsumedHeight += nTempPartTotalHeight;
						if (result)
						{
							break;
						}
						else
						{
							// After a part finishes, the next element becomes _printNext, so the
							// following loop iteration matches it and prints it on the same page.
							// For example, a header returning false lets the first body part start
							// 50 units below it.
							if (_allPartsToPrint.Count > i + 1)
							{
								_printNext = _allPartsToPrint[i + 1];

								// パート毎が終わると改行する
								myPageTextRect.Y += 50;
								nConsumedHeight += 50;
							}
							else
								_printNext = null;
						}
					}
				}
			}
			// 印刷の有無
			if (_printNext == null)
				return false;
			else
				return true;
		}
		#endregion
	}
}
