/*
 * Draws a title line and then the rows as cells side by side, each cell with a gray frame. Text
 * that is too long ends in an ellipsis. The painter remembers the next row between calls, so a
 * later page goes on where the last one stopped.
 */
using System.Drawing;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>
	/// Prints a titled table: the first row is the header row, the column widths are percentages of the
	/// page width. Rows that don't fit go on to the next page.
	/// </summary>
	class TablePrintPainter : AbstractPartPrintPainter
	{
		private readonly string _title;
		private readonly LList<byte> _columnPercentWidths;
		private readonly LList<StringAlignment> _cellsAlignment;
		private readonly LList<StringAlignment> _headersAlignment;
		private readonly LList<LList<string>> _rows;
		private readonly Font _font;
		/// <summary>
		/// -1 means the title is not yet drawn, and 0 is the header row.
		/// </summary>
		private int _nextRow = -1;

		internal TablePrintPainter(string title, LList<byte> columnPercentWidths, LList<StringAlignment> headersAlignment, LList<StringAlignment> cellsAlignment, LList<LList<string>> rows, Font font)
		{
			_title = title;
			_columnPercentWidths = columnPercentWidths;
			_cellsAlignment = cellsAlignment;
			_headersAlignment = headersAlignment;
			_rows = rows ?? new LList<LList<string>>();
			_font = font;
		}

		public override bool PrintPage(Graphics g, Rectangle pageRect, out int nConsumedHeight)
		{
			// Two pixels are added to the text height to space the framed rows.
			int lineHeight = g.MeasureString("TEST", _font).ToSize().Height + 2;
			int start = _textAreaRect.Y;
			// The title is started only if it and one row fit. For example, with lineHeight 16, Y
			// 990 and a bottom of 1000, 990 + 32 > 1000 gives true with no height used, so the
			// title moves whole to the next page.
			if (_nextRow < 0 && _textAreaRect.Y + 2 * lineHeight > pageRect.Bottom)
			{
				nConsumedHeight = 0;
				return true;
			}
			if (_nextRow < 0)
			{
				g.DrawString(_title, _font, Brushes.Black, _textAreaRect.X, _textAreaRect.Y);
				_textAreaRect.Y += lineHeight;
				_nextRow = 0;
			}
			for (; _nextRow < _rows.Count; _nextRow++)
			{
				if (_textAreaRect.Y + lineHeight > pageRect.Bottom)
				{
					nConsumedHeight = _textAreaRect.Y - start;
					return true;
				}
				int x = _textAreaRect.X;
				// Cells beyond the width list or beyond the row's own entries are not drawn.
				for (int c = 0; c < _columnPercentWidths.Count && c < _rows[_nextRow].Count; c++)
				{
					// Integer arithmetic: a text area 600 wide at 25 gives 150. The widths are not
					// checked to add up to 100.
					int width = _textAreaRect.Width * _columnPercentWidths[c] / 100;
					Rectangle cell = new Rectangle(x, _textAreaRect.Y, width, lineHeight);
					LList<StringAlignment> alignments = _nextRow == 0 ? _headersAlignment : _cellsAlignment;
					// A column with no alignment given falls back to Near.
					using (StringFormat format = new StringFormat { Alignment = c < alignments.Count ? alignments[c] : StringAlignment.Near, Trimming = StringTrimming.EllipsisCharacter })
						g.DrawString(_rows[_nextRow][c], _font, Brushes.Black, cell, format);
					g.DrawRectangle(Pens.Gray, cell);
					x += width;
				}
				_textAreaRect.Y += lineHeight;
			}
			nConsumedHeight = _textAreaRect.Y - start;
			return false;
		}
	}
}
