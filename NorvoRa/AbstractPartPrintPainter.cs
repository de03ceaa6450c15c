using System.Drawing;
using _3S.CoDeSys.Core.Printing;

namespace NorvoRa
{
	/// <summary>
	/// 印刷クラスの基本クラス。
	/// </summary>
	abstract class AbstractPartPrintPainter : IPrintPainter
	{
		#region variables
		/// <summary>
		/// 画面の領域。
		/// </summary>
		protected Rectangle _textAreaRect;
		#endregion

		#region IPrintPainter メンバ
		/// <summary>
		/// 印刷する。
		/// </summary>
		/// <param name="g">Graphicsオブジェクト</param>
		/// <param name="pageRect">余白を差し引いた後のページ印刷可能領域</param>
		/// <param name="nConsumedHeight">使用された高さ（ヘッダーとかの高さを引き続き計算する必要があるので）</param>
		/// <returns>次のページを持つかどうか</returns>
		public abstract bool PrintPage(Graphics g, Rectangle pageRect, out int nConsumedHeight);
		#endregion

		/// <summary>
		/// ビューの領域を取得。
		/// </summary>
		internal Rectangle TextAreaRect
		{
			// The owner sets this before PrintPage and reads it back afterwards to find where the
			// next part should start.
			get
			{
				return _textAreaRect;
			}
			set
			{
				_textAreaRect = value;
			}
		}
	}
}
