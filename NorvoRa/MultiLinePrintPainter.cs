/*
 * Draws a title and then each line below it, one measured line height apart, and keeps its place
 * between calls so that printing goes on with the next line on the following page once a page runs
 * out of room.
 */
using System.Drawing;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>Prints a title and its lines below it, going on to the next page where they don't fit.</summary>
	class MultiLinePrintPainter : AbstractPartPrintPainter
	{
		private readonly string _title;
		private readonly LList<string> _lines;
		private readonly Font _font;
		/// <summary>
		/// -1 stands for the title and 0 onward for the entries of _lines; nothing here resets it,
		/// so one painter prints its text once.
		/// </summary>
		private int _nextLine = -1;

		internal MultiLinePrintPainter(string title, LList<string> lines, Font font)
		{
			_title = title;
			_lines = lines ?? new LList<string>();
			_font = font;
		}

		public override bool PrintPage(Graphics g, Rectangle pageRect, out int nConsumedHeight)
		{
			int lineHeight = g.MeasureString("TEST", _font).ToSize().Height;
			int start = _textAreaRect.Y;
			for (; _nextLine < _lines.Count; _nextLine++)
			{
				if (_textAreaRect.Y + lineHeight > pageRect.Bottom)
				{
					nConsumedHeight = _textAreaRect.Y - start;
					return true;
				}
				g.DrawString(_nextLine < 0 ? _title : _lines[_nextLine], _font, Brushes.Black, _textAreaRect.X, _textAreaRect.Y);
				_textAreaRect.Y += lineHeight;
			}
			nConsumedHeight = _textAreaRect.Y - start;
			return false;
		}
	}
}
