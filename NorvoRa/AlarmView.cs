/*
 * Shows an axis's current error, current warning and alarm history in a dockable view, reads them
 * from the online device, and lets the user clear them, print or take a screenshot. A 50 ms
 * WinForms timer drives OnTimerElapsed, which starts an asynchronous read for the visible tab only
 * when the monitoring interval has passed and no read of that kind is still pending. Each read
 * goes through an AlarmDataManager Begin/End pair. Its completion handler stores the alarms,
 * builds row values and refreshes the grids, but only if the active axis still matches the one
 * captured when the read started. Every read or clear holds the device connection between
 * SharedConnect and SharedDisconnect, each operation using its own key object. Selecting a row in
 * a main grid fills the additional-info and cause/treatment grids from the Alarm in the row's Tag,
 * and printing builds string tables from the same stored alarm lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using _3S.CoDeSys;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Printing;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Controls.Common;
using _3S.CoDeSys.Utilities;
using NorvoRa.Properties;
using Welvarex.Editors;

namespace NorvoRa
{
    public partial class AlarmView : UserControl, IView, ICloseViewOnClose, INotifyOnVisibilityChanged, IPrintableObject
    {
        /// <summary>
        /// Resolves to the WinForms timer, so Tick runs OnTimerElapsed on the UI thread; it is
        /// started and stopped by OnVisibilityChanged, Reload, the clear handlers and
        /// OnHandleDestroyed.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Set for the duration of OnTimerElapsed so a tick that arrives while a previous tick is
        /// still inside it returns at once instead of starting a second read.
        /// </summary>
        private bool _inTimerElapsed;
        /// <summary>
        /// Time of the last read attempt in DateTime ticks. Starting at construction time means the
        /// first read waits a full monitoring interval after the view is created.
        /// </summary>
        private  long _lastMonitoringTicks = DateTime.Now.Ticks;
        /// <summary>
        /// Minimum gap between read attempts. DateTime ticks are 100 ns, so 50,000,000 ticks is 5
        /// seconds.
        /// </summary>
        private long _monitoringIntervalTicks = 50000000L;
        /// <summary>
        /// Name, cause, treatment and additional-info definitions for the active series in the
        /// current culture. When it is null, reads still store alarms, but no grid rows are built,
        /// and the print tables contain only their header rows.
        /// </summary>
        private AlarmData _alarmData; 
        /// <summary>
        /// Created on demand by AddInfoLabel and set back to null by RemoveInfoLabel, so null means
        /// no banner is currently in _panel.
        /// </summary>
        private Label _lblInfo = null;

        /// <summary>
        /// Per-operation key objects for SharedConnect/SharedDisconnect. The same instance must be
        /// passed to both calls, so that a clear and the two kinds of read each take and release
        /// their own hold on the connection.
        /// </summary>
        private object _connectObjectClearCurrentErrorAndWarning = new object();
        private object _connectObjectClearAlarmHistory = new object();
        private object _connectObjectReadCurrentErrorAndWarning = new object();
        private object _connectObjectReadAlarmHistory = new object();
        /// <summary>
        /// Handles of the reads in flight. A non-null value makes OnTimerElapsed skip starting
        /// another read of that kind. The completion handlers and CancelPendingServices set them
        /// back to null.
        /// </summary>
        private IAsyncResult _readCurrentErrorAndWarningResult = null;
        private IAsyncResult _readAlarmHistoryResult = null;

        /// <summary>
        /// Raised while a completion handler refills a main grid and changes its selection. The
        /// matching SelectionChanged handler then returns early, and the handler updates the detail
        /// grids itself once the rows are in place.
        /// </summary>
        private bool _ignoreCurrentErrorItemSelectionChanged = false;
        private bool _ignoreCurrentWarningItemSelectionChanged = false;
        private bool _ignoreAlarmHistoryItemSelectionChanged = false;

        /// <summary>
        /// Alarms from the most recent read, used by the print methods. The grid rows' Tag holds
        /// these same Alarm objects, which the selection handlers cast back. The current lists
        /// receive at most one entry per read.
        /// </summary>
        private LList<Alarm> _currentErrors = new LList<Alarm>();
        private LList<Alarm> _currentWarnings = new LList<Alarm>();
        private LList<Alarm> _alarmHistory = new LList<Alarm>();

        #region Constructor

        /// <summary>
        /// Leaves the three info text boxes empty and hidden and creates the timer without starting
        /// it. Polling begins only when Reload or OnVisibilityChanged finds the view shown, online
        /// and with axes.
        /// </summary>
        public AlarmView()
        {
            // Must come first: every control used below is created inside InitializeComponent.
            InitializeComponent();

            // Set renderer
            _toolStrip.Renderer = new ProfessionalToolStripRenderer();

            _tbCurrentErrorInfo.Text = string.Empty;
            _tbCurrentErrorInfo.Hide();
            _tbCurrentWarningInfo.Text = string.Empty;
            _tbCurrentWarningInfo.Hide();
            _tbAlarmHistoryInfo.Text = string.Empty;
            _tbAlarmHistoryInfo.Hide();
            // The 50 ms interval only sets how soon a due read is noticed. The actual read rate is
            // limited by _monitoringIntervalTicks inside OnTimerElapsed.
            _timer = new Timer();
            _timer.Tick += new EventHandler(OnTimerElapsed);
            _timer.Interval = 50;

        }
        #endregion 

        #region IView Member

        public string Caption
        {
            get
            {
                return Resources.AlarmView_Name;
            }
        }

        public Control Control
        {
            get
            {
                return this;
            }
        }

        public DockingPosition DefaultDockingPosition
        {
            get
            {
                return DockingPosition.Bottom;
            }
        }

        public string Description
        {
            get
            {
                return (Resources.AlarmView_Desc);
            }
        }

        /// <summary>
        /// Returns the same icon as SmallIcon, so no separate large image is needed.
        /// </summary>
        public Icon LargeIcon
        {
            get
            {
                return SmallIcon;
            }
        }

        /// <summary>
        /// Null means the view offers no extra panes.
        /// </summary>
        public Control[] Panes
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Bottom is both the default and the sole permitted docking position.
        /// </summary>
        public DockingPosition PossibleDockingPositions
        {
            get
            {
                return DockingPosition.Bottom;
            }
        }

        public Icon SmallIcon
        {
            get
            {
                return Resources.AlarmView;
            }
        }

        #endregion

        #region IView Member

        /// <summary>
        /// Returns false for every command GUID, which is why ExecuteStandardCommand has an empty
        /// body.
        /// </summary>
        public bool CanExecuteStandardCommand(System.Guid commandGuid)
        {
            return false;
        }

        public void ExecuteStandardCommand(System.Guid commandGuid)
        {

        }

        #endregion

        #region INotifyOnVisibilityChanged Member

        /// <summary>
        /// Polling runs only while the view is visible, online and at least one axis exists. In
        /// every other case the timer is stopped and CancelPendingServices cancels any read in
        /// flight and releases the connection holds, so a hidden view does not keep talking to the
        /// device.
        /// </summary>
        public void OnVisibilityChanged(bool bVisible)
        {
            if (bVisible && APEnvironment.DataManager.Online && APEnvironment.DataManager.Axes.Count > 0)
            {
                if (!_timer.Enabled) _timer.Start();
            }
            else
            {
                if (_timer.Enabled) _timer.Stop();
                CancelPendingServices();
            }
        }

        public void EnableVisibilityChangeNotification()
        {
            
        }
        #endregion 

        #region IPrintableObject Member

        /// <summary>
        /// Selection-only printing is not offered, and CreatePrintPainter ignores bSelectionOnly.
        /// </summary>
        public bool AllowSelection()
        {
            return false;
        }

        /// <summary>
        /// Builds four string tables, each starting with a header row, from the stored alarm lists
        /// rather than from the grids. The printout therefore shows the data of the last completed
        /// reads, including data from the tab that is not currently visible.
        /// </summary>
        public IPrintPainter CreatePrintPainter(bool bSelectionOnly)
        {
            LList<LList<string>> currentErrors = GetCurrentErrorsForPrinting();
            LList<LList<string>> currentWarnings = GetCurrentWarningsForPrinting();
            LList<LList<string>> alarmHistory = GetAlarmHistoryForPrinting();
            LList<LList<string>> additionalInfo = GetAdditionalInfoForPrinting();

            return new AlarmViewPrintPainter(currentErrors, currentWarnings, alarmHistory, additionalInfo, this.Font);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Resets the view to the current connection state. It empties the stored alarm lists,
        /// chooses the banner text, reloads _alarmData for the active series, and either shows
        /// "please wait" placeholders until the first read completes or, when offline or without
        /// axes, clears and hides everything. SetControlStates then enables or disables the
        /// controls.
        /// </summary>
        public void Reload()
        {
            _currentErrors.Clear();
            _currentWarnings.Clear();
            _alarmHistory.Clear();

            // Checks run in order: online without axes, then offline, then description-file
            // messages in the message storage. In the message branch the banner is left as it was,
            // so a banner from an earlier call stays visible; RemoveInfoLabel runs only when none
            // of the three cases apply.
            if (APEnvironment.DataManager.Online && APEnvironment.DataManager.Axes.Count == 0)
                AddInfoLabel(Resources.AxesViewNoAxes);
            else if (!APEnvironment.DataManager.Online)
                AddInfoLabel(Resources.AlarmView_InfoOffline);
            else if (APEnvironment.MessageStorage.GetMessages(AlarmViewMessageCategory.Singleton).Length > 0)
            {
                // Collects the text of every stored alarm-view message so the error box can show
                // them as details behind its details handler.
                LList<string> errorDetails = new LList<string>();
                IMessage[] messages = APEnvironment.MessageStorage.GetMessages(AlarmViewMessageCategory.Singleton);
                foreach (IMessage message in messages)
                {
                    errorDetails.Add(message.Text);
                }

                if (errorDetails.Count > 0)
                {
                    ((IMessageService5)APEnvironment.Engine.MessageService).ErrorWithDetails(Resources.ErrorReadDescriptionFiles, new EventHandler(Helper.OnDetailsClickHandler), new DetailsEventArgs(errorDetails), "ErrorReadAlarm");               
                }
            }
            else
                RemoveInfoLabel();

            // A null, empty or whitespace series name leaves _alarmData null instead of asking the
            // manager for data.
            if (string.IsNullOrWhiteSpace(APEnvironment.DataManager.ActiveSeries))
                _alarmData = null;
            else
                _alarmData = APEnvironment.DataManager.AlarmDataManager.GetAlarmData(APEnvironment.DataManager.ActiveSeries, Helper.GetCurrentCulture());

            // Grids are emptied and each info box shows the wait text until a completion handler
            // hides it. The timer starts only if the frame reports the view as shown, which
            // matches the rule in OnVisibilityChanged.
            if (APEnvironment.DataManager.Online && APEnvironment.DataManager.Axes.Count > 0)
            {           
                _dgvCurrentError.Rows.Clear();
                _tbCurrentErrorInfo.Text = Resources.PleaseWaitUploadInProgress;
                _tbCurrentErrorInfo.Show();

                _dgvCurrentWarning.Rows.Clear();
                _tbCurrentWarningInfo.Text = Resources.PleaseWaitUploadInProgress;
                _tbCurrentWarningInfo.Show();

                _dgvAlarmHistory.Rows.Clear();
                _tbAlarmHistoryInfo.Text = Resources.PleaseWaitUploadInProgress;
                _tbAlarmHistoryInfo.Show();

                if (((IFrame9)APEnvironment.Engine.Frame).GetVisibility(this) == ViewVisibility.Shown && !_timer.Enabled) _timer.Start();
            }
            else
            {
                // Offline or no axes: grids are emptied and the info boxes hidden;
                // SetControlStates below greys out the grids and toolbar.
                _dgvCurrentError.Rows.Clear();
                _dgvCurrentWarning.Rows.Clear();
                _dgvAlarmHistory.Rows.Clear();
                _tbCurrentErrorInfo.Text = string.Empty;
                _tbCurrentErrorInfo.Hide();
                _tbCurrentWarningInfo.Text = string.Empty;
                _tbCurrentWarningInfo.Hide();
                _tbAlarmHistoryInfo.Text = string.Empty;
                _tbAlarmHistoryInfo.Hide();
            }

            // Runs in every branch, so control states always follow the online and active-axis
            // state after a reload.
            SetControlStates();
        }

        /// <summary>
        /// Cancels each read in flight and clears its handle so OnTimerElapsed may start a new one
        /// later. SharedDisconnect takes an object, so it binds as a ParameterizedThreadStart and
        /// receives the key object through Start. Running it on a new thread keeps the UI thread
        /// from waiting for it. The disconnect is issued for both read keys whether or not a read
        /// was pending, and any exception from creating or starting the thread is swallowed.
        /// </summary>
        internal void CancelPendingServices()
        {
            if (_readCurrentErrorAndWarningResult != null)
            {
                APEnvironment.DataManager.AlarmDataManager.CancelReadCurrentErrorAndWarning(_readCurrentErrorAndWarningResult);
                _readCurrentErrorAndWarningResult = null;
            }
            
            try
            {
                System.Threading.Thread thrdWaitTillClosed = new System.Threading.Thread(APEnvironment.DataManager.SharedDisconnect);
                thrdWaitTillClosed.Start(_connectObjectReadCurrentErrorAndWarning);
            }
            catch
            {
            }

            if (_readAlarmHistoryResult != null)
            {
                APEnvironment.DataManager.AlarmDataManager.CancelReadAlarmHistory(_readAlarmHistoryResult);
                _readAlarmHistoryResult = null;
            }

            try
            {
                System.Threading.Thread thrdWaitTillClosed = new System.Threading.Thread(APEnvironment.DataManager.SharedDisconnect);
                thrdWaitTillClosed.Start(_connectObjectReadAlarmHistory);
            }
            catch
            {
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// The first load runs Reload so the view starts in the correct online/offline state.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Reload();
        }

        /// <summary>
        /// Once the handle is gone the timer is stopped, so no new read starts, and pending reads
        /// are cancelled with their connection holds released.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (_timer.Enabled) _timer.Stop();
            CancelPendingServices();
        }

        /// <summary>
        /// Copies the width of the page on the visible tab to the other page. When the history tab
        /// is visible, the width comes from the table layout inside it.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (_tabCtrlAlarmHandling.SelectedTab == _tabLatestErrorsWarnings)
                _tabHistoryErrors.Width = _tabLatestErrorsWarnings.Width;
            else
                _tabLatestErrorsWarnings.Width = _tblLayoutAlarmHistory.Width;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Rewrites rows in place instead of clearing the grid, so existing rows, and their
        /// selection, survive a refresh. Each tuple gives a row's cell values and its Tag. Example
        /// with 3 existing rows and 1 new value: row 0 is updated, at row 1 maxRow becomes 1 and
        /// the loop breaks, then rows 2 and 1 are removed. With 0 existing rows and 2 values, both
        /// rows are appended.
        /// </summary>
        private static void UpdateDataGridViewRows(DataGridView dgv, LList<Tuple<string[], object>> newRowValues, bool multiline)
        {
            try
            {
                dgv.SuspendLayout();

                int maxRow = -1;

                // The bound is the larger count, so one pass covers rows to update, rows to append
                // and the first surplus row.
                for (int iRow = 0; iRow < Math.Max(dgv.Rows.Count, newRowValues.Count); iRow++)
                {
                    if (iRow < dgv.Rows.Count)
                    {
                        if (iRow < newRowValues.Count)
                        {
                            dgv.Rows[iRow].SetValues(newRowValues[iRow].Item1);
                            dgv.Rows[iRow].Tag = newRowValues[iRow].Item2;
                        }
                        else
                        {
                            maxRow = iRow;
                            break;
                        }
                    }
                    else
                    {
                        // Appended rows get the highlight selection colour and the caller's wrap
                        // mode. Existing rows keep the styles they were created with.
                        dgv.Rows.Add(newRowValues[iRow].Item1);
                        dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.SelectionBackColor = Helper.HIGHLIGHTCOLOR;
                        dgv.Rows[dgv.Rows.Count - 1].DefaultCellStyle.WrapMode = multiline ? DataGridViewTriState.True : DataGridViewTriState.False;

                        // New rows start unselected, so the callers' "select first row if nothing
                        // is selected" step decides the selection.
                        dgv.Rows[dgv.Rows.Count - 1].Selected = false;
                    }

                    // Update ToolTip:
                    foreach (DataGridViewCell cell in dgv.Rows[iRow].Cells)
                        cell.ToolTipText = cell.Value.ToString();

                    dgv.Rows[dgv.Rows.Count - 1].Tag = newRowValues[iRow].Item2;
                }

                if (maxRow != -1)
                {
                    // Removes from the end back to maxRow so the indices still to be removed stay
                    // valid.
                    for (int iRow = dgv.Rows.Count - 1; iRow >= maxRow; iRow--)
                        dgv.Rows.RemoveAt(iRow);
                }

            }
            finally
            {
                // Runs in finally so layout resumes even if setting values throws.
                dgv.ResumeLayout();
            }
        }

        /// <summary>
        /// Errors are shown as decimal "Main.Sub", for example MainNumber 12 and SubNumber 3 give
        /// "12.3". Warnings show only MainNumber as upper-case hex of at least two digits, for
        /// example 10 gives "0A" and 165 gives "A5"; SubNumber is ignored for warnings.
        /// </summary>
        private static string GetAlarmNumberAsString(Alarm alarm)
        {
            if (alarm.AlarmType == AlarmType.Error)
                return alarm.MainNumber.ToString() + "." + alarm.SubNumber.ToString();
            else
                return alarm.MainNumber.ToString("X2");
        }

        /// <summary>
        /// Shared by all the grids: any resize recomputes that grid's column widths.
        /// </summary>
        private void OnDataGridViewSizeChanged(object sender, EventArgs e)
        {
            AdjustColumnWidths((DataGridView)sender);
        }

        /// <summary>
        /// After the user confirms, stops polling and cancels reads so they do not compete with the
        /// clear. It then shows a non-abortable progress operation, holds the connection and clears
        /// the device's current error and warning. The local lists and grids are emptied only if
        /// the clear did not throw. A failure is reported in a message box and the stored alarms
        /// are left unchanged.
        /// </summary>
        private void OnClearButtonClick(object sender, EventArgs e)
        {
            PromptResult pr = ((IMessageService5)APEnvironment.Engine.MessageService).Prompt(Resources.AlarmView_PromptClearCurrentErrorAndWarning, PromptChoice.YesNo, PromptResult.Yes, "PromptClearCurrentAlarm");
            if (pr == PromptResult.Yes)
            {
                IProgressCallback progressCallback = null;
                try
                {
                    _toolStrip.Enabled = false;

                    if (_timer.Enabled) _timer.Stop();
                    CancelPendingServices();

                    progressCallback = APEnvironment.Engine.StartLengthyOperation();
                    progressCallback.Abortable = false;
                    progressCallback.NextTask(Resources.AlarmView_ClearCurrentErrorAndWarning, 1, null);
                    progressCallback.TaskProgress(Resources.AlarmView_ClearCurrentErrorAndWarning, 1);

                    APEnvironment.DataManager.SharedConnect(_connectObjectClearCurrentErrorAndWarning);
                    // Calling End directly on the result of Begin blocks the UI thread until the
                    // device finishes the clear or throws.
                    APEnvironment.DataManager.AlarmDataManager.EndClearCurrentErrorAndWarning(APEnvironment.DataManager.AlarmDataManager.BeginClearCurrentErrorAndWarning(APEnvironment.DataManager.OnlineDevice, APEnvironment.DataManager.ActiveAxis, null, null));                                        

                    // Reached only after a successful clear; the next read will fill the grids
                    // again.
                    _currentErrors.Clear();
                    _currentWarnings.Clear();
                    _dgvCurrentError.Rows.Clear();
                    _dgvCurrentWarning.Rows.Clear();
                }
                catch (Exception ex)
                {
                    ((IMessageService5)APEnvironment.Engine.MessageService).Error(string.Format(Resources.AlarmView_ErrorClearCurrentErrorAndWarning, ex.Message), "ErrorClearCurrentErrorAndWarningException");
                }
                finally
                {
                    // The finally block releases the hold, closes the progress and re-enables the
                    // toolbar. It restarts the timer whether or not the timer was running before
                    // the click.
                    APEnvironment.DataManager.SharedDisconnect(_connectObjectClearCurrentErrorAndWarning);
                    if (progressCallback != null) progressCallback.Finish();
                    _toolStrip.Enabled = true;
                    _timer.Start();
                }
            }
        }

        /// <summary>
        /// Same sequence as OnClearButtonClick, but it clears the alarm history and empties only
        /// the history list and grid.
        /// </summary>
        private void OnClearAllButtonClick(object sender, EventArgs e)
        {
            PromptResult pr = ((IMessageService5)APEnvironment.Engine.MessageService).Prompt(Resources.AlarmView_PromptClearAlarmHistory, PromptChoice.YesNo, PromptResult.Yes, "PromptClearAlarmHistory");
            if (pr == PromptResult.Yes)
            {
                IProgressCallback progressCallback = null;
                try
                {
                    _toolStrip.Enabled = false;

                    if (_timer.Enabled) _timer.Stop();
                    CancelPendingServices();

                    progressCallback = APEnvironment.Engine.StartLengthyOperation();
                    progressCallback.Abortable = false;
                    progressCallback.NextTask(Resources.AlarmView_ClearAlarmHistory, 1, null);
                    progressCallback.TaskProgress(Resources.AlarmView_ClearAlarmHistory, 1);

                    APEnvironment.DataManager.SharedConnect(_connectObjectClearAlarmHistory);
                    // Blocks until the device finishes clearing the history, in the same way as
                    // the current-alarm clear.
                    APEnvironment.DataManager.AlarmDataManager.EndClearAlarmHistory(APEnvironment.DataManager.AlarmDataManager.BeginClearAlarmHistory(APEnvironment.DataManager.OnlineDevice, APEnvironment.DataManager.ActiveAxis, null, null)); 

                    _alarmHistory.Clear();
                    _dgvAlarmHistory.Rows.Clear();
                }
                catch (Exception ex)
                {
                    ((IMessageService5)APEnvironment.Engine.MessageService).Error(string.Format(Resources.AlarmView_ErrorClearAlarmHistory, ex.Message), "ErrorClearAlarmHistoryException");
                }
                finally
                {
                    APEnvironment.DataManager.SharedDisconnect(_connectObjectClearAlarmHistory);
                    if (progressCallback != null) progressCallback.Finish();
                    _toolStrip.Enabled = true;
                    _timer.Start();
                }
            }
        }

        private void OnPrintButtonClick(object sender, EventArgs e)
        {
            Helper.Print(this);
        }

        private void OnScreenButtonClick(object sender, EventArgs e)
        {
            Helper.SaveScreenshot(this);
        }

        /// <summary>
        /// The user picked a row: refills the additional-info and cause/treatment grids from the
        /// Alarm in that row's Tag. With MultiSelect off, SelectedRows[0] is the sole selection.
        /// With nothing selected, both detail grids are emptied.
        /// </summary>
        private void OnCurrentErrorDataGridViewSelectionChanged(object sender, EventArgs e)
        {
            if (_ignoreCurrentErrorItemSelectionChanged) return;
            DataGridView dgv = (DataGridView)sender;

            if (dgv.SelectedRows.Count > 0)
            {
                Alarm alarm = (Alarm)dgv.SelectedRows[0].Tag;
                UpdateAdditionalInfo(_dgvCurrentErrorAddInfo, alarm);
                UpdateCauseAndTreatment(_dgvCurrentErrorHelp, alarm);
            }                
            else
            {               
                _dgvCurrentErrorAddInfo.Rows.Clear();
                _dgvCurrentErrorHelp.Rows.Clear();
            }
        }

        /// <summary>
        /// The warning side has no additional-info grid, so only the cause/treatment grid is
        /// refreshed.
        /// </summary>
        private void OnCurrentWarningDataGridViewSelectionChanged(object sender, EventArgs e)
        {
            if (_ignoreCurrentWarningItemSelectionChanged) return;
            DataGridView dgv = (DataGridView)sender;

            if (dgv.SelectedRows.Count > 0)
            {
                Alarm alarm = (Alarm)dgv.SelectedRows[0].Tag;
                UpdateCauseAndTreatment(_dgvCurrentWarningHelp, alarm);
            }     
            else
                _dgvCurrentWarningHelp.Rows.Clear();
        }

        /// <summary>
        /// A history row whose Tag is null gives empty detail grids, because both update methods
        /// add no rows for a null alarm.
        /// </summary>
        private void OnAlarmHistoryDataGridViewSelectionChanged(object sender, EventArgs e)
        {
            if (_ignoreAlarmHistoryItemSelectionChanged) return;
            DataGridView dgv = (DataGridView)sender;

            if (dgv.SelectedRows.Count > 0)
            {
                Alarm alarm = (Alarm)dgv.SelectedRows[0].Tag;
                UpdateAdditionalInfo(_dgvAlarmHistoryAddInfo, alarm);
                UpdateCauseAndTreatment(_dgvAlarmHistoryHelp, alarm);
            }
            else
            {                
                _dgvAlarmHistoryAddInfo.Rows.Clear();
                _dgvAlarmHistoryHelp.Rows.Clear();
            }
        }

        /// <summary>
        /// Gives the last row of every grid a single bottom border. In an empty grid Rows.Count − 1
        /// is −1, which equals the header's RowIndex, so the header cells get the border instead.
        /// </summary>
        private void OnDataGridViewCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataGridView dgv = (DataGridView)sender;
            if (e.RowIndex == dgv.Rows.Count - 1)
                e.AdvancedBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;
        }

        /// <summary>
        /// Starts at most one read per tick, and only for the selected tab, so the hidden tab's
        /// data is not refreshed. Example: with the last attempt at T, a tick at T+3 s returns
        /// early, and a tick at T+5 s starts a read unless one of that kind is still pending. If
        /// Begin throws, the hold is released and the exception message replaces the grid contents.
        /// </summary>
        private void OnTimerElapsed(object sender, EventArgs e)
        {
            if (APEnvironment.DataManager.ActiveAxis == null) return;
            // Reentrancy guard; the flag is reset in the outer finally, including on the early
            // returns inside the try.
            if (_inTimerElapsed) return;           
            try
            {
                _inTimerElapsed = true;
                if (_lastMonitoringTicks > DateTime.Now.Ticks) _lastMonitoringTicks = 0; // When the clock has been set back
                // Throttle: nothing happens until _monitoringIntervalTicks have passed since the
                // last attempt.
                if (DateTime.Now.Ticks - _lastMonitoringTicks < _monitoringIntervalTicks) return;

                if ((_tabCtrlAlarmHandling.SelectedTab == _tabLatestErrorsWarnings) && (_readCurrentErrorAndWarningResult == null))
                {
                    try
                    {
                        APEnvironment.DataManager.SharedConnect(_connectObjectReadCurrentErrorAndWarning);
                        // The active axis is passed as AsyncState so the completion handler can
                        // tell, through its IndexList, whether the result still belongs to the
                        // active axis.
                        _readCurrentErrorAndWarningResult = APEnvironment.DataManager.AlarmDataManager.BeginReadCurrentErrorAndWarning(APEnvironment.DataManager.OnlineDevice, APEnvironment.DataManager.ActiveAxis, new AsyncCallback(OnReadCurrentErrorAndWarningCompleted), APEnvironment.DataManager.ActiveAxis);
                    }
                    catch (Exception ex)
                    {
                        APEnvironment.DataManager.SharedDisconnect(_connectObjectReadCurrentErrorAndWarning);
                        _dgvCurrentError.Rows.Clear();
                        _tbCurrentErrorInfo.Text = ex.Message;
                        _tbCurrentErrorInfo.Show();

                        _dgvCurrentWarning.Rows.Clear();
                        _tbCurrentWarningInfo.Text = ex.Message;
                        _tbCurrentWarningInfo.Show();
                    }
                    finally
                    {
                        // Updated after both success and failure, so a failed start also waits a
                        // full interval before the next attempt.
                        _lastMonitoringTicks = DateTime.Now.Ticks;
                    }
                }
                else if ((_tabCtrlAlarmHandling.SelectedTab == _tabHistoryErrors) && (_readAlarmHistoryResult == null))
                {
                    try
                    {
                        APEnvironment.DataManager.SharedConnect(_connectObjectReadAlarmHistory);
                        _readAlarmHistoryResult = APEnvironment.DataManager.AlarmDataManager.BeginReadAlarmHistory(APEnvironment.DataManager.OnlineDevice, APEnvironment.DataManager.ActiveAxis, new AsyncCallback(OnReadAlarmHistoryCompleted), APEnvironment.DataManager.ActiveAxis);  
                    }
                    catch (Exception ex)
                    {
                        APEnvironment.DataManager.SharedDisconnect(_connectObjectReadAlarmHistory);
                        _dgvAlarmHistory.Rows.Clear();
                        _tbAlarmHistoryInfo.Text = ex.Message;
                        _tbAlarmHistoryInfo.Show();
                    }
                    finally
                    {
                        // Same throttling reset as for the current-alarm read.
                        _lastMonitoringTicks = DateTime.Now.Ticks;
                    }
                }
            }
            finally
            {
                _inTimerElapsed = false;
            }
        }

        /// <summary>
        /// Completion callback for the current-alarm read. It captures the IndexList of the axis
        /// the read was started for. End returns the active error and warning as a pair. Rows are
        /// built only when the view is still online, that axis is still active and _alarmData
        /// exists; otherwise the result is discarded.
        /// </summary>
        private void OnReadCurrentErrorAndWarningCompleted(IAsyncResult result)
        {
            byte indexList = ((Axis)result.AsyncState).IndexList;
            LList<Tuple<string[], object>> dataError = new LList<Tuple<string[], object>>();
            LList<Tuple<string[], object>> dataWarning = new LList<Tuple<string[], object>>();

            try
            {
                // Cleared before End, so a failed or stale read leaves both lists empty, and the
                // printout then shows no current alarms.
                _currentErrors.Clear();
                _currentWarnings.Clear();

                Tuple<Alarm, Alarm> activeAlarms = APEnvironment.DataManager.AlarmDataManager.EndReadCurrentErrorAndWarning(result);

                // When there is no active axis the null-conditional gives a null byte?, which
                // compares unequal to indexList, so the result counts as stale.
                if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList)
                {
                    if (activeAlarms != null)
                    {
                        _currentErrors.Add(activeAlarms.Item1);
                        _currentWarnings.Add(activeAlarms.Item2);
                    }

                    if (_alarmData != null)
                    {
                        if (_currentErrors.Count > 0)
                        {
                            // Errors are matched on both main and sub number. A matched code shows
                            // the explanation's name and "MainNo.SubNo". An unknown code gets an
                            // empty name and the GetAlarmNumberAsString text.
                            ErrorExplanation errorExplanation = _alarmData.ErrorExplanation.Find(x => (x.MainNo == _currentErrors[0].MainNumber && x.SubNo == _currentErrors[0].SubNumber));

                            string[] values = errorExplanation != null ?
                                              new string[] { errorExplanation.Name, errorExplanation.MainNo + "." + errorExplanation.SubNo } :
                                              new string[] { string.Empty, GetAlarmNumberAsString(_currentErrors[0]) };

                            dataError.Add(new Tuple<string[], object>(values, _currentErrors[0]));
                        }

                        if (_currentWarnings.Count > 0)
                        {
                            // Warnings are matched on the main number only.
                            WarningExplanation warningExplanation = _alarmData.WarningExplanation.Find(x => x.Number == _currentWarnings[0].MainNumber);

                            string[] values = warningExplanation != null ?
                                              new string[] { warningExplanation.Name, GetAlarmNumberAsString(_currentWarnings[0]) } :
                                              new string[] { string.Empty, GetAlarmNumberAsString(_currentWarnings[0]) };

                            dataWarning.Add(new Tuple<string[], object>(values, _currentWarnings[0]));
                        }
                    }
                }

                // The wait or error text is hidden after every completed read, stale ones
                // included.
                _tbCurrentErrorInfo.Text = string.Empty;
                _tbCurrentErrorInfo.Hide();

                _tbCurrentWarningInfo.Text = string.Empty;
                _tbCurrentWarningInfo.Hide();
            }
            catch (Exception ex)
            {
                //Nur anzeigen, wenn das AsyncResult so aktuell wie das zugeordnete ActiveAxis ist
                if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList && (!(ex is OperationCanceledException)))
                {
                    _tbCurrentErrorInfo.Text = string.Format(Resources.AlarmView_ErrorReadCurrentError, ex.Message);
                    _tbCurrentErrorInfo.Show();

                    _tbCurrentWarningInfo.Text = string.Format(Resources.AlarmView_ErrorReadCurrentWarning, ex.Message);
                    _tbCurrentWarningInfo.Show();
                }
            }
            finally
            {
                // Runs after every completion, so the connection hold is released and the next
                // tick may start a new read.
                APEnvironment.DataManager.SharedDisconnect(_connectObjectReadCurrentErrorAndWarning);
                _readCurrentErrorAndWarningResult = null;
            }

            // Same staleness test as above: a result for another axis does not touch the grids.
            if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList)
            {
                try
                {
                    // Suppresses the SelectionChanged handler while rows change. The first row is
                    // selected when nothing is, then the detail grids are refreshed explicitly
                    // from whichever row is selected.
                    _ignoreCurrentErrorItemSelectionChanged = true;

                    // Current Errors:
                    UpdateDataGridViewRows(_dgvCurrentError, dataError, false);
                    if (_dgvCurrentError.SelectedRows.Count == 0 && _dgvCurrentError.Rows.Count > 0) _dgvCurrentError.Rows[0].Selected = true;

                    if (_dgvCurrentError.SelectedRows.Count > 0)
                    {
                        UpdateAdditionalInfo(_dgvCurrentErrorAddInfo, (Alarm)_dgvCurrentError.SelectedRows[0].Tag);
                        UpdateCauseAndTreatment(_dgvCurrentErrorHelp, (Alarm)_dgvCurrentError.SelectedRows[0].Tag);
                    }
                    else
                    {                        
                        _dgvCurrentErrorAddInfo.Rows.Clear();
                        _dgvCurrentErrorHelp.Rows.Clear();
                    }
                }
                finally
                {
                    _ignoreCurrentErrorItemSelectionChanged = false;
                }

                try
                {
                    // Same pattern for the warning grid; it has only a cause/treatment detail
                    // grid.
                    _ignoreCurrentWarningItemSelectionChanged = true;

                    // Current Warnings:
                    UpdateDataGridViewRows(_dgvCurrentWarning, dataWarning, false);
                    if (_dgvCurrentWarning.SelectedRows.Count == 0 && _dgvCurrentWarning.Rows.Count > 0) _dgvCurrentWarning.Rows[0].Selected = true;

                    if (_dgvCurrentWarning.SelectedRows.Count > 0)
                        UpdateCauseAndTreatment(_dgvCurrentWarningHelp, (Alarm)_dgvCurrentWarning.SelectedRows[0].Tag);
                    else
                        _dgvCurrentWarningHelp.Rows.Clear();
                }
                finally
                {                    
                    _ignoreCurrentWarningItemSelectionChanged = false;
                }
            }
        }

        /// <summary>
        /// Completion callback for the history read. It follows the same rules as the current-alarm
        /// callback: the axis IndexList taken from AsyncState, the list cleared before End, results
        /// discarded if stale, and the hold released in finally.
        /// </summary>
        private void OnReadAlarmHistoryCompleted(IAsyncResult result)
        {
            byte indexList = ((Axis)result.AsyncState).IndexList;
            LList<Tuple<string[], object>> data = new LList<Tuple<string[], object>>();

            try
            {
                _alarmHistory.Clear();
                LList<Alarm> alarms = APEnvironment.DataManager.AlarmDataManager.EndReadAlarmHistory(result);

                if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList)
                {
                    // Every returned entry is stored even without _alarmData, so printing still
                    // sees the count, though it prints no rows when _alarmData is null.
                    _alarmHistory.AddRange(alarms);

                    if (_alarmData != null)
                    {
                        for (int i = 0; i < _alarmHistory.Count; i++)
                        {
                            LList<string> arrayLst = new LList<string>();

                            // The first column is the 1-based position in the returned list.
                            arrayLst.Add((i + 1).ToString());
                            // A null history entry gets a placeholder row: the read-error text in
                            // angle brackets, with no code. Its Tag is null, so selecting it
                            // empties the detail grids.
                            if (_alarmHistory[i] != null)
                            {
                                if (_alarmHistory[i].AlarmType == AlarmType.Error)
                                {
                                    ErrorExplanation errorExplanation = _alarmData.ErrorExplanation.Find(x => (x.MainNo == _alarmHistory[i].MainNumber && x.SubNo == _alarmHistory[i].SubNumber));
                                    arrayLst.Add((errorExplanation != null) ? errorExplanation.Name : string.Empty);
                                    arrayLst.Add(GetAlarmNumberAsString(_alarmHistory[i]));
                                }
                                else
                                {
                                    WarningExplanation warningExplanation = _alarmData.WarningExplanation.Find(x => (x.Number == _alarmHistory[i].MainNumber));
                                    arrayLst.Add((warningExplanation != null) ? warningExplanation.Name : string.Empty);
                                    arrayLst.Add(GetAlarmNumberAsString(_alarmHistory[i]));
                                }
                            }
                            else
                            {
                                arrayLst.Add("<" + Resources.AlarmView_ErrorReadAlarm + ">");
                                arrayLst.Add(string.Empty);
                            }

                            data.Add(new Tuple<string[], object>(arrayLst.ToArray(), _alarmHistory[i]));
                        }
                    }
                }

                _tbAlarmHistoryInfo.Text = string.Empty;
                _tbAlarmHistoryInfo.Hide();
            }
            catch (Exception ex)
            {
                //Nur anzeigen, wenn das AsyncResult so aktuell wie das zugeordnete ActiveAxis ist
                if (APEnvironment.DataManager != null)
                {
                    if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList && (!(ex is OperationCanceledException)))
                    {
                        _tbAlarmHistoryInfo.Text = string.Format(Resources.AlarmView_ErrorReadAlarmHistory, ex.Message);
                        _tbAlarmHistoryInfo.Show();
                    }
                }
            }
            finally
            {
                // Releases the history hold and clears the handle in every case so polling can
                // continue.
                APEnvironment.DataManager.SharedDisconnect(_connectObjectReadAlarmHistory);
                _readAlarmHistoryResult = null;
            }

            if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList)
            {
                try
                {
                    // Suppresses the SelectionChanged handler during the refill; details are then
                    // shown for the selected row, which falls back to the first row.
                    _ignoreAlarmHistoryItemSelectionChanged = true;

                    UpdateDataGridViewRows(_dgvAlarmHistory, data, false);
                    if (_dgvAlarmHistory.SelectedRows.Count == 0 && _dgvAlarmHistory.Rows.Count > 0) _dgvAlarmHistory.Rows[0].Selected = true;

                    if (_dgvAlarmHistory.SelectedRows.Count > 0)
                    {
                        UpdateAdditionalInfo(_dgvAlarmHistoryAddInfo, (Alarm)_dgvAlarmHistory.SelectedRows[0].Tag);
                        UpdateCauseAndTreatment(_dgvAlarmHistoryHelp, (Alarm)_dgvAlarmHistory.SelectedRows[0].Tag);
                    }
                    else
                    {                        
                        _dgvAlarmHistoryAddInfo.Rows.Clear();
                        _dgvAlarmHistoryHelp.Rows.Clear();
                    }
                }
                finally
                {
                    _ignoreAlarmHistoryItemSelectionChanged = false;
                }
            }
        }

        /// <summary>
        /// Enables the toolbar and all grids with a Window background when online with an active
        /// axis. Otherwise it disables them and uses the Control background so they appear greyed.
        /// This test uses the active axis, while Reload's branches test the axis count.
        /// </summary>
        private void SetControlStates()
        {           
            if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis != null)
            {
                _toolStrip.Enabled = true;

                _dgvCurrentError.Enabled = true;
                _dgvCurrentError.BackgroundColor = SystemColors.Window;
                _dgvCurrentErrorAddInfo.Enabled = true;
                _dgvCurrentErrorAddInfo.BackgroundColor = SystemColors.Window;
                _dgvCurrentErrorHelp.Enabled = true;
                _dgvCurrentErrorHelp.BackgroundColor = SystemColors.Window;

                _dgvCurrentWarning.Enabled = true;
                _dgvCurrentWarning.BackgroundColor = SystemColors.Window;
                _dgvCurrentWarningHelp.Enabled = true;
                _dgvCurrentWarningHelp.BackgroundColor = SystemColors.Window;

                _dgvAlarmHistory.Enabled = true;
                _dgvAlarmHistory.BackgroundColor = SystemColors.Window;
                _dgvAlarmHistoryAddInfo.Enabled = true;
                _dgvAlarmHistoryAddInfo.BackgroundColor = SystemColors.Window;
                _dgvAlarmHistoryHelp.Enabled = true;
                _dgvAlarmHistoryHelp.BackgroundColor = SystemColors.Window;
            }
            else
            {
                _toolStrip.Enabled = false;

                _dgvCurrentError.Enabled = false;
                _dgvCurrentError.BackgroundColor = SystemColors.Control;
                _dgvCurrentErrorAddInfo.Enabled = false;
                _dgvCurrentErrorAddInfo.BackgroundColor = SystemColors.Control;
                _dgvCurrentErrorHelp.Enabled = false;
                _dgvCurrentErrorHelp.BackgroundColor = SystemColors.Control;

                _dgvCurrentWarning.Enabled = false;
                _dgvCurrentWarning.BackgroundColor = SystemColors.Control;
                _dgvCurrentWarningHelp.Enabled = false;
                _dgvCurrentWarningHelp.BackgroundColor = SystemColors.Control;

                _dgvAlarmHistory.Enabled = false;
                _dgvAlarmHistory.BackgroundColor = SystemColors.Control;
                _dgvAlarmHistoryAddInfo.Enabled = false;
                _dgvAlarmHistoryAddInfo.BackgroundColor = SystemColors.Control;
                _dgvAlarmHistoryHelp.Enabled = false;
                _dgvAlarmHistoryHelp.BackgroundColor = SystemColors.Control;
            }
        }

        /// <summary>
        /// Help grids split the usable width evenly: usable = Width − scrollbar − 2 × border − 2.
        /// Example: 400 − 17 − 2 − 2 = 379, so two columns get 189 each, and the leftover pixel
        /// from integer division stays unused. In the other grids one column (index 1 for the
        /// history grid, 0 otherwise) takes whatever the content-sized other columns leave.
        /// </summary>
        private void AdjustColumnWidths(DataGridView dgv)
        {
            // A grid without columns has nothing to size; this also avoids dividing by zero below.
            if (dgv.Columns.Count == 0) return;

            try
            {
                dgv.SuspendLayout();

                if (dgv == _dgvCurrentErrorHelp || dgv == _dgvCurrentWarningHelp || dgv == _dgvAlarmHistoryHelp)
                {
                    int width = dgv.Width - SystemInformation.VerticalScrollBarWidth - 2 * SystemInformation.BorderSize.Width - 2;
                    for (int i = 0; i < dgv.Columns.Count; i++)
                        dgv.Columns[i].Width = width / dgv.Columns.Count;
                }
                else
                {
                    int i = 0;
                    // In the history grid column 0 is the running number, so the stretch column is
                    // the next one.
                    if (dgv == _dgvAlarmHistory) i = 1;

                    // The stretch column starts at the full usable width; each other column's
                    // width is then subtracted in the loop.
                    dgv.Columns[i].Width = dgv.Width - SystemInformation.VerticalScrollBarWidth - 2 * SystemInformation.BorderSize.Width - 2;

                    for (int j = 0; j < dgv.Columns.Count; j++)
                    {
                        if (j == i)
                            continue;

                        dgv.AutoResizeColumn(j, DataGridViewAutoSizeColumnMode.AllCells);

                        // Other columns get at least 80 px after content sizing, except the
                        // history number column, which keeps its content width.
                        if ((dgv != _dgvAlarmHistory || j != 0) && dgv.Columns[j].Width < 80)
                            dgv.Columns[j].Width = 80;
                            
                        // Example: usable 379, the other column is sized to 60 and raised to 80,
                        // so the stretch column becomes 299.
                        dgv.Columns[i].Width = dgv.Columns[i].Width - dgv.Columns[j].Width;
                    }

                    int width = dgv.Columns[i].Width;
                    // The stretch column is then sized to its content but never made narrower than
                    // the remainder. Content wider than the remainder, say 350 against 299, keeps
                    // 350.
                    dgv.AutoResizeColumn(i, DataGridViewAutoSizeColumnMode.AllCells);

                    if (dgv.Columns[i].Width < width)
                        dgv.Columns[i].Width = width;
                }
            }
            finally
            {
                dgv.ResumeLayout();
            }
        }

        /// <summary>
        /// Creates the banner once, docked at the top of _panel with fixed colours and height.
        /// Later calls only replace its text, so repeated Reloads do not stack labels.
        /// </summary>
        private void AddInfoLabel(string info)
        {
            if (_lblInfo == null)
            {
                _lblInfo = new Label();
                _lblInfo.Text = info;
                _lblInfo.BorderStyle = BorderStyle.FixedSingle;
                _lblInfo.AutoEllipsis = true;
                _lblInfo.TextAlign = ContentAlignment.MiddleLeft;
                _lblInfo.Height = 32;
                _lblInfo.Dock = DockStyle.Top;
                _lblInfo.ForeColor = Color.FromArgb(159, 96, 0);
                _lblInfo.BackColor = Color.FromArgb(254, 239, 179);

                _panel.Controls.Add(_lblInfo);
            }
            else
                _lblInfo.Text = info;
        }

        /// <summary>
        /// Removing the label from _panel and nulling the field lets the next AddInfoLabel create a
        /// fresh one.
        /// </summary>
        private void RemoveInfoLabel()
        {
            if (_lblInfo != null)
            {
                _panel.Controls.Remove(_lblInfo);
                _lblInfo = null;
            }
        }

        /// <summary>
        /// A header row followed by one row per stored current error, each holding its name and
        /// code. With _alarmData null only the header is returned.
        /// </summary>
        private LList<LList<string>> GetCurrentErrorsForPrinting()
        {
            LList<LList<string>> data = new LList<LList<string>>();

            LList<string> arrayLst = new LList<string>();
            arrayLst.Add(Resources.AlarmView_PrintColumnNameProtectFunction);
            arrayLst.Add(Resources.AlarmView_PrintColumnNameErrorCD);            
            data.Add(arrayLst);
            
            if (_alarmData != null)
            {
                foreach (Alarm alarm in _currentErrors)
                {
                    arrayLst = new LList<string>();
                    ErrorExplanation errorExplanation = _alarmData.ErrorExplanation.Find(x => (x.MainNo == alarm.MainNumber && x.SubNo == alarm.SubNumber));
                    arrayLst.Add((errorExplanation != null) ? errorExplanation.Name : string.Empty);
                    arrayLst.Add(GetAlarmNumberAsString(alarm));
                    data.Add(arrayLst);
                }
            }

            return data;
        }

        /// <summary>
        /// Same layout as the error table, with warnings matched on the main number only.
        /// </summary>
        private LList<LList<string>> GetCurrentWarningsForPrinting()
        {
            LList<LList<string>> data = new LList<LList<string>>();

            LList<string> arrayLst = new LList<string>();
            arrayLst.Add(Resources.AlarmView_PrintColumnNameWarningFunction);
            arrayLst.Add(Resources.AlarmView_PrintColumnNameWarningCD);
            data.Add(arrayLst);
            
            if (_alarmData != null)
            {
                foreach (Alarm alarm in _currentWarnings)
                {
                    arrayLst = new LList<string>();
                    WarningExplanation warningExplanation = _alarmData.WarningExplanation.Find(x => (x.Number == alarm.MainNumber));
                    arrayLst.Add((warningExplanation != null) ? warningExplanation.Name : string.Empty);
                    arrayLst.Add(GetAlarmNumberAsString(alarm));
                    data.Add(arrayLst);
                }
            }

            return data;
        }

        /// <summary>
        /// A header row then one row per history entry. The number is padded to width 2, so 3
        /// becomes " 3" and 12 stays "12". A null entry prints the bracketed read-error text with
        /// no code.
        /// </summary>
        private LList<LList<string>> GetAlarmHistoryForPrinting()
        {
            LList<LList<string>> data = new LList<LList<string>>();

            LList<string> arrayLst = new LList<string>();
            arrayLst.Add(Resources.AlarmView_PrintColumnNameHistoryNo);
            arrayLst.Add(Resources.AlarmView_PrintColumnNameProtectFunction);
            arrayLst.Add(Resources.AlarmView_PrintColumnNameErrorCD);
            data.Add(arrayLst);

            if (_alarmData != null)
            {
                for (int i = 0; i < _alarmHistory.Count; i++)
                {
                    Alarm alarm = _alarmHistory[i];
                    arrayLst = new LList<string>();

                    arrayLst.Add((i + 1).ToString().PadLeft(2));

                    if (alarm != null)
                    {
                        if (alarm.AlarmType == AlarmType.Error)
                        {
                            ErrorExplanation errorExplanation = _alarmData.ErrorExplanation.Find(x => (x.MainNo == alarm.MainNumber && x.SubNo == alarm.SubNumber));
                            arrayLst.Add((errorExplanation != null) ? errorExplanation.Name : string.Empty);
                        }
                        else
                        {
                            WarningExplanation warningExplanation = _alarmData.WarningExplanation.Find(x => (x.Number == alarm.MainNumber));
                            arrayLst.Add((warningExplanation != null) ? warningExplanation.Name : string.Empty);
                        }
                        arrayLst.Add(GetAlarmNumberAsString(alarm));
                    }
                    else
                    {
                        arrayLst.Add("<" + Resources.AlarmView_ErrorReadAlarm + ">");
                        arrayLst.Add(string.Empty);
                    }

                    data.Add(arrayLst);
                }
            }

            return data;
        }

        /// <summary>
        /// One row per additional-info definition, holding the name, the values from the current
        /// error and from history entries 0, 1 and 2, and the unit. A value stays "---" when its
        /// source is missing, has fewer entries, fails the length check, or has a Size other than
        /// 1, 2 or 4. Size 1 reads an unsigned byte, 2 an Int16 and 4 an Int32 in the platform's
        /// byte order. The value is multiplied by Scaling and formatted with DisplayFormat.
        /// </summary>
        private LList<LList<string>> GetAdditionalInfoForPrinting()
        {
            LList<LList<string>> data = new LList<LList<string>>();

            LList<string> arrayLst = new LList<string>();
            arrayLst.Add(Resources.AlarmView_PrintColumnNameName);
            arrayLst.Add(Resources.AlarmView_PrintColumnNameNow);
            arrayLst.Add(Resources.AlarmView_PrintColumnNameOnceAhead);
            arrayLst.Add(Resources.AlarmView_PrintColumnNameTwiceAhead);
            arrayLst.Add(Resources.AlarmView_PrintColumnNameThreeAhead);
            arrayLst.Add(Resources.AlarmView_PrintColumnNameUnit);
            data.Add(arrayLst);

            if (_alarmData != null)
            {
                if (_alarmData != null)
                {
                    // Only the first current error is used; each history slot is null when the
                    // list is shorter or the entry is null.
                    LList<byte[]> currentErrorAddInfo = (_currentErrors.Count > 0) ? _currentErrors[0].AccessoryInformation : null;
                    LList<byte[]> historyErr1AddInfo = (_alarmHistory.Count > 0 && _alarmHistory[0] != null) ? _alarmHistory[0].AccessoryInformation : null;
                    LList<byte[]> historyErr2AddInfo = (_alarmHistory.Count > 1 && _alarmHistory[1] != null) ? _alarmHistory[1].AccessoryInformation : null;
                    LList<byte[]> historyErr3AddInfo = (_alarmHistory.Count > 2 && _alarmHistory[2] != null) ? _alarmHistory[2].AccessoryInformation : null;

                    for (int i = 0; i < _alarmData.ErrorAdditionalInformation.Count; i++)
                    {
                        string valueError = "---";
                        string valueHistoryErr1 = "---";
                        string valueHistoryErr2 = "---";
                        string valueHistoryErr3 = "---";

                        if (currentErrorAddInfo != null && i < currentErrorAddInfo.Count && (_alarmData.ErrorAdditionalInformation[i].Size <= (currentErrorAddInfo[i].Length * 8)))
                        {
                            decimal? dValue = null;

                            switch (_alarmData.ErrorAdditionalInformation[i].Size)
                            {
                                case 1:
                                    dValue = (decimal)currentErrorAddInfo[i][0] * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                                case 2:
                                    // Example on a little-endian machine: bytes E8 03 give 1000;
                                    // with Scaling 0.1 that is 100.0, and a DisplayFormat of F1
                                    // prints "100.0".
                                    dValue = (decimal)BitConverter.ToInt16(currentErrorAddInfo[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                                case 4:
                                    dValue = (decimal)BitConverter.ToInt32(currentErrorAddInfo[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                            }

                            if (dValue != null)
                            {
                                // Builds a composite format such as "{0:F1}" from the definition's
                                // DisplayFormat, so the output uses the current culture's number
                                // formatting.
                                string format = @"{0:" + _alarmData.ErrorAdditionalInformation[i].DisplayFormat + @"}";
                                valueError = string.Format(format, dValue);
                            }
                        }

                        if (historyErr1AddInfo != null && i < historyErr1AddInfo.Count && (_alarmData.ErrorAdditionalInformation[i].Size <= (historyErr1AddInfo[i].Length * 8)))
                        {
                            decimal? dValue = null;

                            switch (_alarmData.ErrorAdditionalInformation[i].Size)
                            {
                                case 1:
                                    dValue = (decimal)historyErr1AddInfo[i][0] * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                                case 2:
                                    dValue = (decimal)BitConverter.ToInt16(historyErr1AddInfo[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                                case 4:
                                    dValue = (decimal)BitConverter.ToInt32(historyErr1AddInfo[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                            }

                            if (dValue != null)
                            {
                                string format = @"{0:" + _alarmData.ErrorAdditionalInformation[i].DisplayFormat + @"}";
                                valueHistoryErr1 = string.Format(format, dValue);
                            }
                        }

                        if (historyErr2AddInfo != null && i < historyErr2AddInfo.Count && (_alarmData.ErrorAdditionalInformation[i].Size <= (historyErr2AddInfo[i].Length * 8)))
                        {
                            decimal? dValue = null;

                            switch (_alarmData.ErrorAdditionalInformation[i].Size)
                            {
                                case 1:
                                    dValue = (decimal)historyErr2AddInfo[i][0] * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                                case 2:
                                    dValue = (decimal)BitConverter.ToInt16(historyErr2AddInfo[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                                case 4:
                                    dValue = (decimal)BitConverter.ToInt32(historyErr2AddInfo[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                            }

                            if (dValue != null)
                            {
                                string format = @"{0:" + _alarmData.ErrorAdditionalInformation[i].DisplayFormat + @"}";
                                valueHistoryErr2 = string.Format(format, dValue);
                            }
                        }

                        if (historyErr3AddInfo != null && i < historyErr3AddInfo.Count && (_alarmData.ErrorAdditionalInformation[i].Size <= (historyErr3AddInfo[i].Length * 8)))
                        {
                            decimal? dValue = null;

                            switch (_alarmData.ErrorAdditionalInformation[i].Size)
                            {
                                case 1:
                                    dValue = (decimal)historyErr3AddInfo[i][0] * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                                case 2:
                                    dValue = (decimal)BitConverter.ToInt16(historyErr3AddInfo[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                                case 4:
                                    dValue = (decimal)BitConverter.ToInt32(historyErr3AddInfo[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                    break;
                            }

                            if (dValue != null)
                            {
                                string format = @"{0:" + _alarmData.ErrorAdditionalInformation[i].DisplayFormat + @"}";
                                valueHistoryErr3 = string.Format(format, dValue);
                            }
                        }

                        arrayLst = new LList<string>();
                        arrayLst.Add(_alarmData.ErrorAdditionalInformation[i].Name);
                        arrayLst.Add(valueError);
                        arrayLst.Add(valueHistoryErr1);
                        arrayLst.Add(valueHistoryErr2);
                        arrayLst.Add(valueHistoryErr3);
                        arrayLst.Add(_alarmData.ErrorAdditionalInformation[i].Unit);
                        data.Add(arrayLst);
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Fills an additional-info grid with name, value and unit rows from the alarm's accessory
        /// data, decoded per definition in the same way as the print table. A null alarm, null
        /// accessory data or a null _alarmData produces an empty grid.
        /// </summary>
        private void UpdateAdditionalInfo(DataGridView dgv, Alarm alarm)
        {
            LList<Tuple<string[], object>> data = new LList<Tuple<string[], object>>();

            if (alarm != null && alarm.AccessoryInformation != null)
            {
                if (_alarmData != null)
                {
                    for (int i = 0; i < _alarmData.ErrorAdditionalInformation.Count; i++)
                    {
                        // Definitions past the end of the accessory list still get a row, showing
                        // "???", while null entries inside the list are skipped. Example: 5
                        // definitions and 3 entries with entry 1 null give rows for 0, 2, 3 and 4,
                        // and rows 3 and 4 show "???".
                        if (i >= alarm.AccessoryInformation.Count || alarm.AccessoryInformation[i] != null)
                        {
                            // Stays "???" when the entry is missing, fails the length check, or
                            // has a Size other than 1, 2 or 4.
                            string value = "???";

                            if (i < alarm.AccessoryInformation.Count && (_alarmData.ErrorAdditionalInformation[i].Size <= (alarm.AccessoryInformation[i].Length * 8)))
                            {
                                decimal? dValue = null;

                                switch (_alarmData.ErrorAdditionalInformation[i].Size)
                                {
                                    case 1:
                                        dValue = (decimal)alarm.AccessoryInformation[i][0] * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                        break;
                                    case 2:
                                        dValue = (decimal)BitConverter.ToInt16(alarm.AccessoryInformation[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                        break;
                                    case 4:
                                        dValue = (decimal)BitConverter.ToInt32(alarm.AccessoryInformation[i], 0) * _alarmData.ErrorAdditionalInformation[i].Scaling;
                                        break;
                                }

                                if (dValue != null)
                                {
                                    string format = @"{0:" + _alarmData.ErrorAdditionalInformation[i].DisplayFormat + @"}";
                                    value = string.Format(format, dValue);
                                }
                            }

                            string[] entry = new string[] { _alarmData.ErrorAdditionalInformation[i].Name, value, _alarmData.ErrorAdditionalInformation[i].Unit };

                            // The Tag is null because these rows are not used for selection
                            // lookups.
                            data.Add(new Tuple<string[], object>(entry, null));
                        }
                    }
                }
            }

            UpdateDataGridViewRows(dgv, data, false);
            // Keeps one row selected so the grid shows a highlighted first row after a refill.
            if (dgv.SelectedRows.Count == 0 && dgv.Rows.Count > 0) dgv.Rows[0].Selected = true;
        }

        /// <summary>
        /// Looks up the explanation for the alarm, matching errors on main and sub number and
        /// warnings on main number. It splits cause and treatment on Environment.NewLine and pairs
        /// line i of each into row i. Example: 3 cause lines and 1 treatment line give 3 rows, the
        /// last two with an empty treatment.
        /// </summary>
        private void UpdateCauseAndTreatment(DataGridView dgv, Alarm alarm)
        {
            LList<Tuple<string[], object>> data = new LList<Tuple<string[], object>>();

            if (_alarmData != null && alarm != null)
            {
                string cause;
                string treatment;

                if (alarm.AlarmType == AlarmType.Error)
                {
                    ErrorExplanation errorExplanation = _alarmData.ErrorExplanation.Find(x => (x.MainNo == alarm.MainNumber && x.SubNo == alarm.SubNumber));

                    cause = (errorExplanation != null) ? errorExplanation.Cause : string.Empty;
                    treatment = (errorExplanation != null) ? errorExplanation.Treatment : string.Empty;
                }
                else
                {
                    WarningExplanation warningExplanation = _alarmData.WarningExplanation.Find(x => (x.Number == alarm.MainNumber));

                    cause = (warningExplanation != null) ? warningExplanation.Cause : string.Empty;
                    treatment = (warningExplanation != null) ? warningExplanation.Treatment : string.Empty;
                }

                // An unknown code leaves both strings empty, and Split then returns one empty
                // element, so the grid shows one blank row.
                string[] splittedCauses = cause.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                string[] splittedTreatment = treatment.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                for (int i = 0; i < Math.Max(splittedCauses.Length, splittedTreatment.Length); i++)
                {
                    string causeValue = string.Empty;
                    string treatmentValue = string.Empty;

                    if (i < splittedCauses.Length) causeValue = splittedCauses[i];
                    if (i < splittedTreatment.Length) treatmentValue = splittedTreatment[i];

                    data.Add(new Tuple<string[], object>(new string[] { causeValue, treatmentValue }, null));
                }
            }

            // True enables wrapping on appended rows, since cause and treatment lines can be long.
            UpdateDataGridViewRows(dgv, data, true);
            if (dgv.SelectedRows.Count == 0 && dgv.Rows.Count > 0) dgv.Rows[0].Selected = true;
        }

        #endregion
    }
}
