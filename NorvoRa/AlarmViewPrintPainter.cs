/*
 * Assembles the ordered list of sections for printing the alarm view: one header section followed
 * by four tables. These are current errors, current warnings, alarm history and additional error
 * information. The header type depends on whether the environment is online: online uses the
 * active axis's model and serial numbers, offline uses the first word of the amplifier kind. Each
 * table gets its title from resources, a column-width list, two alignment lists and the caller's
 * row data, all drawn with the editor font. The constructor then points the inherited print cursor
 * at the first section, so printing starts with the header.
 */
#pragma warning disable 1591
namespace NorvoRa {
    using _3S.CoDeSys.Utilities;
    using System.Drawing;
    
    
    internal class AlarmViewPrintPainter : AbstractPrintPainter {

        /// <summary>
        /// Each row list is passed to its table unchanged, so a row should carry one string per
        /// column of that table: two for the current error and warning tables, three for the
        /// history and six for the error information.
        /// </summary>
        internal AlarmViewPrintPainter(LList<LList<string>> currentErrors, LList<LList<string>> currentWarnings, LList<LList<string>> alarmHistory, LList<LList<string>> additionalErrorInfo, Font editorFont) {
            // The part list is built from scratch here, and the order of the Add calls below is
            // the order in which the sections are printed.
            this._allPartsToPrint = new LList<AbstractPartPrintPainter>();
            if (APEnvironment.DataManager.Online) {
                // With no active axis the online header is still added, with empty model and
                // serial strings, so the section count and order stay the same.
                if ((APEnvironment.DataManager.ActiveAxis != null)) {
                    this._allPartsToPrint.Add(new OnlineHeaderPrintPainter(APEnvironment.DataManager.ActiveAxis.ModelNumber, APEnvironment.DataManager.ActiveAxis.SerialNumber, editorFont));
                }
                else {
                    this._allPartsToPrint.Add(new OnlineHeaderPrintPainter(string.Empty, string.Empty, editorFont));
                }
            }
            else {
                // Only the text before the first space of AmpKind is shown; for example "X1 200V"
                // gives "X1". If there is no space, the whole string is used, and an empty AmpKind
                // gives an empty string. AmpKind must not be null, because Split would throw.
                this._allPartsToPrint.Add(new OfflineHeaderPrintPainter(APEnvironment.DataManager.AmpKind.Split(' ')[0], editorFont));
            }
            // The two widths 85 and 15 add up to 100. The width list and both alignment lists have
            // one entry per column, and every column is left-aligned.
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.AlarmView_PrintTitleCurrentError, new LList<byte>() {
                            85,
                            15
                        }, new LList<System.Drawing.StringAlignment>() {
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near
                        }, new LList<System.Drawing.StringAlignment>() {
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near
                        }, currentErrors, editorFont));
            // This table uses the same two-column layout as the current error table, with the
            // warning rows in place of the error rows.
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.AlarmView_PrintTitleCurrentWarning, new LList<byte>() {
                            85,
                            15
                        }, new LList<System.Drawing.StringAlignment>() {
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near
                        }, new LList<System.Drawing.StringAlignment>() {
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near
                        }, currentWarnings, editorFont));
            // The history table has three columns with widths 15, 70 and 15, which again add up to
            // 100, so the middle column gets most of the space.
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.AlarmView_PrintTitleAlarmHistory, new LList<byte>() {
                            15,
                            70,
                            15
                        }, new LList<System.Drawing.StringAlignment>() {
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near
                        }, new LList<System.Drawing.StringAlignment>() {
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near
                        }, alarmHistory, editorFont));
            // The error information table has one 40-wide column followed by five 12-wide columns,
            // and 40 + 5 × 12 = 100.
            _allPartsToPrint.Add(new TablePrintPainter(Properties.Resources.AlarmView_PrintTitleErrorInformation, new LList<byte>() {
                            40,
                            12,
                            12,
                            12,
                            12,
                            12
                        }, new LList<System.Drawing.StringAlignment>() {
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near
                        }, new LList<System.Drawing.StringAlignment>() {
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near,
                            System.Drawing.StringAlignment.Near
                        }, additionalErrorInfo, editorFont));
            // Index 0 is always the header, because one header is added in every branch above
            // before any table.
            this._printNext = this._allPartsToPrint[0];
        }
    }
}
#pragma warning restore 1591
