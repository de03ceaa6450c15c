/*
 * Draws the header at the top of a printout. The offline painter shows a drive name and the print
 * date; the online painter shows a model number, serial number and print date. Both draw at the
 * position held in the inherited text rectangle, move its Y down by each drawn line, and report
 * the same amount as consumed height, so AbstractPrintPainter places the next part below them.
 * Each returns false, so a header always finishes within a single page.
 */
using System;
using System.Drawing;

namespace NorvoRa
{
	/// <summary>
	/// オフラインヘッダー。
	/// </summary>
	class OfflineHeaderPrintPainter : AbstractPartPrintPainter
	{
		#region variables
		/// <summary>
		/// ドライバ名称。
		/// </summary>
		private string _driverSerie;

		/// <summary>
		/// フォント。
		/// </summary>
		private Font _font;
		#endregion

		#region constructors
		/// <summary>
		/// 初期化。
		/// </summary>
		/// <param name="driverSerie">ドライバ名称</param>
		/// <param name="font">フォント</param>
		internal OfflineHeaderPrintPainter(string driverSerie, Font font)
		{
			_driverSerie = driverSerie;
			_font = font;
		}
		#endregion

		#region methods
		/// <summary>
		///  ヘッダー情報出力
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pageRect"></param>
		/// <param name="nConsumedHeight"></param>
		/// <returns></returns>
		public override bool PrintPage(Graphics g, System.Drawing.Rectangle pageRect, out int nConsumedHeight)
		{
			string headerSerailNoText = string.Format("{0}: {1}", Properties.Resources.PrintHeaderSerialNo, _driverSerie);
			string headerPrintDateText = string.Format("{0}: {1}", Properties.Resources.PrintHeaderDate,
				DateTime.Now.ToString());
			int widhSerialNoText = g.MeasureString(headerSerailNoText, _font).ToSize().Width;
			int widhPrintDateText = g.MeasureString(headerPrintDateText, _font).ToSize().Width;
			// This is the free width left after both texts. For an 800-wide page with texts 300
			// and 250 wide, it is 250, which places the date at X+550 so it ends at the right
			// edge.
			int widthSpace = pageRect.Width - widhSerialNoText - widhPrintDateText;
			// Line height is taken from one sample string, so every line advances by the same
			// amount.
			int heightText = g.MeasureString("TEST", _font).ToSize().Height;
			nConsumedHeight = 0;
			// 領域が足りないと改行する
			if (widthSpace < 100)
			{
				g.DrawString(headerSerailNoText, _font, Brushes.Black,
					_textAreaRect.X, _textAreaRect.Y);
				_textAreaRect.Y += heightText;
				nConsumedHeight += heightText;
				g.DrawString(headerPrintDateText, _font, Brushes.Black,
					_textAreaRect.X, _textAreaRect.Y);
			}
			else
			{
				g.DrawString(headerSerailNoText, _font, Brushes.Black,
					_textAreaRect.X, _textAreaRect.Y);
				g.DrawString(headerPrintDateText, _font, Brushes.Black,
					_textAreaRect.X + widhSerialNoText + widthSpace, _textAreaRect.Y);
			}
			// This final advance covers the last drawn line in both layouts.
			_textAreaRect.Y += heightText;
			nConsumedHeight += heightText;
			return false;
		}
		#endregion
	}

	/// <summary>
	/// オンラインヘッダー。
	/// </summary>
	class OnlineHeaderPrintPainter : AbstractPartPrintPainter
	{
		#region variables
		/// <summary>
		/// 機種名。
		/// </summary>
		private string _modelNumber;

		/// <summary>
		/// シリアル番号。
		/// </summary>
		private string _serialNumber;

		/// <summary>
		/// フォント。
		/// </summary>
		private Font _font;
		#endregion

		#region constructors
		/// <summary>
		/// 初期化。
		/// </summary>
		/// <param name="modelNumber">UNIT型番データ</param>
		/// <param name="serialNumber">UNIT製造番号</param>
		/// <param name="font">フォント</param>
		internal OnlineHeaderPrintPainter(string modelNumber, string serialNumber, Font font)
		{
			_modelNumber = modelNumber;
			_serialNumber = serialNumber;
			_font = font;
		}
		#endregion

		#region methods

		/// <summary>
		///  ヘッダー情報出力
		/// </summary>
		/// <param name="g"></param>
		/// <param name="pageRect"></param>
		/// <param name="nConsumedHeight"></param>
		/// <returns></returns>
		public override bool PrintPage(Graphics g, System.Drawing.Rectangle pageRect, out int nConsumedHeight)
		{
			string headerModelNameText = string.Format("{0}: {1}", Properties.Resources.PrintHeaderModelName,
				_modelNumber);
			string headerSerailNoText = string.Format("{0}: {1}", Properties.Resources.PrintHeaderSerialNo,
				_serialNumber);
			string headerPrintDateText = string.Format("{0}: {1}", Properties.Resources.PrintHeaderDate,
				DateTime.Now.ToString());
			int widhModelNameText = g.MeasureString(headerModelNameText, _font).ToSize().Width;
			int widhSerialNoText = g.MeasureString(headerSerailNoText, _font).ToSize().Width;
			int widhPrintDateText = g.MeasureString(headerPrintDateText, _font).ToSize().Width;
			// This is the free width after all three texts. The serial number is placed half of it
			// after the model name, and the date sits flush right. For a 900-wide page with widths
			// 200, 200 and 250, the space is 250, the serial starts at X+325 and the date at
			// X+650.
			int widthSpace = pageRect.Width - widhModelNameText - widhSerialNoText - widhPrintDateText;
			int heightText = g.MeasureString("TEST", _font).ToSize().Height;
			nConsumedHeight = 0;
			// 領域が足りないと改行する
			if (widthSpace < 100)
			{
				g.DrawString(headerModelNameText, _font, Brushes.Black,
					_textAreaRect.X, _textAreaRect.Y);
				_textAreaRect.Y += heightText;
				nConsumedHeight += heightText;
				g.DrawString(headerSerailNoText, _font, Brushes.Black,
					_textAreaRect.X, _textAreaRect.Y);
				_textAreaRect.Y += heightText;
				nConsumedHeight += heightText;
				g.DrawString(headerPrintDateText, _font, Brushes.Black,
					_textAreaRect.X, _textAreaRect.Y);
			}
			else
			{
				g.DrawString(headerModelNameText, _font, Brushes.Black,
					_textAreaRect.X, _textAreaRect.Y);

				if (headerSerailNoText != null)
					g.DrawString(headerSerailNoText, _font, Brushes.Black,
						_textAreaRect.X + widhModelNameText + widthSpace / 2, _textAreaRect.Y);

				g.DrawString(headerPrintDateText, _font, Brushes.Black,
					_textAreaRect.X + widhModelNameText + widhSerialNoText + widthSpace, _textAreaRect.Y);
			}
			_textAreaRect.Y += heightText;
			nConsumedHeight += heightText;
			return false;
		}
		#endregion
	}
}
