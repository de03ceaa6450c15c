/*
 * Loads alarm message tables from a spreadsheet chosen by series and culture into a locked cache,
 * and reads or clears alarms on EtherCAT and RTEX drives through the online communication handler.
 * Drive operations follow the Begin/End pattern. Begin builds a result object that holds the step
 * state, and an Execute method sends one command batch. Its completion callback stores the
 * replies, moves to the next step and calls Execute again until SetCompleted is called. End
 * methods wait on the result, rethrow a stored exception and dispose it. The nested result classes
 * turn raw reply bytes into Alarm objects when their properties are read.
 */
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Utilities;
using Welvarex.OnlineCommunicationHandler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;

namespace NorvoRa
{
    #region AlarmDataManager

    /// <summary>
    /// Instance state is only the alarm text cache and its lock. Each drive operation keeps its
    /// progress in its own result object, which travels through the handler as the async state. The
    /// Execute methods and completion callbacks therefore share no fields of this class, and two
    /// operations on different axes do not touch each other's data here.
    /// </summary>
    internal class AlarmDataManager
    {
        /// <summary>
        /// Every read and every write of _allAlarmData takes this lock. The loader holds it for the
        /// entire file parse, so a GetAlarmData call made during a load waits until that load has
        /// finished and then sees the new entry instead of the old one.
        /// </summary>
        private readonly object lockAlarmData = new object();
        /// <summary>
        /// Maps the key "series culture" to the outcome of the last load of that pair. The pair
        /// holds the parsed AlarmData, which is null when the whole file failed, and the messages
        /// gathered while reading. A failed load is stored as well, so GetAlarmData returns null
        /// for that pair until a later load succeeds.
        /// </summary>
        private LDictionary<string, Tuple<AlarmData, LList<string>>> _allAlarmData = new LDictionary<string, Tuple<AlarmData, LList<string>>>();

        /// <summary>
        /// Used whenever DataManager.EXCEL_FILE_TYPE is anything other than "xlsx".
        /// Helper.GetExcelFilePath combines series, culture and this name into the full path, whose
        /// existence is checked before any reading starts.
        /// </summary>
        private static readonly string FILENAME_ALARMMESSAGEXLS = "AlarmMessage.xls";
        /// <summary>
        /// Used only when DataManager.EXCEL_FILE_TYPE equals "xlsx". The path is built the same way
        /// as for the legacy file, so both formats sit in the same per-series, per-culture
        /// location.
        /// </summary>
        private static readonly string FILENAME_ALARMMESSAGEXLSX = "AlarmMessage.xlsx";
        /// <summary>
        /// Worksheet names must match exactly. The xlsx reader compares them with == against each
        /// sheet's name, and the legacy reader puts them into a SELECT as "[name$]". A renamed
        /// sheet therefore fails the whole load, not just that sheet.
        /// </summary>
        private static readonly string WORKSHEETNAME_ALARMMESSAGE_WARNINGEXPL = "WARNING EXPLANATION";
        private static readonly string WORKSHEETNAME_ALARMMESSAGE_ERROREXPLSUB = "ERROR EXPLANATION SUB";
        private static readonly string WORKSHEETNAME_ALARMMESSAGE_ERRORADDINFO = "ERROR ADDITIONAL INFORMATION";

        /// <summary>
        /// Diagnosis history object. Subindex 1 gives the maximum number of messages, 2 the newest
        /// slot, and 3 the reset. Messages start at subindex 6.
        /// </summary>
        private const ushort ECAT__DIAGNOSIS_HISTORY_INDEX = (ushort)EcatObjectIds.DiagnosisHistory;
        private const ushort ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MAXIMUM_MESSAGES = 1;
        private const ushort ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_NEWEST_MESSAGE = 2;
        private const ushort ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_RESET = 3;
        private const byte ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN = 6;
        /// <summary>
        /// Subindex 0 of this object returns, in the first reply byte, the highest accessory
        /// subindex. Both the current read and the history read fetch that value first, and then
        /// read the accessory values from subindex 3 up to it inclusive.
        /// </summary>
        private const ushort ECAT__AMPLIFIERALARM_DETAILINFO_INDEX = (ushort)EcatObjectIds.AlarmAccessoryInformation;
        private const ushort ECAT__AMPLIFIERALARM_DETAILINFO_SUBINDEX_00 = 0;
        /// <summary>
        /// Writing 1 to 3 here selects which alarm the detail object at 19872 shows. Detail
        /// subindices start at 3.
        /// </summary>
        private const ushort ECAT__ALARM_INDEX = (ushort)EcatObjectIds.SelectAlarmAccessoryInformation;
        /// <summary>
        /// The history number goes to subindex 0 as a one-byte payload. The three values below
        /// choose which alarm the detail object shows for the reads that follow.
        /// </summary>
        private const ushort ECAT__ALARM_HISTORYNUMBER_SUBINDEX = 0;
        private const byte ECAT__ALARM_HISTORYNUMBER_CURRENT = 1;
        private const byte ECAT__ALARM_HISTORYNUMBER_PREV1 = 2;
        private const byte ECAT__ALARM_HISTORYNUMBER_PREV2 = 3;
        private const byte ECAT__ALARM_HISTORYENTRY_SUBINDEX_FIRST = 3;

        private const ushort RTEX__CONTROLCODE_RESET_ALARMHISTORY__ADDRESS = 17;
        private const ushort RTEX__CONTROLCODE_RESET_ALARMHISTORY__SUBINDEX = 0;
        /// <summary>
        /// RTEX history codes are read from address 0, subindices 1 to 14. Accessory data is at 160
        /// to 163, subindices 2 to 35.
        /// </summary>
        private const ushort RTEX__ALMMGR_ALMHIS_ADDRESS = 0;
        private const ushort RTEX__ALMMGR_ALMHIS_ADDRESS_START = 1;
        private const ushort RTEX__ALMMGR_ALMHIS_ADDRESS_STOP = 14;
        /// <summary>
        /// The current read takes its accessory values from 160. The history read uses 161 for the
        /// alarm in list position 0, 162 for position 1 and 163 for position 2, each over the same
        /// subindex range 2 to 35.
        /// </summary>
        private const ushort RTEX__ALARM_ALARMACCESSORYINFORMATION_CURRENT_ADDRESS = 160;
        private const ushort RTEX__ALARM_ALARMACCESSORYINFORMATION_LATEST_ADDRESS = 161;
        private const ushort RTEX__ALARM_ALARMACCESSORYINFORMATION_PREVIOUS1_ADDRESS_START = 162;
        private const ushort RTEX__ALARM_ALARMACCESSORYINFORMATION_PREVIOUS2_ADDRESS_START = 163;
        private const ushort RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_START = 2;
        private const ushort RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_STOP = 35;

        /// <summary>
        /// This always reloads from disk and replaces any cached entry for "series culture". It
        /// returns the parsed data, or null when the whole file failed. Per-row problems come back
        /// in errors.
        /// </summary>
        internal AlarmData ReadAlarmDataFromFile(string series, string currentCulture, out LList<string> errors)
        {
            // A blank series returns null data and null errors. The culture may be blank here,
            // although GetAlarmData rejects a blank culture.
            if (!string.IsNullOrWhiteSpace(series))
            {
                // Parsing happens while the lock is held, so loads of different pairs also run one
                // after the other, and no lookup can meet a half-written entry.
                lock (lockAlarmData)
                {
                    // The cache key joins series and culture with one space. GetAlarmData must
                    // build the same key.
                    string key = string.Format("{0} {1}", series, currentCulture);
                    // Each reader creates its own error list before anything can fail, so this
                    // receives a non-null list even when the file is missing or the provider
                    // cannot open it.
                    LList<string> alarmDataErrors;
                    // The file format follows a global setting. Only the value "xlsx" selects the
                    // package reader, and anything else uses OLE DB.
                    if (DataManager.EXCEL_FILE_TYPE == "xlsx")
                        _allAlarmData[key] = new Tuple<AlarmData, LList<string>>(ReadAlarmDataXlsx(series, currentCulture, out alarmDataErrors), alarmDataErrors);
                    else
                        _allAlarmData[key] = new Tuple<AlarmData, LList<string>>(ReadAlarmDataXls(series, currentCulture, out alarmDataErrors), alarmDataErrors);
                    // Both values come from the tuple just stored, so the caller gets exactly what
                    // later lookups will see for this key.
                    errors = _allAlarmData[key].Item2;
                    return _allAlarmData[key].Item1;
                }
            }
            else
            {
                // Nothing is cached for a blank series. The caller must handle a null errors list
                // here as well as null data.
                errors = null;
                return null;
            }
        }

        /// <summary>
        /// Starts the first step at once and returns the result that EndReadCurrentErrorAndWarning
        /// and CancelReadCurrentErrorAndWarning expect. Because the handler can finish a step
        /// inline, the whole read may already be complete when this returns. Any drive type other
        /// than EtherCAT or RTEX throws before a request is sent.
        /// </summary>
        internal IAsyncResult BeginReadCurrentErrorAndWarning(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, object state)
        {
            if (axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.EtherCAT)
            {
                // A new result starts at ReadEmergencyMessage with an empty accessory list, so
                // every call reads the drive afresh and nothing is carried over from an earlier
                // read.
                ReadCurrentErrorAndWarningEcatAsyncResult result = new ReadCurrentErrorAndWarningEcatAsyncResult(onlineDevice, axis, callback, state);
                // Only the first request is sent here.
                // OnReadCurrentErrorAndWarningEcatStepCompleted drives each later step and ends
                // the chain with SetCompleted.
                ExecuteReadCurrentErrorAndWarningEcat(result);
                return result;
            }
            else if (axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.RTEX)
            {
                // The RTEX result starts at ReadErrorAndWarningCode with Index 0. Index is set to
                // the first accessory subindex only after a non-zero error code has been read.
                ReadCurrentErrorAndWarningRtexAsyncResult result = new ReadCurrentErrorAndWarningRtexAsyncResult(onlineDevice, axis, callback, state);
                ExecuteReadCurrentErrorAndWarningRtex(result);
                return result;
            }
            else
                throw new WelvarexEditorException(string.Format(Properties.Resources.AlarmView_ErrorReadCurrentErrorAndWarning, Properties.Resources.UnsupportedDriveType));
        }

        /// <summary>
        /// Cancel only sets a flag. The step in flight finishes and the next callback completes
        /// with OperationCanceledException.
        /// </summary>
        internal void CancelReadCurrentErrorAndWarning(IAsyncResult result)
        {
            // An object that is not an AbstractAsyncResult is ignored without an error.
            if (result is AbstractAsyncResult asyncResult)
            {
                asyncResult.Cancel();
            }
        }

        /// <summary>
        /// This is a lookup only. It returns null until ReadAlarmDataFromFile has stored data for
        /// this pair.
        /// </summary>
        internal AlarmData GetAlarmData(string series, string currentCulture)
        {
            // Both parts must be non-blank. Otherwise null is returned without taking the lock.
            if (!string.IsNullOrWhiteSpace(series) && !string.IsNullOrWhiteSpace(currentCulture))
            {
                // Built exactly like the key in ReadAlarmDataFromFile. A change to one format must
                // be made in the other as well, or lookups will not find loaded data.
                string key = string.Format("{0} {1}", series, currentCulture);
                lock (lockAlarmData)
                {
                    // Returns null both for a pair never loaded and for a pair whose last load
                    // failed. The stored error list is not exposed by this lookup.
                    return _allAlarmData.ContainsKey(key) ? _allAlarmData[key].Item1 : null;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Shared by the clear operations. It waits, then rethrows a stored failure and disposes.
        /// </summary>
        internal void EndClearAlarmHistory(IAsyncResult result)
        {
            // A result of any other type returns at once, without waiting or throwing.
            if (result is AxisSpecificAsyncResult asyncResult)
            {
                // The clear is ended right after it began: wait for it before looking at its failure.
                asyncResult.Validate();
                // Blocks the calling thread until the completion callback has called SetCompleted
                // on this result.
                asyncResult.AsyncWaitHandle.WaitOne();
                // The callback has already wrapped the handler failure in WelvarexEditorException,
                // so callers see that type, with the handler's exception as inner exception.
                if (asyncResult.Exception != null)
                    throw asyncResult.Exception;
                // Dispose runs only on the success path, after the wait has ended.
                asyncResult.Dispose();
            }
        }

        /// <summary>
        /// The clear is sent as one raw command per drive type. EtherCAT writes a single zero byte
        /// to the diagnosis reset subindex, and RTEX sends command 5 with four zero bytes to
        /// address 17.
        /// </summary>
        internal IAsyncResult BeginClearAlarmHistory(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, object state)
        {
            // Both supported drive types share one result type and one completion callback. Only
            // the command placed in the batch differs.
            if ((axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.EtherCAT) ||
                (axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.RTEX))
            {
                // No step state is needed, so the plain axis result is enough. The single round
                // trip either completes it cleanly or stores the handler failure for End.
                AxisSpecificAsyncResult result = new AxisSpecificAsyncResult(onlineDevice, axis, callback, state);
                // A one-element array, because the reset is sent as a single command batch for
                // either drive type.
                ExecuteCommand[] executeCommands = new ExecuteCommand[1];
                if (axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.EtherCAT)
                    executeCommands[0] = new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO, ECAT__DIAGNOSIS_HISTORY_INDEX, ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_RESET, new byte[1]);
                else
                    executeCommands[0] = new ExecuteCommand(5, RTEX__CONTROLCODE_RESET_ALARMHISTORY__ADDRESS, RTEX__CONTROLCODE_RESET_ALARMHISTORY__SUBINDEX, new byte[4]);

                // The result is passed as the async state so that OnClearAlarmHistoryCompleted can
                // find it through AsyncState and complete it.
                IAsyncResult asyncResult = APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(result.OnlineDevice, result.Axis, executeCommands, new AsyncCallback(OnClearAlarmHistoryCompleted), result);
                // If the handler completed inline it will not raise the callback, so the
                // completion is invoked directly.
                if ((asyncResult.CompletedSynchronously))
                    OnClearAlarmHistoryCompleted(asyncResult);

                // The handler's own IAsyncResult stays internal. Callers wait on and end this
                // result instead.
                return result;
            }
            else
                throw new WelvarexEditorException(string.Format(Properties.Resources.AlarmView_ErrorClearAlarmHistory, Properties.Resources.UnsupportedDriveType));
        }

        /// <summary>
        /// The result must come from BeginReadAlarmHistory. Any other object returns null.
        /// </summary>
        internal LList<Alarm> EndReadAlarmHistory(IAsyncResult result)
        {
            // Anything that is not an AbstractAsyncResult returns null without waiting.
            if (result is AbstractAsyncResult asyncResult)
            {
                // End may come before the read has completed: wait for it before looking at its failure.
                asyncResult.Validate();
                // Waits until the final step callback has called SetCompleted, which also happens
                // when the read was cancelled.
                asyncResult.AsyncWaitHandle.WaitOne();
                if (asyncResult.Exception != null)
                    throw asyncResult.Exception;
                // Alarms is read after Dispose. Both result types compute it on each access from
                // fields they hold, not from the handler.
                asyncResult.Dispose();

                // Any result that is not the EtherCAT type is cast to the RTEX type.
                if (asyncResult is ReadAlarmHistoryEcatAsyncResult)
                    return ((ReadAlarmHistoryEcatAsyncResult)asyncResult).Alarms;
                else
                    return ((ReadAlarmHistoryRtexAsyncResult)asyncResult).Alarms;
            }
            else
                return null;
        }

        /// <summary>
        /// The flag is seen by the next step callback, which then stores an
        /// OperationCanceledException. EndReadAlarmHistory rethrows that exception to the caller.
        /// </summary>
        internal void CancelReadAlarmHistory(IAsyncResult result)
        {
            if (result is AbstractAsyncResult asyncResult)
                asyncResult.Cancel();
        }

        /// <summary>
        /// Ends a BeginClearCurrentErrorAndWarning operation in the same way as
        /// EndClearAlarmHistory. Any other result type returns at once. Otherwise it waits,
        /// rethrows a stored failure and disposes.
        /// </summary>
        internal void EndClearCurrentErrorAndWarning(IAsyncResult result)
        {
            if (result is AxisSpecificAsyncResult asyncResult)
            {
                // The clear is ended right after it began: wait for it before looking at its failure.
                asyncResult.Validate();
                asyncResult.AsyncWaitHandle.WaitOne();
                if (asyncResult.Exception != null)
                    throw asyncResult.Exception;
                asyncResult.Dispose();
            }
        }

        /// <summary>
        /// EtherCAT starts with the diagnosis history header, and RTEX starts with the alarm codes
        /// from subindex 1. As with the current read, the returned result may already be complete,
        /// and other drive types throw before any request is sent.
        /// </summary>
        internal IAsyncResult BeginReadAlarmHistory(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, object state)
        {
            if (axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.EtherCAT)
            {
                ReadAlarmHistoryEcatAsyncResult result = new ReadAlarmHistoryEcatAsyncResult(onlineDevice, axis, callback, state);
                // Only the first batch is sent here. OnReadAlarmHistoryEcatStepCompleted sends
                // every following batch until the step chain completes.
                ExecuteReadAlarmHistoryEcat(result);
                return result;
            }
            else if (axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.RTEX)
            {
                ReadAlarmHistoryRtexAsyncResult result = new ReadAlarmHistoryRtexAsyncResult(onlineDevice, axis, callback, state);
                // OnReadAlarmHistoryRtexStepCompleted sends each batch after this first one.
                ExecuteReadAlarmHistoryRtex(result);
                return result;
            }
            else
                throw new WelvarexEditorException(string.Format(Properties.Resources.AlarmView_ErrorReadAlarmHistory, Properties.Resources.UnsupportedDriveType));
        }

        /// <summary>
        /// Clearing is delegated to the handler's own call for both drive types.
        /// </summary>
        internal IAsyncResult BeginClearCurrentErrorAndWarning(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, object state)
        {
            // The drive type is checked only to reject unsupported drives. The same handler call
            // is made for both EtherCAT and RTEX.
            if ((axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.EtherCAT) ||
                (axis.DriveType == Welvarex.OnlineCommunicationHandler.DriveType.RTEX))
            {
                // The handler result carries this object as its async state.
                // OnClearCurrentErrorAndWarningCompleted completes it, with or without a stored
                // failure.
                AxisSpecificAsyncResult result = new AxisSpecificAsyncResult(onlineDevice, axis, callback, state);
                IAsyncResult asyncResult = APEnvironment.OnlineCommunicationHandler.BeginClearCurrentErrorAndWarning(onlineDevice, result.Axis, new AsyncCallback(OnClearCurrentErrorAndWarningCompleted), result);
                // A synchronous completion will not call back, so it is completed here.
                if ((asyncResult.CompletedSynchronously))
                    OnClearCurrentErrorAndWarningCompleted(asyncResult);

                return result;
            }
            else
                throw new WelvarexEditorException(string.Format(Properties.Resources.AlarmView_ErrorClearCurrentErrorAndWarning, Properties.Resources.UnsupportedDriveType));
        }

        /// <summary>
        /// This returns the error and warning as a pair. EtherCAT provides only the error, so its
        /// warning is a Normal alarm with zero numbers.
        /// </summary>
        internal Tuple<Alarm, Alarm> EndReadCurrentErrorAndWarning(IAsyncResult result)
        {
            // Any other object returns null without waiting. After Dispose, the Alarm and Warning
            // values are built from fields stored on the result during the read.
            if (result is AbstractAsyncResult asyncResult)
            {
                // The read is waited for first. A stored exception is then rethrown before
                // Dispose, so the result is left undisposed in that case.
                asyncResult.Validate();
                asyncResult.AsyncWaitHandle.WaitOne();
                if (asyncResult.Exception != null)
                    throw asyncResult.Exception;
                asyncResult.Dispose();

                // Any AbstractAsyncResult that is not the EtherCAT type is cast to the RTEX type.
                if (asyncResult is ReadCurrentErrorAndWarningEcatAsyncResult)
                    return new Tuple<Alarm, Alarm>(((ReadCurrentErrorAndWarningEcatAsyncResult)asyncResult).Alarm, new Alarm(AlarmType.Normal, 0, 0, null));
                else
                    return new Tuple<Alarm, Alarm>(((ReadCurrentErrorAndWarningRtexAsyncResult)asyncResult).Alarm, ((ReadCurrentErrorAndWarningRtexAsyncResult)asyncResult).Warning);
            }
            else
                return null;
        }

        /// <summary>
        /// A missing file or worksheet aborts the whole load and returns null, with one message in
        /// errors. Bad rows are skipped and reported individually.
        /// </summary>
        private static AlarmData ReadAlarmDataXlsx(string series, string currentCulture, out LList<string> errors)
        {
            // The list is created before the try, so the catch below can always add the load
            // error, even when building the path throws.
            errors = new LList<string>();
            try
            {
                // The path depends on both series and culture, so each culture has its own copy of
                // the message file.
                string excelFilePath = Helper.GetExcelFilePath(series, currentCulture, FILENAME_ALARMMESSAGEXLSX);
                // A missing file is turned into an exception, so the catch reports it as the
                // single load error and null is returned.
                if (!File.Exists(excelFilePath))
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelFileMissing, excelFilePath));

                // The whole workbook is read into memory before any sheet is looked up, so a
                // corrupt file fails here and is reported as one load error.
                XlsxWorkbook xlsxWorkbook = new XlsxWorkbook();
                xlsxWorkbook.ReadFromFile(excelFilePath);

                // Find returns null when no sheet has exactly this name. The == comparison is
                // ordinal and case-sensitive.
                XlsxWorksheet alarmMessageWarningExplWorksheet = xlsxWorkbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_ALARMMESSAGE_WARNINGEXPL);
                if (alarmMessageWarningExplWorksheet == null)
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_ALARMMESSAGEXLSX, WORKSHEETNAME_ALARMMESSAGE_WARNINGEXPL));

                XlsxWorksheet alarmMessageErrorExplSubWorksheet = xlsxWorkbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_ALARMMESSAGE_ERROREXPLSUB);
                if (alarmMessageErrorExplSubWorksheet == null)
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_ALARMMESSAGEXLSX, WORKSHEETNAME_ALARMMESSAGE_ERROREXPLSUB));

                XlsxWorksheet alarmMessageErrorAddInfoWorksheet = xlsxWorkbook.Worksheets.Find(x => x.Name == WORKSHEETNAME_ALARMMESSAGE_ERRORADDINFO);
                if (alarmMessageErrorAddInfoWorksheet == null)
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_ALARMMESSAGEXLSX, WORKSHEETNAME_ALARMMESSAGE_ERRORADDINFO));

                // All three sheets are checked before any of them is parsed, so a missing sheet
                // yields no partial data. The readers then run in turn and add their row errors to
                // the same list the caller receives.
                LList<WarningExplanation> warningExplanations = ReadAlarmMessageXlsxWarningExplanationWorksheet(alarmMessageWarningExplWorksheet, ref errors);
                LList<ErrorExplanation> errorExplanations = ReadAlarmMessageXlsxErrorExplanationSubWorksheet(alarmMessageErrorExplSubWorksheet, ref errors);
                LList<ErrorAdditionalInformation> errorAdditionalInformation = ReadAlarmMessageXlsxAdditionalErrorInformationWorksheet(alarmMessageErrorAddInfoWorksheet, ref errors);

                // Returned even when some rows failed. Those rows are absent from the lists and
                // described in errors.
                return new AlarmData(warningExplanations, errorExplanations, errorAdditionalInformation);
            }
            catch (Exception exception)
            {
                // Only exception.Message is embedded in the resource text. The exception object
                // and its stack trace are not kept.
                errors.Add(string.Format(Properties.Resources.ErrorExcelReadAlarmData, exception.Message));
            }
            return null;
        }

        /// <summary>
        /// Row 0 is the header. A row with a value in column A starts an entry. Following rows with
        /// an empty A are continuation lines appended to columns C and D.
        /// </summary>
        private static LList<WarningExplanation> ReadAlarmMessageXlsxWarningExplanationWorksheet(XlsxWorksheet warningExplWorksheet, ref LList<string> errors)
        {
            // The outer loop walks the rows by list position i. The inner loop may advance i past
            // the continuation rows it absorbs, so i does not step through every row one at a
            // time.
            LList<WarningExplanation> warningExplanations = new LList<WarningExplanation>();
            int i = 1;
            // A sheet with only the header row, or none at all, yields an empty list and no
            // errors.
            while (i < warningExplWorksheet.Rows.Count)
            {
                try
                {
                    // Missing cells stay empty strings, so an absent column B, C or D gives an
                    // empty name, cause or treatment rather than an error.
                    string warningCodeString = string.Empty;
                    // Cell keys combine the column letter with the sheet's own row number, so a
                    // missing cell key reads as empty.
                    if (warningExplWorksheet.Rows[i].Cells.ContainsKey("A" + warningExplWorksheet.Rows[i].Index.ToString()))
                        warningCodeString = warningExplWorksheet.Rows[i].Cells["A" + warningExplWorksheet.Rows[i].Index.ToString()];
                    string warningName = string.Empty;
                    if (warningExplWorksheet.Rows[i].Cells.ContainsKey("B" + warningExplWorksheet.Rows[i].Index.ToString()))
                        warningName = warningExplWorksheet.Rows[i].Cells["B" + warningExplWorksheet.Rows[i].Index.ToString()];
                    string warningCause = string.Empty;
                    if (warningExplWorksheet.Rows[i].Cells.ContainsKey("C" + warningExplWorksheet.Rows[i].Index.ToString()))
                        warningCause = warningExplWorksheet.Rows[i].Cells["C" + warningExplWorksheet.Rows[i].Index.ToString()];
                    string warningTreatment = string.Empty;
                    if (warningExplWorksheet.Rows[i].Cells.ContainsKey("D" + warningExplWorksheet.Rows[i].Index.ToString()))
                        warningTreatment = warningExplWorksheet.Rows[i].Cells["D" + warningExplWorksheet.Rows[i].Index.ToString()];

                    // An empty or non-hex column A makes TryParse fail, and the row is reported
                    // through the catch below. The throw happens before the continuation loop, so
                    // the rows after a bad code are not absorbed. The outer loop visits each of
                    // them in turn, and their empty A fails too, which adds one error per row.
                    byte warningCode;
                    // Warning codes are hexadecimal, so "A1" parses to 161. Anything above FF
                    // fails the row.
                    if (!byte.TryParse(warningCodeString, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out warningCode))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", warningCodeString));

                    // The three Complete strings start from this row's cells and collect the
                    // continuation lines. Later rows extend only the cause and the treatment, and
                    // the name stays as this row gives it.
                    string warningNameComplete = warningName;
                    string warningCauseComplete = warningCause;
                    string warningTreatmentComplete = warningTreatment;
                    // The inner loop looks one row ahead and advances i for each continuation it
                    // absorbs. The outer ++i then steps past the last absorbed row. Example: codes
                    // in rows 1 and 4, with empty A in rows 2 and 3, leave i at 3 after the inner
                    // loop, so the next entry starts at row 4.
                    while ((i + 1) < warningExplWorksheet.Rows.Count)
                    {
                        string warningCodeStringSub = string.Empty;
                        if (warningExplWorksheet.Rows[i + 1].Cells.ContainsKey("A" + warningExplWorksheet.Rows[i + 1].Index.ToString()))
                            warningCodeStringSub = warningExplWorksheet.Rows[i + 1].Cells["A" + warningExplWorksheet.Rows[i + 1].Index.ToString()];
                        // A non-empty A ends the continuation, and that row becomes the next
                        // entry.
                        if (warningCodeStringSub != string.Empty)
                            break;
                        // Column B of a continuation row is not read, so any text placed there is
                        // dropped.
                        string warningCauseSub = string.Empty;
                        if (warningExplWorksheet.Rows[i + 1].Cells.ContainsKey("C" + warningExplWorksheet.Rows[i + 1].Index.ToString()))
                            warningCauseSub = warningExplWorksheet.Rows[i + 1].Cells["C" + warningExplWorksheet.Rows[i + 1].Index.ToString()];
                        string warningTreatmentSub = string.Empty;
                        if (warningExplWorksheet.Rows[i + 1].Cells.ContainsKey("D" + warningExplWorksheet.Rows[i + 1].Index.ToString()))
                            warningTreatmentSub = warningExplWorksheet.Rows[i + 1].Cells["D" + warningExplWorksheet.Rows[i + 1].Index.ToString()];

                        // Empty C or D cells add nothing, so no blank lines appear in the joined
                        // text.
                        if (warningCauseSub != string.Empty)
                            warningCauseComplete += Environment.NewLine + warningCauseSub;
                        if (warningTreatmentSub != string.Empty)
                            warningTreatmentComplete += Environment.NewLine + warningTreatmentSub;

                        // Absorbing the row here keeps the outer loop from parsing it as an entry
                        // of its own.
                        ++i;
                    }

                    // A literal backslash-n typed in a cell becomes a real line break.
                    warningNameComplete = warningNameComplete.Replace("\\n", Environment.NewLine);
                    warningCauseComplete = warningCauseComplete.Replace("\\n", Environment.NewLine);
                    warningTreatmentComplete = warningTreatmentComplete.Replace("\\n", Environment.NewLine);

                    // The entry is added only after its continuation rows are joined and
                    // backslash-n is replaced. A code that appears on two rows gives two separate
                    // entries.
                    warningExplanations.Add(new WarningExplanation(warningCode, warningNameComplete, warningCauseComplete, warningTreatmentComplete));
                }
                catch (Exception exception)
                {
                    // A failed row is reported and skipped. Parsing resumes with the next row.
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_ALARMMESSAGEXLSX, WORKSHEETNAME_ALARMMESSAGE_WARNINGEXPL, i + 1, exception.Message));
                }
                // Runs after both success and failure, so parsing moves on to the row after the
                // entry's last absorbed row or after the failed row.
                ++i;
            }
            return warningExplanations;
        }

        /// <summary>
        /// Main and sub codes are decimal in the range 0 to 255. Continuation rows add to columns D
        /// and E only, not to the name in C.
        /// </summary>
        private static LList<ErrorExplanation> ReadAlarmMessageXlsxErrorExplanationSubWorksheet(XlsxWorksheet errorExplWorksheet, ref LList<string> errors)
        {
            LList<ErrorExplanation> errorExplanations = new LList<ErrorExplanation>();
            int i = 1;
            while (i < errorExplWorksheet.Rows.Count)
            {
                try
                {
                    // Same cell lookup as on the warning sheet: a missing key reads as an empty
                    // string.
                    string errorMainCodeString = string.Empty;
                    if (errorExplWorksheet.Rows[i].Cells.ContainsKey("A" + errorExplWorksheet.Rows[i].Index.ToString()))
                        errorMainCodeString = errorExplWorksheet.Rows[i].Cells["A" + errorExplWorksheet.Rows[i].Index.ToString()];
                    string errorSubCodeString = string.Empty;
                    if (errorExplWorksheet.Rows[i].Cells.ContainsKey("B" + errorExplWorksheet.Rows[i].Index.ToString()))
                        errorSubCodeString = errorExplWorksheet.Rows[i].Cells["B" + errorExplWorksheet.Rows[i].Index.ToString()];
                    string errorName = string.Empty;
                    if (errorExplWorksheet.Rows[i].Cells.ContainsKey("C" + errorExplWorksheet.Rows[i].Index.ToString()))
                        errorName = errorExplWorksheet.Rows[i].Cells["C" + errorExplWorksheet.Rows[i].Index.ToString()];
                    string errorCause = string.Empty;
                    if (errorExplWorksheet.Rows[i].Cells.ContainsKey("D" + errorExplWorksheet.Rows[i].Index.ToString()))
                        errorCause = errorExplWorksheet.Rows[i].Cells["D" + errorExplWorksheet.Rows[i].Index.ToString()];
                    string errorTreatment = string.Empty;
                    if (errorExplWorksheet.Rows[i].Cells.ContainsKey("E" + errorExplWorksheet.Rows[i].Index.ToString()))
                        errorTreatment = errorExplWorksheet.Rows[i].Cells["E" + errorExplWorksheet.Rows[i].Index.ToString()];

                    // NumberStyles.Integer allows surrounding white space and a leading sign. So "
                    // 21" parses to 21, while "0x15", "21.0", "-1" and "256" fail and the row is
                    // reported.
                    byte errorMainCode;
                    if (!byte.TryParse(errorMainCodeString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out errorMainCode))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", errorMainCodeString));
                    byte errorSubCode;
                    // The sub code follows the same decimal rule. Both codes must parse before any
                    // continuation row is absorbed, so a bad code leaves the following rows to be
                    // visited one by one.
                    if (!byte.TryParse(errorSubCodeString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out errorSubCode))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "B", "byte", errorSubCodeString));

                    string errorNameComplete = errorName;
                    string errorCauseComplete = errorCause;
                    string errorTreatmentComplete = errorTreatment;
                    // Continuation rows are absorbed as on the warning sheet. Columns B and C of
                    // those rows are not read.
                    while ((i + 1) < errorExplWorksheet.Rows.Count)
                    {
                        string errorMainCodeStringSub = string.Empty;
                        if (errorExplWorksheet.Rows[i + 1].Cells.ContainsKey("A" + errorExplWorksheet.Rows[i + 1].Index.ToString()))
                            errorMainCodeStringSub = errorExplWorksheet.Rows[i + 1].Cells["A" + errorExplWorksheet.Rows[i + 1].Index.ToString()];
                        // Only column A decides whether a row is a continuation line here.
                        if (errorMainCodeStringSub != string.Empty)
                            break;
                        string errorCauseSub = string.Empty;
                        if (errorExplWorksheet.Rows[i + 1].Cells.ContainsKey("D" + errorExplWorksheet.Rows[i + 1].Index.ToString()))
                            errorCauseSub = errorExplWorksheet.Rows[i + 1].Cells["D" + errorExplWorksheet.Rows[i + 1].Index.ToString()];
                        string errorTreatmentSub = string.Empty;
                        if (errorExplWorksheet.Rows[i + 1].Cells.ContainsKey("E" + errorExplWorksheet.Rows[i + 1].Index.ToString()))
                            errorTreatmentSub = errorExplWorksheet.Rows[i + 1].Cells["E" + errorExplWorksheet.Rows[i + 1].Index.ToString()];

                        // Empty D or E cells add nothing here, so no empty line is inserted for
                        // them.
                        if (errorCauseSub != string.Empty)
                            errorCauseComplete += Environment.NewLine + errorCauseSub;
                        if (errorTreatmentSub != string.Empty)
                            errorTreatmentComplete += Environment.NewLine + errorTreatmentSub;

                        ++i;
                    }

                    errorNameComplete = errorNameComplete.Replace("\\n", Environment.NewLine);
                    errorCauseComplete = errorCauseComplete.Replace("\\n", Environment.NewLine);
                    errorTreatmentComplete = errorTreatmentComplete.Replace("\\n", Environment.NewLine);

                    // Each entry carries both codes. A repeated main/sub pair gives two entries.
                    errorExplanations.Add(new ErrorExplanation(errorMainCode, errorSubCode, errorNameComplete, errorCauseComplete, errorTreatmentComplete));
                }
                catch (Exception exception)
                {
                    // The row is reported as i + 1, the one-based position in the row list.
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_ALARMMESSAGEXLSX, WORKSHEETNAME_ALARMMESSAGE_ERROREXPLSUB, i + 1, exception.Message));
                }
                ++i;
            }
            return errorExplanations;
        }

        /// <summary>
        /// Column A is kept as text. Column B must be a byte, and column D is parsed with invariant
        /// culture. There are no continuation rows on this sheet.
        /// </summary>
        private static LList<ErrorAdditionalInformation> ReadAlarmMessageXlsxAdditionalErrorInformationWorksheet(XlsxWorksheet errorAddInfoWorksheet, ref LList<string> errors)
        {
            // Each row becomes exactly one entry. Nothing is joined across rows on this sheet.
            LList<ErrorAdditionalInformation> errorAdditionalInformation = new LList<ErrorAdditionalInformation>();
            int i = 1;
            while (i < errorAddInfoWorksheet.Rows.Count)
            {
                try
                {
                    // The name is not validated, so an empty column A still yields an entry when B
                    // and D parse.
                    string name = string.Empty;
                    if (errorAddInfoWorksheet.Rows[i].Cells.ContainsKey("A" + errorAddInfoWorksheet.Rows[i].Index.ToString()))
                        name = errorAddInfoWorksheet.Rows[i].Cells["A" + errorAddInfoWorksheet.Rows[i].Index.ToString()];
                    string sizeString = string.Empty;
                    if (errorAddInfoWorksheet.Rows[i].Cells.ContainsKey("B" + errorAddInfoWorksheet.Rows[i].Index.ToString()))
                        sizeString = errorAddInfoWorksheet.Rows[i].Cells["B" + errorAddInfoWorksheet.Rows[i].Index.ToString()];
                    string displayFormat = string.Empty;
                    if (errorAddInfoWorksheet.Rows[i].Cells.ContainsKey("C" + errorAddInfoWorksheet.Rows[i].Index.ToString()))
                        displayFormat = errorAddInfoWorksheet.Rows[i].Cells["C" + errorAddInfoWorksheet.Rows[i].Index.ToString()];
                    string scalingString = string.Empty;
                    if (errorAddInfoWorksheet.Rows[i].Cells.ContainsKey("D" + errorAddInfoWorksheet.Rows[i].Index.ToString()))
                        scalingString = errorAddInfoWorksheet.Rows[i].Cells["D" + errorAddInfoWorksheet.Rows[i].Index.ToString()];
                    string unit = string.Empty;
                    if (errorAddInfoWorksheet.Rows[i].Cells.ContainsKey("E" + errorAddInfoWorksheet.Rows[i].Index.ToString()))
                        unit = errorAddInfoWorksheet.Rows[i].Cells["E" + errorAddInfoWorksheet.Rows[i].Index.ToString()];

                    byte size;
                    // Without an explicit style or culture, this uses integer style and the
                    // current culture. So "8" parses, while "8.0" and "300" fail the row.
                    if (!byte.TryParse(sizeString, out size))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "B", "byte", sizeString));
                    decimal scaling;
                    // With NumberStyles.Any and the invariant culture, "0.001" parses to 0.001 and
                    // "1,000" to 1000, whatever the machine's regional settings.
                    if (!decimal.TryParse(scalingString, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out scaling))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "D", "decimal", scalingString));

                    // Columns C and E are passed through as text without checks.
                    errorAdditionalInformation.Add(new ErrorAdditionalInformation(name, size, displayFormat, scaling, unit));
                }
                catch (Exception exception)
                {
                    // Same report format as the other sheets, with i + 1 as the row number.
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_ALARMMESSAGEXLSX, WORKSHEETNAME_ALARMMESSAGE_ERRORADDINFO, i + 1, exception.Message));
                }
                ++i;
            }
            return errorAdditionalInformation;
        }

        /// <summary>
        /// This reads the legacy file through the ACE OLE DB provider. HDR=YES makes the first row
        /// the column names, so data rows start at sheet row 2.
        /// </summary>
        private static AlarmData ReadAlarmDataXls(string series, string currentCulture, out LList<string> errors)
        {
            // Created before the try so the catch can record a missing file, a provider failure or
            // a missing sheet as the one load error.
            errors = new LList<string>();
            try
            {
                string excelFilePath = Helper.GetExcelFilePath(series, currentCulture, FILENAME_ALARMMESSAGEXLS);
                if (!File.Exists(excelFilePath))
                    throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelFileMissing, excelFilePath));

                // Opening needs the ACE OLE DB 12.0 provider registered on the machine. If it is
                // absent, Open throws and the outer catch reports the load as failed.
                OleDbConnectionStringBuilder oleDbConnectionStringBuilder = new OleDbConnectionStringBuilder
                {
                    Provider = "Microsoft.ACE.OLEDB.12.0",
                    DataSource = excelFilePath
                };
                // "Excel 8.0" tells the provider to read the Excel 97-2003 binary format.
                oleDbConnectionStringBuilder.Add("Extended Properties", "Excel 8.0;HDR=YES");

                // The tables are declared outside the using block, so they keep their rows after
                // the connection is closed and disposed.
                DataTable alarmMessageWarningExplWorksheet = new DataTable();
                DataTable alarmMessageErrorExplSubWorksheet = new DataTable();
                DataTable alarmMessageErrorAddInfoWorksheet = new DataTable();

                using (OleDbConnection oleDbConnection = new OleDbConnection(oleDbConnectionStringBuilder.ConnectionString))
                {
                    oleDbConnection.Open();

                    // Read each worksheet of the excel file into a DataTable
                    string worksheetName = string.Empty;
                    // Any failure while filling is reported as the worksheet named in the step
                    // that failed.
                    try
                    {
                        worksheetName = WORKSHEETNAME_ALARMMESSAGE_WARNINGEXPL;
                        // OLE DB addresses a worksheet by its name followed by "$".
                        using (OleDbDataAdapter warningExpl = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), oleDbConnection))
                        {
                            // Fill creates one column per header cell and one row per data row.
                            // Empty cells arrive as DBNull, which the continuation tests below
                            // depend on.
                            warningExpl.Fill(alarmMessageWarningExplWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_ALARMMESSAGE_ERROREXPLSUB;
                        using (OleDbDataAdapter errorExplSub = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), oleDbConnection))
                        {
                            errorExplSub.Fill(alarmMessageErrorExplSubWorksheet);
                        }

                        worksheetName = WORKSHEETNAME_ALARMMESSAGE_ERRORADDINFO;
                        using (OleDbDataAdapter errorAddInfo = new OleDbDataAdapter(string.Format("SELECT * FROM [{0}$]", worksheetName), oleDbConnection))
                        {
                            errorAddInfo.Fill(alarmMessageErrorAddInfoWorksheet);
                        }
                    }
                    catch
                    {
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelWorksheetMissing, FILENAME_ALARMMESSAGEXLS, worksheetName));
                    }

                    // Closed before parsing, so the file is released while the rows are processed
                    // from memory.
                    oleDbConnection.Close();
                }

                // A reader returns null when its table has too few columns. That null goes into
                // AlarmData as it is, and the load still returns data, with the column message in
                // errors.
                LList<WarningExplanation> warningExplanations = ReadAlarmMessageXlsWarningExplanationWorksheet(alarmMessageWarningExplWorksheet, ref errors);
                LList<ErrorExplanation> errorExplanations = ReadAlarmMessageXlsErrorExplanationSubWorksheet(alarmMessageErrorExplSubWorksheet, ref errors);
                LList<ErrorAdditionalInformation> errorAdditionalInformation = ReadAlarmMessageXlsAdditionalErrorInformationWorksheet(alarmMessageErrorAddInfoWorksheet, ref errors);

                return new AlarmData(warningExplanations, errorExplanations, errorAdditionalInformation);
            }
            catch (Exception exception)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelReadAlarmData, exception.Message));
            }
            return null;
        }

        /// <summary>
        /// Row 0 of the table is the first data row, because the header row became the column
        /// names. Column 0 holds the hex code, 1 the name, 2 the cause and 3 the treatment.
        /// </summary>
        private static LList<WarningExplanation> ReadAlarmMessageXlsWarningExplanationWorksheet(DataTable warningExplWorksheet, ref LList<string> errors)
        {
            // The minimum is four columns, but the message reports five as expected. Too few
            // columns returns null instead of a list.
            if (warningExplWorksheet.Columns.Count < 4)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_ALARMMESSAGEXLS, WORKSHEETNAME_ALARMMESSAGE_WARNINGEXPL, 5, warningExplWorksheet.Columns.Count));
                return null;
            }

            LList<WarningExplanation> warningExplanations = new LList<WarningExplanation>();
            int rowsIndex = 0;
            while (rowsIndex < warningExplWorksheet.Rows.Count)
            {
                try
                {
                    // ToString on a DBNull cell gives an empty string, so empty name, cause or
                    // treatment cells read as "".
                    string warningCodeString = warningExplWorksheet.Rows[rowsIndex][0].ToString();
                    string warningName = warningExplWorksheet.Rows[rowsIndex][1].ToString();
                    string warningCause = warningExplWorksheet.Rows[rowsIndex][2].ToString();
                    string warningTreatment = warningExplWorksheet.Rows[rowsIndex][3].ToString();

                    byte warningCode;
                    // An empty code cell fails this parse, and the row is reported.
                    if (!byte.TryParse(warningCodeString, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out warningCode))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", warningCodeString));

                    string warningNameComplete = warningName;
                    string warningCauseComplete = warningCause;
                    string warningTreatmentComplete = warningTreatment;
                    // A continuation row here is one whose first cell is DBNull, not an empty
                    // string.
                    while (((rowsIndex + 1) < warningExplWorksheet.Rows.Count) &&
                           (warningExplWorksheet.Rows[rowsIndex + 1][0] is DBNull))
                    {
                        // A DBNull cause or treatment in a continuation row adds nothing, so no
                        // blank line is inserted for it.
                        if (!(warningExplWorksheet.Rows[rowsIndex + 1][2] is DBNull))
                            warningCauseComplete += Environment.NewLine + warningExplWorksheet.Rows[rowsIndex + 1][2].ToString();
                        if (!(warningExplWorksheet.Rows[rowsIndex + 1][3] is DBNull))
                            warningTreatmentComplete += Environment.NewLine + warningExplWorksheet.Rows[rowsIndex + 1][3].ToString();

                        // As in the xlsx reader, the absorbed row is consumed here so the outer
                        // loop skips it.
                        ++rowsIndex;
                    }

                    warningNameComplete = warningNameComplete.Replace("\\n", Environment.NewLine);
                    warningCauseComplete = warningCauseComplete.Replace("\\n", Environment.NewLine);
                    warningTreatmentComplete = warningTreatmentComplete.Replace("\\n", Environment.NewLine);

                    warningExplanations.Add(new WarningExplanation(warningCode, warningNameComplete, warningCauseComplete, warningTreatmentComplete));
                }
                catch (Exception exception)
                {
                    // The reported row adds 2, one for zero-based counting and one for the header
                    // row.
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_ALARMMESSAGEXLS, WORKSHEETNAME_ALARMMESSAGE_WARNINGEXPL, rowsIndex + 2, exception.Message));
                }
                // Moves past the entry's last absorbed row, or past the row that failed.
                ++rowsIndex;
            }
            return warningExplanations;
        }

        /// <summary>
        /// This sheet needs five columns: main code, sub code, name, cause and treatment.
        /// </summary>
        private static LList<ErrorExplanation> ReadAlarmMessageXlsErrorExplanationSubWorksheet(DataTable errorExplWorksheet, ref LList<string> errors)
        {
            if (errorExplWorksheet.Columns.Count < 5)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_ALARMMESSAGEXLS, WORKSHEETNAME_ALARMMESSAGE_ERROREXPLSUB, 5, errorExplWorksheet.Columns.Count));
                return null;
            }

            LList<ErrorExplanation> errorExplanations = new LList<ErrorExplanation>();
            int rowsIndex = 0;
            while (rowsIndex < errorExplWorksheet.Rows.Count)
            {
                try
                {
                    // The codes are read as text and parsed as decimal, as in the xlsx reader.
                    string errorMainCodeString = errorExplWorksheet.Rows[rowsIndex][0].ToString();
                    string errorSubCodeString = errorExplWorksheet.Rows[rowsIndex][1].ToString();
                    string errorName = errorExplWorksheet.Rows[rowsIndex][2].ToString();
                    string errorCause = errorExplWorksheet.Rows[rowsIndex][3].ToString();
                    string errorTreatment = errorExplWorksheet.Rows[rowsIndex][4].ToString();

                    byte errorMainCode;
                    if (!byte.TryParse(errorMainCodeString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out errorMainCode))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "A", "byte", errorMainCodeString));
                    byte errorSubCode;
                    if (!byte.TryParse(errorSubCodeString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out errorSubCode))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "B", "byte", errorSubCodeString));

                    string errorNameComplete = errorName;
                    string errorCauseComplete = errorCause;
                    string errorTreatmentComplete = errorTreatment;
                    // A row ends the continuation only when both A and B are non-empty. Empty D or
                    // E cells still add a line break.
                    while (((rowsIndex + 1) < errorExplWorksheet.Rows.Count))
                    {
                        // These two variables are reused for the look-ahead. The parsed codes were
                        // already stored in errorMainCode and errorSubCode and are not changed.
                        errorMainCodeString = errorExplWorksheet.Rows[rowsIndex + 1][0].ToString();
                        errorSubCodeString = errorExplWorksheet.Rows[rowsIndex + 1][1].ToString();
                        if ((errorMainCodeString != string.Empty) && (errorSubCodeString != string.Empty))
                            break;
                        // Example: a continuation row with cause "check wiring" and an empty
                        // treatment appends a line break plus "check wiring" to the cause, and a
                        // bare line break to the treatment.
                        errorCauseComplete += Environment.NewLine + errorExplWorksheet.Rows[rowsIndex + 1][3].ToString();
                        errorTreatmentComplete += Environment.NewLine + errorExplWorksheet.Rows[rowsIndex + 1][4].ToString();

                        ++rowsIndex;
                    }

                    errorNameComplete = errorNameComplete.Replace("\\n", Environment.NewLine);
                    errorCauseComplete = errorCauseComplete.Replace("\\n", Environment.NewLine);
                    errorTreatmentComplete = errorTreatmentComplete.Replace("\\n", Environment.NewLine);

                    errorExplanations.Add(new ErrorExplanation(errorMainCode, errorSubCode, errorNameComplete, errorCauseComplete, errorTreatmentComplete));
                }
                catch (Exception exception)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_ALARMMESSAGEXLS, WORKSHEETNAME_ALARMMESSAGE_ERROREXPLSUB, rowsIndex + 2, exception.Message));
                }
                ++rowsIndex;
            }
            return errorExplanations;
        }

        /// <summary>
        /// Five columns are required: name, size, display format, scaling and unit.
        /// </summary>
        private static LList<ErrorAdditionalInformation> ReadAlarmMessageXlsAdditionalErrorInformationWorksheet(DataTable errorAddInfoWorksheet, ref LList<string> errors)
        {
            if (errorAddInfoWorksheet.Columns.Count < 5)
            {
                errors.Add(string.Format(Properties.Resources.ErrorExcelInvalidNumberOfColumns, FILENAME_ALARMMESSAGEXLS, WORKSHEETNAME_ALARMMESSAGE_ERRORADDINFO, 5, errorAddInfoWorksheet.Columns.Count));
                return null;
            }

            LList<ErrorAdditionalInformation> errorAdditionalInformation = new LList<ErrorAdditionalInformation>();
            int rowsIndex = 0;
            while (rowsIndex < errorAddInfoWorksheet.Rows.Count)
            {
                try
                {
                    string name = errorAddInfoWorksheet.Rows[rowsIndex][0].ToString();
                    string sizeString = errorAddInfoWorksheet.Rows[rowsIndex][1].ToString();
                    string displayFormat = errorAddInfoWorksheet.Rows[rowsIndex][2].ToString();
                    string scalingString = errorAddInfoWorksheet.Rows[rowsIndex][3].ToString();
                    string unit = errorAddInfoWorksheet.Rows[rowsIndex][4].ToString();

                    byte size;
                    // Parsed like the xlsx size: integer style with the current culture, so "8"
                    // passes and "8.5" fails the row.
                    if (!byte.TryParse(sizeString, out size))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "B", "byte", sizeString));
                    decimal scaling;
                    // Unlike the xlsx reader, the decimal here is parsed with the current culture.
                    if (!decimal.TryParse(scalingString, out scaling))
                        throw new WelvarexEditorException(string.Format(Properties.Resources.ErrorExcelInvalidValue, "D", "decimal", scalingString));

                    errorAdditionalInformation.Add(new ErrorAdditionalInformation(name, size, displayFormat, scaling, unit));
                }
                catch (Exception exception)
                {
                    errors.Add(string.Format(Properties.Resources.ErrorExcelReadRow, FILENAME_ALARMMESSAGEXLS, WORKSHEETNAME_ALARMMESSAGE_ERRORADDINFO, rowsIndex + 2, exception.Message));
                }
                ++rowsIndex;
            }
            return errorAdditionalInformation;
        }

        /// <summary>
        /// Any handler failure is wrapped and stored on the result for the End call to rethrow.
        /// </summary>
        private void OnClearCurrentErrorAndWarningCompleted(IAsyncResult onlineCommHandlerResult)
        {
            // The async state is the AxisSpecificAsyncResult passed at Begin. Any other state
            // leaves nothing to complete and is ignored.
            if (onlineCommHandlerResult.AsyncState is AxisSpecificAsyncResult result)
            {
                try
                {
                    // Calling End surfaces a handler failure as an exception. The catch stores it
                    // on the result instead of letting it escape the callback.
                    APEnvironment.OnlineCommunicationHandler.EndClearCurrentErrorAndWarning(onlineCommHandlerResult);
                    result.SetCompleted(false, null);
                }
                catch (Exception exception)
                {
                    // The message is copied and the handler's exception kept as inner exception.
                    // EndClearCurrentErrorAndWarning rethrows this wrapper.
                    result.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
                }
            }
        }

        /// <summary>
        /// This builds the request for the current EtherCAT step. The first step reads the
        /// emergency code through the handler. Later steps read the accessory size, select history
        /// number 1, and read accessory subindices in batches.
        /// </summary>
        private void ExecuteReadCurrentErrorAndWarningEcat(ReadCurrentErrorAndWarningEcatAsyncResult readCurrentErrorAndWarningResult)
        {
            try
            {
                IAsyncResult asyncResult;
                // The emergency step uses the handler's dedicated read and its own End call. Every
                // later step is a raw command batch that ends with EndExecuteCommands.
                if (readCurrentErrorAndWarningResult.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadEmergencyMessage)
                    asyncResult = APEnvironment.OnlineCommunicationHandler.BeginReadCurrentErrorAndWarning(readCurrentErrorAndWarningResult.OnlineDevice, readCurrentErrorAndWarningResult.Axis, OnReadCurrentErrorAndWarningEcatStepCompleted, readCurrentErrorAndWarningResult);
                else
                {
                    LList<IExecuteCommand> executeCommands = new LList<IExecuteCommand>();
                    // A four-byte receive buffer is supplied, but only the first reply byte is
                    // used afterwards.
                    if (readCurrentErrorAndWarningResult.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadMaxSubindexAlarmAccessoryInformation)
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, ECAT__AMPLIFIERALARM_DETAILINFO_INDEX, ECAT__AMPLIFIERALARM_DETAILINFO_SUBINDEX_00, new byte[4]));
                    else if (readCurrentErrorAndWarningResult.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.SetHistoryNumber)
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO, ECAT__ALARM_INDEX, ECAT__ALARM_HISTORYNUMBER_SUBINDEX, new byte[] { ECAT__ALARM_HISTORYNUMBER_CURRENT }));
                    else
                    {
                        // Example with a batch size of 8 and highest subindex 20. Batches start at
                        // 3, 11 and 19, and the last sends only 19 and 20. Subindex then becomes
                        // 27, passes 20, and the read ends.
                        for (int i = 0; i < DataManager.MAX_EXECUTECOMMANDS; ++i)
                        {
                            // The bound is inclusive, so the highest accessory subindex is
                            // included.
                            if ((readCurrentErrorAndWarningResult.Subindex + i) > readCurrentErrorAndWarningResult.MaxSubindexAlarmAccessoryInformation)
                                break;
                            // The subindex is cast to ushort for the command. Its value is the
                            // byte Subindex plus less than one batch size.
                            executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, ECAT__AMPLIFIERALARM_DETAILINFO_INDEX, (ushort)(readCurrentErrorAndWarningResult.Subindex + i), new byte[4]));
                        }
                    }

                    asyncResult = APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(readCurrentErrorAndWarningResult.OnlineDevice, readCurrentErrorAndWarningResult.Axis, executeCommands.ToArray(), OnReadCurrentErrorAndWarningEcatStepCompleted, readCurrentErrorAndWarningResult);
                }
                // An inline completion does not raise the callback, so it is run here. The
                // callback may then call this method again before this call returns.
                if ((asyncResult.CompletedSynchronously))
                    OnReadCurrentErrorAndWarningEcatStepCompleted(asyncResult);
            }
            catch (Exception exception)
            {
                // Errors after the emergency code has been read do not fail the whole operation.
                // The code already read is still reported.
                if ((readCurrentErrorAndWarningResult.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadMaxSubindexAlarmAccessoryInformation) ||
                    (readCurrentErrorAndWarningResult.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.SetHistoryNumber) ||
                    (readCurrentErrorAndWarningResult.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadAlarmAccessoryInformation))
                    readCurrentErrorAndWarningResult.SetCompleted(false, null);
                else
                    readCurrentErrorAndWarningResult.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
            }
        }

        /// <summary>
        /// This is the callback for the current EtherCAT error and warning read.
        /// </summary>
        private void OnReadCurrentErrorAndWarningEcatStepCompleted(IAsyncResult onlineCommHandlerResult)
        {
            // Only results of this type are processed, and any other async state is ignored.
            if (onlineCommHandlerResult.AsyncState is ReadCurrentErrorAndWarningEcatAsyncResult result)
            {
                // Cancel is checked before the handler's End call, so the reply of the step in
                // flight is never read.
                if (result.Cancelled)
                    result.SetCompleted(false, new OperationCanceledException());
                else
                {
                    try
                    {
                        if (result.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadEmergencyMessage)
                        {
                            // Throws if the handler read failed. The catch below then stores an
                            // error, because the step is still ReadEmergencyMessage.
                            ICurrentErrorAndWarning currentErrorAndWarning = APEnvironment.OnlineCommunicationHandler.EndReadCurrentErrorAndWarning(onlineCommHandlerResult);
                            // Stored before the zero test, so the Alarm property can build its
                            // result even when no accessory data follows.
                            result.CurrentErrorAndWarning = currentErrorAndWarning;
                            // Error 0 means no active alarm, so accessory information is skipped.
                            if (currentErrorAndWarning.Error == 0)
                                result.SetCompleted(false, null);
                            else
                            {
                                // Subindex 0 is not used by the next step. It is set to the first
                                // accessory subindex only after the history number write.
                                result.Step = ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadMaxSubindexAlarmAccessoryInformation;
                                result.Subindex = 0;
                            }
                        }
                        else
                        {
                            IList<IExecuteCommandReply> executeCommandReplies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(onlineCommHandlerResult);
                            if (result.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadMaxSubindexAlarmAccessoryInformation)
                            {
                                // A missing or empty reply ends the read quietly, returning the
                                // error code without accessory data.
                                if ((executeCommandReplies[0].Reply != null) && (executeCommandReplies[0].Reply.Length > 0))
                                {
                                    // Only the first byte counts. For example, a reply starting
                                    // with 14 means subindices 3 to 14 are read later.
                                    result.MaxSubindexAlarmAccessoryInformation = executeCommandReplies[0].Reply[0];
                                    result.Step = ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.SetHistoryNumber;
                                }
                                else
                                    result.SetCompleted(false, null);
                            }
                            else if (result.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.SetHistoryNumber)
                            {
                                // The write reply is not inspected. Reaching this line only means
                                // EndExecuteCommands did not throw.
                                result.Step = ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadAlarmAccessoryInformation;
                                result.Subindex = ECAT__ALARM_HISTORYENTRY_SUBINDEX_FIRST;
                            }
                            else
                            {
                                System.Diagnostics.Debug.Assert(result.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadAlarmAccessoryInformation);

                                // Each reply is appended in list order, null replies included. The
                                // Alarm property passes the list on as it is.
                                foreach (IExecuteCommandReply executeCommandReply in executeCommandReplies)
                                    result.AlarmAccessoryInformation.Add(executeCommandReply.Reply);

                                // Advances by the full batch size, not by the number of replies
                                // received.
                                result.Subindex += DataManager.MAX_EXECUTECOMMANDS;
                                // The read stops once the batch start passes the highest
                                // subindex, so that subindex is read too.
                                if (result.Subindex > result.MaxSubindexAlarmAccessoryInformation)
                                    result.SetCompleted(false, null);
                            }
                        }
                        // When the handler completes inline, this call nests Execute inside the
                        // callback, so a fully synchronous run recurses once per step.
                        if (!(result.IsCompleted))
                            ExecuteReadCurrentErrorAndWarningEcat(result);
                    }
                    catch (Exception exception)
                    {
                        // Same rule as in ExecuteReadCurrentErrorAndWarningEcat: only a failure in
                        // the emergency step is stored as an error.
                        if ((result.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadMaxSubindexAlarmAccessoryInformation) ||
                            (result.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.SetHistoryNumber) ||
                            (result.Step == ReadCurrentErrorAndWarningEcatAsyncResult.ReadCurrentErrorAndWarningEcatStep.ReadAlarmAccessoryInformation))
                            result.SetCompleted(false, null);
                        else
                            result.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
                    }
                }
            }
        }

        /// <summary>
        /// This builds the RTEX request. The first step reads the codes, and the later step reads
        /// accessory subindices 2 to 35 at address 160 in batches.
        /// </summary>
        private void ExecuteReadCurrentErrorAndWarningRtex(ReadCurrentErrorAndWarningRtexAsyncResult readCurrentErrorAndWarningResult)
        {
            // The first step uses the handler's own read. Only the accessory step sends raw
            // commands.
            try
            {
                IAsyncResult asyncResult;
                if (readCurrentErrorAndWarningResult.Step == ReadCurrentErrorAndWarningRtexAsyncResult.ReadCurrentErrorAndWarningRtexStep.ReadErrorAndWarningCode)
                    asyncResult = APEnvironment.OnlineCommunicationHandler.BeginReadCurrentErrorAndWarning(readCurrentErrorAndWarningResult.OnlineDevice, readCurrentErrorAndWarningResult.Axis, OnReadCurrentErrorAndWarningRtexStepCompleted, readCurrentErrorAndWarningResult);
                else
                {
                    LList<IExecuteCommand> executeCommands = new LList<IExecuteCommand>();
                    // Example with a batch size of 8 starting at 2. The batches are 2 to 9, 10 to
                    // 17, 18 to 25, 26 to 33 and then only 34 and 35, after which Index 42 passes
                    // 35.
                    for (int i = 0; i < DataManager.MAX_EXECUTECOMMANDS; ++i)
                    {
                        // The limit of 35 is inclusive.
                        if ((readCurrentErrorAndWarningResult.Index + i) > RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_STOP)
                            break;
                        // Every read targets address 160, and the subindex steps through the
                        // accessory range.
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_VAR, RTEX__ALARM_ALARMACCESSORYINFORMATION_CURRENT_ADDRESS, (ushort)(readCurrentErrorAndWarningResult.Index + i), new byte[4]));
                    }

                    asyncResult = APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(readCurrentErrorAndWarningResult.OnlineDevice, readCurrentErrorAndWarningResult.Axis, executeCommands.ToArray(), OnReadCurrentErrorAndWarningRtexStepCompleted, readCurrentErrorAndWarningResult);
                }
                if ((asyncResult.CompletedSynchronously))
                    OnReadCurrentErrorAndWarningRtexStepCompleted(asyncResult);
            }
            catch (Exception exception)
            {
                // Only a failure while reading the codes is stored as an error. Accessory failures
                // leave the codes already read usable.
                if (readCurrentErrorAndWarningResult.Step == ReadCurrentErrorAndWarningRtexAsyncResult.ReadCurrentErrorAndWarningRtexStep.ReadAlarmAccessoryInformation)
                    readCurrentErrorAndWarningResult.SetCompleted(false, null);
                else
                    readCurrentErrorAndWarningResult.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
            }
        }

        /// <summary>
        /// Handles each RTEX current step. Unlike the EtherCAT callback, the cancel test sits
        /// inside the try, but the outcome is the same: the step in flight is discarded and
        /// OperationCanceledException is stored.
        /// </summary>
        private void OnReadCurrentErrorAndWarningRtexStepCompleted(IAsyncResult onlineCommHandlerResult)
        {
            if (onlineCommHandlerResult.AsyncState is ReadCurrentErrorAndWarningRtexAsyncResult result)
            {
                try
                {
                    if (result.Cancelled)
                        result.SetCompleted(false, new OperationCanceledException());
                    else
                    {
                        if (result.Step == ReadCurrentErrorAndWarningRtexAsyncResult.ReadCurrentErrorAndWarningRtexStep.ReadErrorAndWarningCode)
                        {
                            // Stored before the zero test, so both the Alarm and the Warning
                            // property can be built whichever branch follows.
                            result.CurrentErrorAndWarning = APEnvironment.OnlineCommunicationHandler.EndReadCurrentErrorAndWarning(onlineCommHandlerResult);
                            // With no current error, no accessory information is read and the
                            // warning is still returned.
                            if (result.CurrentErrorAndWarning.Error == 0)
                                result.SetCompleted(false, null);
                            else
                            {
                                // Index starts at 2 for the accessory range at address 160.
                                result.Step = ReadCurrentErrorAndWarningRtexAsyncResult.ReadCurrentErrorAndWarningRtexStep.ReadAlarmAccessoryInformation;
                                result.Index = RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_START;
                            }
                        }
                        else
                        {
                            System.Diagnostics.Debug.Assert(result.Step == ReadCurrentErrorAndWarningRtexAsyncResult.ReadCurrentErrorAndWarningRtexStep.ReadAlarmAccessoryInformation);

                            // Replies are appended in list order, null replies included.
                            IList<IExecuteCommandReply> executeCommandReplies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(onlineCommHandlerResult);
                            foreach (IExecuteCommandReply executeCommandReply in executeCommandReplies)
                                result.AlarmAccessoryInformation.Add(executeCommandReply.Reply);

                            // Advances by the full batch size, matching the bound used when the
                            // batch was built.
                            result.Index += DataManager.MAX_EXECUTECOMMANDS;
                            // Index advances by a full batch, and the read ends after subindex 35
                            // has been covered.
                            if (result.Index > RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_STOP)
                                result.SetCompleted(false, null);
                        }

                        // Sends the next batch. SetCompleted in the branches above is the only
                        // thing that stops the chain.
                        if (!(result.IsCompleted))
                            ExecuteReadCurrentErrorAndWarningRtex(result);
                    }
                }
                catch (Exception exception)
                {
                    // Accessory failures complete quietly, while failures reading the code are
                    // reported.
                    if (result.Step == ReadCurrentErrorAndWarningRtexAsyncResult.ReadCurrentErrorAndWarningRtexStep.ReadAlarmAccessoryInformation)
                        result.SetCompleted(false, null);
                    else
                        result.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
                }
            }
        }

        /// <summary>
        /// This builds the command batch for the current EtherCAT history step. A batch holds at
        /// most MAX_EXECUTECOMMANDS requests.
        /// </summary>
        private void ExecuteReadAlarmHistoryEcat(ReadAlarmHistoryEcatAsyncResult readAlarmHistoryResult)
        {
            // The batch is built fresh for each step, so commands from an earlier step are never
            // resent.
            try
            {
                LList<IExecuteCommand> executeCommands = new LList<IExecuteCommand>();
                IAsyncResult asyncResult;
                if (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadDiagnosisHistoryMaxMessagesAndNewestMessage)
                {
                    // Both header values go in one batch. Reply 0 is the maximum count and reply 1
                    // the newest slot, matched by position in the callback.
                    executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, ECAT__DIAGNOSIS_HISTORY_INDEX, ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MAXIMUM_MESSAGES, new byte[4]));
                    executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, ECAT__DIAGNOSIS_HISTORY_INDEX, ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_NEWEST_MESSAGE, new byte[4]));
                }
                else if (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadDiagnosisMessages)
                {
                    // Example: with MaxMessages 16 the slots are 6 to 21. With a batch size of 8,
                    // the batches cover 6 to 13 and then 14 to 21, and Subindex 22 then ends the
                    // step.
                    for (int i = 0; i < DataManager.MAX_EXECUTECOMMANDS; ++i)
                    {
                        // This limits the batch to the last diagnosis slot, 5 + MaxMessages.
                        if ((readAlarmHistoryResult.Subindex + i) > (ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN - 1 + readAlarmHistoryResult.MaxMessages))
                            break;
                        // The slot subindex is cast to ushort for the command.
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, ECAT__DIAGNOSIS_HISTORY_INDEX, (ushort)(readAlarmHistoryResult.Subindex + i), new byte[4]));
                    }
                }
                else if (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadMaxSubindexAlarmAccessoryInformation)
                    executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, ECAT__AMPLIFIERALARM_DETAILINFO_INDEX, ECAT__AMPLIFIERALARM_DETAILINFO_SUBINDEX_00, new byte[4]));
                else if ((readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber1) ||
                         (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber2) ||
                         (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber3))
                {
                    // dataValue picks which alarm the accessory object exposes for the reads that
                    // follow.
                    byte dataValue;
                    if (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber1)
                        dataValue = ECAT__ALARM_HISTORYNUMBER_CURRENT;
                    else if (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber2)
                        dataValue = ECAT__ALARM_HISTORYNUMBER_PREV1;
                    else
                        dataValue = ECAT__ALARM_HISTORYNUMBER_PREV2;
                    // The history number is written as a single byte: 1 for the latest alarm, 2
                    // for the one before, and 3 for the one before that.
                    executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_WRITE_SDO, ECAT__ALARM_INDEX, ECAT__ALARM_HISTORYNUMBER_SUBINDEX, new byte[] { dataValue }));
                }
                else
                {
                    // Example with highest subindex 10 and a batch size of 8. One batch reads 3 to
                    // 10, then Subindex 11 passes 10 and that alarm's read ends.
                    for (int i = 0; i < DataManager.MAX_EXECUTECOMMANDS; ++i)
                    {
                        // This bound is inclusive, so the highest accessory subindex is still
                        // read.
                        if ((readAlarmHistoryResult.Subindex + i) > readAlarmHistoryResult.MaxSubindexAlarmAccessoryInformation)
                            break;
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_SDO, ECAT__AMPLIFIERALARM_DETAILINFO_INDEX, (ushort)(readAlarmHistoryResult.Subindex + i), new byte[4]));
                    }
                }

                // Every history step, including the history number writes, goes through
                // BeginExecuteCommands, so the callback ends each one with EndExecuteCommands.
                asyncResult = APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(readAlarmHistoryResult.OnlineDevice, readAlarmHistoryResult.Axis, executeCommands.ToArray(), OnReadAlarmHistoryEcatStepCompleted, readAlarmHistoryResult);
                // If the handler finished synchronously it will not call back, so the completion
                // is run here.
                if ((asyncResult.CompletedSynchronously))
                    OnReadAlarmHistoryEcatStepCompleted(asyncResult);
            }
            catch (Exception exception)
            {
                // Failures in the header or diagnosis message steps are stored as errors. Failures
                // from the accessory size step onward complete quietly, matching the callback's
                // catch.
                if ((readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadMaxSubindexAlarmAccessoryInformation) ||
                    (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber1) ||
                    (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber2) ||
                    (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber3) ||
                    (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation1) ||
                    (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation2) ||
                    (readAlarmHistoryResult.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation3))
                    readAlarmHistoryResult.SetCompleted(false, null);
                else
                    readAlarmHistoryResult.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
            }
        }

        /// <summary>
        /// This is the callback that advances the EtherCAT history state machine one step per round
        /// trip. The order is: diagnosis header, diagnosis messages, accessory size, and then for
        /// up to three alarms a select-then-read pair. Each later alarm is read only if the one
        /// before it holds a non-zero code.
        /// </summary>
        private void OnReadAlarmHistoryEcatStepCompleted(IAsyncResult onlineCommHandlerResult)
        {
            // Results of other types are ignored.
            if (onlineCommHandlerResult.AsyncState is ReadAlarmHistoryEcatAsyncResult result)
            {
                // The cancel test comes before EndExecuteCommands, so the replies of the step in
                // flight are discarded.
                if (result.Cancelled)
                    result.SetCompleted(false, new OperationCanceledException());
                else
                {
                    try
                    {
                        // Throws when the batch failed. The catch below then decides by the
                        // current step whether that becomes an error.
                        IList<IExecuteCommandReply> executeCommandReplies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(onlineCommHandlerResult);
                        if (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadDiagnosisHistoryMaxMessagesAndNewestMessage)
                        {
                            // Both the maximum count and the newest index must arrive, or the
                            // whole read fails with an error.
                            if ((executeCommandReplies.Count < 2) ||
                                (executeCommandReplies[0].Reply == null) || (executeCommandReplies[0].Reply.Length == 0) ||
                                (executeCommandReplies[1].Reply == null) || (executeCommandReplies[1].Reply.Length == 0))
                                result.SetCompleted(false, new WelvarexEditorException(Properties.Resources.ErrorExecuteCommand));
                            else
                            {
                                // Only the first byte of each reply is used. Example: MaxMessages
                                // 16 and NewestMessage 9 mean slots 6 to 21 exist and slot 9 holds
                                // the latest entry.
                                result.MaxMessages = executeCommandReplies[0].Reply[0];
                                result.NewestMessage = executeCommandReplies[1].Reply[0];
                                // Newest index 0 means the history is empty, so the read finishes
                                // with no alarms.
                                if (result.NewestMessage == 0)
                                    result.SetCompleted(false, null);
                                else
                                {
                                    // Reading starts at slot 6 whatever slot is newest, so the
                                    // whole ring is fetched before any alarm is built.
                                    result.Step = ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadDiagnosisMessages;
                                    result.Subindex = ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN;
                                }
                            }
                        }
                        else if (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadDiagnosisMessages)
                        {
                            // Replies are keyed by their subindex so that Alarms can locate the
                            // ring slots.
                            for (int i = 0; (i < DataManager.MAX_EXECUTECOMMANDS) && (i < executeCommandReplies.Count); ++i)
                                result.DiagnosisMessages.Add(result.Subindex + i, executeCommandReplies[i].Reply);

                            // Advances by the batch size, matching the bound used when the batch
                            // was built.
                            result.Subindex += DataManager.MAX_EXECUTECOMMANDS;
                            // The read stops once the batch start passes the last slot, 5 +
                            // MaxMessages.
                            if (result.Subindex > (ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN - 1 + result.MaxMessages))
                            {
                                // Accessory information is fetched only when the newest alarm has
                                // a non-zero main or sub number.
                                if ((result.Alarms.Count > 0) && (result.Alarms[0] != null) && ((result.Alarms[0].MainNumber != 0) || (result.Alarms[0].SubNumber != 0)))
                                {
                                    // Alarms[0] is computed here from the ring just read, newest
                                    // first. Subindex 0 is not used by the next step.
                                    result.Step = ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadMaxSubindexAlarmAccessoryInformation;
                                    result.Subindex = 0;
                                }
                                else
                                    result.SetCompleted(false, null);
                            }
                        }
                        else if (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadMaxSubindexAlarmAccessoryInformation)
                        {
                            // A missing or empty size reply ends the read quietly. The alarms are
                            // returned without accessory data.
                            if ((executeCommandReplies[0].Reply != null) && (executeCommandReplies[0].Reply.Length > 0))
                            {
                                // The first byte of subindex 0 gives the highest accessory
                                // subindex to read.
                                result.MaxSubindexAlarmAccessoryInformation = executeCommandReplies[0].Reply[0];
                                // The next step writes history number 1, so the accessory object
                                // shows the newest alarm.
                                result.Step = ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber1;
                            }
                            else
                                result.SetCompleted(false, null);
                        }
                        else if (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber1)
                        {
                            result.Step = ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation1;
                            // Writing the history number selects which alarm the accessory object
                            // shows. Reading then starts at subindex 3.
                            result.Subindex = ECAT__ALARM_HISTORYENTRY_SUBINDEX_FIRST;
                        }
                        else if (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation1)
                        {
                            // Replies are appended in list order, null replies included.
                            foreach (IExecuteCommandReply executeCommandReply in executeCommandReplies)
                                result.AlarmAccessoryInformation1.Add(executeCommandReply.Reply);

                            result.Subindex += DataManager.MAX_EXECUTECOMMANDS;
                            // Subindex advances by a full batch, so the read stops once it passes
                            // the highest accessory subindex.
                            if (result.Subindex > result.MaxSubindexAlarmAccessoryInformation)
                            {
                                // Position 1 is the second entry of the rebuilt Alarms list.
                                // Zero-code slots are left out of it and unreadable slots appear
                                // as null, so a null entry here ends the read.
                                if ((result.Alarms.Count > 1) && (result.Alarms[1] != null) && ((result.Alarms[1].MainNumber != 0) || (result.Alarms[1].SubNumber != 0)))
                                    result.Step = ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber2;
                                else
                                    result.SetCompleted(false, null);
                            }
                        }
                        else if (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber2)
                        {
                            // Subindex restarts at 3 for the second alarm's accessory data.
                            result.Step = ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation2;
                            result.Subindex = ECAT__ALARM_HISTORYENTRY_SUBINDEX_FIRST;
                        }
                        else if (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation2)
                        {
                            foreach (IExecuteCommandReply executeCommandReply in executeCommandReplies)
                                result.AlarmAccessoryInformation2.Add(executeCommandReply.Reply);

                            result.Subindex += DataManager.MAX_EXECUTECOMMANDS;
                            if (result.Subindex > result.MaxSubindexAlarmAccessoryInformation)
                            {
                                // The same test applied to the third entry of the rebuilt list.
                                if ((result.Alarms.Count > 2) && (result.Alarms[2] != null) && ((result.Alarms[2].MainNumber != 0) || (result.Alarms[2].SubNumber != 0)))
                                    result.Step = ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber3;
                                else
                                    result.SetCompleted(false, null);
                            }
                        }
                        else if (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber3)
                        {
                            // Subindex restarts at 3 for the third alarm.
                            result.Step = ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation3;
                            result.Subindex = ECAT__ALARM_HISTORYENTRY_SUBINDEX_FIRST;
                        }
                        else
                        {
                            // Any step not matched above must be the third accessory read.
                            System.Diagnostics.Debug.Assert(result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation3);

                            foreach (IExecuteCommandReply executeCommandReply in executeCommandReplies)
                                result.AlarmAccessoryInformation3.Add(executeCommandReply.Reply);

                            // The third block is the last one, so passing the highest subindex
                            // completes the read.
                            result.Subindex += DataManager.MAX_EXECUTECOMMANDS;
                            if (result.Subindex > result.MaxSubindexAlarmAccessoryInformation)
                                result.SetCompleted(false, null);
                        }

                        // Each completed step starts the next request from inside the callback.
                        // The chain ends only through SetCompleted.
                        if (!(result.IsCompleted))
                            ExecuteReadAlarmHistoryEcat(result);
                    }
                    catch (Exception exception)
                    {
                        // A failure while fetching accessory information completes without an
                        // error, so the alarms read so far are still returned. Failures in earlier
                        // steps are reported.
                        if ((result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadMaxSubindexAlarmAccessoryInformation) ||
                            (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber1) ||
                            (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber2) ||
                            (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.SetHistoryNumber3) ||
                            (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation1) ||
                            (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation2) ||
                            (result.Step == ReadAlarmHistoryEcatAsyncResult.ReadAlarmHistoryEcatStep.ReadAlarmAccessoryInformation3))
                            result.SetCompleted(false, null);
                        else
                            result.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
                    }
                }
            }
        }

        /// <summary>
        /// This builds the RTEX history batch. Alarm codes come from address 0, subindices 1 to 14.
        /// Accessory information comes from addresses 161 to 163, subindices 2 to 35.
        /// </summary>
        private void ExecuteReadAlarmHistoryRtex(ReadAlarmHistoryRtexAsyncResult readAlarmHistoryResult)
        {
            try
            {
                LList<IExecuteCommand> executeCommands = new LList<IExecuteCommand>();
                IAsyncResult asyncResult;
                // The codes are read first, in batches over subindices 1 to 14 at address 0.
                if (readAlarmHistoryResult.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmCodes)
                {
                    // Example with a batch size of 8. The batches are 1 to 8 and then 9 to 14,
                    // after which Index 17 passes 14.
                    for (int i = 0; i < DataManager.MAX_EXECUTECOMMANDS; ++i)
                    {
                        if ((readAlarmHistoryResult.Index + i) > RTEX__ALMMGR_ALMHIS_ADDRESS_STOP)
                            break;
                        // Each code is read into a four-byte buffer, and the Alarms property uses
                        // only the first two bytes.
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_VAR, RTEX__ALMMGR_ALMHIS_ADDRESS, (ushort)(readAlarmHistoryResult.Index + i), new byte[4]));
                    }
                }
                else
                {
                    // Each accessory step reads its own address: 161 for the first alarm, 162 for
                    // the second and 163 for the third.
                    ushort address;
                    if (readAlarmHistoryResult.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation1)
                        address = RTEX__ALARM_ALARMACCESSORYINFORMATION_LATEST_ADDRESS;
                    else if (readAlarmHistoryResult.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation2)
                        address = RTEX__ALARM_ALARMACCESSORYINFORMATION_PREVIOUS1_ADDRESS_START;
                    else
                        address = RTEX__ALARM_ALARMACCESSORYINFORMATION_PREVIOUS2_ADDRESS_START;

                    // Same inclusive bound of 35 as the current read.
                    for (int i = 0; i < DataManager.MAX_EXECUTECOMMANDS; ++i)
                    {
                        if ((readAlarmHistoryResult.Index + i) > RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_STOP)
                            break;
                        executeCommands.Add(new ExecuteCommand(ExecuteCommand.EXECUTE_COMMAND_READ_VAR, address, (ushort)(readAlarmHistoryResult.Index + i), new byte[4]));
                    }
                }

                // An inline completion is handled as in the EtherCAT steps: the callback is run
                // directly below.
                asyncResult = APEnvironment.OnlineCommunicationHandler.BeginExecuteCommands(readAlarmHistoryResult.OnlineDevice, readAlarmHistoryResult.Axis, executeCommands.ToArray(), OnReadAlarmHistoryRtexStepCompleted, readAlarmHistoryResult);
                if ((asyncResult.CompletedSynchronously))
                    OnReadAlarmHistoryRtexStepCompleted(asyncResult);
            }
            catch (Exception exception)
            {
                // A failure during the code read is stored as an error, while the three accessory
                // steps complete quietly.
                if ((readAlarmHistoryResult.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation1) ||
                    (readAlarmHistoryResult.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation2) ||
                    (readAlarmHistoryResult.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation3))
                    readAlarmHistoryResult.SetCompleted(false, null);
                else
                    readAlarmHistoryResult.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
            }
        }

        /// <summary>
        /// This is the callback that advances the RTEX history. After all codes are read, accessory
        /// information is fetched for up to three alarms, and each later alarm only if the one
        /// before it has a non-zero code.
        /// </summary>
        private void OnReadAlarmHistoryRtexStepCompleted(IAsyncResult onlineCommHandlerResult)
        {
            // Results of other types are ignored.
            if (onlineCommHandlerResult.AsyncState is ReadAlarmHistoryRtexAsyncResult result)
            {
                try
                {
                    // Unlike the EtherCAT history callback, the cancel test sits inside the try.
                    if (result.Cancelled)
                        result.SetCompleted(false, new OperationCanceledException());
                    else
                    {
                        // Every RTEX history step uses raw commands, so one End call serves all of
                        // them.
                        IList<IExecuteCommandReply> executeCommandReplies = APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(onlineCommHandlerResult);
                        if (result.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmCodes)
                        {
                            // Every reply is appended, null replies included, so positions follow
                            // the read order from subindex 1.
                            foreach (IExecuteCommandReply executeCommandReply in executeCommandReplies)
                                result.AlarmCodes.Add(executeCommandReply.Reply);

                            result.Index += DataManager.MAX_EXECUTECOMMANDS;
                            // Index steps by a full batch, and the limit of 14 is inclusive.
                            if (result.Index > RTEX__ALMMGR_ALMHIS_ADDRESS_STOP)
                            {
                                // Alarms is rebuilt from AlarmCodes here. Accessory data for the
                                // first alarm is read only when its code is non-zero.
                                if ((result.Alarms.Count > 0) && (result.Alarms[0] != null) && ((result.Alarms[0].MainNumber != 0) || (result.Alarms[0].SubNumber != 0)))
                                {
                                    result.Step = ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation1;
                                    // Index is reset to 2 for each accessory block.
                                    result.Index = RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_START;
                                }
                                else
                                    result.SetCompleted(false, null);
                            }
                        }
                        else if (result.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation1)
                        {
                            foreach (IExecuteCommandReply executeCommandReply in executeCommandReplies)
                                result.AlarmAccessoryInformation1.Add(executeCommandReply.Reply);

                            result.Index += DataManager.MAX_EXECUTECOMMANDS;
                            if (result.Index > RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_STOP)
                            {
                                // The same test applied to the second entry of the rebuilt list.
                                if ((result.Alarms.Count > 1) && (result.Alarms[1] != null) && ((result.Alarms[1].MainNumber != 0) || (result.Alarms[1].SubNumber != 0)))
                                {
                                    result.Step = ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation2;
                                    result.Index = RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_START;
                                }
                                else
                                    result.SetCompleted(false, null);
                            }
                        }
                        else if (result.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation2)
                        {
                            foreach (IExecuteCommandReply executeCommandReply in executeCommandReplies)
                                result.AlarmAccessoryInformation2.Add(executeCommandReply.Reply);

                            result.Index += DataManager.MAX_EXECUTECOMMANDS;
                            if (result.Index > RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_STOP)
                            {
                                // The same test applied to the third entry.
                                if ((result.Alarms.Count > 2) && (result.Alarms[2] != null) && ((result.Alarms[2].MainNumber != 0) || (result.Alarms[2].SubNumber != 0)))
                                {
                                    result.Step = ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation3;
                                    result.Index = RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_START;
                                }
                                else
                                    result.SetCompleted(false, null);
                            }
                        }
                        else
                        {
                            // Any step not matched above must be the third accessory read.
                            System.Diagnostics.Debug.Assert(result.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation3);
                            foreach (IExecuteCommandReply executeCommandReply in executeCommandReplies)
                                result.AlarmAccessoryInformation3.Add(executeCommandReply.Reply);

                            // The third block is the last one, so passing 35 completes the read.
                            result.Index += DataManager.MAX_EXECUTECOMMANDS;
                            if (result.Index > RTEX__ALARM_ALARMACCESSORYINFORMATION_ADDRESS_STOP)
                                result.SetCompleted(false, null);
                        }

                        if (!(result.IsCompleted))
                            ExecuteReadAlarmHistoryRtex(result);
                    }
                }
                catch (Exception exception)
                {
                    // Only accessory failures are swallowed, so the alarm codes already read
                    // remain usable.
                    if ((result.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation1) ||
                        (result.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation2) ||
                        (result.Step == ReadAlarmHistoryRtexAsyncResult.ReadAlarmHistoryRtexStep.ReadAlarmAccessoryInformation3))
                        result.SetCompleted(false, null);
                    else
                        result.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
                }
            }
        }

        /// <summary>
        /// The replies are not inspected. Completing without an exception counts as success.
        /// </summary>
        private void OnClearAlarmHistoryCompleted(IAsyncResult onlineCommHandlerResult)
        {
            // Any other async state is ignored.
            if (onlineCommHandlerResult.AsyncState is AxisSpecificAsyncResult result)
            {
                try
                {
                    // The replies are discarded. A failure shows only as an exception from this
                    // call.
                    APEnvironment.OnlineCommunicationHandler.EndExecuteCommands(onlineCommHandlerResult);

                    result.SetCompleted(false, null);
                }
                catch (Exception exception)
                {
                    // Wrapped like the other failures, and the matching End method rethrows it.
                    result.SetCompleted(false, new WelvarexEditorException(exception.Message, exception));
                }
            }
        }

        /// <summary>
        /// This holds the state of the current EtherCAT read across callbacks. The step starts at
        /// the emergency message.
        /// </summary>
        internal class ReadCurrentErrorAndWarningEcatAsyncResult : AxisSpecificAsyncResult
        {
            /// <summary>
            /// Steps run in declaration order: emergency code, accessory size, history number write
            /// and accessory reads.
            /// </summary>
            internal enum ReadCurrentErrorAndWarningEcatStep
            {
                ReadEmergencyMessage,
                ReadMaxSubindexAlarmAccessoryInformation,
                SetHistoryNumber,
                ReadAlarmAccessoryInformation
            }
            private ReadCurrentErrorAndWarningEcatStep _step = ReadCurrentErrorAndWarningEcatStep.ReadEmergencyMessage;
            /// <summary>
            /// First accessory subindex of the current batch. It is 3 once the history number has
            /// been written.
            /// </summary>
            private byte _subindex;
            private ICurrentErrorAndWarning _currentErrorAndWarning;
            /// <summary>
            /// Highest accessory subindex, taken from the first reply byte of subindex 0.
            /// </summary>
            private byte _maxSubindexAlarmAccessoryInformation;
            /// <summary>
            /// Created up front so the callback can append without a null check. The Alarm property
            /// treats an empty list as no accessory data.
            /// </summary>
            private LList<byte[]> _alarmAccessoryInformation = new LList<byte[]>();

            internal ReadCurrentErrorAndWarningEcatAsyncResult(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, object state)
                : base(onlineDevice, axis, callback, state)
            {
            }

            internal ReadCurrentErrorAndWarningEcatStep Step
            {
                get { return _step; }
                set { _step = value; }
            }

            internal byte Subindex
            {
                get { return _subindex; }
                set { _subindex = value; }
            }

            /// <summary>
            /// Set after the emergency read, and the Alarm property reads Error from it.
            /// </summary>
            internal ICurrentErrorAndWarning CurrentErrorAndWarning
            {
                get { return _currentErrorAndWarning; }
                set { _currentErrorAndWarning = value; }
            }

            internal byte MaxSubindexAlarmAccessoryInformation
            {
                get { return _maxSubindexAlarmAccessoryInformation; }
                set { _maxSubindexAlarmAccessoryInformation = value; }
            }

            internal LList<byte[]> AlarmAccessoryInformation
            {
                get { return _alarmAccessoryInformation; }
                set { _alarmAccessoryInformation = value; }
            }

            internal Alarm Alarm
            {
                // The high byte of the EtherCAT error code is the main number and the low byte is
                // the sub number. For example, 0x2103 gives main 0x21 and sub 0x03. Accessory
                // information is attached only when at least one block was read.
                get { return new Alarm(AlarmType.Error, (byte)((_currentErrorAndWarning.Error & 0xFF00) >> 8), (byte)(_currentErrorAndWarning.Error & 0xFF), (_alarmAccessoryInformation != null) && (_alarmAccessoryInformation.Count > 0) ? _alarmAccessoryInformation : null); }
            }
        }

        /// <summary>
        /// This holds the state of the current RTEX read. Index is set to 2 before accessory
        /// reading begins.
        /// </summary>
        internal class ReadCurrentErrorAndWarningRtexAsyncResult : AxisSpecificAsyncResult
        {
            /// <summary>
            /// Two steps: the codes through the handler, then the accessory values.
            /// </summary>
            internal enum ReadCurrentErrorAndWarningRtexStep
            {
                ReadErrorAndWarningCode,
                ReadAlarmAccessoryInformation
            }
            private ReadCurrentErrorAndWarningRtexStep _step = ReadCurrentErrorAndWarningRtexStep.ReadErrorAndWarningCode;
            private ushort _index = 0;
            /// <summary>
            /// Holds both the error and the warning code, which the Alarm and Warning properties
            /// decode.
            /// </summary>
            private ICurrentErrorAndWarning _currentErrorAndWarning;
            /// <summary>
            /// An empty list gives the Alarm null accessory data.
            /// </summary>
            private LList<byte[]> _alarmAccessoryInformation = new LList<byte[]>();

            internal ReadCurrentErrorAndWarningRtexAsyncResult(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, object state)
                : base(onlineDevice, axis, callback, state)
            {
            }

            internal ReadCurrentErrorAndWarningRtexStep Step
            {
                get { return _step; }
                set { _step = value; }
            }

            internal ushort Index
            {
                get { return _index; }
                set { _index = value; }
            }

            internal ICurrentErrorAndWarning CurrentErrorAndWarning
            {
                get { return _currentErrorAndWarning; }
                set { _currentErrorAndWarning = value; }
            }

            internal LList<byte[]> AlarmAccessoryInformation
            {
                get { return _alarmAccessoryInformation; }
                set { _alarmAccessoryInformation = value; }
            }

            internal Alarm Alarm
            {
                // RTEX packs the code the other way round from EtherCAT. The low byte is the main
                // number and bits 8 to 14 are the sub number, with bit 15 masked off. For example,
                // Error 0x8312 gives main 0x12 and sub 0x03.
                get { return new Alarm(AlarmType.Error, (byte)(_currentErrorAndWarning.Error & 0xFF), (byte)((_currentErrorAndWarning.Error & 0x7F00) >> 8), (_alarmAccessoryInformation != null) && (_alarmAccessoryInformation.Count > 0) ? _alarmAccessoryInformation : null); }
            }

            internal Alarm Warning
            {
                // The warning uses the same byte layout as the RTEX error. It never carries
                // accessory information.
                get { return new Alarm(AlarmType.Warning, (byte)(_currentErrorAndWarning.Warning & 0xFF), (byte)((_currentErrorAndWarning.Warning & 0x7F00) >> 8), null); }
            }
        }

        /// <summary>
        /// This holds the EtherCAT history state. DiagnosisMessages maps subindex to the raw reply.
        /// </summary>
        internal class ReadAlarmHistoryEcatAsyncResult : AxisSpecificAsyncResult
        {
            /// <summary>
            /// Listed in the order they run. Each select-then-read pair after the accessory size
            /// step runs only while the previous alarm has a non-zero code.
            /// </summary>
            internal enum ReadAlarmHistoryEcatStep
            {
                ReadDiagnosisHistoryMaxMessagesAndNewestMessage,
                ReadDiagnosisMessages,
                ReadMaxSubindexAlarmAccessoryInformation,
                SetHistoryNumber1,
                ReadAlarmAccessoryInformation1,
                SetHistoryNumber2,
                ReadAlarmAccessoryInformation2,
                SetHistoryNumber3,
                ReadAlarmAccessoryInformation3
            }
            private ReadAlarmHistoryEcatStep _step = ReadAlarmHistoryEcatStep.ReadDiagnosisHistoryMaxMessagesAndNewestMessage;
            /// <summary>
            /// Current subindex: the slot number during the diagnosis step, and the accessory
            /// subindex during the accessory steps.
            /// </summary>
            private byte _subindex;
            /// <summary>
            /// Number of ring slots, taken from the first byte of subindex 1.
            /// </summary>
            private byte _maxMessages;
            /// <summary>
            /// Slot number of the newest entry, taken from the first byte of subindex 2. Zero marks
            /// an empty history.
            /// </summary>
            private byte _newestMessage;
            private LDictionary<int, byte[]> _diagnosisMessages = new LDictionary<int, byte[]>();
            /// <summary>
            /// Highest accessory subindex, shared by all three accessory blocks.
            /// </summary>
            private byte _maxSubindexAlarmAccessoryInformation;
            /// <summary>
            /// Block 1 belongs to history number 1, block 2 to number 2 and block 3 to number 3.
            /// </summary>
            private LList<byte[]> _alarmAccessoryInformation1 = new LList<byte[]>();
            private LList<byte[]> _alarmAccessoryInformation2 = new LList<byte[]>();
            private LList<byte[]> _alarmAccessoryInformation3 = new LList<byte[]>();

            internal ReadAlarmHistoryEcatAsyncResult(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, object state)
                : base(onlineDevice, axis, callback, state)
            {
            }

            internal ReadAlarmHistoryEcatStep Step
            {
                get { return _step; }
                set { _step = value; }
            }

            internal byte Subindex
            {
                get { return _subindex; }
                set { _subindex = value; }
            }

            internal byte MaxMessages
            {
                get { return _maxMessages; }
                set { _maxMessages = value; }
            }

            internal byte NewestMessage
            {
                get { return _newestMessage; }
                set { _newestMessage = value; }
            }

            internal LDictionary<int, byte[]> DiagnosisMessages
            {
                get { return _diagnosisMessages; }
                set { _diagnosisMessages = value; }
            }

            internal byte MaxSubindexAlarmAccessoryInformation
            {
                get { return _maxSubindexAlarmAccessoryInformation; }
                set { _maxSubindexAlarmAccessoryInformation = value; }
            }

            internal LList<byte[]> AlarmAccessoryInformation1
            {
                get { return _alarmAccessoryInformation1; }
                set { _alarmAccessoryInformation1 = value; }
            }

            internal LList<byte[]> AlarmAccessoryInformation2
            {
                get { return _alarmAccessoryInformation2; }
                set { _alarmAccessoryInformation2 = value; }
            }

            internal LList<byte[]> AlarmAccessoryInformation3
            {
                get { return _alarmAccessoryInformation3; }
                set { _alarmAccessoryInformation3 = value; }
            }

            /// <summary>
            /// Rebuilds the list newest first from the diagnosis ring on every access. Slots run
            /// from subindex 6 to 5 + MaxMessages, and the newest slot can sit anywhere in that
            /// range.
            /// </summary>
            internal LList<Alarm> Alarms
            {
                get
                {
                    LList<Alarm> alarms = new LList<Alarm>();
                    // With NewestMessage 0, the empty list is returned.
                    if (_newestMessage != 0)
                    {
                        // From newest message to message 6 
                        for (int i = _newestMessage; i >= ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN; --i)
                        {
                            // A missing or short slot adds a null entry. A slot whose error code
                            // is zero adds nothing, so list positions follow only the slots that
                            // hold data.
                            if (_diagnosisMessages.ContainsKey(i) && (_diagnosisMessages[i] != null) && (_diagnosisMessages[i].Length >= 8))
                            {
                                // Bytes 0 to 3 hold the error code, which decides whether the slot
                                // is used. Bytes 6 and 7 hold the main and sub number.
                                uint ErrorCode = BitConverter.ToUInt32(_diagnosisMessages[i], 0);
                                // BitConverter reads in the machine's byte order. On a
                                // little-endian machine, bytes 03 21 at offsets 6 and 7 give
                                // 0x2103, so main is 0x21 and sub is 0x03.
                                ushort ErrorCodeMainNoSubNo = BitConverter.ToUInt16(_diagnosisMessages[i], 6);
                                // A zero error code skips the slot entirely.
                                if (ErrorCode != 0)
                                {
                                    // Stays null unless one of the three blocks belongs to this
                                    // slot.
                                    LList<byte[]> alarmAccessoryInformation = null;
                                    // Accessory block 1 belongs to the newest slot, block 2 to the
                                    // slot before it, and block 3 to the one before that.
                                    if ((i == _newestMessage) && (_alarmAccessoryInformation1 != null) && (_alarmAccessoryInformation1.Count > 0))
                                        alarmAccessoryInformation = _alarmAccessoryInformation1;
                                    else if ((i == (_newestMessage - 1)) && (_alarmAccessoryInformation2 != null) && (_alarmAccessoryInformation2.Count > 0))
                                        alarmAccessoryInformation = _alarmAccessoryInformation2;
                                    else if ((i == (_newestMessage - 2)) && (_alarmAccessoryInformation3 != null) && (_alarmAccessoryInformation3.Count > 0))
                                        alarmAccessoryInformation = _alarmAccessoryInformation3;

                                    // High byte main and low byte sub, the same split as the
                                    // current EtherCAT alarm.
                                    byte mainNumber = (byte)((ErrorCodeMainNoSubNo & 0xFF00) >> 8);
                                    byte subNumber = (byte)(ErrorCodeMainNoSubNo & 0xFF);
                                    // Main numbers up to 0x9F count as errors and anything above
                                    // counts as a warning.
                                    AlarmType alarmType = (mainNumber <= 0x9F) ? AlarmType.Error : AlarmType.Warning;
                                    // Added in newest-first order.
                                    alarms.Add(new Alarm(alarmType, mainNumber, subNumber, alarmAccessoryInformation));
                                }
                            }
                            else
                                alarms.Add(null);
                        }
                        // From max message to newest message + 1
                        for (int i = (ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN - 1) + _maxMessages; i > _newestMessage; --i)
                        {
                            // This pass requires at least 16 bytes per slot, while the first pass
                            // requires 8.
                            if (_diagnosisMessages.ContainsKey(i) && (_diagnosisMessages[i] != null) && (_diagnosisMessages[i].Length >= 16))
                            {
                                // Same byte layout as in the first pass.
                                uint ErrorCode = BitConverter.ToUInt32(_diagnosisMessages[i], 0);
                                ushort ErrorCodeMainNoSubNo = BitConverter.ToUInt16(_diagnosisMessages[i], 6);
                                if (ErrorCode != 0)
                                {
                                    LList<byte[]> alarmAccessoryInformation = null;
                                    // When the newest entry sits in the first slot, the two older
                                    // alarms with accessory data wrapped to the last slots. With
                                    // MaxMessages 16, block 2 goes to slot 21 and block 3 to slot
                                    // 20.
                                    if (_newestMessage == ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN)
                                    {
                                        if ((i == (ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN - 1) + _maxMessages) &&
                                            (_alarmAccessoryInformation2 != null) && (_alarmAccessoryInformation2.Count > 0))
                                            alarmAccessoryInformation = _alarmAccessoryInformation2;
                                        else if ((i == ((ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN - 1) + _maxMessages - 1)) &&
                                                 (_alarmAccessoryInformation3 != null) && (_alarmAccessoryInformation3.Count > 0))
                                            alarmAccessoryInformation = _alarmAccessoryInformation3;
                                    }
                                    else if (_newestMessage == (ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN + 1))
                                    {
                                        // Example: with the newest entry at slot 7 and MaxMessages
                                        // 16, block 2 was matched to slot 6 in the first pass, and
                                        // block 3 goes to slot 21 here.
                                        if ((i == ((ECAT__DIAGNOSIS_HISTORY_SUBINDEX__DIAGNOSIS_MESSAGES_BEGIN - 1) + _maxMessages)) &&
                                            (_alarmAccessoryInformation3 != null) && (_alarmAccessoryInformation3.Count > 0))
                                            alarmAccessoryInformation = _alarmAccessoryInformation3;
                                    }

                                    byte mainNumber = (byte)((ErrorCodeMainNoSubNo & 0xFF00) >> 8);
                                    byte subNumber = (byte)(ErrorCodeMainNoSubNo & 0xFF);
                                    AlarmType alarmType = (mainNumber <= 0x9F) ? AlarmType.Error : AlarmType.Warning;
                                    alarms.Add(new Alarm(alarmType, mainNumber, subNumber, alarmAccessoryInformation));
                                }
                            }
                            else
                                alarms.Add(null);
                        }
                    }
                    // Example of the order: with MaxMessages 16 and newest 9, the slots are
                    // visited 9, 8, 7 and 6, then 21 down to 10.
                    return alarms;
                }
            }
        }

        /// <summary>
        /// This holds the RTEX history state. AlarmCodes stay in read order from subindex 1.
        /// </summary>
        internal class ReadAlarmHistoryRtexAsyncResult : AxisSpecificAsyncResult
        {
            /// <summary>
            /// The codes come first, then up to three accessory blocks.
            /// </summary>
            internal enum ReadAlarmHistoryRtexStep
            {
                ReadAlarmCodes,
                ReadAlarmAccessoryInformation1,
                ReadAlarmAccessoryInformation2,
                ReadAlarmAccessoryInformation3
            }
            private ReadAlarmHistoryRtexStep _step = ReadAlarmHistoryRtexStep.ReadAlarmCodes;
            /// <summary>
            /// Reading starts at history subindex 1, not 0.
            /// </summary>
            private ushort _index = RTEX__ALMMGR_ALMHIS_ADDRESS_START;
            /// <summary>
            /// Raw replies in read order, one per subindex.
            /// </summary>
            private LList<byte[]> _alarmCodes = new LList<byte[]>();
            private LList<byte[]> _alarmAccessoryInformation1 = new LList<byte[]>();
            private LList<byte[]> _alarmAccessoryInformation2 = new LList<byte[]>();
            private LList<byte[]> _alarmAccessoryInformation3 = new LList<byte[]>();

            internal ReadAlarmHistoryRtexAsyncResult(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, object state)
                : base(onlineDevice, axis, callback, state)
            {
            }

            internal ReadAlarmHistoryRtexStep Step
            {
                get { return _step; }
                set { _step = value; }
            }

            internal ushort Index
            {
                get { return _index; }
                set { _index = value; }
            }

            internal LList<byte[]> AlarmCodes
            {
                get { return _alarmCodes; }
                set { _alarmCodes = value; }
            }

            internal LList<byte[]> AlarmAccessoryInformation1
            {
                get { return _alarmAccessoryInformation1; }
                set { _alarmAccessoryInformation1 = value; }
            }

            internal LList<byte[]> AlarmAccessoryInformation2
            {
                get { return _alarmAccessoryInformation2; }
                set { _alarmAccessoryInformation2 = value; }
            }

            internal LList<byte[]> AlarmAccessoryInformation3
            {
                get { return _alarmAccessoryInformation3; }
                set { _alarmAccessoryInformation3 = value; }
            }

            /// <summary>
            /// Alarm codes are in read order, from subindex 1 to 14. Position 0 pairs with
            /// accessory block 1, position 1 with block 2, and position 2 with block 3.
            /// </summary>
            internal LList<Alarm> Alarms
            {
                get
                {
                    LList<Alarm> alarms = new LList<Alarm>();
                    for (int i = 0; i < _alarmCodes.Count; ++i)
                    {
                        // A missing or short reply adds a null entry, and a zero code adds
                        // nothing.
                        if ((_alarmCodes[i] != null) && (_alarmCodes[i].Length >= 2))
                        {
                            // Only the first two bytes count. On a little-endian machine, bytes 12
                            // 03 give 0x0312, so main is 0x12 and sub is 0x03.
                            ushort AlarmCode = BitConverter.ToUInt16(_alarmCodes[i], 0);
                            // A zero code adds nothing to the list.
                            if (AlarmCode != 0)
                            {
                                LList<byte[]> alarmAccessoryInformation = null;
                                // i is the position in AlarmCodes, which counts every reply, zero
                                // codes included.
                                if ((i == 0) && (_alarmAccessoryInformation1 != null) && (_alarmAccessoryInformation1.Count > 0))
                                    alarmAccessoryInformation = _alarmAccessoryInformation1;
                                else if ((i == 1) && (_alarmAccessoryInformation2 != null) && ((_alarmAccessoryInformation2.Count > 0)))
                                    alarmAccessoryInformation = _alarmAccessoryInformation2;
                                else if ((i == 2) && (_alarmAccessoryInformation3 != null) && (_alarmAccessoryInformation3.Count > 0))
                                    alarmAccessoryInformation = _alarmAccessoryInformation3;

                                // The low byte is tested against 0x9F to choose error or warning.
                                byte mainNumber = (byte)(AlarmCode & 0xFF);
                                byte subNumber = (byte)((AlarmCode & 0xFF00) >> 8);
                                // Main numbers up to 0x9F count as errors.
                                AlarmType alarmType = (mainNumber <= 0x9F) ? AlarmType.Error : AlarmType.Warning;
                                // The low byte is passed as the main number and the high byte as
                                // the sub number, matching the RTEX order of the current alarm.
                                alarms.Add(new Alarm(alarmType, mainNumber, subNumber, alarmAccessoryInformation));
                            }
                        }
                        else
                            alarms.Add(null);
                    }
                    // Rebuilt from the stored replies on every access.
                    return alarms;
                }
            }
        }
    }

    #endregion
}
