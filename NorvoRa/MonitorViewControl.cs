/*
 * Defines a grid that gives up its current cell when it loses focus, and a print painter that lays
 * out a monitor view snapshot as an ordered list of printable parts. The painter's constructor
 * takes string tables already prepared by the caller. It adds, in order, one header chosen by
 * online state, a control-mode block and seven tables. It then points _printNext at the header so
 * printing starts there and continues down the list.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Online;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.OnlineCommunicationHandler;

namespace NorvoRa
{
    public class DataGridViewEx : DataGridView
    {
        /// <summary>
        /// Clearing CurrentCell before the base call means any LostFocus handler already sees no
        /// current cell.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            this.CurrentCell = null;
            base.OnLostFocus(e);
        }
    }

    internal class MonitorViewPrintPainter : AbstractPrintPainter
    {
        /// <summary>
        /// Each LList&lt;LList&lt;string&gt;&gt; is one table's rows of cell strings. editorFont is
        /// passed to every part.
        /// </summary>
        internal MonitorViewPrintPainter(string controlMode, LList<LList<string>> physicalInput, LList<LList<string>> logicalInput, LList<LList<string>> physicalOutput, LList<LList<string>> logicalOutput, LList<LList<string>> internalState, LList<LList<string>> pulsesummation, LList<LList<string>> encoderExternalScale, Font editorFont)
        {
            _allPartsToPrint = new LList<AbstractPartPrintPainter>();

            // Online, the header shows the active axis's model and serial number, or empty strings
            // when no axis is active. Offline, it shows the first space-separated word of AmpKind,
            // so "A B" yields "A". An AmpKind with no space is used whole.
            if (APEnvironment.DataManager.Online)
            {
                if (APEnvironment.DataManager.ActiveAxis != null) _allPartsToPrint.Add(new OnlineHeaderPrintPainter(APEnvironment.DataManager.ActiveAxis?.ModelNumber, APEnvironment.DataManager.ActiveAxis?.SerialNumber, editorFont));
                else _allPartsToPrint.Add(new OnlineHeaderPrintPainter(string.Empty, string.Empty, editorFont));
            }
            else _allPartsToPrint.Add(new OfflineHeaderPrintPainter(APEnvironment.DataManager.AmpKind.Split(' ')[0], editorFont));

            _allPartsToPrint.Add(new MultiLinePrintPainter(Properties.Resources.MonitorView_PrintTitle_ControlMode, new LList<string> { controlMode }, editorFont));

            // The four-column tables use widths 60, 10, 15, 15, which sum to 100. The second
            // alignment list sets the first column to Near and the rest to Center.
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.MonitorView_PrintTitlePhysicalInput, new LList<byte> { 60, 10, 15, 15 }, new LList<StringAlignment> { StringAlignment.Center, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, new LList<StringAlignment> { StringAlignment.Near, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, physicalInput, editorFont));
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.MonitorView_PrintTitleLogicalInput, new LList<byte> { 60, 10, 15, 15 }, new LList<StringAlignment> { StringAlignment.Center, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, new LList<StringAlignment> { StringAlignment.Near, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, logicalInput, editorFont));
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.MonitorView_PrintTitlePhysicalOutput, new LList<byte> { 60, 10, 15, 15 }, new LList<StringAlignment> { StringAlignment.Center, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, new LList<StringAlignment> { StringAlignment.Near, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, physicalOutput, editorFont));
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.MonitorView_PrintTitleLogicalOutput, new LList<byte> { 60, 10, 15, 15 }, new LList<StringAlignment> { StringAlignment.Center, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, new LList<StringAlignment> { StringAlignment.Near, StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, logicalOutput, editorFont));
            // The three-column tables use widths 70, 15, 15, also summing to 100. The second
            // alignment list puts the middle column at Far.
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.MonitorView_PrintTitleInternalState, new LList<byte> { 70, 15, 15 }, new LList<StringAlignment> { StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, new LList<StringAlignment> { StringAlignment.Near, StringAlignment.Far, StringAlignment.Center }, internalState, editorFont));
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.MonitorView_PrintTitlePulsesummation, new LList<byte> { 70, 15, 15 }, new LList<StringAlignment> { StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, new LList<StringAlignment> { StringAlignment.Near, StringAlignment.Far, StringAlignment.Center }, pulsesummation, editorFont));
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.MonitorView_PrintTitleIEncoderExternalScale, new LList<byte> { 70, 15, 15 }, new LList<StringAlignment> { StringAlignment.Center, StringAlignment.Center, StringAlignment.Center }, new LList<StringAlignment> { StringAlignment.Near, StringAlignment.Far, StringAlignment.Center }, encoderExternalScale, editorFont));

            // Index 0 is always the header added above, so the first part printed is the header.
            _printNext = _allPartsToPrint[0];
        }
    }
}
