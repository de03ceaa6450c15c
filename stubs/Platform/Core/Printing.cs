// Stand-in for the platform's print engine (_3S.CoDeSys.Core.Printing): no printer here, so each page a
// printable object's painter draws becomes a PNG in a folder (GMPROGRAMMER_PRINT_DIR, else the temp folder).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using _3S.CoDeSys.Core.Components;

namespace _3S.CoDeSys.Core.Printing
{
	public interface IPrintPainter
	{
		bool PrintPage(Graphics g, Rectangle pageRect, out int nConsumedHeight);
	}

	public interface IPrintableObject
	{
		bool AllowSelection();
		IPrintPainter CreatePrintPainter(bool bSelectionOnly);
	}

	public interface IPrintEngine
	{
		void Print(IPrintableObject printableObject);
	}

	[TypeGuid("{6A26B555-F67E-4e21-B117-FABA5BCE1B79}")]
	public class PrintEngine : IPrintEngine
	{
		/// <summary>A4 at 100 dpi with a 50 pixel margin; pages until the painter has no more (at most 100).</summary>
		public void Print(IPrintableObject printableObject)
		{
			string folder = Environment.GetEnvironmentVariable("GMPROGRAMMER_PRINT_DIR") ?? Path.Combine(Path.GetTempPath(), "GMProgrammerPrint");
			Directory.CreateDirectory(folder);
			IPrintPainter painter = printableObject.CreatePrintPainter(false);
			bool more = true;
			for (int page = 1; more && page <= 100; page++)
			{
				using (Bitmap bitmap = new Bitmap(827, 1169))
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					g.Clear(Color.White);
					int consumed;
					more = painter.PrintPage(g, new Rectangle(50, 50, 727, 1069), out consumed);
					bitmap.Save(Path.Combine(folder, string.Format("page{0:D3}.png", page)), ImageFormat.Png);
				}
			}
		}
	}
}
