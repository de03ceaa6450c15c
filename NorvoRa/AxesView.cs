/*
 * Shows one radio-button row per axis of APEnvironment.DataManager and lets the user pick the
 * active axis. OnLoad runs Reload, then subscribes to AxesChanged, which reruns Reload, and
 * ActiveAxisChanged, which only re-syncs check marks; Dispose releases both. Reload rebuilds
 * buttons through UpdateButtonTexts when the axis count changed, labels them through
 * UpdateContent, and shows a top info label when there is nothing to select. A user click may
 * prompt, closes open drive views and writes ActiveAxisIndex, while _ignoreCheckedChanged keeps
 * code-driven check changes from counting as clicks.
 */
using _3S.CoDeSys;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Utilities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoRa
{
    /// <summary>
    /// Ansicht in der alle im Controller/Simulation vorhandenen Achsen dargestellt werden.
    /// </summary>
    public partial class AxesView : UserControl, IView
    {
        /// <summary>
        /// True while code itself checks and unchecks buttons, so OnAxisBtnCheckedChanged skips
        /// those changes instead of prompting again; every setter resets it to false.
        /// </summary>
        private bool _ignoreCheckedChanged = false;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public AxesView()
        {
            InitializeComponent();
        }

        #region overrides
        /// <summary>
        /// OnLoad Event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // Buttons are built and labelled before subscribing, so the first data-manager event
            // finds a populated table.
            Reload();

            // Event registrieren
            APEnvironment.DataManager.AxesChanged += OnAxesChanged;
            APEnvironment.DataManager.ActiveAxisChanged += OnActiveAxisChanged;
        }

        /// <summary>
        /// OnSizeChanged Event
        /// <para>Die TextLaenge wird angepasst bzw. gekuerzt</para>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Button widths follow the control's size, so labels are re-measured and re-truncated
            // for the new width.
            UpdateContent();

        }
        #endregion

        /// <summary>
        /// Builds a two-line label, formatted ID over name, shortening each line on its own:
        /// characters drop from the end until the line plus "..." measures less than the button
        /// width minus 15 px. With a 100 px button the limit is 85 px, and a line measuring exactly
        /// 85 px is already too wide because the test is &gt;=.
        /// </summary>
        private static void SetButtonTextTruncated(RadioButton btn, ToolTip toolTip, string id, string name)
        {
            string strID = string.Format(Properties.Resources.AxesView_AxisLabelID, id);
            string strName = name;
            bool truncated = false;

            if (TextRenderer.MeasureText(strID, btn.Font).Width >= btn.Width - 15)
            {
                truncated = true;
                // The length check ends the loop even if "..." alone does not fit; the line then
                // reads just "...".
                while (strID.Length > 0 && TextRenderer.MeasureText(strID + "...", btn.Font).Width >= btn.Width - 15)
                    strID = strID.Substring(0, strID.Length - 1);
                strID = strID + "...";
            }

            if (TextRenderer.MeasureText(strName, btn.Font).Width >= btn.Width - 15)
            {
                truncated = true;
                while (strName.Length > 0 && TextRenderer.MeasureText(strName + "...", btn.Font).Width >= btn.Width - 15)
                    strName = strName.Substring(0, strName.Length - 1);
                strName = strName + "...";
            }

            btn.Text = strID + Environment.NewLine + strName;

            // Only a shortened label gets a tooltip with the full ID and name; the empty string
            // removes a tooltip left from an earlier, narrower size.
            if (truncated)
                toolTip.SetToolTip(btn, string.Format(Properties.Resources.AxesView_AxisLabelID, id) + Environment.NewLine + name);
            else
                toolTip.SetToolTip(btn, string.Empty);
        }

        #region events
        private void OnAxisBtnCheckedChanged(object sender, EventArgs e)
        {
            // A selection change raises CheckedChanged on both the unchecked and the newly checked
            // button; only the newly checked one is handled.
            if (!((RadioButton)sender).Checked) return;

            //LLIST für die geoeffneten merker,diagnosen,... erzeugen
            //wird benutzt, um die geoeffneten monitor,parameter usw views zu schliessen
            if (_ignoreCheckedChanged)
                return;

            var dataManager = APEnvironment.DataManager;
            var driveViews = new LList<IView>();
            foreach (var item in APEnvironment.Engine.Frame.GetViews())
            {
                if (item is AlarmView || item is MonitorView || item is ParameterView || item is ObjectView)
                    driveViews.Add(item);
            }

            // The user is asked only when at least one alarm, monitor, parameter or object view is
            // open; with none the change proceeds as if OK were chosen.
            var choice = (driveViews.Count > 0) ? ((IMessageService3)APEnvironment.Engine.MessageService).Prompt(Properties.Resources.AxesView_PromptChangeActiveAxis, PromptChoice.OKCancel, PromptResult.OK, "PromptChangeActiveAxis") : PromptResult.OK;
            if (choice == PromptResult.OK)
            {
                driveViews.ForEach((view) =>
                {
                    APEnvironment.Engine.Frame.CloseView(view);
                });

                dataManager.ActiveAxisIndex = ((AxisRadiobutton)((RadioButton)sender).Parent).AxisId;
            }
            else
            {
                // On cancel the check marks are put back to the unchanged active index, with
                // handling suppressed so the restored check does not prompt again.
                _ignoreCheckedChanged = true;

                // The cast assumes every control in the table is an AxisRadiobutton, which holds
                // because UpdateButtonTexts adds nothing else.
                foreach (AxisRadiobutton item in _tblLayoutAxes.Controls)
                {
                    if (item.AxisId == dataManager.ActiveAxisIndex)
                    {
                        item.GetRadioButton().Checked = true;
                        item.ForeColor = Color.White;
                    }
                    else
                    {
                        item.GetRadioButton().Checked = false;
                        item.ForeColor = Color.Black;
                    }
                }

                _ignoreCheckedChanged = false;
            }
        }

        private void OnAxesChanged(object sender, EventArgs e)
        {
            // A changed axis list can change the row count, so buttons may need rebuilding, not
            // just re-checking.
            Reload();
        }

        private void OnActiveAxisChanged(object sender, EventArgs e)
        {
            // Only the check marks follow the new active index; no prompt is shown and no views
            // are closed.
            _ignoreCheckedChanged = true;

            foreach (AxisRadiobutton item in _tblLayoutAxes.Controls)
            {
                if (item.AxisId == APEnvironment.DataManager.ActiveAxisIndex)
                {
                    item.GetRadioButton().Checked = true;
                    item.ForeColor = Color.White;
                }
                else
                {
                    item.GetRadioButton().Checked = false;
                    item.ForeColor = Color.Black;
                }
            }

            _ignoreCheckedChanged = false;
        }
        #endregion

        #region IView Members

        /// <summary>
        /// Name des Views
        /// </summary>
        public string Caption => Properties.Resources.AxesView_Name;

        /// <summary>
        /// Control des Views
        /// </summary>
        public Control Control => this;

        public bool CanExecuteStandardCommand(Guid commandGuid) => false;

        /// <summary>
        /// Standardaktion, hier keine Definition
        /// </summary>
        /// <param name="commandGuid"></param>
        public void ExecuteStandardCommand(Guid commandGuid) { }

        /// <summary>
        /// Standarddocking Position, ueberschreibt die definition im IView Interface
        /// </summary>
        public DockingPosition DefaultDockingPosition => DockingPosition.Float;

        /// <summary>
        /// Beschreibung aus der Properties
        /// </summary>
        public string Description => Properties.Resources.AxesView_Desc;

        /// <summary>
        /// Icon
        /// </summary>
        public Icon LargeIcon => SmallIcon;

        public Control[] Panes => null;

        /// <summary>
        /// Moegliche Docking Positionen, ueberschreibt die definition im IView Interface
        /// </summary>
        public DockingPosition PossibleDockingPositions => DockingPosition.Float;

        /// <summary>
        /// kleines Icon
        /// </summary>
        public Icon SmallIcon => Properties.Resources.AxesView;

        #endregion

        #region private Methods
        /// <summary>
        /// One case is chosen in order: online with no axes, offline with a blank ActiveSeries,
        /// then no axes, each showing an info label; otherwise the label goes and check marks
        /// follow ActiveAxisIndex.
        /// </summary>
        private void Reload()
        {
            UpdateButtonTexts();

            // Order matters: offline with ActiveSeries "" and zero axes shows the missing-series
            // error, not the no-axes message.
            if (APEnvironment.DataManager.Online && APEnvironment.DataManager.Axes.Count == 0)
                AddInfoLabel(Properties.Resources.AxesViewNoAxes);
            else if (!APEnvironment.DataManager.Online && string.IsNullOrWhiteSpace(APEnvironment.DataManager.ActiveSeries))
                AddInfoLabel(Properties.Resources.ErrorNoDriveSeriesSelected);
            else if (APEnvironment.DataManager.Axes.Count == 0)
                AddInfoLabel(Properties.Resources.AxesViewNoAxes);
            else
            {
                RemoveInfoLabel();

                _ignoreCheckedChanged = true;

                foreach (AxisRadiobutton item in _tblLayoutAxes.Controls)
                {
                    if (item.AxisId == APEnvironment.DataManager.ActiveAxisIndex)
                    {
                        item.GetRadioButton().Checked = true;
                        item.ForeColor = Color.White;
                    }
                    else
                    {
                        item.GetRadioButton().Checked = false;
                        item.ForeColor = Color.Black;
                    }
                }

                _ignoreCheckedChanged = false;
            }
        }

        /// <summary>
        /// Rebuilds the table when its row count differs from the axis count or cell (0,0) holds no
        /// AxisRadiobutton, as for an empty table; otherwise the existing buttons are kept and only
        /// relabelled.
        /// </summary>
        private void UpdateButtonTexts()
        {
            if (_tblLayoutAxes.RowCount != APEnvironment.DataManager.Axes.Count || !(_tblLayoutAxes.GetControlFromPosition(0, 0) is AxisRadiobutton))
            {
                // The old axis buttons are disposed, which also takes them out of the table.
                while (_tblLayoutAxes.Controls.Count > 0)
                    _tblLayoutAxes.Controls[0].Dispose();
                // After clearing, the table is reset to one column and zero rows, which is what
                // makes the loop below create fresh buttons.
                _tblLayoutAxes.Controls.Clear();
                _panel.Controls.Add(_tblLayoutAxes);
                _tblLayoutAxes.ColumnCount = 1;
                _tblLayoutAxes.RowCount = 0;
                _tblLayoutAxes.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 1));
            }

            int axesCount = APEnvironment.DataManager.Axes.Count;

            if (axesCount < 0)
                return;

            // RowCount is zero only right after a rebuild, so an unchanged table skips button
            // creation.
            if (_tblLayoutAxes.RowCount == 0)
            {
                for (int i = 0; i < axesCount; i++)
                {
                    _tblLayoutAxes.RowCount++;
                    // Each row is 46 px high while the table grows 48 px per row; with three axes
                    // the table ends 144 px high.
                    _tblLayoutAxes.Height = _tblLayoutAxes.RowCount * 48;

                    _tblLayoutAxes.RowStyles.Add(new RowStyle(SizeType.Absolute, 46));

                    // Row i gets a button constructed with i; its inner radio button reports check
                    // changes to OnAxisBtnCheckedChanged.
                    AxisRadiobutton axisRButton = new AxisRadiobutton(i);
                    axisRButton.Dock = DockStyle.Fill;
                    axisRButton.AutoScroll = false;

                    axisRButton.GetRadioButton().CheckedChanged += OnAxisBtnCheckedChanged;

                    _tblLayoutAxes.Controls.Add(axisRButton, 0, i);
                }
            }

            UpdateContent();
        }

        /// <summary>
        /// Labels each row with the last dot-separated segment of the axis InstancePath, so
        /// "App.Prg.Axis1" becomes "Axis1" and a path without a dot is used whole; offline the ID
        /// line shows "-".
        /// </summary>
        private void UpdateContent()
        {
            for (int i = 0; i < APEnvironment.DataManager.Axes.Count; i++)
            {
                Axis axis = APEnvironment.DataManager.Axes[i];
                string path = axis.InstancePath;
                int index = path.LastIndexOf('.');
                if (index >= 0)
                    path = path.Substring(index + 1);

                // Rows without a button are skipped, for example when a resize arrives before the
                // buttons exist.
                if (_tblLayoutAxes.GetControlFromPosition(0, i) is AxisRadiobutton)
                {
                    if (APEnvironment.DataManager.Online)
                    {

                        SetButtonTextTruncated(((AxisRadiobutton)_tblLayoutAxes.GetControlFromPosition(0, i)).GetRadioButton(), _toolTip,
                        APEnvironment.DataManager.Axes[i].ID.ToString(), path);
                    }
                    else
                        SetButtonTextTruncated(((AxisRadiobutton)_tblLayoutAxes.GetControlFromPosition(0, i)).GetRadioButton(), _toolTip, "-", path);
                }
            }
        }

        #region Infolabel
        /// <summary>
        /// At most one info label exists; it is created on demand and is null whenever none is
        /// shown.
        /// </summary>
        private Label _lblInfo = null;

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
                _lblInfo.ForeColor = Color.FromArgb(0x9F, 0x60, 0x00);
                _lblInfo.BackColor = Color.FromArgb(0xFE, 0xEF, 0xB3);

                // The label is added to this control rather than to the panel and docked to the
                // top edge.
                this.Controls.Add(_lblInfo);
            }
            else
                _lblInfo.Text = info;
        }

        private void RemoveInfoLabel()
        {
            if (_lblInfo != null)
            {
                this.Controls.Remove(_lblInfo);
                _lblInfo.Dispose();
                _lblInfo = null;
            }
        }
        #endregion
        #endregion
    }
}
