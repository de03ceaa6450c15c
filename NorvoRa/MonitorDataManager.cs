/*
 * Loads pin-assignment monitor data from a spreadsheet and runs multi-step online reads against a
 * drive axis. An xlsx reader walks rows by cell key and an xls reader fills DataTables through OLE
 * DB. Both pass each sheet to a row reader that adds row errors to one shared list, and the
 * MonitorData they build is cached per series and culture under a lock. Each Begin method checks
 * the drive type, creates an async result and starts its first command batch. Completion handlers
 * parse the replies, advance a step kept on that result, and then start the next batch or complete
 * it. End waits, rethrows a stored exception and copies out the values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Controls;
using _3S.CoDeSys;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.DeviceObject;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.Views;

using Welvarex.OnlineCommunicationHandler;
using Welvarex.Editors;

namespace NorvoRa
{
    /// <summary>
    /// Apart from the monitor data cache and its lock, this class keeps no state. The online read
    /// and clear methods keep all their progress, such as the step, the substep and the values
    /// decoded so far, on the async result objects they create. No field of this class is touched
    /// by the online paths, so two such operations share nothing here except the global
    /// communication handler they call.
    /// </summary>
    internal class MonitorDataManager
    {
        #region Values

        /// <summary>
        /// This guards _allMonitorData. The whole file read runs inside it, so concurrent loads for
        /// different series wait for each other.
        /// </summary>
        private readonly object slockMonitorData = new object();

        // Key is the series and the current culture name
        private LDictionary<string, Tuple<MonitorData, LList<string>>> _allMonitorData = new LDictionary<string, Tuple<MonitorData, LList<string>>>();

        #endregion

        /// <summary>
        /// This always re-reads the file and overwrites the cached entry for this series and
        /// culture, even if it was loaded before. When series is blank, both return values are null
        /// and the cache is untouched.
        /// </summary>
        internal MonitorData ReadMonitorDataFromFile(string series, string currentCulture, out LList<string> errors)
        {
            // A blank or whitespace-only series skips both the file read and the lock. The culture
            // is not checked here. A blank culture still reads a file and is cached under a key
            // that ends in a space, for example "X " for series "X" and an empty culture.
            // GetMonitorData never reads that key back.
            if (!string.IsNullOrWhiteSpace(series))
            {
                // The lock is held for the whole file read. Any GetMonitorData call therefore
                // waits until this load finishes, whatever series it asks for, because both
                // methods lock on the same object.
                lock (slockMonitorData)
                {
                    // Both readers assign their out list as their first statement, before any code
                    // that can fail. The error list stored in the tuple is therefore never null,
                    // even when the reader returns null data.
                    LList<string> err = null;

                    // The cache key is the series and culture joined by a space. GetMonitorData
                    // must build it the same way, or lookups miss.
                    string currentID = string.Format("{0} {1}", series, currentCulture);
                    // The format is chosen by an exact, case-sensitive string comparison with
                    // DataManager.EXCEL_FILE_TYPE. Every value other than "xlsx", including "XLSX"
                    // or an empty string, sends the read to the OLE DB reader for the legacy
                    // format.
                    if (DataManager.EXCEL_FILE_TYPE == "xlsx")
                    {
                        // The tuple is stored even when reading failed, so the cache can hold a
                        // null MonitorData together with its error list.
                        _allMonitorData[currentID] = new Tuple<MonitorData, LList<string>>(ReadMonitorDataXlsx(series, currentCulture, out err), err);
                    }
                    else
                    {
                        // The xls result goes into the same cache slot as an xlsx result would.
                        // The key holds only series and culture, not the format, so a later read
                        // in the other format replaces this entry instead of sitting next to it.
                        _allMonitorData[currentID] = new Tuple<MonitorData, LList<string>>(ReadMonitorDataXls(series, currentCulture, out err), err);
                    }
                    // Both values are read back inside the lock, so they come from the same entry
                    // even if another thread reloads afterwards.
                    errors = _allMonitorData[currentID].Item2;

                    return _allMonitorData[currentID].Item1;
                }
            }
            else
            {
                // On this path no file is read and the cache is not touched. Callers get null for
                // the error list as well as for the data, so they must check errors for null
                // before enumerating it. A non-blank series always yields a non-null list.
                errors = null;
                return null;
            }
        }

        /// <summary>
        /// Reads only from the cache that ReadMonitorDataFromFile fills and never opens a file. It
        /// returns null until that method has run for the same series and culture, and it never
        /// starts a load on its own.
        /// </summary>
        internal MonitorData GetMonitorData(string series, string currentCulture)
        {
            // Unlike ReadMonitorDataFromFile, this also rejects a blank culture, so data cached
            // under a blank culture is never returned here.
            if (!string.IsNullOrWhiteSpace(series) && !string.IsNullOrWhiteSpace(currentCulture))
            {
                // The key is built outside the lock because it depends only on the arguments. It
                // uses the same "{0} {1}" format as ReadMonitorDataFromFile. For example, series
                // "X" with culture "en-US" gives the key "X en-US".
                string currentID = string.Format("{0} {1}", series, currentCulture);

                // Under the lock, the ContainsKey check and the indexer read act as one step, so a
                // reload running at the same time cannot replace the entry between them. A reload
                // that finishes later does not change the object already returned.
                lock (slockMonitorData)
                {
                    // This returns null both when nothing was loaded and when the load failed.
                    // Callers cannot tell the two apart without the errors from
                    // ReadMonitorDataFromFile.
                    return _allMonitorData.ContainsKey(currentID) ? _allMonitorData[currentID].Item1 : null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Starts a two-step read of drive state variables. The first batch gets voltage,
        /// deviation, speed, torque and load ratio, and the second gets position and encoder data.
        /// The async result carries the current step. OnReadInternalStateVariablesCompleted fills
        /// its fields and completes it after the second batch. The caller must hand the returned
        /// result to EndReadInternalStateVariables to get the values or the stored exception.
        /// </summary>
        internal IAsyncResult BeginReadInternalStateVariables(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, Object state)
        {
            // Only the two MINAS_E drive types are supported. Any other type throws before any
            // communication starts.
            if (axis.DriveType == DriveType.MINAS_E || axis.DriveType == DriveType.MINAS_E_DP)
            {
                // callback and state go to the result's constructor. The communication handler is
                // given this result object itself as its state. That is how
                // OnReadInternalStateVariablesCompleted finds the request again when it casts
                // AsyncState.
                ReadInternalStateVariablesAsyncResult result = new ReadInternalStateVariablesAsyncResult(onlineDevice, axis, callback, state);

                // This may complete synchronously on this thread before the result is returned.
                // Callers must not assume the callback runs later.
                ExecuteReadInternalStateVariables(result);

                // The result is returned even when the first batch has already failed inside
                // ExecuteReadInternalStateVariables. That method catches every exception and
                // stores it on the result rather than throwing, so the caller only learns of the
                // failure from the End method.
                return result;
            }
            else
            {
                // Thrown directly from Begin, so an unsupported drive never gets an async result.
                // Neither the caller's callback nor the communication handler is involved in that
                // case.
                throw new WelvarexEditorException(string.Format(Properties.Resources.MonitorView_ErrorReadMonitorDataReason, Properties.Resources.UnsupportedDriveType));
            }
        }

        /// <summary>
        /// Starts the read of the control mode, of the listed drive parameters and of six IO signal
        /// words. Each tuple in parameters is a byte pair that ExecuteReadLogicalAndPhysicalIO
        /// encodes into one address, and the encoding differs by drive type. Values come back in
        /// ParameterValues in the order of this list, because batches walk the list by index from
        /// the front.
        /// </summary>
        internal IAsyncResult BeginReadLogicalAndPhysicalIOs(IOnlineDevice onlineDevice, Axis axis, LList<Tuple<byte, byte>> parameters, AsyncCallback callback, Object state)
        {
            // This is the same drive-type gate as the other two Begin methods. Only MINAS_E and
            // MINAS_E_DP pass, and each of the two later takes its own branch when the command
            // batches are built.
            if (axis.DriveType == DriveType.MINAS_E || axis.DriveType == DriveType.MINAS_E_DP)
            {
                ReadLogicalAndPhysicalIOAsyncResult result = new ReadLogicalAndPhysicalIOAsyncResult(onlineDevice, axis, parameters, callback, state);

                // Only the first step, the drive-state read for the control mode, is started from
                // here, on the calling thread. Every later step is started from
                // OnReadLogicalAndPhysicalIOCompleted once the previous reply has been handled.
                ExecuteReadLogicalAndPhysicalIO(result);

                return result;
            }
            else
            {
                throw new WelvarexEditorException(string.Format(Properties.Resources.MonitorView_ErrorReadMonitorDataReason, Properties.Resources.UnsupportedDriveType));
            }
        }

        /// <summary>
        /// Only this read checks a cancel flag. The internal-state read and the clear have no
        /// cancel path. The flag is tested in OnReadLogicalAndPhysicalIOCompleted before each reply
        /// is parsed, so a read that has already completed is not affected.
        /// </summary>
        internal void CancelReadLogicalAndPhysicalIO(IAsyncResult result)
        {
            // A result of any other type is ignored. The cancellation takes effect at the next
            // step boundary in OnReadLogicalAndPhysicalIOCompleted.
            ReadLogicalAndPhysicalIOAsyncResult readLogicalAndPhysicalIOResult = result as ReadLogicalAndPhysicalIOAsyncResult;
            if (readLogicalAndPhysicalIOResult != null)
            {
                readLogicalAndPhysicalIOResult.Cancel();
            }
        }

        /// <summary>
        /// Blocks the calling thread until the read has completed, failed or been cancelled. That
        /// can span several round trips to the drive: one for the control mode, one per parameter
        /// batch and one for the signals. On success it returns a new value object built from the
        /// result's fields.
        /// </summary>
        internal LogicalAndPhysicalIOValues EndReadLogicalAndPhysicalIO(IAsyncResult result)
        {
            // A result of any other type, including one from BeginReadInternalStateVariables or
            // BeginClearAMPMultiTurnData, fails this cast and leads to the null return below. No
            // wait takes place in that case.
            ReadLogicalAndPhysicalIOAsyncResult readLogicalAndPhysicalIOResult = result as ReadLogicalAndPhysicalIOAsyncResult;
            if (readLogicalAndPhysicalIOResult != null)
            {
                // End may come before the read has completed: wait for it before looking at its
                // failure.
                readLogicalAndPhysicalIOResult.Validate();
                readLogicalAndPhysicalIOResult.AsyncWaitHandle.WaitOne();
                if (readLogicalAndPhysicalIOResult.Exception != null)
                {
                    // The stored exception is rethrown as is. This includes the
                    // OperationCanceledException set when the read was cancelled.
                    throw readLogicalAndPhysicalIOResult.Exception;
                }

                // The values below are read from the result after Dispose. Dispose must therefore
                // leave the decoded fields readable, and only the wait handle may be released at
                // this point.
                readLogicalAndPhysicalIOResult.Dispose();

                // ParameterValues holds one entry per parameter that received a reply slot, in
                // request order. Each of the six signal words may be null when its reply was
                // absent or shorter than four bytes.
                return new LogicalAndPhysicalIOValues(readLogicalAndPhysicalIOResult.ControlMode, readLogicalAndPhysicalIOResult.ParameterValues, readLogicalAndPhysicalIOResult.LogicalInputSignal, readLogicalAndPhysicalIOResult.LogicalOutputSignal, readLogicalAndPhysicalIOResult.ExtInputSignal, readLogicalAndPhysicalIOResult.ExtOutputSignal, readLogicalAndPhysicalIOResult.PhysicalInputSignal, readLogicalAndPhysicalIOResult.PhysicalOutputSignal);
            }
            else
            {
                // Any IAsyncResult not created by BeginReadLogicalAndPhysicalIOs yields null
                // rather than an exception.
                return null;
            }
        }

        /// <summary>
        /// What the returned object contains depends on the path taken. For MINAS_E with active
        /// series "MINAS-A5B", the second step sets only EncoderpulseSum, so CommandPosition,
        /// OneRotationData and MultiRotationData are never set by this class on that path.
        /// </summary>
        internal InternalStateVariablesValues EndReadInternalStateVariables(IAsyncResult result)
        {
            ReadInternalStateVariablesAsyncResult readInternalStateVariablesResult = result as ReadInternalStateVariablesAsyncResult;
            if (readInternalStateVariablesResult != null)
            {
                // As above: the read is waited for before its failure is looked at.
                readInternalStateVariablesResult.Validate();
                readInternalStateVariablesResult.AsyncWaitHandle.WaitOne();
                if (readInternalStateVariablesResult.Exception != null)
                {
                    throw readInternalStateVariablesResult.Exception;
                }

                readInternalStateVariablesResult.Dispose();

                // PowerSupplyVoltage, CommandPositionDeviation, ActualSpeed, TorqueCommand and
                // LoadRatio come from the first batch, and the remaining four values from the
                // second. For MINAS_E, ActualSpeed is the converted and truncated value. For the
                // other drive type it is the raw reply.
                return new InternalStateVariablesValues(readInternalStateVariablesResult.PowerSupplyVoltage, readInternalStateVariablesResult.CommandPositionDeviation, readInternalStateVariablesResult.ActualSpeed, readInternalStateVariablesResult.TorqueCommand, readInternalStateVariablesResult.LoadRatio, readInternalStateVariablesResult.CommandPosition, readInternalStateVariablesResult.EncoderpulseSum, readInternalStateVariablesResult.OneRotationData, readInternalStateVariablesResult.MultiRotationData);
            }
            else
            {
                // Any foreign IAsyncResult yields null rather than an exception.
                return null;
            }
        }

        /// <summary>
        /// A result of any other type is ignored silently. There is no return value to signal it.
        /// </summary>
        internal void EndClearAMPMultiTurnData(IAsyncResult result)
        {
            // The cast is to AxisSpecificAsyncResult, the type that BeginClearAMPMultiTurnData
            // creates. The clear returns no values, so this method either returns normally or
            // rethrows the failure stored on the result.
            AxisSpecificAsyncResult clearAMPMultiTurnDataResult = result as AxisSpecificAsyncResult;
            if (clearAMPMultiTurnDataResult != null)
            {
                // The clear is ended right after it began: wait for it before looking at its failure.
                clearAMPMultiTurnDataResult.Validate();
                clearAMPMultiTurnDataResult.AsyncWaitHandle.WaitOne();
                if (clearAMPMultiTurnDataResult.Exception != null)
                {
                    throw clearAMPMultiTurnDataResult.Exception;
                }

                clearAMPMultiTurnDataResult.Dispose();
            }
        }

        /// <summary>
        /// Unlike the two reads, the clear is a single call to the communication handler with no
        /// step machine. The result is completed in one pass through
        /// OnClearAMPMultiTurnDataCompleted.
        /// </summary>
        internal IAsyncResult BeginClearAMPMultiTurnData(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, Object state)
        {
            if (axis.DriveType == DriveType.MINAS_E || axis.DriveType == DriveType.MINAS_E_DP)
            {
                AxisSpecificAsyncResult asyncResult = new AxisSpecificAsyncResult(onlineDevice, axis, callback, state);

                // The handler gets this class's own completion method as callback and the new
                // result as state. OnClearAMPMultiTurnDataCompleted can therefore complete the
                // very result this method returns. The caller's callback and state are only passed
                // to the result's constructor.
                IAsyncResult handlerAsyncResult = APEnvironment.OnlineCommunicationHandler.BeginClearAMPMultiTurnData(onlineDevice, asyncResult.Axis, OnClearAMPMultiTurnDataCompleted, asyncResult);
                // When the handler finishes synchronously, the callback has not run, so it is
                // invoked here. Otherwise asyncResult would never be completed.
                if (handlerAsyncResult.CompletedSynchronously)
                {
                    OnClearAMPMultiTurnDataCompleted(handlerAsyncResult);
                }

                // Returned whether the clear already finished synchronously or is still running.
                // EndClearAMPMultiTurnData waits on the handle in both cases, so the caller does
                // not need to check CompletedSynchronously.
                return asyncResult;
            }
            else
            {
                // Uses the clear-specific error text, while the two read methods share the
                // read-monitor-data text. In all three methods the reason given is the unsupported
                // drive type.
                throw new WelvarexEditorException(string.Format(Properties.Resources.MonitorView_ErrorClearAMPMultiTurnData, Properties.Resources.UnsupportedDriveType));
            }
        }

        /// <summary>
        /// The two file names differ only in extension. Helper.GetExcelFilePath receives one of
        /// them together with the series and culture. Each reader also puts its own file name into
        /// every row and worksheet error message.
        /// </summary>
        private static readonly string FILENAME_PINASSIGNXLS = "PinAssign.xls";
        private static readonly string FILENAME_PINASSIGNXLSX = "PinAssign.xlsx";
        /// <summary>
        /// Worksheet names must match exactly. The xlsx reader compares them with ==, which is
        /// case-sensitive. The xls reader puts them between brackets with a trailing $ in a SELECT
        /// statement.
        /// </summary>
        private static readonly string WORKSHEETNAME_PINASSIGN_PINNAMESELECTION = "PIN NAME SELECTION";
        private static readonly string WORKSHEETNAME_PINASSIGN_PINDOSELECTION = "PIN DO SELECTION";
        private static readonly string WORKSHEETNAME_PINASSIGN_PINDISELECTION = "PIN DI SELECTION";
        private static readonly string WORKSHEETNAME_PINASSIGN_POSOUTEXCEPTION = "POS OUT EXCEPTION";
        private static readonly string WORKSHEETNAME_PINASSIGN_POSINEXCEPTION = "POS IN EXCEPTION";
        private static readonly string WORKSHEETNAME_PINASSIGN_LOGICALSIGNAL = "LOGICAL SIGNAL";
        private static readonly string WORKSHEETNAME_PINASSIGN_CN8PINASSIGN = "CN8 PIN ASSIGN";
        private static readonly string WORKSHEETNAME_PINASSIGN_EXTSIGNAL = "EXT SIGNAL";
        private static readonly string WORKSHEETNAME_PINASSIGN_SCALESELECTION = "SCALE SELECTION";
        private static readonly string WORKSHEETNAME_PINASSIGN_PINSAMESIGN = "PIN SAME SIGN";
        private static readonly string WORKSHEETNAME_PINASSIGN_PINDIEXCEPTION = "PIN DI EXCEPTION";
        private static readonly string WORKSHEETNAME_PINASSIGN_PININHIBITION = "PIN INHIBITION";
        private static readonly string WORKSHEETNAME_PINASSIGN_PINCONTACT = "PIN CONTACT";
        private static readonly string WORKSHEETNAME_PINASSIGN_PINJUNCTION = "PIN JUNCTION";
        private static readonly string WORKSHEETNAME_PINASSIGN_PINSAMESET = "PIN SAME SET";
        /// <summary>
        /// PIN OVERLAP is looked up only in the xlsx workbook, and its absence there aborts the
        /// whole xlsx read just like any other required sheet.
        /// </summary>
        private static readonly string WORKSHEETNAME_PINASSIGN_PINOVERLAP = "PIN OVERLAP";

        /// <summary>
        /// Any missing file or worksheet aborts the whole read with null and a single error entry.
        /// Bad rows inside a worksheet only add per-row errors, and the row is skipped.
        /// </summary>
        private static MonitorData ReadMonitorDataXlsx(string serie, string currentCulture, out LList<string> errors)
        {
            // The list is created before the try, so the catch at the end can always add to it.
            // The caller gets a non-null list even when the file is missing or cannot be opened.
            errors = new LList<string>();

            try
            {
                // Get Excel Lib file name
                string excelFile = Helper.GetExcelFilePath(serie, currentCulture, FILENAME_PINASSIGNXLSX);

                // Check if excel file is still missing
                if (!System.IO.File.Exists(excelFile))
                {
                    // Thrown inside the try, so the caller never sees this as an exception. The
                    // catch below turns it into one entry in errors, wrapped in the
                    // read-monitor-data message, and the method returns null.
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelFileMissing, excelFile));
                }

                XlsxWorkbook workbook = new XlsxWorkbook();
                // The whole workbook is loaded before any worksheet is looked up. A file that
                // exists but cannot be parsed also ends in the catch below with the reader's own
                // message.
                workbook.ReadFromFile(excelFile);

                // Find returns null when no worksheet has this name, and the next check turns that
                // into the missing-worksheet error, naming the xlsx file and the sheet.
                XlsxWorksheet pinNameSelectionWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PINNAMESELECTION);
                if (pinNameSelectionWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINNAMESELECTION));
                }

                // Every required sheet is looked up before any row is read. A workbook that lacks
                // a later sheet therefore yields a single error and no row errors at all, even
                // when its earlier sheets contain bad rows.
                XlsxWorksheet pinDoSelectionWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PINDOSELECTION);
                if (pinDoSelectionWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINDOSELECTION));
                }

                XlsxWorksheet pinDiSelectionWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PINDISELECTION);
                if (pinDiSelectionWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINDISELECTION));
                }

                XlsxWorksheet posOutExceptionWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_POSOUTEXCEPTION);
                if (posOutExceptionWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_POSOUTEXCEPTION));
                }

                // Only the presence of a sheet with this name is checked here. A sheet that exists
                // but holds nothing beyond its header passes and later yields an empty list,
                // because every row loop starts at index 1.
                XlsxWorksheet posInExceptionWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_POSINEXCEPTION);
                if (posInExceptionWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_POSINEXCEPTION));
                }

                XlsxWorksheet logicalSignalWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_LOGICALSIGNAL);
                if (logicalSignalWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_LOGICALSIGNAL));
                }

                XlsxWorksheet cn8PinAssignWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_CN8PINASSIGN);
                if (cn8PinAssignWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_CN8PINASSIGN));
                }

                XlsxWorksheet extSignalWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_EXTSIGNAL);
                if (extSignalWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_EXTSIGNAL));
                }

                // PIN SCALE SELECTION is the only sheet whose reader reports an error for every
                // empty data row. A sheet padded with blank rows therefore passes this check and
                // then adds one row error per blank row, if those rows appear in the row list.
                XlsxWorksheet scaleSelectionWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_SCALESELECTION);
                if (scaleSelectionWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_SCALESELECTION));
                }

                XlsxWorksheet pinSameSignWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PINSAMESIGN);
                if (pinSameSignWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINSAMESIGN));
                }

                XlsxWorksheet pinDiExceptionWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PINDIEXCEPTION);
                if (pinDiExceptionWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINDIEXCEPTION));
                }

                XlsxWorksheet pinInhibitionWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PININHIBITION);
                if (pinInhibitionWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PININHIBITION));
                }

                XlsxWorksheet pinContactWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PINCONTACT);
                if (pinContactWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINCONTACT));
                }

                // Only the MINAS-A5N series has a junction worksheet
                XlsxWorksheet pinJunctionWorksheet = null;
                // The series name is compared exactly and case-sensitively. For every other series
                // pinJunction stays null in the result.
                if (serie.Equals("MINAS-A5N"))
                {
                    // The lookup sits inside the series check, so other series may leave this
                    // sheet out. If the sheet is present for another series, it is still ignored.
                    pinJunctionWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PINJUNCTION);
                    if (pinJunctionWorksheet == null)
                    {
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINJUNCTION));
                    }
                }

                // PIN SAME SET and PIN OVERLAP are required for every series, MINAS-A5N included,
                // so these checks sit outside the series condition.
                XlsxWorksheet pinSameSetWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PINSAMESET);
                if (pinSameSetWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINSAMESET));
                }

                XlsxWorksheet pinOverlapWorksheet = workbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_PINASSIGN_PINOVERLAP);
                if (pinOverlapWorksheet == null)
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINOVERLAP));
                }

                // Every row reader appends to the same errors list, so the final list holds row
                // errors from all sheets in this call order. Each reader catches failures per row,
                // so one bad row never stops the other sheets from being read.
                LList<PinNameSelection> pinNameSelection = ReadPinAssignXlsxPinNameSelectionWorksheet(pinNameSelectionWorksheet, ref errors);
                LList<PinSelection> pinDoSelection = ReadPinAssignXlsxPinDoSelectionWorksheet(pinDoSelectionWorksheet, ref errors);
                LList<PinSelection> pinDiSelection = ReadPinAssignXlsxPinDiSelectionWorksheet(pinDiSelectionWorksheet, ref errors);
                LList<PosException> posOutException = ReadPinAssignXlsxPosOutExceptionWorksheet(posOutExceptionWorksheet, ref errors);
                LList<PosException> posInException = ReadPinAssignXlsxPosInExceptionWorksheet(posInExceptionWorksheet, ref errors);
                LList<PinAssign> logicalSignal = ReadPinAssignXlsxLogicalSignalWorksheet(logicalSignalWorksheet, ref errors);
                LList<PinAssign> cn8PinAssign = ReadPinAssignXlsxCn8PinAssignWorksheet(cn8PinAssignWorksheet, ref errors);
                LList<PinAssign> extSignal = ReadPinAssignXlsxExtSignalWorksheet(extSignalWorksheet, ref errors);
                LList<ScaleSelection> scaleSelection = ReadPinAssignXlsxScaleSelectionWorksheet(scaleSelectionWorksheet, ref errors);
                LList<PinSameSign> pinSameSign = ReadPinAssignXlsxPinSameSignWorksheet(pinSameSignWorksheet, ref errors);
                LList<PinDiException> pinDiException = ReadPinAssignXlsxPinDiExceptionWorksheet(pinDiExceptionWorksheet, ref errors);
                LList<PinInHibition> pinInHibition = ReadPinAssignXlsxPinInHibitionWorksheet(pinInhibitionWorksheet, ref errors);
                LList<PinContact> pinContact = ReadPinAssignXlsxPinContactWorksheet(pinContactWorksheet, ref errors);
                LList<PinOverlap> pinOverlap = ReadPinAssignXlsxPinOverlapsWorksheet(pinOverlapWorksheet, ref errors);
                // The junction worksheet is read later than the others, but the result order in
                // the constructor is fixed by the argument list, not by read order.
                LList<PinJunction> pinJunction = null;
                if (pinJunctionWorksheet != null)
                {
                    pinJunction = ReadPinAssignXlsxPinJunctionWorksheet(pinJunctionWorksheet, ref errors);
                }

                LList<PinSameSet> pinSameSet = ReadPinAssignXlsxPinSameSetWorksheet(pinSameSetWorksheet, ref errors);

                // This is reached even when row errors were collected. A non-null MonitorData
                // together with a non-empty errors list means that some rows were skipped or
                // reported, while all sheets were found.
                return new MonitorData(pinNameSelection, pinDoSelection, pinDiSelection, posOutException, posInException, logicalSignal, cn8PinAssign, extSignal, scaleSelection, pinSameSign, pinDiException, pinInHibition, pinContact, pinJunction, pinSameSet, pinOverlap);
            }
            catch (Exception ex)
            {
                // Only exceptions from the file check, the workbook load or the worksheet lookups
                // reach this catch, because row failures are caught inside each reader. The
                // exception's Message is placed into the resource format, and the exception object
                // itself is not kept.
                errors.Add(String.Format(Properties.Resources.ErrorExcelReadMonitorData, ex.Message));
            }

            return null;
        }

        /// <summary>
        /// Column A holds the bit number and column B the name, the reverse of the PIN CONTACT
        /// layout. For example, A = 3 and B = "X" yield PinSameSet("X", 3). A row with A = 300
        /// throws in byte.Parse and is reported.
        /// </summary>
        private static LList<PinSameSet> ReadPinAssignXlsxPinSameSetWorksheet(XlsxWorksheet pinSameSetWorksheet, ref LList<string> errors)
        {
            
            LList<PinSameSet> pinSameSet = new LList<PinSameSet>();

            // Row 0 is treated as the header and skipped. Error messages report row + 1 as the
            // sheet row.
            for (int row = 1; row < pinSameSetWorksheet.Rows.Count; row++)
            {
                // The try covers a single row, so one failing row adds one error message and the
                // loop continues with the next row list entry.
                try
                {
                    byte bitNo = 0;
                    // Cells are keyed by column letter plus the row's own Index, not by the loop
                    // counter. This keeps lookups correct when the row list skips empty sheet
                    // rows.
                    if (pinSameSetWorksheet.Rows[row].Cells.ContainsKey("A" + pinSameSetWorksheet.Rows[row].Index.ToString()))
                        bitNo = byte.Parse(pinSameSetWorksheet.Rows[row].Cells["A" + pinSameSetWorksheet.Rows[row].Index.ToString()]);

                    string pinName = string.Empty;
                    if(pinSameSetWorksheet.Rows[row].Cells.ContainsKey("B" + pinSameSetWorksheet.Rows[row].Index.ToString()))
                        pinName = pinSameSetWorksheet.Rows[row].Cells["B" + pinSameSetWorksheet.Rows[row].Index.ToString()];

                    // Rows with an empty name or a bit number of 0 are dropped. A non-numeric or
                    // out-of-range number throws, and the row is reported.
                    if (pinName != string.Empty && bitNo != 0)
                        pinSameSet.Add(new PinSameSet(pinName, bitNo));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINSAMESET, row + 1, ex.Message));
                }
            }

            return pinSameSet;
        }

        /// <summary>
        /// Reads pairs of bit numbers from columns A and B. An absent cell leaves its value at 0,
        /// which drops the row without an error. For example, A = 2 with B empty adds nothing,
        /// while A = 2 and B = 5 add PinJunction(2, 5).
        /// </summary>
        private static LList<PinJunction> ReadPinAssignXlsxPinJunctionWorksheet(XlsxWorksheet pinJunctionWorksheet, ref LList<string> errors)
        {
            LList<PinJunction> pinJunction = new LList<PinJunction>();

            for (int row = 1; row < pinJunctionWorksheet.Rows.Count; row++)
            {
                try
                {
                    byte bit1 = 0;
                    // byte.Parse throws for text, a negative number, a fraction or a value above
                    // 255, which reports the row. An absent cell never reaches the parse, because
                    // ContainsKey is checked first.
                    if (pinJunctionWorksheet.Rows[row].Cells.ContainsKey("A" + pinJunctionWorksheet.Rows[row].Index.ToString()))
                        bit1 = byte.Parse(pinJunctionWorksheet.Rows[row].Cells["A" + pinJunctionWorksheet.Rows[row].Index.ToString()]);

                    byte bit2 = 0;
                    if (pinJunctionWorksheet.Rows[row].Cells.ContainsKey("B" + pinJunctionWorksheet.Rows[row].Index.ToString()))
                        bit2 = byte.Parse(pinJunctionWorksheet.Rows[row].Cells["B" + pinJunctionWorksheet.Rows[row].Index.ToString()]);

                    // Both values must be non-zero, so 0 cannot be stored as a real bit.
                    if (bit1 != 0 && bit2 != 0)
                        pinJunction.Add(new PinJunction(bit1, bit2));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINJUNCTION, row + 1, ex.Message));
                }
            }

            return pinJunction;
        }

        /// <summary>
        /// The name is in A and the bit number in B. A row with a name but an unparsable B is
        /// reported and dropped, because the parse runs before the name check.
        /// </summary>
        private static LList<PinContact> ReadPinAssignXlsxPinContactWorksheet(XlsxWorksheet pinContactWorksheet, ref LList<string> errors)
        {
            LList<PinContact> pinContact = new LList<PinContact>();

            for (int row = 1; row < pinContactWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName = string.Empty;
                    if (pinContactWorksheet.Rows[row].Cells.ContainsKey("A" + pinContactWorksheet.Rows[row].Index.ToString()))
                        pinName = pinContactWorksheet.Rows[row].Cells["A" + pinContactWorksheet.Rows[row].Index.ToString()];

                    byte bitNo = 0;
                    if (pinContactWorksheet.Rows[row].Cells.ContainsKey("B" + pinContactWorksheet.Rows[row].Index.ToString()))
                        bitNo = byte.Parse(pinContactWorksheet.Rows[row].Cells["B" + pinContactWorksheet.Rows[row].Index.ToString()]);

                    // Here only the name is required, so a missing bit number is stored as 0.
                    if (pinName != string.Empty)
                        pinContact.Add(new PinContact(pinName, bitNo));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINCONTACT, row + 1, ex.Message));
                }
            }

            return pinContact;
        }

        /// <summary>
        /// Same layout as PIN SAME SET, with the bit number in A and the name in B. Both are
        /// needed: an empty name or a bit number of 0 drops the row without an error.
        /// </summary>
        private static LList<PinInHibition> ReadPinAssignXlsxPinInHibitionWorksheet(XlsxWorksheet pinInhibitionWorksheet, ref LList<string> errors)
        {
            LList<PinInHibition> pinInhibition = new LList<PinInHibition>();

            for (int row = 1; row < pinInhibitionWorksheet.Rows.Count; row++)
            {
                try
                {
                    byte bitNo = 0;
                    if (pinInhibitionWorksheet.Rows[row].Cells.ContainsKey("A" + pinInhibitionWorksheet.Rows[row].Index.ToString()))
                        bitNo = byte.Parse(pinInhibitionWorksheet.Rows[row].Cells["A" + pinInhibitionWorksheet.Rows[row].Index.ToString()]);

                    string pinName = string.Empty;
                    if(pinInhibitionWorksheet.Rows[row].Cells.ContainsKey("B" + pinInhibitionWorksheet.Rows[row].Index.ToString()))
                        pinName =pinInhibitionWorksheet.Rows[row].Cells["B" + pinInhibitionWorksheet.Rows[row].Index.ToString()];

                    if (pinName != string.Empty && bitNo != 0)
                        pinInhibition.Add(new PinInHibition(pinName, bitNo));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PININHIBITION, row + 1, ex.Message));
                }
            }

            return pinInhibition;
        }

        /// <summary>
        /// Same layout and rule as PIN CONTACT. The name in A is required, and the bit number in B
        /// falls back to 0 when its cell is absent. For example, A = "X" with no B cell gives
        /// PinDiException("X", 0).
        /// </summary>
        private static LList<PinDiException> ReadPinAssignXlsxPinDiExceptionWorksheet(XlsxWorksheet pinDiExceptionWorksheet, ref LList<string> errors)
        {
            LList<PinDiException> pinDiException = new LList<PinDiException>();

            for (int row = 1; row < pinDiExceptionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName = string.Empty;
                    if(pinDiExceptionWorksheet.Rows[row].Cells.ContainsKey("A" + pinDiExceptionWorksheet.Rows[row].Index.ToString()))
                        pinName = pinDiExceptionWorksheet.Rows[row].Cells["A" + pinDiExceptionWorksheet.Rows[row].Index.ToString()];

                    byte bitNo = 0;
                    if (pinDiExceptionWorksheet.Rows[row].Cells.ContainsKey("B" + pinDiExceptionWorksheet.Rows[row].Index.ToString()))
                        bitNo = byte.Parse(pinDiExceptionWorksheet.Rows[row].Cells["B" + pinDiExceptionWorksheet.Rows[row].Index.ToString()]);

                    if (pinName != string.Empty)
                        pinDiException.Add(new PinDiException(pinName, bitNo));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINDIEXCEPTION, row + 1, ex.Message));
                }
            }

            return pinDiException;
        }

        /// <summary>
        /// Maps a pin name in column A to a PC pin name in column B. B may be empty and is then
        /// passed as an empty string. Rows without A are dropped without an error. Nothing is
        /// parsed, so only a failing cell access can report a row.
        /// </summary>
        private static LList<PinNameSelection> ReadPinAssignXlsxPinNameSelectionWorksheet(XlsxWorksheet pinNameSelectionWorksheet, ref LList<string> errors)
        {
            LList<PinNameSelection> pinNameSelection = new LList<PinNameSelection>();

            for (int row = 1; row < pinNameSelectionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName = string.Empty;
                    if (pinNameSelectionWorksheet.Rows[row].Cells.ContainsKey("A" + pinNameSelectionWorksheet.Rows[row].Index.ToString()))
                        pinName = pinNameSelectionWorksheet.Rows[row].Cells["A" + pinNameSelectionWorksheet.Rows[row].Index.ToString()];

                    string pcPinName = string.Empty;
                    if (pinNameSelectionWorksheet.Rows[row].Cells.ContainsKey("B" + pinNameSelectionWorksheet.Rows[row].Index.ToString()))
                        pcPinName = pinNameSelectionWorksheet.Rows[row].Cells["B" + pinNameSelectionWorksheet.Rows[row].Index.ToString()];

                    if (pinName != string.Empty)
                        pinNameSelection.Add(new PinNameSelection(pinName, pcPinName));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINNAMESELECTION, row + 1, ex.Message));
                }
            }

            return pinNameSelection;
        }

        /// <summary>
        /// Column A is never read. Columns B to D give the pin name per control mode and E gives
        /// the function text. For example, B = "P1", C = "-" and D empty give Torque and Fullclosed
        /// both "P1" and no Velocity or Position entry.
        /// </summary>
        private static LList<PinSelection> ReadPinAssignXlsxPinDoSelectionWorksheet(XlsxWorksheet pinDoSelectionWorksheet, ref LList<string> errors)
        {
            LList<PinSelection> pinDoSelection = new LList<PinSelection>();

            for (int row = 1; row < pinDoSelectionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string ctrl1 = string.Empty;
                    if (pinDoSelectionWorksheet.Rows[row].Cells.ContainsKey("B" + pinDoSelectionWorksheet.Rows[row].Index.ToString()))
                        ctrl1 = pinDoSelectionWorksheet.Rows[row].Cells["B" + pinDoSelectionWorksheet.Rows[row].Index.ToString()];

                    string ctrl2 = string.Empty;
                    if (pinDoSelectionWorksheet.Rows[row].Cells.ContainsKey("C" + pinDoSelectionWorksheet.Rows[row].Index.ToString()))
                        ctrl2 = pinDoSelectionWorksheet.Rows[row].Cells["C" + pinDoSelectionWorksheet.Rows[row].Index.ToString()];

                    string ctrl3 = string.Empty;
                    if (pinDoSelectionWorksheet.Rows[row].Cells.ContainsKey("D" + pinDoSelectionWorksheet.Rows[row].Index.ToString()))
                        ctrl3 = pinDoSelectionWorksheet.Rows[row].Cells["D" + pinDoSelectionWorksheet.Rows[row].Index.ToString()];

                    string func = string.Empty;
                    if (pinDoSelectionWorksheet.Rows[row].Cells.ContainsKey("E" + pinDoSelectionWorksheet.Rows[row].Index.ToString()))
                        func = pinDoSelectionWorksheet.Rows[row].Cells["E" + pinDoSelectionWorksheet.Rows[row].Index.ToString()];

                    // A new dictionary is created for each row, so no two PinSelection entries
                    // built here share one map.
                    LDictionary<ControlMode, string> pinNames = new LDictionary<ControlMode, string>();
                    // "-" in a control-mode column means that mode has no pin name. It is treated
                    // the same as an empty cell.
                    if (ctrl1 != string.Empty && ctrl1 != "-")
                    {
                        pinNames.Add(ControlMode.Torque, ctrl1);
                    }
                    if (ctrl2 != string.Empty && ctrl2 != "-")
                    {
                        pinNames.Add(ControlMode.Velocity, ctrl2);
                    }
                    if (ctrl3 != string.Empty && ctrl3 != "-")
                    {
                        pinNames.Add(ControlMode.Position, ctrl3);
                    }
                    // Fullclosed reuses column B, the same value as Torque. A row with nothing in
                    // B gets no Fullclosed entry either.
                    if (ctrl1 != string.Empty && ctrl1 != "-")
                    {
                        pinNames.Add(ControlMode.Fullclosed, ctrl1);
                    }

                    // Every row produces an entry, even one with all columns empty. Digital
                    // outputs have no PC pin name column, so an empty string is passed.
                    pinDoSelection.Add(new PinSelection(pinNames, func, string.Empty));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINDOSELECTION, row + 1, ex.Message));
                }
            }

            return pinDoSelection;
        }

        /// <summary>
        /// Same columns as PIN DO SELECTION, plus a PC pin name in F. That name is passed through
        /// even when empty, so an input row without F gets an empty PC pin name, not a skipped row.
        /// </summary>
        private static LList<PinSelection> ReadPinAssignXlsxPinDiSelectionWorksheet(XlsxWorksheet pinDiSelectionWorksheet, ref LList<string> errors)
        {
            LList<PinSelection> pinDiSelection = new LList<PinSelection>();

            for (int row = 1; row < pinDiSelectionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string ctrl1 = string.Empty;
                    if (pinDiSelectionWorksheet.Rows[row].Cells.ContainsKey("B" + pinDiSelectionWorksheet.Rows[row].Index.ToString()))
                        ctrl1 = pinDiSelectionWorksheet.Rows[row].Cells["B" + pinDiSelectionWorksheet.Rows[row].Index.ToString()];

                    string ctrl2 = string.Empty;
                    if (pinDiSelectionWorksheet.Rows[row].Cells.ContainsKey("C" + pinDiSelectionWorksheet.Rows[row].Index.ToString()))
                        ctrl2 = pinDiSelectionWorksheet.Rows[row].Cells["C" + pinDiSelectionWorksheet.Rows[row].Index.ToString()];

                    string ctrl3 = string.Empty;
                    if (pinDiSelectionWorksheet.Rows[row].Cells.ContainsKey("D" + pinDiSelectionWorksheet.Rows[row].Index.ToString()))
                        ctrl3 = pinDiSelectionWorksheet.Rows[row].Cells["D" + pinDiSelectionWorksheet.Rows[row].Index.ToString()];

                    string func = string.Empty;
                    if (pinDiSelectionWorksheet.Rows[row].Cells.ContainsKey("E" + pinDiSelectionWorksheet.Rows[row].Index.ToString()))
                        func = pinDiSelectionWorksheet.Rows[row].Cells["E" + pinDiSelectionWorksheet.Rows[row].Index.ToString()];

                    string pcPinName = string.Empty;
                    if (pinDiSelectionWorksheet.Rows[row].Cells.ContainsKey("F" + pinDiSelectionWorksheet.Rows[row].Index.ToString()))
                        pcPinName = pinDiSelectionWorksheet.Rows[row].Cells["F" + pinDiSelectionWorksheet.Rows[row].Index.ToString()];

                    LDictionary<ControlMode, string> pinNames = new LDictionary<ControlMode, string>();
                    if (ctrl1 != string.Empty && ctrl1 != "-")
                    {
                        pinNames.Add(ControlMode.Torque, ctrl1);
                    }
                    if (ctrl2 != string.Empty && ctrl2 != "-")
                    {
                        pinNames.Add(ControlMode.Velocity, ctrl2);
                    }
                    if (ctrl3 != string.Empty && ctrl3 != "-")
                    {
                        pinNames.Add(ControlMode.Position, ctrl3);
                    }
                    if (ctrl1 != string.Empty && ctrl1 != "-")
                    {
                        pinNames.Add(ControlMode.Fullclosed, ctrl1);
                    }

                    pinDiSelection.Add(new PinSelection(pinNames, func, pcPinName));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINDISELECTION, row + 1, ex.Message));
                }
            }

            return pinDiSelection;
        }

        /// <summary>
        /// Reads the parameter class, parameter number and pin number from A to C and a second pin
        /// number from D into a PosException. For example, A = 4, B = 12, C = 7 and D empty give
        /// PosException(4, 12, 7, 0), after one error message for column D.
        /// </summary>
        private static LList<PosException> ReadPinAssignXlsxPosOutExceptionWorksheet(XlsxWorksheet posOutExceptionWorksheet, ref LList<string> errors)
        {
            LList<PosException> posOutException = new LList<PosException>();

                for (int row = 1; row < posOutExceptionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string val1 = string.Empty;
                    if (posOutExceptionWorksheet.Rows[row].Cells.ContainsKey("A" + posOutExceptionWorksheet.Rows[row].Index.ToString()))
                        val1 = posOutExceptionWorksheet.Rows[row].Cells["A" + posOutExceptionWorksheet.Rows[row].Index.ToString()];

                    string val2 = string.Empty;
                    if (posOutExceptionWorksheet.Rows[row].Cells.ContainsKey("B" + posOutExceptionWorksheet.Rows[row].Index.ToString()))
                        val2 = posOutExceptionWorksheet.Rows[row].Cells["B" + posOutExceptionWorksheet.Rows[row].Index.ToString()];

                    string val3 = string.Empty;
                    if (posOutExceptionWorksheet.Rows[row].Cells.ContainsKey("C" + posOutExceptionWorksheet.Rows[row].Index.ToString()))
                        val3 = posOutExceptionWorksheet.Rows[row].Cells["C" + posOutExceptionWorksheet.Rows[row].Index.ToString()];

                    string val4 = string.Empty;
                    if (posOutExceptionWorksheet.Rows[row].Cells.ContainsKey("D" + posOutExceptionWorksheet.Rows[row].Index.ToString()))
                        val4 = posOutExceptionWorksheet.Rows[row].Cells["D" + posOutExceptionWorksheet.Rows[row].Index.ToString()];

                    // Rows missing any of A to C are skipped without an error. Column D is
                    // optional: an unparsable D only shows a message and does not reject the row,
                    // leaving pinNumber2 at 0.
                    if (val1 != string.Empty && val2 != string.Empty && val3 != string.Empty)
                    {
                        byte paramClassNumber;
                        // Using TryParse with an explicit throw puts the column letter, the
                        // expected type and the raw text into the message. The row's catch then
                        // prefixes it with the file, sheet and row number.
                        if (!byte.TryParse(val1, out paramClassNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", val1));
                        }

                        byte paramNumber;
                        if (!byte.TryParse(val2, out paramNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "B", "byte", val2));
                        }

                        byte pinNumber;
                        if (!byte.TryParse(val3, out pinNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "C", "byte", val3));
                        }

                        byte pinNumber2;
                        if (!byte.TryParse(val4, out pinNumber2))
                        {
                            // Unlike columns A to C, a bad D value goes straight to the engine's
                            // message service, not into errors, and the row is still added. A
                            // sheet with many empty D cells therefore shows one message per such
                            // row.
                            APEnvironment.Engine.MessageService.Error(string.Format(Properties.Resources.ErrorExcelInvalidValue, "D", "byte", val4));
                        }

                        posOutException.Add(new PosException(paramClassNumber, paramNumber, pinNumber, pinNumber2));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_POSOUTEXCEPTION, row + 1, ex.Message));
                }
            }

            return posOutException;
        }

        /// <summary>
        /// Same first three columns as POS OUT EXCEPTION, but there is no D column, so the
        /// three-argument PosException constructor is used. Any cells after C are ignored.
        /// </summary>
        private static LList<PosException> ReadPinAssignXlsxPosInExceptionWorksheet(XlsxWorksheet posInExceptionWorksheet, ref LList<string> errors)
        {
            LList<PosException> posInException = new LList<PosException>();

            for (int row = 1; row < posInExceptionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string val1 = string.Empty;
                    if (posInExceptionWorksheet.Rows[row].Cells.ContainsKey("A" + posInExceptionWorksheet.Rows[row].Index.ToString()))
                        val1 = posInExceptionWorksheet.Rows[row].Cells["A" + posInExceptionWorksheet.Rows[row].Index.ToString()];

                    string val2 = string.Empty;
                    if (posInExceptionWorksheet.Rows[row].Cells.ContainsKey("B" + posInExceptionWorksheet.Rows[row].Index.ToString()))
                        val2 = posInExceptionWorksheet.Rows[row].Cells["B" + posInExceptionWorksheet.Rows[row].Index.ToString()];

                    string val3 = string.Empty;
                    if (posInExceptionWorksheet.Rows[row].Cells.ContainsKey("C" + posInExceptionWorksheet.Rows[row].Index.ToString()))
                            val3 = posInExceptionWorksheet.Rows[row].Cells["C" + posInExceptionWorksheet.Rows[row].Index.ToString()];

                    // Rows missing any of A to C are skipped silently, and parse failures throw,
                    // which reports the row.
                    if (val1 != string.Empty && val2 != string.Empty && val3 != string.Empty)
                    {
                        byte paramClassNumber;
                        if (!byte.TryParse(val1, out paramClassNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", val1));
                        }

                        byte paramNumber;
                        if (!byte.TryParse(val2, out paramNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "B", "byte", val2));
                        }

                        byte pinNumber;
                        if (!byte.TryParse(val3, out pinNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "C", "byte", val3));
                        }

                        posInException.Add(new PosException(paramClassNumber, paramNumber, pinNumber));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_POSINEXCEPTION, row + 1, ex.Message));
                }
            }

            return posInException;
        }

        /// <summary>
        /// Columns A and B give the signal's two names. The pairs F/G, H/I, J/K and L/M give the
        /// first and second pin name for Torque, Velocity, Position and Fullclosed. For example, A
        /// = "S" and F = "P" with the rest empty give one PinAssign("S", "", {Torque: ("P", "")}).
        /// </summary>
        private static LList<PinAssign> ReadPinAssignXlsxLogicalSignalWorksheet(XlsxWorksheet logicalSignalWorksheet, ref LList<string> errors)
        {
            LList<PinAssign> logicalSignal = new LList<PinAssign>();

            for (int row = 1; row < logicalSignalWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName1 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("A" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinName1 = logicalSignalWorksheet.Rows[row].Cells["A" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    string pinName2 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("B" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinName2 = logicalSignalWorksheet.Rows[row].Cells["B" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1_1 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("F" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1_1 = logicalSignalWorksheet.Rows[row].Cells["F" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1_2 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("G" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1_2 = logicalSignalWorksheet.Rows[row].Cells["G" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl2_1 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("H" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl2_1 = logicalSignalWorksheet.Rows[row].Cells["H" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl2_2 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("I" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl2_2 = logicalSignalWorksheet.Rows[row].Cells["I" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl3_1 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("J" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl3_1 = logicalSignalWorksheet.Rows[row].Cells["J" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl3_2 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("K" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl3_2 = logicalSignalWorksheet.Rows[row].Cells["K" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1A_1 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("L" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1A_1 = logicalSignalWorksheet.Rows[row].Cells["L" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1A_2 = string.Empty;
                    if (logicalSignalWorksheet.Rows[row].Cells.ContainsKey("M" + logicalSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1A_2 = logicalSignalWorksheet.Rows[row].Cells["M" + logicalSignalWorksheet.Rows[row].Index.ToString()];

                    // A row is kept if either name column is set. Control modes whose first pin
                    // name is empty are left out of the dictionary. Columns C to E are not read.
                    if (pinName1 != string.Empty || pinName2 != string.Empty )
                    {
                        // A control mode with only its second name set is left out, because only
                        // the first column of each pair is tested. For example, F empty with G =
                        // "Q" gives no Torque entry.
                        LDictionary<ControlMode, PinNameSelection> pinNames = new LDictionary<ControlMode, PinNameSelection>();
                        if (pinNameCtrl1_1 != string.Empty)
                            pinNames.Add(ControlMode.Torque, new PinNameSelection(pinNameCtrl1_1, pinNameCtrl1_2));
                        if (pinNameCtrl2_1 != string.Empty)
                            pinNames.Add(ControlMode.Velocity, new PinNameSelection(pinNameCtrl2_1, pinNameCtrl2_2));
                        if (pinNameCtrl3_1 != string.Empty)
                            pinNames.Add(ControlMode.Position, new PinNameSelection(pinNameCtrl3_1, pinNameCtrl3_2));
                        if (pinNameCtrl1A_1 != string.Empty)
                            pinNames.Add(ControlMode.Fullclosed, new PinNameSelection(pinNameCtrl1A_1, pinNameCtrl1A_2));

                        logicalSignal.Add(new PinAssign(pinName1, pinName2, pinNames));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_LOGICALSIGNAL, row + 1, ex.Message));
                }
            }

            return logicalSignal;
        }

        /// <summary>
        /// Parsed exactly like LOGICAL SIGNAL, column for column, including the unused columns C to
        /// E. Only the sheet name in error messages differs.
        /// </summary>
        private static LList<PinAssign> ReadPinAssignXlsxCn8PinAssignWorksheet(XlsxWorksheet cn8PinAssignWorksheet, ref LList<string> errors)
        {
            LList<PinAssign> cn8PinAssign = new LList<PinAssign>();
            for (int row = 1; row < cn8PinAssignWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName1 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("A" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinName1 = cn8PinAssignWorksheet.Rows[row].Cells["A" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    string pinName2 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("B" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinName2 = cn8PinAssignWorksheet.Rows[row].Cells["B" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1_1 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("F" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1_1 = cn8PinAssignWorksheet.Rows[row].Cells["F" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1_2 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("G" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1_2 = cn8PinAssignWorksheet.Rows[row].Cells["G" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl2_1 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("H" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl2_1 = cn8PinAssignWorksheet.Rows[row].Cells["H" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl2_2 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("I" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl2_2 = cn8PinAssignWorksheet.Rows[row].Cells["I" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl3_1 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("J" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl3_1 = cn8PinAssignWorksheet.Rows[row].Cells["J" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl3_2 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("K" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl3_2 = cn8PinAssignWorksheet.Rows[row].Cells["K" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1A_1 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("L" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1A_1 = cn8PinAssignWorksheet.Rows[row].Cells["L" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1A_2 = string.Empty;
                    if (cn8PinAssignWorksheet.Rows[row].Cells.ContainsKey("M" + cn8PinAssignWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1A_2 = cn8PinAssignWorksheet.Rows[row].Cells["M" + cn8PinAssignWorksheet.Rows[row].Index.ToString()];

                    if (pinName1 != string.Empty || pinName2 != string.Empty)
                    {
                        LDictionary<ControlMode, PinNameSelection> pinNames = new LDictionary<ControlMode, PinNameSelection>();
                        if (pinNameCtrl1_1 != string.Empty)
                            pinNames.Add(ControlMode.Torque, new PinNameSelection(pinNameCtrl1_1, pinNameCtrl1_2));
                        if (pinNameCtrl2_1 != string.Empty)
                            pinNames.Add(ControlMode.Velocity, new PinNameSelection(pinNameCtrl2_1, pinNameCtrl2_2));
                        if (pinNameCtrl3_1 != string.Empty)
                            pinNames.Add(ControlMode.Position, new PinNameSelection(pinNameCtrl3_1, pinNameCtrl3_2));
                        if (pinNameCtrl1A_1 != string.Empty)
                            pinNames.Add(ControlMode.Fullclosed, new PinNameSelection(pinNameCtrl1A_1, pinNameCtrl1A_2));

                        cn8PinAssign.Add(new PinAssign(pinName1, pinName2, pinNames));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_CN8PINASSIGN, row + 1, ex.Message));
                }
            }

            return cn8PinAssign;
        }

        /// <summary>
        /// This is the third sheet with the LOGICAL SIGNAL layout. A change to that layout here
        /// needs the same change in the other two readers and in the index-based xls readers, which
        /// use indices 5 to 12 for columns F to M.
        /// </summary>
        private static LList<PinAssign> ReadPinAssignXlsxExtSignalWorksheet(XlsxWorksheet extSignalWorksheet, ref LList<string> errors)
        {

            LList<PinAssign> extSignal = new LList<PinAssign>();

            for (int row = 1; row < extSignalWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName1 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("A" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinName1 = extSignalWorksheet.Rows[row].Cells["A" + extSignalWorksheet.Rows[row].Index.ToString()];

                    string pinName2 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("B" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinName2 = extSignalWorksheet.Rows[row].Cells["B" + extSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1_1 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("F" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1_1 = extSignalWorksheet.Rows[row].Cells["F" + extSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1_2 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("G" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1_2 = extSignalWorksheet.Rows[row].Cells["G" + extSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl2_1 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("H" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl2_1 = extSignalWorksheet.Rows[row].Cells["H" + extSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl2_2 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("I" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl2_2 = extSignalWorksheet.Rows[row].Cells["I" + extSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl3_1 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("J" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl3_1 = extSignalWorksheet.Rows[row].Cells["J" + extSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl3_2 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("K" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl3_2 = extSignalWorksheet.Rows[row].Cells["K" + extSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1A_1 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("L" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1A_1 = extSignalWorksheet.Rows[row].Cells["L" + extSignalWorksheet.Rows[row].Index.ToString()];

                    string pinNameCtrl1A_2 = string.Empty;
                    if (extSignalWorksheet.Rows[row].Cells.ContainsKey("M" + extSignalWorksheet.Rows[row].Index.ToString()))
                        pinNameCtrl1A_2 = extSignalWorksheet.Rows[row].Cells["M" + extSignalWorksheet.Rows[row].Index.ToString()];

                    if (pinName1 != string.Empty || pinName2 != string.Empty)
                    {
                        LDictionary<ControlMode, PinNameSelection> pinNames = new LDictionary<ControlMode, PinNameSelection>();
                        if (pinNameCtrl1_1 != string.Empty)
                            pinNames.Add(ControlMode.Torque, new PinNameSelection(pinNameCtrl1_1, pinNameCtrl1_2));
                        if (pinNameCtrl2_1 != string.Empty)
                            pinNames.Add(ControlMode.Velocity, new PinNameSelection(pinNameCtrl2_1, pinNameCtrl2_2));
                        if (pinNameCtrl3_1 != string.Empty)
                            pinNames.Add(ControlMode.Position, new PinNameSelection(pinNameCtrl3_1, pinNameCtrl3_2));
                        if (pinNameCtrl1A_1 != string.Empty)
                            pinNames.Add(ControlMode.Fullclosed, new PinNameSelection(pinNameCtrl1A_1, pinNameCtrl1A_2));

                        extSignal.Add(new PinAssign(pinName1, pinName2, pinNames));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_EXTSIGNAL, row + 1, ex.Message));
                }
            }

            return extSignal;
        }

        /// <summary>
        /// Reads A as the number, B as the meaning, and D to H as unit, size, scale, display and
        /// order. Column C is never read. Scale and display stay text, and only number, size and
        /// order are parsed.
        /// </summary>
        private static LList<ScaleSelection> ReadPinAssignXlsxScaleSelectionWorksheet(XlsxWorksheet scaleSelectionWorksheet, ref LList<string> errors)
        {
            LList<ScaleSelection> scaleSelection = new LList<ScaleSelection>();

            for (int row = 1; row < scaleSelectionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string number = string.Empty;
                    if (scaleSelectionWorksheet.Rows[row].Cells.ContainsKey("A" + scaleSelectionWorksheet.Rows[row].Index.ToString()))
                        number = scaleSelectionWorksheet.Rows[row].Cells["A" + scaleSelectionWorksheet.Rows[row].Index.ToString()];

                    string meaning = string.Empty;
                    if (scaleSelectionWorksheet.Rows[row].Cells.ContainsKey("B" + scaleSelectionWorksheet.Rows[row].Index.ToString()))
                        meaning = scaleSelectionWorksheet.Rows[row].Cells["B" + scaleSelectionWorksheet.Rows[row].Index.ToString()];

                    string unit = string.Empty;
                    if (scaleSelectionWorksheet.Rows[row].Cells.ContainsKey("D" + scaleSelectionWorksheet.Rows[row].Index.ToString()))
                        unit = scaleSelectionWorksheet.Rows[row].Cells["D" + scaleSelectionWorksheet.Rows[row].Index.ToString()];

                    string size = string.Empty;
                    if (scaleSelectionWorksheet.Rows[row].Cells.ContainsKey("E" + scaleSelectionWorksheet.Rows[row].Index.ToString()))
                        size = scaleSelectionWorksheet.Rows[row].Cells["E" + scaleSelectionWorksheet.Rows[row].Index.ToString()];

                    string scale = string.Empty;
                    if (scaleSelectionWorksheet.Rows[row].Cells.ContainsKey("F" + scaleSelectionWorksheet.Rows[row].Index.ToString()))
                        scale = scaleSelectionWorksheet.Rows[row].Cells["F" + scaleSelectionWorksheet.Rows[row].Index.ToString()];

                    string display = string.Empty;
                    if (scaleSelectionWorksheet.Rows[row].Cells.ContainsKey("G" + scaleSelectionWorksheet.Rows[row].Index.ToString()))
                        display = scaleSelectionWorksheet.Rows[row].Cells["G" + scaleSelectionWorksheet.Rows[row].Index.ToString()];

                    string order = string.Empty;
                    if (scaleSelectionWorksheet.Rows[row].Cells.ContainsKey("H" + scaleSelectionWorksheet.Rows[row].Index.ToString()))
                        order = scaleSelectionWorksheet.Rows[row].Cells["H" + scaleSelectionWorksheet.Rows[row].Index.ToString()];

                    // All three numeric cells are required here, so an empty row also throws and
                    // is reported as an error, unlike the other worksheets.
                    byte numberValue;
                    if (!byte.TryParse(number, out numberValue))
                    {
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", number));
                    }

                    byte sizeValue;
                    if (!byte.TryParse(size, out sizeValue))
                    {
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "E", "byte", size));
                    }

                    // Order is parsed as short, so it may be negative and may exceed 255, while
                    // number and size must each lie between 0 and 255.
                    short orderValue;
                    if (!short.TryParse(order, out orderValue))
                    {
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "H", "short", order));
                    }

                    // For example, A = 2, B = "speed", D = "r/min", E = 4, F = "1", G = "x" and H
                    // = 3 give ScaleSelection(2, "speed", "r/min", 4, "1", "x", 3).
                    scaleSelection.Add(new ScaleSelection(numberValue, meaning, unit, sizeValue, scale, display, orderValue));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_SCALESELECTION, row + 1, ex.Message));
                }
            }

            return scaleSelection;
        }

        /// <summary>
        /// Only column A is read, and each entry wraps one text value. Positions in the list follow
        /// the row list one to one, because no row is ever dropped.
        /// </summary>
        private static LList<PinSameSign> ReadPinAssignXlsxPinSameSignWorksheet(XlsxWorksheet pinSameSignWorksheet, ref LList<string> errors)
        {
            LList<PinSameSign> pinSameSign = new LList<PinSameSign>();

            for (int row = 1; row < pinSameSignWorksheet.Rows.Count; row++)
            {
                try
                {
                    string val1 = string.Empty;
                    if (pinSameSignWorksheet.Rows[row].Cells.ContainsKey("A" + pinSameSignWorksheet.Rows[row].Index.ToString()))
                        val1 = pinSameSignWorksheet.Rows[row].Cells["A" + pinSameSignWorksheet.Rows[row].Index.ToString()];

                    // Every row is kept, including empty ones, which are stored with an empty
                    // string.
                    pinSameSign.Add(new PinSameSign(val1));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINSAMESIGN, row + 1, ex.Message));
                }
            }

            return pinSameSign;
        }

        /// <summary>
        /// Column A is the PC pin name, and B and C are two input function names, passed as empty
        /// strings when their cells are absent.
        /// </summary>
        private static LList<PinOverlap> ReadPinAssignXlsxPinOverlapsWorksheet(XlsxWorksheet pinOverlapWorksheet, ref LList<string> errors)
        {
            LList<PinOverlap> pinOverlap = new LList<PinOverlap>();

            for (int row = 1; row < pinOverlapWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pcPinName = string.Empty;
                    string inputFunction1 = string.Empty;
                    string inputFunction2 = string.Empty;

                    if (pinOverlapWorksheet.Rows[row].Cells.ContainsKey("A" + pinOverlapWorksheet.Rows[row].Index.ToString()))
                        pcPinName = pinOverlapWorksheet.Rows[row].Cells["A" + pinOverlapWorksheet.Rows[row].Index.ToString()];

                    if (pinOverlapWorksheet.Rows[row].Cells.ContainsKey("B" + pinOverlapWorksheet.Rows[row].Index.ToString()))
                        inputFunction1 = pinOverlapWorksheet.Rows[row].Cells["B" + pinOverlapWorksheet.Rows[row].Index.ToString()];

                    if (pinOverlapWorksheet.Rows[row].Cells.ContainsKey("C" + pinOverlapWorksheet.Rows[row].Index.ToString()))
                        inputFunction2 = pinOverlapWorksheet.Rows[row].Cells["C" + pinOverlapWorksheet.Rows[row].Index.ToString()];

                    // Only column A is required. Both input function columns may be empty.
                    if (pcPinName != string.Empty)
                        pinOverlap.Add(new PinOverlap(pcPinName, inputFunction1, inputFunction2));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLSX, WORKSHEETNAME_PINASSIGN_PINOVERLAP, row + 1, ex.Message));
                }
            }

            return pinOverlap;
        }

        /// <summary>
        /// The legacy reader opens the file through the ACE OLE DB provider, so that provider must
        /// be installed. Unlike the xlsx reader, it always requires the junction worksheet and
        /// passes no overlap list to MonitorData.
        /// </summary>
        private static MonitorData ReadMonitorDataXls(string serie, string currentCulture, out LList<string> errors)
        {
            // As in the xlsx reader, the list exists before anything can fail, so the outer catch
            // always has a list to report into.
            errors = new LList<string>();

            try
            {
                // Get Excel Lib file name
                string excelLibFile = Helper.GetExcelFilePath(serie, currentCulture, FILENAME_PINASSIGNXLS);

                // Check if excel file is still missing
                if (!System.IO.File.Exists(excelLibFile))
                {
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelFileMissing, excelLibFile));
                }

                OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
                // "Excel 8.0" in the extended properties selects the legacy binary workbook
                // format, which matches the .xls file name used here.
                builder.Provider = "Microsoft.ACE.OLEDB.12.0";
                builder.DataSource = excelLibFile;
                // HDR=YES makes the provider use the first row as column names, so DataTable row 0
                // is sheet row 2. That is why the row readers report row + 2.
                builder.Add("Extended Properties", "Excel 8.0;HDR=YES");

                // All tables are created before the connection opens. If a query fails, its table
                // and all later ones stay empty, but the inner catch then aborts the whole read,
                // so none of them is parsed.
                DataTable pinNameSelectionWorksheet = new DataTable();
                DataTable pinDoSelectionWorksheet = new DataTable();
                DataTable pinDiSelectionWorksheet = new DataTable();
                DataTable posOutExceptionWorksheet = new DataTable();
                DataTable posInExceptionWorksheet = new DataTable();
                DataTable logicalSignalWorksheet = new DataTable();
                DataTable cn8PinAssignWorksheet = new DataTable();
                DataTable extSignalWorksheet = new DataTable();
                DataTable scaleSelectionWorksheet = new DataTable();
                DataTable pinSameSignWorksheet = new DataTable();
                DataTable pinDiExceptionWorksheet = new DataTable();
                DataTable pinInhibitionWorksheet = new DataTable();
                DataTable pinContactWorksheet = new DataTable();
                DataTable pinJunctionWorksheet = new DataTable();
                DataTable pinSameSetWorksheet = new DataTable();

                // The using block closes the connection even when a query throws. The explicit
                // Close below only runs when every query has succeeded.
                using (OleDbConnection cnn = new OleDbConnection(builder.ConnectionString))
                {
                    // Open fails when the provider is not installed or the file cannot be opened.
                    // That happens outside the inner try, so the outer catch reports it with the
                    // provider's own message and not as a missing worksheet.
                    cnn.Open();

                    // worksheetName is set before each query so the catch below can name the sheet
                    // whose query failed. Any failure, not only a missing sheet, is reported as a
                    // missing worksheet.
                    string worksheetName = string.Empty;
                    try
                    {
                        worksheetName = WORKSHEETNAME_PINASSIGN_PINNAMESELECTION;
                        // The trailing "$" selects the whole worksheet by name in the OLE DB Excel
                        // syntax.
                        using (OleDbDataAdapter daPinNameSelect = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPinNameSelect.Fill(pinNameSelectionWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_PINDOSELECTION;
                        using (OleDbDataAdapter daPinDoSelect = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPinDoSelect.Fill(pinDoSelectionWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_PINDISELECTION;
                        using (OleDbDataAdapter daPinDiSelect = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPinDiSelect.Fill(pinDiSelectionWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_POSOUTEXCEPTION;
                        using (OleDbDataAdapter daPosOutException = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPosOutException.Fill(posOutExceptionWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_POSINEXCEPTION;
                        using (OleDbDataAdapter daPosInException = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPosInException.Fill(posInExceptionWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_LOGICALSIGNAL;
                        using (OleDbDataAdapter daLogicalSignal = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daLogicalSignal.Fill(logicalSignalWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_CN8PINASSIGN;
                        using (OleDbDataAdapter daCn8PinAssign = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daCn8PinAssign.Fill(cn8PinAssignWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_EXTSIGNAL;
                        using (OleDbDataAdapter daExtSignal = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daExtSignal.Fill(extSignalWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_SCALESELECTION;
                        using (OleDbDataAdapter daScaleSelection = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daScaleSelection.Fill(scaleSelectionWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_PINSAMESIGN;
                        using (OleDbDataAdapter daPinSameSign = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPinSameSign.Fill(pinSameSignWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_PINDIEXCEPTION;
                        using (OleDbDataAdapter daPinDiException = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPinDiException.Fill(pinDiExceptionWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_PININHIBITION;
                        using (OleDbDataAdapter daPinInhibition = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPinInhibition.Fill(pinInhibitionWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_PINCONTACT;
                        using (OleDbDataAdapter daPinContact = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPinContact.Fill(pinContactWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_PINJUNCTION;
                        using (OleDbDataAdapter daPinJunction = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPinJunction.Fill(pinJunctionWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_PINASSIGN_PINSAMESET;
                        using (OleDbDataAdapter daPinSameSet = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), cnn))
                        {
                            daPinSameSet.Fill(pinSameSetWorksheet);
                        }
                    }
                    catch
                    {
                        // The caught exception is not attached, so the message names only the file
                        // and the sheet, and the provider's own error text does not appear in
                        // errors.
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_PINASSIGNXLS, worksheetName));
                    }

                    cnn.Close();
                }

                // The table readers run after the connection is closed and work only on the
                // in-memory tables. A table with too few columns returns null for its list and
                // adds one error, without stopping the other sheets.
                LList<PinNameSelection> pinNameSelection = ReadPinAssignXlsPinNameSelectionWorksheet(pinNameSelectionWorksheet, ref errors);
                LList<PinSelection> pinDoSelection = ReadPinAssignXlsPinDoSelectionWorksheet(pinDoSelectionWorksheet, ref errors);
                LList<PinSelection> pinDiSelection = ReadPinAssignXlsPinDiSelectionWorksheet(pinDiSelectionWorksheet, ref errors);
                LList<PosException> posOutException = ReadPinAssignXlsPosOutExceptionWorksheet(posOutExceptionWorksheet, ref errors);
                LList<PosException> posInException = ReadPinAssignXlsPosInExceptionWorksheet(posInExceptionWorksheet, ref errors);
                LList<PinAssign> logicalSignal = ReadPinAssignXlsLogicalSignalWorksheet(logicalSignalWorksheet, ref errors);
                LList<PinAssign> cn8PinAssign = ReadPinAssignXlsCn8PinAssignWorksheet(cn8PinAssignWorksheet, ref errors);
                LList<PinAssign> extSignal = ReadPinAssignXlsExtSignalWorksheet(extSignalWorksheet, ref errors);
                LList<ScaleSelection> scaleSelection = ReadPinAssignXlsScaleSelectionWorksheet(scaleSelectionWorksheet, ref errors);
                LList<PinSameSign> pinSameSign = ReadPinAssignXlsPinSameSignWorksheet(pinSameSignWorksheet, ref errors);
                LList<PinDiException> pinDiException = ReadPinAssignXlsPinDiExceptionWorksheet(pinDiExceptionWorksheet, ref errors);
                LList<PinInHibition> pinInHibition = ReadPinAssignXlsPinInhibitionWorksheet(pinInhibitionWorksheet, ref errors);
                LList<PinContact> pinContact = ReadPinAssignXlsPinContactWorksheet(pinContactWorksheet, ref errors);
                LList<PinJunction> pinJunction = ReadPinAssignXlsPinJunctionWorksheet(pinJunctionWorksheet, ref errors);
                LList<PinSameSet> pinSameSet = ReadPinAssignXlsPinSameSetWorksheet(pinSameSetWorksheet, ref errors);

                return new MonitorData(pinNameSelection, pinDoSelection, pinDiSelection, posOutException, posInException, logicalSignal, cn8PinAssign, extSignal, scaleSelection, pinSameSign, pinDiException, pinInHibition, pinContact, pinJunction, pinSameSet);
            }
            catch (Exception ex)
            {
                errors.Add(String.Format(Properties.Resources.ErrorExcelReadMonitorData, ex.Message));
            }

            return null;
        }

        /// <summary>
        /// Index 0 is the bit number and index 1 the name, matching columns A and B of the xlsx
        /// sheet. There is no column count check, so a table with one column fails on index 1 for
        /// every row and reports each row.
        /// </summary>
        private static LList<PinSameSet> ReadPinAssignXlsPinSameSetWorksheet(DataTable pinSameSetWorksheet, ref LList<string> errors)
        {
            LList<PinSameSet> pinSameSet = new LList<PinSameSet>();

            for (int row = 0; row < pinSameSetWorksheet.Rows.Count; row++)
            {
                try
                {
                    // byte.Parse throws on an empty cell, so a blank bit number is reported as a
                    // row error instead of being skipped as in the xlsx reader.
                    byte bitNo = byte.Parse(pinSameSetWorksheet.Rows[row][0].ToString());
                    // DBNull cells convert to an empty string through ToString, so a missing name
                    // drops the row instead of throwing.
                    string pinName = pinSameSetWorksheet.Rows[row][1].ToString();

                    if (pinName != string.Empty)
                        pinSameSet.Add(new PinSameSet(pinName, bitNo));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINSAMESET, row + 2, ex.Message));
                }
            }

            return pinSameSet;
        }

        /// <summary>
        /// Both columns are parsed before anything else, so an empty cell in either one reports the
        /// row. For example, indices 0 = 1 and 1 = 0 are kept as PinJunction(1, 0).
        /// </summary>
        private static LList<PinJunction> ReadPinAssignXlsPinJunctionWorksheet(DataTable pinJunctionWorksheet, ref LList<string> errors)
        {
            LList<PinJunction> pinJunction = new LList<PinJunction>();

            for (int row = 0; row < pinJunctionWorksheet.Rows.Count; row++)
            {
                try
                {
                    // Every row needs both numbers. Zero values are kept, unlike the xlsx reader.
                    byte bit1 = byte.Parse(pinJunctionWorksheet.Rows[row][0].ToString());
                    byte bit2 = byte.Parse(pinJunctionWorksheet.Rows[row][1].ToString());

                    pinJunction.Add(new PinJunction(bit1, bit2));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINJUNCTION, row + 2, ex.Message));
                }
            }

            return pinJunction;
        }

        /// <summary>
        /// Unlike the xlsx version, the bit number must parse even when the name is empty. A fully
        /// blank row is therefore reported as a row error instead of being skipped.
        /// </summary>
        private static LList<PinContact> ReadPinAssignXlsPinContactWorksheet(DataTable pinContactWorksheet, ref LList<string> errors)
        {
            LList<PinContact> pinContact = new LList<PinContact>();

            for (int row = 0; row < pinContactWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName = pinContactWorksheet.Rows[row][0].ToString();
                    byte bitNo = byte.Parse(pinContactWorksheet.Rows[row][1].ToString());

                    if (pinName != string.Empty)
                        pinContact.Add(new PinContact(pinName, bitNo));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINCONTACT, row + 2, ex.Message));
                }
            }

            return pinContact;
        }

        /// <summary>
        /// A bit number of 0 is kept here, while the xlsx reader drops it. An empty name still
        /// drops the row, but only after the bit number has parsed.
        /// </summary>
        private static LList<PinInHibition> ReadPinAssignXlsPinInhibitionWorksheet(DataTable pinInhibitionWorksheet, ref LList<string> errors)
        {
            LList<PinInHibition> pinInhibition = new LList<PinInHibition>();

            for (int row = 0; row < pinInhibitionWorksheet.Rows.Count; row++)
            {
                try
                {
                    byte bitNo = byte.Parse(pinInhibitionWorksheet.Rows[row][0].ToString());
                    string pinName = pinInhibitionWorksheet.Rows[row][1].ToString();

                    if (pinName != string.Empty)
                        pinInhibition.Add(new PinInHibition(pinName, bitNo));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PININHIBITION, row + 2, ex.Message));
                }
            }

            return pinInhibition;
        }

        private static LList<PinDiException> ReadPinAssignXlsPinDiExceptionWorksheet(DataTable pinDiExceptionWorksheet, ref LList<string> errors)
        {
            // With too few columns the whole table is rejected and null is returned, so
            // MonitorData receives null for this list instead of an empty one.
            if (pinDiExceptionWorksheet.Columns.Count < 2)
            {
                // The message carries the expected and the actual column count. For example, a
                // one-column sheet gives expected 2 and actual 1.
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINDIEXCEPTION, 2, pinDiExceptionWorksheet.Columns.Count));
                return null;
            }

            LList<PinDiException> pinDiException = new LList<PinDiException>();

            for (int row = 0; row < pinDiExceptionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName = pinDiExceptionWorksheet.Rows[row][0].ToString();
                    // The bit number is parsed before the name check, so a blank row, whose index
                    // 1 reads as an empty string, is reported instead of being skipped.
                    byte bitNo = byte.Parse(pinDiExceptionWorksheet.Rows[row][1].ToString());

                    if (pinName != string.Empty)
                        pinDiException.Add(new PinDiException(pinName, bitNo));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINDIEXCEPTION, row + 2, ex.Message));
                }
            }

            return pinDiException;
        }

        /// <summary>
        /// Five columns are required because index 4 holds the function text. Index 0 is counted by
        /// the check but never read.
        /// </summary>
        private static LList<PinSelection> ReadPinAssignXlsPinDoSelectionWorksheet(DataTable pinDoSelectionWorksheet, ref LList<string> errors)
        {
            if (pinDoSelectionWorksheet.Columns.Count < 5)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINDOSELECTION, 5, pinDoSelectionWorksheet.Columns.Count));
                return null;
            }

            LList<PinSelection> pinDoSelection = new LList<PinSelection>();

            for (int row = 0; row < pinDoSelectionWorksheet.Rows.Count; row++)
            {
                try
                {
                    // Column 0 is ignored. The indices match columns B to E of the xlsx reader.
                    string ctrl1 = pinDoSelectionWorksheet.Rows[row][1].ToString();
                    string ctrl2 = pinDoSelectionWorksheet.Rows[row][2].ToString();
                    string ctrl3 = pinDoSelectionWorksheet.Rows[row][3].ToString();
                    string func = pinDoSelectionWorksheet.Rows[row][4].ToString();

                    LDictionary<ControlMode, string> pinNames = new LDictionary<ControlMode, string>();
                    if (ctrl1 != string.Empty && ctrl1 != "-")
                    {
                        pinNames.Add(ControlMode.Torque, ctrl1);
                    }
                    if (ctrl2 != string.Empty && ctrl2 != "-")
                    {
                        pinNames.Add(ControlMode.Velocity, ctrl2);
                    }
                    if (ctrl3 != string.Empty && ctrl3 != "-")
                    {
                        pinNames.Add(ControlMode.Position, ctrl3);
                    }
                    // As in the xlsx reader, Fullclosed takes the Torque column value.
                    if (ctrl1 != string.Empty && ctrl1 != "-")
                    {
                        pinNames.Add(ControlMode.Fullclosed, ctrl1);
                    }

                    // As in the xlsx reader, every row produces an entry. An empty row gives an
                    // empty map and an empty function text.
                    pinDoSelection.Add(new PinSelection(pinNames, func, string.Empty));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINDOSELECTION, row + 2, ex.Message));
                }
            }

            return pinDoSelection;
        }

        /// <summary>
        /// Six columns are required because index 5 holds the PC pin name. A five-column sheet that
        /// would pass the DO check fails here.
        /// </summary>
        private static LList<PinSelection> ReadPinAssignXlsPinDiSelectionWorksheet(DataTable pinDiSelectionWorksheet, ref LList<string> errors)
        {
            if (pinDiSelectionWorksheet.Columns.Count < 6)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINDISELECTION, 6, pinDiSelectionWorksheet.Columns.Count));
                return null;
            }

            LList<PinSelection> pinDiSelection = new LList<PinSelection>();

            for (int row = 0; row < pinDiSelectionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string ctrl1 = pinDiSelectionWorksheet.Rows[row][1].ToString();
                    string ctrl2 = pinDiSelectionWorksheet.Rows[row][2].ToString();
                    string ctrl3 = pinDiSelectionWorksheet.Rows[row][3].ToString();
                    string func = pinDiSelectionWorksheet.Rows[row][4].ToString();
                    string pcPinName = pinDiSelectionWorksheet.Rows[row][5].ToString();

                    LDictionary<ControlMode, string> pinNames = new LDictionary<ControlMode, string>();
                    if (ctrl1 != string.Empty && ctrl1 != "-")
                    {
                        pinNames.Add(ControlMode.Torque, ctrl1);
                    }
                    if (ctrl2 != string.Empty && ctrl2 != "-")
                    {
                        pinNames.Add(ControlMode.Velocity, ctrl2);
                    }
                    if (ctrl3 != string.Empty && ctrl3 != "-")
                    {
                        pinNames.Add(ControlMode.Position, ctrl3);
                    }
                    if (ctrl1 != string.Empty && ctrl1 != "-")
                    {
                        pinNames.Add(ControlMode.Fullclosed, ctrl1);
                    }

                    pinDiSelection.Add(new PinSelection(pinNames, func, pcPinName));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINDISELECTION, row + 2, ex.Message));
                }
            }

            return pinDiSelection;
        }

        /// <summary>
        /// Two columns are required: index 0 for the name and index 1 for the PC pin name. No
        /// parsing happens, so once the column check has passed, no row can fail.
        /// </summary>
        private static LList<PinNameSelection> ReadPinAssignXlsPinNameSelectionWorksheet(DataTable pinNameSelectionWorksheet, ref LList<string> errors)
        {
            if (pinNameSelectionWorksheet.Columns.Count < 2)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINNAMESELECTION, 2, pinNameSelectionWorksheet.Columns.Count));
                return null;
            }

            LList<PinNameSelection> pinNameSelection = new LList<PinNameSelection>();

            for (int row = 0; row < pinNameSelectionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName = pinNameSelectionWorksheet.Rows[row][0].ToString();
                    string pcPinName = pinNameSelectionWorksheet.Rows[row][1].ToString();

                    if (pinName != string.Empty)
                        pinNameSelection.Add(new PinNameSelection(pinName, pcPinName));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINNAMESELECTION, row + 2, ex.Message));
                }
            }

            return pinNameSelection;
        }

        private static LList<PosException> ReadPinAssignXlsPosOutExceptionWorksheet(DataTable posOutExceptionWorksheet, ref LList<string> errors)
        {
            // Only three columns are required. Column D is optional: on a three-column table it
            // reads as empty.
            if (posOutExceptionWorksheet.Columns.Count < 3)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_POSOUTEXCEPTION, 3, posOutExceptionWorksheet.Columns.Count));
                return null;
            }

            LList<PosException> posOutException = new LList<PosException>();

            for (int row = 0; row < posOutExceptionWorksheet.Rows.Count; row++)
            {
                try
                {
                    // Indices 0 to 2 match columns A to C. Parse failures throw with the xlsx
                    // column letters, so the messages read the same for both formats.
                    string val1 = posOutExceptionWorksheet.Rows[row][0].ToString();
                    string val2 = posOutExceptionWorksheet.Rows[row][1].ToString();
                    string val3 = posOutExceptionWorksheet.Rows[row][2].ToString();
                    // An empty D cell fails TryParse and only shows a message, keeping the row
                    // with pinNumber2 = 0.
                    string val4 = posOutExceptionWorksheet.Columns.Count > 3 ? posOutExceptionWorksheet.Rows[row][3].ToString() : string.Empty;

                    if (val1 != string.Empty && val2 != string.Empty && val3 != string.Empty)
                    {
                        byte paramClassNumber;
                        if (!byte.TryParse(val1, out paramClassNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", val1));
                        }

                        byte paramNumber;
                        if (!byte.TryParse(val2, out paramNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "B", "byte", val2));
                        }

                        byte pinNumber;
                        if (!byte.TryParse(val3, out pinNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "C", "byte", val3));
                        }

                        byte pinNumber2;
                        if (!byte.TryParse(val4, out pinNumber2))
                        {
                            APEnvironment.Engine.MessageService.Error(string.Format(Properties.Resources.ErrorExcelInvalidValue, "D", "byte", val4));
                        }

                        posOutException.Add(new PosException(paramClassNumber, paramNumber, pinNumber, pinNumber2));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_POSOUTEXCEPTION, row + 2, ex.Message));
                }
            }

            return posOutException;
        }

        /// <summary>
        /// Three columns are required. A fourth column, if the sheet has one, is ignored, because
        /// the three-argument PosException constructor is used.
        /// </summary>
        private static LList<PosException> ReadPinAssignXlsPosInExceptionWorksheet(DataTable posInExceptionWorksheet, ref LList<string> errors)
        {
            if (posInExceptionWorksheet.Columns.Count < 3)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_POSINEXCEPTION, 3, posInExceptionWorksheet.Columns.Count));
                return null;
            }

            LList<PosException> posInException = new LList<PosException>();

            for (int row = 0; row < posInExceptionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string val1 = posInExceptionWorksheet.Rows[row][0].ToString();
                    string val2 = posInExceptionWorksheet.Rows[row][1].ToString();
                    string val3 = posInExceptionWorksheet.Rows[row][2].ToString();

                    if (val1 != string.Empty && val2 != string.Empty && val3 != string.Empty)
                    {
                        byte paramClassNumber;
                        if (!byte.TryParse(val1, out paramClassNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", val1));
                        }

                        byte paramNumber;
                        if (!byte.TryParse(val2, out paramNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "B", "byte", val2));
                        }

                        byte pinNumber;
                        if (!byte.TryParse(val3, out pinNumber))
                        {
                            throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "C", "byte", val3));
                        }

                        posInException.Add(new PosException(paramClassNumber, paramNumber, pinNumber));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_POSINEXCEPTION, row + 2, ex.Message));
                }
            }

            return posInException;
        }

        /// <summary>
        /// Thirteen columns are required because index 12 holds the last pin name read. The check
        /// turns a narrow sheet into one error instead of one out-of-range failure per row.
        /// </summary>
        private static LList<PinAssign> ReadPinAssignXlsLogicalSignalWorksheet(DataTable logicalSignalWorksheet, ref LList<string> errors)
        {
            if (logicalSignalWorksheet.Columns.Count < 13)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_LOGICALSIGNAL, 13, logicalSignalWorksheet.Columns.Count));
                return null;
            }

            LList<PinAssign> logicalSignal = new LList<PinAssign>();

            for (int row = 0; row < logicalSignalWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName1 = logicalSignalWorksheet.Rows[row][0].ToString();
                    string pinName2 = logicalSignalWorksheet.Rows[row][1].ToString();

                    // Indices 5 to 12 correspond to columns F to M in the xlsx reader. Indices 2
                    // to 4 are not used.
                    string pinNameCtrl1_1 = logicalSignalWorksheet.Rows[row][5].ToString();
                    string pinNameCtrl1_2 = logicalSignalWorksheet.Rows[row][6].ToString();
                    string pinNameCtrl2_1 = logicalSignalWorksheet.Rows[row][7].ToString();
                    string pinNameCtrl2_2 = logicalSignalWorksheet.Rows[row][8].ToString();
                    string pinNameCtrl3_1 = logicalSignalWorksheet.Rows[row][9].ToString();
                    string pinNameCtrl3_2 = logicalSignalWorksheet.Rows[row][10].ToString();
                    string pinNameCtrl1A_1 = logicalSignalWorksheet.Rows[row][11].ToString();
                    string pinNameCtrl1A_2 = logicalSignalWorksheet.Rows[row][12].ToString();

                    if (pinName1 != string.Empty || pinName2 != string.Empty)
                    {
                        LDictionary<ControlMode, PinNameSelection> pinNames = new LDictionary<ControlMode, PinNameSelection>();
                        if (pinNameCtrl1_1 != string.Empty)
                            pinNames.Add(ControlMode.Torque, new PinNameSelection(pinNameCtrl1_1, pinNameCtrl1_2));
                        if (pinNameCtrl2_1 != string.Empty)
                            pinNames.Add(ControlMode.Velocity, new PinNameSelection(pinNameCtrl2_1, pinNameCtrl2_2));
                        if (pinNameCtrl3_1 != string.Empty)
                            pinNames.Add(ControlMode.Position, new PinNameSelection(pinNameCtrl3_1, pinNameCtrl3_2));
                        if (pinNameCtrl1A_1 != string.Empty)
                            pinNames.Add(ControlMode.Fullclosed, new PinNameSelection(pinNameCtrl1A_1, pinNameCtrl1A_2));

                        logicalSignal.Add(new PinAssign(pinName1, pinName2, pinNames));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_LOGICALSIGNAL, row + 2, ex.Message));
                }
            }

            return logicalSignal;
        }

        /// <summary>
        /// Same 13-column check and index layout as the LOGICAL SIGNAL table. Indices 2 to 4 are
        /// present in the table but never read.
        /// </summary>
        private static LList<PinAssign> ReadPinAssignXlsCn8PinAssignWorksheet(DataTable cn8PinAssignWorksheet, ref LList<string> errors)
        {
            if (cn8PinAssignWorksheet.Columns.Count < 13)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_CN8PINASSIGN, 13, cn8PinAssignWorksheet.Columns.Count));
                return null;
            }

            LList<PinAssign> cn8PinAssign = new LList<PinAssign>();

            for (int row = 0; row < cn8PinAssignWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName1 = cn8PinAssignWorksheet.Rows[row][0].ToString();
                    string pinName2 = cn8PinAssignWorksheet.Rows[row][1].ToString();

                    string pinNameCtrl1_1 = cn8PinAssignWorksheet.Rows[row][5].ToString();
                    string pinNameCtrl1_2 = cn8PinAssignWorksheet.Rows[row][6].ToString();
                    string pinNameCtrl2_1 = cn8PinAssignWorksheet.Rows[row][7].ToString();
                    string pinNameCtrl2_2 = cn8PinAssignWorksheet.Rows[row][8].ToString();
                    string pinNameCtrl3_1 = cn8PinAssignWorksheet.Rows[row][9].ToString();
                    string pinNameCtrl3_2 = cn8PinAssignWorksheet.Rows[row][10].ToString();
                    string pinNameCtrl1A_1 = cn8PinAssignWorksheet.Rows[row][11].ToString();
                    string pinNameCtrl1A_2 = cn8PinAssignWorksheet.Rows[row][12].ToString();

                    if (pinName1 != string.Empty || pinName2 != string.Empty)
                    {
                        LDictionary<ControlMode, PinNameSelection> pinNames = new LDictionary<ControlMode, PinNameSelection>();
                        if (pinNameCtrl1_1 != string.Empty)
                            pinNames.Add(ControlMode.Torque, new PinNameSelection(pinNameCtrl1_1, pinNameCtrl1_2));
                        if (pinNameCtrl2_1 != string.Empty)
                            pinNames.Add(ControlMode.Velocity, new PinNameSelection(pinNameCtrl2_1, pinNameCtrl2_2));
                        if (pinNameCtrl3_1 != string.Empty)
                            pinNames.Add(ControlMode.Position, new PinNameSelection(pinNameCtrl3_1, pinNameCtrl3_2));
                        if (pinNameCtrl1A_1 != string.Empty)
                            pinNames.Add(ControlMode.Fullclosed, new PinNameSelection(pinNameCtrl1A_1, pinNameCtrl1A_2));

                        cn8PinAssign.Add(new PinAssign(pinName1, pinName2, pinNames));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_CN8PINASSIGN, row + 2, ex.Message));
                }
            }

            return cn8PinAssign;
        }

        /// <summary>
        /// Third table with the 13-column layout. A sheet with exactly 13 columns is enough, and
        /// any extra columns after index 12 are ignored.
        /// </summary>
        private static LList<PinAssign> ReadPinAssignXlsExtSignalWorksheet(DataTable extSignalWorksheet, ref LList<string> errors)
        {
            if (extSignalWorksheet.Columns.Count < 13)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_EXTSIGNAL, 13, extSignalWorksheet.Columns.Count));
                return null;
            }

            LList<PinAssign> extSignal = new LList<PinAssign>();

            for (int row = 0; row < extSignalWorksheet.Rows.Count; row++)
            {
                try
                {
                    string pinName1 = extSignalWorksheet.Rows[row][0].ToString();
                    string pinName2 = extSignalWorksheet.Rows[row][1].ToString();

                    string pinNameCtrl1_1 = extSignalWorksheet.Rows[row][5].ToString();
                    string pinNameCtrl1_2 = extSignalWorksheet.Rows[row][6].ToString();
                    string pinNameCtrl2_1 = extSignalWorksheet.Rows[row][7].ToString();
                    string pinNameCtrl2_2 = extSignalWorksheet.Rows[row][8].ToString();
                    string pinNameCtrl3_1 = extSignalWorksheet.Rows[row][9].ToString();
                    string pinNameCtrl3_2 = extSignalWorksheet.Rows[row][10].ToString();
                    string pinNameCtrl1A_1 = extSignalWorksheet.Rows[row][11].ToString();
                    string pinNameCtrl1A_2 = extSignalWorksheet.Rows[row][12].ToString();

                    if (pinName1 != string.Empty || pinName2 != string.Empty)
                    {
                        LDictionary<ControlMode, PinNameSelection> pinNames = new LDictionary<ControlMode, PinNameSelection>();
                        if (pinNameCtrl1_1 != string.Empty)
                            pinNames.Add(ControlMode.Torque, new PinNameSelection(pinNameCtrl1_1, pinNameCtrl1_2));
                        if (pinNameCtrl2_1 != string.Empty)
                            pinNames.Add(ControlMode.Velocity, new PinNameSelection(pinNameCtrl2_1, pinNameCtrl2_2));
                        if (pinNameCtrl3_1 != string.Empty)
                            pinNames.Add(ControlMode.Position, new PinNameSelection(pinNameCtrl3_1, pinNameCtrl3_2));
                        if (pinNameCtrl1A_1 != string.Empty)
                            pinNames.Add(ControlMode.Fullclosed, new PinNameSelection(pinNameCtrl1A_1, pinNameCtrl1A_2));

                        extSignal.Add(new PinAssign(pinName1, pinName2, pinNames));
                    }
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_EXTSIGNAL, row + 2, ex.Message));
                }
            }

            return extSignal;
        }

        private static LList<ScaleSelection> ReadPinAssignXlsScaleSelectionWorksheet(DataTable scaleSelectionWorksheet, ref LList<string> errors)
        {
            // Index 2 (column C) is skipped. Indices 3 to 7 map to columns D to H.
            if (scaleSelectionWorksheet.Columns.Count < 8)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_SCALESELECTION, 8, scaleSelectionWorksheet.Columns.Count));
                return null;
            }

            LList<ScaleSelection> scaleSelection = new LList<ScaleSelection>();

            for (int row = 0; row < scaleSelectionWorksheet.Rows.Count; row++)
            {
                try
                {
                    string number = scaleSelectionWorksheet.Rows[row][0].ToString();
                    string meaning = scaleSelectionWorksheet.Rows[row][1].ToString();
                    string unit = scaleSelectionWorksheet.Rows[row][3].ToString();
                    string size = scaleSelectionWorksheet.Rows[row][4].ToString();
                    string scale = scaleSelectionWorksheet.Rows[row][5].ToString();
                    string display = scaleSelectionWorksheet.Rows[row][6].ToString();
                    string order = scaleSelectionWorksheet.Rows[row][7].ToString();

                    byte numberValue;
                    if (!byte.TryParse(number, out numberValue))
                    {
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", number));
                    }

                    byte sizeValue;
                    if (!byte.TryParse(size, out sizeValue))
                    {
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "E", "byte", size));
                    }

                    short orderValue;
                    if (!short.TryParse(order, out orderValue))
                    {
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "H", "short", order));
                    }

                    scaleSelection.Add(new ScaleSelection(numberValue, meaning, unit, sizeValue, scale, display, orderValue));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_SCALESELECTION, row + 2, ex.Message));
                }
            }

            return scaleSelection;
        }

        /// <summary>
        /// There is no column check here. A table with no columns throws per row, and each row is
        /// reported.
        /// </summary>
        private static LList<PinSameSign> ReadPinAssignXlsPinSameSignWorksheet(DataTable pinSameSignWorksheet, ref LList<string> errors)
        {
            LList<PinSameSign> pinSameSign = new LList<PinSameSign>();

            for (int row = 0; row < pinSameSignWorksheet.Rows.Count; row++)
            {
                try
                {
                    string val1 = pinSameSignWorksheet.Rows[row][0].ToString();

                    // A DBNull cell gives an empty string, as in the xlsx reader, so every row is
                    // kept, including blank ones.
                    pinSameSign.Add(new PinSameSign(val1));
                }
                catch (Exception ex)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_PINASSIGNXLS, WORKSHEETNAME_PINASSIGN_PINSAMESIGN, row + 2, ex.Message));
                }
            }

            return pinSameSign;
        }

        /// <summary>
        /// Builds the command batch for the current step and drive type, and starts it without
        /// reading any replies. It runs once per step, first from BeginReadInternalStateVariables
        /// and then from OnReadInternalStateVariablesCompleted, and it reads the step from the
        /// result each time.
        /// </summary>
        private void ExecuteReadInternalStateVariables(ReadInternalStateVariablesAsyncResult readInternalStateVariablesResult)
        {
            try
            {
                LList<IExecuteCommand> executeCommands = new LList<IExecuteCommand>();
                // Only an exact match with MINAS_E uses the SDO read commands. MINAS_E_DP, the
                // only other type that the Begin method lets through, takes the else branch with
                // command group 10.
                if (readInternalStateVariablesResult.Axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.MINAS_E)
                {
                    if (readInternalStateVariablesResult.Step == ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadInternalState)
                    {
                        // The reply handler reads these replies by position (0 to 8), so the order
                        // of these commands must not change. Each command sends a 4-byte buffer,
                        // which is the reply width the handler expects for 32-bit values.
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x60F4, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x606C, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x6074, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4D29, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x6079, 0, new byte[4]));
                        // This command and the next two use subindex 1 or 2. Replies 5, 6 and 7
                        // become encoder resolution, motor revolutions and shaft revolutions in
                        // the speed conversion. Replies 1 to 4 have their own roles: 1 is the
                        // velocity input and 2 to 4 are stored directly, while 0 becomes the
                        // position deviation.
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x608F, 1, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x6091, 1, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x6091, 2, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x17CC, 1, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x17CC, 1, new byte[4]));
                    }
                    else if (readInternalStateVariablesResult.Step == ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadOtherMonitorInfo)
                    {
                        // The series is read from the global DataManager, not from the axis. The
                        // reply handler must see the same value, or the reply indices will not
                        // match.
                        if (APEnvironment.DataManager.ActiveSeries == "MINAS-A5B")
                        {
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x6063, 0, new byte[4]));
                        }
                        else
                        {
                            // Four commands are sent for every other series. Replies 0 to 3 become
                            // CommandPosition, EncoderpulseSum, OneRotationData and
                            // MultiRotationData, in that order.
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4F04, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x6063, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4f41, 1, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4f41, 2, new byte[4]));
                        }
                    }
                }
                else
                {
                    // The drive type decides which command set is sent, and within it only the
                    // step decides. The first batch here has five commands and the second has
                    // four.
                    if (readInternalStateVariablesResult.Step == ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadInternalState)
                    {
                        // Other drive types use command group 10 with their own object indices.
                        // The reply indices read back in OnReadInternalStateVariablesCompleted
                        // follow the order of these lines. Any reordering must be mirrored there.
                        executeCommands.Add(new ExecuteCommand(10, 0x0069, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(10, 0x0001, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(10, 0x0005, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(10, 0x0006, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(10, 0x0012, 0, new byte[4]));
                    }
                    else if (readInternalStateVariablesResult.Step == ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadOtherMonitorInfo)
                    {
                        // Replies 0 to 3 of this batch map to CommandPosition, EncoderpulseSum,
                        // OneRotationData and MultiRotationData, the same mapping as the non-A5B
                        // branch of MINAS_E.
                        executeCommands.Add(new ExecuteCommand(10, 0x0004, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(10, 0x0047, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(10, 0x0041, 0, new byte[4]));
                        executeCommands.Add(new ExecuteCommand(10, 0x0043, 0, new byte[4]));
                    }
                }
                // The result is passed as state and carries Step, so the completion handler knows
                // which batch these replies answer without any other bookkeeping.
                IAsyncResult onlineCommHandlerResult = APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(readInternalStateVariablesResult.OnlineDevice, readInternalStateVariablesResult.Axis, executeCommands.ToArray(), OnReadInternalStateVariablesCompleted, readInternalStateVariablesResult);
                // This is the same synchronous-completion rule as the other Begin calls. Without
                // it, the step machine would stall on handlers that complete inline.
                if (onlineCommHandlerResult.CompletedSynchronously)
                {
                    OnReadInternalStateVariablesCompleted(onlineCommHandlerResult);
                }
            }
            catch (Exception ex)
            {
                // Failures while building or sending commands complete the async result with the
                // exception. The End method then rethrows it to the caller.
                readInternalStateVariablesResult.SetCompleted(false, new WelvarexEditorException(ex.Message, ex));
            }
        }

        /// <summary>
        /// Parses the replies of the batch that just finished and stores them on the result. It
        /// then advances Step or completes the result, and finally starts the next batch if the
        /// result is still open.
        /// </summary>
        private void OnReadInternalStateVariablesCompleted(IAsyncResult onlineCommHandlerResult)
        {
            // A callback whose state is not of this result type is ignored completely, and no
            // result is completed for it.
            ReadInternalStateVariablesAsyncResult readInternalStateVariablesResult = onlineCommHandlerResult.AsyncState as ReadInternalStateVariablesAsyncResult;
            if (readInternalStateVariablesResult != null)
            {
                try
                {
                    // EndExecuteCommands is called before the drive-type checks, so communication
                    // errors from either step land in the catch below.
                    IList<IExecuteCommandReply> replies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(onlineCommHandlerResult);

                    if (readInternalStateVariablesResult.Axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.MINAS_E)
                    {
                        if (readInternalStateVariablesResult.Step == ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadInternalState)
                        {
                            // 0 is only a start value. Every path below either overwrites it or
                            // throws before it is used.
                            double actualSpeed = 0;

                            // Each reply becomes a nullable value. It is null when the reply is
                            // missing or shorter than the type's width, and otherwise BitConverter
                            // reads its first bytes in the platform's byte order.
                            int? velocityActualValue = replies[1].Reply == null || replies[1].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[1].Reply, 0);
                            uint? motorRevolutions = replies[6].Reply == null || replies[6].Reply.Length < 4 ? (uint?)null : BitConverter.ToUInt32(replies[6].Reply, 0);
                            uint? shaftRevolutions = replies[7].Reply == null || replies[7].Reply.Length < 4 ? (uint?)null : BitConverter.ToUInt32(replies[7].Reply, 0);
                            uint? encoderResolution = replies[5].Reply == null || replies[5].Reply.Length < 4 ? (uint?)null : BitConverter.ToUInt32(replies[5].Reply, 0);
                            uint? encoderType = replies[8].Reply == null || replies[8].Reply.Length < 4 ? (uint?)null : BitConverter.ToUInt32(replies[8].Reply, 0);
                            // The gear ratio (motor over shaft revolutions) is divided in floating
                            // point, so a ratio below 1 or not whole is kept. If either reply is
                            // missing, the result stays null. The .Value access below then throws,
                            // and the catch completes the request with that exception instead of
                            // producing a speed.
                            double? gearRatio = motorRevolutions!=null && shaftRevolutions !=null ? ((double)motorRevolutions / shaftRevolutions ): (double?)null;

                            // Worked example: velocityActualValue = 1048576, encoderResolution = 1048576,
                            // gearRatio = 1 gives 60 * 1048576 / (1048576 * 1) = 60. A zero
                            // gearRatio divides by zero in double arithmetic and yields
                            // infinity. The (int) cast below then does not produce a meaningful
                            // number.
                            actualSpeed = 60d * velocityActualValue.Value / (((double)encoderResolution.Value) * gearRatio.Value);

                            // These values are stored after the speed is computed. If the speed
                            // calculation throws, none of them is set for this round.
                            readInternalStateVariablesResult.CommandPositionDeviation = replies[0].Reply == null || replies[0].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[0].Reply, 0);
                            // The cast truncates toward zero, so a speed of 59.9 becomes 59 and
                            // -59.9 becomes -59.
                            readInternalStateVariablesResult.ActualSpeed = (int)actualSpeed;
                            // Torque and load ratio need only two bytes and are read as 16-bit
                            // values, even though four-byte buffers were requested.
                            readInternalStateVariablesResult.TorqueCommand = replies[2].Reply == null || replies[2].Reply.Length < 2 ? (short?)null : BitConverter.ToInt16(replies[2].Reply, 0);
                            readInternalStateVariablesResult.LoadRatio = replies[3].Reply == null || replies[3].Reply.Length < 2 ? (ushort?)null : BitConverter.ToUInt16(replies[3].Reply, 0);
                            readInternalStateVariablesResult.PowerSupplyVoltage = replies[4].Reply == null || replies[4].Reply.Length < 4 ? (uint?)null : BitConverter.ToUInt32(replies[4].Reply, 0);

                            // Moving to the second step leaves IsCompleted false. The check at the
                            // end of this method then issues the next command batch for the same
                            // async result.
                            readInternalStateVariablesResult.Step = ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadOtherMonitorInfo;
                        }
                        else if (readInternalStateVariablesResult.Step == ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadOtherMonitorInfo)
                        {
                            // This must match the branch taken in
                            // ExecuteReadInternalStateVariables. For this series only one command
                            // was sent, so only replies[0] exists.
                            if (APEnvironment.DataManager.ActiveSeries == "MINAS-A5B")
                            {
                                readInternalStateVariablesResult.EncoderpulseSum = replies[0].Reply == null || replies[0].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[0].Reply, 0);
                            }
                            else
                            {
                                readInternalStateVariablesResult.CommandPosition = replies[0].Reply == null || replies[0].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[0].Reply, 0);
                                readInternalStateVariablesResult.EncoderpulseSum = replies[1].Reply == null || replies[1].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[1].Reply, 0);
                                readInternalStateVariablesResult.OneRotationData = replies[2].Reply == null || replies[2].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[2].Reply, 0);
                                readInternalStateVariablesResult.MultiRotationData = replies[3].Reply == null || replies[3].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[3].Reply, 0);
                            }

                            // This is the only place the MINAS_E path finishes the request. Every
                            // other step re-enters ExecuteReadInternalStateVariables.
                            readInternalStateVariablesResult.SetCompleted(false, null);
                        }
                    }
                    else
                    {

                        if (readInternalStateVariablesResult.Step == ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadInternalState)
                        {
                            // For these drives the values come directly from the replies, in the
                            // order the commands were added, with no speed conversion.
                            readInternalStateVariablesResult.PowerSupplyVoltage = replies[0].Reply == null || replies[0].Reply.Length < 4 ? (uint?)null : BitConverter.ToUInt32(replies[0].Reply, 0);
                            readInternalStateVariablesResult.CommandPositionDeviation = replies[1].Reply == null || replies[1].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[1].Reply, 0);
                            readInternalStateVariablesResult.ActualSpeed = replies[2].Reply == null || replies[2].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[2].Reply, 0);
                            readInternalStateVariablesResult.TorqueCommand = replies[3].Reply == null || replies[3].Reply.Length < 2 ? (short?)null : BitConverter.ToInt16(replies[3].Reply, 0);
                            readInternalStateVariablesResult.LoadRatio = replies[4].Reply == null || replies[4].Reply.Length < 2 ? (ushort?)null : BitConverter.ToUInt16(replies[4].Reply, 0);

                            readInternalStateVariablesResult.Step = ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadOtherMonitorInfo;
                        }
                        else if (readInternalStateVariablesResult.Step == ReadInternalStateVariablesAsyncResult.ReadMonitorInfoStep.ReadOtherMonitorInfo)
                        {
                            readInternalStateVariablesResult.CommandPosition = replies[0].Reply == null || replies[0].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[0].Reply, 0);
                            readInternalStateVariablesResult.EncoderpulseSum = replies[1].Reply == null || replies[1].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[1].Reply, 0);
                            readInternalStateVariablesResult.OneRotationData = replies[2].Reply == null || replies[2].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[2].Reply, 0);
                            readInternalStateVariablesResult.MultiRotationData = replies[3].Reply == null || replies[3].Reply.Length < 4 ? (int?)null : BitConverter.ToInt32(replies[3].Reply, 0);

                            readInternalStateVariablesResult.SetCompleted(false, null);
                        }
                    }

                    // This continues the step machine. It is reached both from the asynchronous
                    // callback and synchronously from Execute, so the recursion depth grows by one
                    // per step when commands complete synchronously.
                    if (!readInternalStateVariablesResult.IsCompleted)
                    {
                        ExecuteReadInternalStateVariables(readInternalStateVariablesResult);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including a missing reply index or a null speed input, ends the
                    // whole read. Values stored from an earlier step stay on the result, but End
                    // rethrows instead of returning them.
                    readInternalStateVariablesResult.SetCompleted(false, new WelvarexEditorException(ex.Message, ex));
                }
            }
        }

        /// <summary>
        /// Starts the round trip for the current step. It sends a drive-state read for
        /// ReadControlMode, a batch of parameter reads for ReadParameterValues, and the six signal
        /// reads for any other step.
        /// </summary>
        private void ExecuteReadLogicalAndPhysicalIO(ReadLogicalAndPhysicalIOAsyncResult readLogicalAndPhysicalIOResult)
        {
            try
            {
                // The variable is assigned on every path before the synchronous-completion check
                // below.
                IAsyncResult onlineCommHandlerResult;
                if (readLogicalAndPhysicalIOResult.Step == ReadLogicalAndPhysicalIOAsyncResult.ReadMonitorValuesStep.ReadControlMode)
                {
                    // The first step reads the drive state only to obtain the control mode. The
                    // parameter and signal steps follow in OnReadLogicalAndPhysicalIOCompleted.
                    onlineCommHandlerResult = APEnvironment.OnlineCommunicationHandler.BeginReadDriveStates(readLogicalAndPhysicalIOResult.OnlineDevice, readLogicalAndPhysicalIOResult.Axis, OnReadLogicalAndPhysicalIOCompleted, readLogicalAndPhysicalIOResult);
                }
                else
                {
                    // A new list is built for every round trip, so each batch carries only the
                    // commands of this step.
                    LList<IExecuteCommand> executeCommands = new LList<IExecuteCommand>();
                    if (readLogicalAndPhysicalIOResult.Axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.MINAS_E)
                    {
                        if (readLogicalAndPhysicalIOResult.Step == ReadLogicalAndPhysicalIOAsyncResult.ReadMonitorValuesStep.ReadParameterValues)
                        {
                            // At most MAX_EXECUTECOMMANDS parameters are sent per round trip,
                            // starting at Substep. The completion handler advances Substep by the
                            // same amount, so both loops must use the same bound.
                            for (int i = 0; i < DataManager.MAX_EXECUTECOMMANDS && readLogicalAndPhysicalIOResult.Substep + i < readLogicalAndPhysicalIOResult.Parameters.Count; i++)
                            {
                                Tuple<byte, byte> parameter = readLogicalAndPhysicalIOResult.Parameters[readLogicalAndPhysicalIOResult.Substep + i];

                                // The second parameter byte is split into decimal digits, one per
                                // nibble. Worked example: Item1 = 5, Item2 = 23 gives 0x3000 |
                                // 0x0500 | (2 << 4) | 3 = 0x3523. This only stays unambiguous for
                                // Item2 values 0 to 99, and for Item1 values up to 15, because
                                // higher values overlap the 0x3000 prefix bits.
                                ushort parameterAddress = (ushort)(0x3000 | (parameter.Item1 << 8) | ((parameter.Item2 / 10) << 4) | (parameter.Item2 % 10));
                                executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, parameterAddress, 0, new byte[4]));
                            }
                        }
                        else
                        {
                            // The signal handler reads replies 0 to 5 by position in this order:
                            // logical input and output, ext input and output, physical input and
                            // output.
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4f21, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4f22, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4f23, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4f24, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4f25, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, 0x4f26, 0, new byte[4]));
                        }
                    }
                    else
                    {
                        if (readLogicalAndPhysicalIOResult.Step == ReadLogicalAndPhysicalIOAsyncResult.ReadMonitorValuesStep.ReadParameterValues)
                        {
                            // Same batch bound as the MINAS_E branch. With a batch size of 10,
                            // Substep 20 and 25 parameters, only the parameters at indices 20 to
                            // 24 are sent.
                            for (int i = 0; i < DataManager.MAX_EXECUTECOMMANDS && readLogicalAndPhysicalIOResult.Substep + i < readLogicalAndPhysicalIOResult.Parameters.Count; i++)
                            {
                                Tuple<byte, byte> parameter = readLogicalAndPhysicalIOResult.Parameters[readLogicalAndPhysicalIOResult.Substep + i];
                                // Worked example: Item1 = 5, Item2 = 23 gives (5 << 8) | 23 =
                                // 0x0517. The address goes into the subindex argument of group 6,
                                // not into the index.
                                ushort parameterAddress = (ushort)((parameter.Item1 << 8) | parameter.Item2);

                                executeCommands.Add(new ExecuteCommand(6, 0x10, parameterAddress, new byte[4]));
                            }
                        }
                        else
                        {
                            // This has the same six-reply order as the MINAS_E branch, because the
                            // signal handler does not distinguish drive types.
                            executeCommands.Add(new ExecuteCommand(10, 0x0021, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(10, 0x0022, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(10, 0x0023, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(10, 0x0024, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(10, 0x0025, 0, new byte[4]));
                            executeCommands.Add(new ExecuteCommand(10, 0x0026, 0, new byte[4]));
                        }
                    }

                    // The same completion method handles parameter replies and signal replies and
                    // tells them apart by Step. Step must therefore not change between this call
                    // and the callback.
                    onlineCommHandlerResult = APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(readLogicalAndPhysicalIOResult.OnlineDevice, readLogicalAndPhysicalIOResult.Axis, executeCommands.ToArray(), OnReadLogicalAndPhysicalIOCompleted, readLogicalAndPhysicalIOResult);
                }
                // This covers both the drive-state read and the command execution started above.
                if (onlineCommHandlerResult.CompletedSynchronously)
                {
                    OnReadLogicalAndPhysicalIOCompleted(onlineCommHandlerResult);
                }
            }
            catch (Exception ex)
            {
                readLogicalAndPhysicalIOResult.SetCompleted(false, new WelvarexEditorException(ex.Message, ex));
            }
        }

        /// <summary>
        /// Handles the reply of whichever step ran. It either stores the control mode and chooses
        /// the next step, or appends parameter values and moves Substep on, or decodes the six
        /// signals and completes the result.
        /// </summary>
        private void OnReadLogicalAndPhysicalIOCompleted(IAsyncResult onlineCommHandlerResult)
        {
            ReadLogicalAndPhysicalIOAsyncResult readLogicalAndPhysicalIOResult = onlineCommHandlerResult.AsyncState as ReadLogicalAndPhysicalIOAsyncResult;
            if (readLogicalAndPhysicalIOResult != null)
            {
                // Cancellation is only observed between steps. A request already sent still
                // finishes on the drive, but its reply is discarded here.
                if (readLogicalAndPhysicalIOResult.Cancelled)
                {
                    readLogicalAndPhysicalIOResult.SetCompleted(false, new OperationCanceledException());
                    return;
                }

                try
                {
                    if (readLogicalAndPhysicalIOResult.Step == ReadLogicalAndPhysicalIOAsyncResult.ReadMonitorValuesStep.ReadControlMode)
                    {
                        // EndReadDriveStates is called only for this step, and the other steps
                        // call EndExecuteCommands. This matches the Begin call that
                        // ExecuteReadLogicalAndPhysicalIO made for each step.
                        readLogicalAndPhysicalIOResult.ControlMode = APEnvironment.OnlineCommunicationHandler.EndReadDriveStates(onlineCommHandlerResult).ControlMode;

                        // With no parameters requested, the parameter step is skipped entirely.
                        // Otherwise ExecuteReadLogicalAndPhysicalIO would send an empty command
                        // array.
                        if (readLogicalAndPhysicalIOResult.Parameters.Count > 0)
                        {
                            readLogicalAndPhysicalIOResult.Step = ReadLogicalAndPhysicalIOAsyncResult.ReadMonitorValuesStep.ReadParameterValues;
                        }
                        else
                        {
                            readLogicalAndPhysicalIOResult.Step = ReadLogicalAndPhysicalIOAsyncResult.ReadMonitorValuesStep.ReadSignals;
                        }
                    }
                    else
                    {
                        IList<IExecuteCommandReply> replies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(onlineCommHandlerResult);

                        if (readLogicalAndPhysicalIOResult.Step == ReadLogicalAndPhysicalIOAsyncResult.ReadMonitorValuesStep.ReadParameterValues)
                        {
                            // The i < replies.Count guard keeps a short reply list from throwing.
                            // Parameters without a reply in this batch are then skipped, not
                            // retried, because Substep still advances by the full batch size.
                            for (int i = 0; i < DataManager.MAX_EXECUTECOMMANDS && i < replies.Count && readLogicalAndPhysicalIOResult.Substep + i < readLogicalAndPhysicalIOResult.Parameters.Count; i++)
                            {
                                Tuple<byte, byte> parameter = readLogicalAndPhysicalIOResult.Parameters[readLogicalAndPhysicalIOResult.Substep + i];
                                // The length is cast to byte, so a reply longer than 255 bytes
                                // would wrap. A null reply is stored with length 0.
                                readLogicalAndPhysicalIOResult.ParameterValues.Add(new DriveParameterOnlineValue(parameter.Item1, parameter.Item2, replies[i].Reply != null ? (byte)replies[i].Reply.Length : (byte)0, replies[i].Reply));
                            }

                            // Worked example: with 25 parameters and a batch size of 10, Substep
                            // goes 0, 10, 20, 30. The fourth check (30 >= 25) switches to reading
                            // signals.
                            readLogicalAndPhysicalIOResult.Substep += DataManager.MAX_EXECUTECOMMANDS;
                            if (readLogicalAndPhysicalIOResult.Substep >= readLogicalAndPhysicalIOResult.Parameters.Count)
                            {
                                readLogicalAndPhysicalIOResult.Step = ReadLogicalAndPhysicalIOAsyncResult.ReadMonitorValuesStep.ReadSignals;
                            }
                        }
                        else
                        {
                            // Each signal is null when its reply is absent or shorter than 4
                            // bytes, so a partial reply list still completes the request.
                            readLogicalAndPhysicalIOResult.LogicalInputSignal = replies.Count > 0 && replies[0].Reply != null && replies[0].Reply.Length >= 4 ? BitConverter.ToUInt32(replies[0].Reply, 0) : (UInt32?)null;
                            readLogicalAndPhysicalIOResult.LogicalOutputSignal = replies.Count > 1 && replies[1].Reply != null && replies[1].Reply.Length >= 4 ? BitConverter.ToUInt32(replies[1].Reply, 0) : (UInt32?)null;
                            readLogicalAndPhysicalIOResult.ExtInputSignal = replies.Count > 2 && replies[2].Reply != null && replies[2].Reply.Length >= 4 ? BitConverter.ToUInt32(replies[2].Reply, 0) : (UInt32?)null;
                            readLogicalAndPhysicalIOResult.ExtOutputSignal = replies.Count > 3 && replies[3].Reply != null && replies[3].Reply.Length >= 4 ? BitConverter.ToUInt32(replies[3].Reply, 0) : (UInt32?)null;
                            readLogicalAndPhysicalIOResult.PhysicalInputSignal = replies.Count > 4 && replies[4].Reply != null && replies[4].Reply.Length >= 4 ? BitConverter.ToUInt32(replies[4].Reply, 0) : (UInt32?)null;
                            readLogicalAndPhysicalIOResult.PhysicalOutputSignal = replies.Count > 5 && replies[5].Reply != null && replies[5].Reply.Length >= 4 ? BitConverter.ToUInt32(replies[5].Reply, 0) : (UInt32?)null;

                            // The read only completes here or on failure or cancellation. The
                            // control-mode and parameter branches always leave the result open for
                            // another round trip.
                            readLogicalAndPhysicalIOResult.SetCompleted(false, null);
                        }
                    }

                    // If the step was not finished above, the next round trip is started from
                    // inside this callback.
                    if (!readLogicalAndPhysicalIOResult.IsCompleted)
                    {
                        ExecuteReadLogicalAndPhysicalIO(readLogicalAndPhysicalIOResult);
                    }
                }
                catch (Exception ex)
                {
                    // A failed parameter batch loses the values of that batch but keeps earlier
                    // ones in ParameterValues. End rethrows anyway, so those values are not
                    // returned to the caller.
                    readLogicalAndPhysicalIOResult.SetCompleted(false, new WelvarexEditorException(ex.Message, ex));
                }
            }
        }

        /// <summary>
        /// Completion for the single-call clear. It ends the handler's operation and records on the
        /// result either success or the wrapped failure.
        /// </summary>
        private void OnClearAMPMultiTurnDataCompleted(IAsyncResult onlineCommHandlerResult)
        {
            AxisSpecificAsyncResult clearAMPMultiTurnDataResult = onlineCommHandlerResult.AsyncState as AxisSpecificAsyncResult;
            if (clearAMPMultiTurnDataResult != null)
            {
                try
                {
                    // The handler's End call rethrows any communication failure, which is then
                    // stored on the result for EndClearAMPMultiTurnData.
                    APEnvironment.OnlineCommunicationHandler.EndClearAMPMultiTurnData(onlineCommHandlerResult);
                    clearAMPMultiTurnDataResult.SetCompleted(false, null);
                }
                catch (Exception ex)
                {
                    clearAMPMultiTurnDataResult.SetCompleted(false, new WelvarexEditorException(ex.Message, ex));
                }
            }
        }
    }
}
