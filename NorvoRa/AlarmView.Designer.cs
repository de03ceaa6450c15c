namespace NorvoRa
{
    partial class AlarmView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AlarmView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle55 = new System.Windows.Forms.DataGridViewCellStyle();
            this._splitContainerLatestErrorsWarnings = new System.Windows.Forms.SplitContainer();
            this._tblLayoutLatestErrors = new System.Windows.Forms.TableLayoutPanel();
            this._dgvCurrentErrorHelp = new System.Windows.Forms.DataGridView();
            this._colErrorCause = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvtbcErrorTreatment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._splitContainerLatestErrors = new System.Windows.Forms.SplitContainer();
            this._tbCurrentErrorInfo = new System.Windows.Forms.TextBox();
            this._lblLatestErrors = new System.Windows.Forms.Label();
            this._dgvCurrentError = new System.Windows.Forms.DataGridView();
            this._columnCurrentErrorFunction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnCurrentErrorCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvCurrentErrorAddInfo = new System.Windows.Forms.DataGridView();
            this._columnCurrentErrorAddInfoName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnCurrentErrorAddInfoValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnCurrentErrorAddInfoUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._tblLayoutLatestWarnings = new System.Windows.Forms.TableLayoutPanel();
            this._dgvCurrentWarningHelp = new System.Windows.Forms.DataGridView();
            this._dgvtbcWarningCause = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvtbcWarningTreatment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._panelLatestWarnings = new System.Windows.Forms.Panel();
            this._tbCurrentWarningInfo = new System.Windows.Forms.TextBox();
            this._lblLatestWarnings = new System.Windows.Forms.Label();
            this._dgvCurrentWarning = new System.Windows.Forms.DataGridView();
            this._columnCurrentWarningFunction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnCurrentWarningCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._splitContainerAlarmHistory = new System.Windows.Forms.SplitContainer();
            this._tbAlarmHistoryInfo = new System.Windows.Forms.TextBox();
            this._dgvAlarmHistory = new System.Windows.Forms.DataGridView();
            this._columnAlarmHistoryNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnAlarmHistoryProtectionFunction = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnAlarmHistoryErrorCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvAlarmHistoryAddInfo = new System.Windows.Forms.DataGridView();
            this._columnAlarmHistoryAddInfoName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnAlarmHistoryAddInfoValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._columnAlarmHistoryAddInfoUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._toolStrip = new System.Windows.Forms.ToolStrip();
            this._btnClearCurrentErrorAndWarning = new System.Windows.Forms.ToolStripButton();
            this._btnClearAlarmHistory = new System.Windows.Forms.ToolStripButton();
            this._toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._btnPrint = new System.Windows.Forms.ToolStripButton();
            this._btnScreen = new System.Windows.Forms.ToolStripButton();
            this._panel = new System.Windows.Forms.Panel();
            this._tabCtrlAlarmHandling = new System.Windows.Forms.TabControl();
            this._tabLatestErrorsWarnings = new System.Windows.Forms.TabPage();
            this._tabHistoryErrors = new System.Windows.Forms.TabPage();
            this._tblLayoutAlarmHistory = new System.Windows.Forms.TableLayoutPanel();
            this._dgvAlarmHistoryHelp = new System.Windows.Forms.DataGridView();
            this._dgvtbcHistoryErrCause = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgvtbcHistoryErrTreat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerLatestErrorsWarnings)).BeginInit();
            this._splitContainerLatestErrorsWarnings.Panel1.SuspendLayout();
            this._splitContainerLatestErrorsWarnings.Panel2.SuspendLayout();
            this._splitContainerLatestErrorsWarnings.SuspendLayout();
            this._tblLayoutLatestErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentErrorHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerLatestErrors)).BeginInit();
            this._splitContainerLatestErrors.Panel1.SuspendLayout();
            this._splitContainerLatestErrors.Panel2.SuspendLayout();
            this._splitContainerLatestErrors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentError)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentErrorAddInfo)).BeginInit();
            this._tblLayoutLatestWarnings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentWarningHelp)).BeginInit();
            this._panelLatestWarnings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentWarning)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerAlarmHistory)).BeginInit();
            this._splitContainerAlarmHistory.Panel1.SuspendLayout();
            this._splitContainerAlarmHistory.Panel2.SuspendLayout();
            this._splitContainerAlarmHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvAlarmHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvAlarmHistoryAddInfo)).BeginInit();
            this._toolStrip.SuspendLayout();
            this._panel.SuspendLayout();
            this._tabCtrlAlarmHandling.SuspendLayout();
            this._tabLatestErrorsWarnings.SuspendLayout();
            this._tabHistoryErrors.SuspendLayout();
            this._tblLayoutAlarmHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvAlarmHistoryHelp)).BeginInit();
            this.SuspendLayout();
            // 
            // _splitContainerLatestErrorsWarnings
            // 
            resources.ApplyResources(this._splitContainerLatestErrorsWarnings, "_splitContainerLatestErrorsWarnings");
            this._splitContainerLatestErrorsWarnings.Name = "_splitContainerLatestErrorsWarnings";
            // 
            // _splitContainerLatestErrorsWarnings.Panel1
            // 
            this._splitContainerLatestErrorsWarnings.Panel1.Controls.Add(this._tblLayoutLatestErrors);
            // 
            // _splitContainerLatestErrorsWarnings.Panel2
            // 
            this._splitContainerLatestErrorsWarnings.Panel2.Controls.Add(this._tblLayoutLatestWarnings);
            // 
            // _tblLayoutLatestErrors
            // 
            resources.ApplyResources(this._tblLayoutLatestErrors, "_tblLayoutLatestErrors");
            this._tblLayoutLatestErrors.Controls.Add(this._dgvCurrentErrorHelp, 1, 0);
            this._tblLayoutLatestErrors.Controls.Add(this._splitContainerLatestErrors, 0, 0);
            this._tblLayoutLatestErrors.Name = "_tblLayoutLatestErrors";
            // 
            // _dgvCurrentErrorHelp
            // 
            this._dgvCurrentErrorHelp.AllowUserToAddRows = false;
            this._dgvCurrentErrorHelp.AllowUserToDeleteRows = false;
            this._dgvCurrentErrorHelp.AllowUserToResizeColumns = false;
            this._dgvCurrentErrorHelp.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorHelp.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this._dgvCurrentErrorHelp.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvCurrentErrorHelp.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this._dgvCurrentErrorHelp.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentErrorHelp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._dgvCurrentErrorHelp.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this._dgvCurrentErrorHelp.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorHelp.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this._dgvCurrentErrorHelp, "_dgvCurrentErrorHelp");
            this._dgvCurrentErrorHelp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvCurrentErrorHelp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._colErrorCause,
            this._dgvtbcErrorTreatment});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorHelp.DefaultCellStyle = dataGridViewCellStyle3;
            this._dgvCurrentErrorHelp.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._dgvCurrentErrorHelp.GridColor = System.Drawing.SystemColors.ControlLight;
            this._dgvCurrentErrorHelp.Name = "_dgvCurrentErrorHelp";
            this._dgvCurrentErrorHelp.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorHelp.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this._dgvCurrentErrorHelp.RowHeadersVisible = false;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorHelp.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this._dgvCurrentErrorHelp.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this._dgvCurrentErrorHelp.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentErrorHelp.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentErrorHelp.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentErrorHelp.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentErrorHelp.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorHelp.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvCurrentErrorHelp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvCurrentErrorHelp.ShowCellErrors = false;
            this._dgvCurrentErrorHelp.ShowEditingIcon = false;
            this._dgvCurrentErrorHelp.ShowRowErrors = false;
            this._dgvCurrentErrorHelp.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnDataGridViewCellPainting);
            this._dgvCurrentErrorHelp.SizeChanged += new System.EventHandler(this.OnDataGridViewSizeChanged);
            // 
            // _colErrorCause
            // 
            this._colErrorCause.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._colErrorCause.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this._colErrorCause, "_colErrorCause");
            this._colErrorCause.Name = "_colErrorCause";
            this._colErrorCause.ReadOnly = true;
            this._colErrorCause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _dgvtbcErrorTreatment
            // 
            this._dgvtbcErrorTreatment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvtbcErrorTreatment.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this._dgvtbcErrorTreatment, "_dgvtbcErrorTreatment");
            this._dgvtbcErrorTreatment.Name = "_dgvtbcErrorTreatment";
            this._dgvtbcErrorTreatment.ReadOnly = true;
            this._dgvtbcErrorTreatment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _splitContainerLatestErrors
            // 
            resources.ApplyResources(this._splitContainerLatestErrors, "_splitContainerLatestErrors");
            this._splitContainerLatestErrors.Name = "_splitContainerLatestErrors";
            // 
            // _splitContainerLatestErrors.Panel1
            // 
            this._splitContainerLatestErrors.Panel1.Controls.Add(this._tbCurrentErrorInfo);
            this._splitContainerLatestErrors.Panel1.Controls.Add(this._lblLatestErrors);
            this._splitContainerLatestErrors.Panel1.Controls.Add(this._dgvCurrentError);
            // 
            // _splitContainerLatestErrors.Panel2
            // 
            this._splitContainerLatestErrors.Panel2.Controls.Add(this._dgvCurrentErrorAddInfo);
            // 
            // _tbCurrentErrorInfo
            // 
            resources.ApplyResources(this._tbCurrentErrorInfo, "_tbCurrentErrorInfo");
            this._tbCurrentErrorInfo.BackColor = System.Drawing.SystemColors.Window;
            this._tbCurrentErrorInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._tbCurrentErrorInfo.Name = "_tbCurrentErrorInfo";
            this._tbCurrentErrorInfo.ReadOnly = true;
            // 
            // _lblLatestErrors
            // 
            resources.ApplyResources(this._lblLatestErrors, "_lblLatestErrors");
            this._lblLatestErrors.BackColor = System.Drawing.Color.LightGray;
            this._lblLatestErrors.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblLatestErrors.Name = "_lblLatestErrors";
            // 
            // _dgvCurrentError
            // 
            this._dgvCurrentError.AllowUserToAddRows = false;
            this._dgvCurrentError.AllowUserToDeleteRows = false;
            this._dgvCurrentError.AllowUserToResizeRows = false;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentError.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle8;
            resources.ApplyResources(this._dgvCurrentError, "_dgvCurrentError");
            this._dgvCurrentError.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvCurrentError.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this._dgvCurrentError.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._dgvCurrentError.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentError.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle9;
            this._dgvCurrentError.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvCurrentError.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnCurrentErrorFunction,
            this._columnCurrentErrorCode});
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvCurrentError.DefaultCellStyle = dataGridViewCellStyle10;
            this._dgvCurrentError.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._dgvCurrentError.GridColor = System.Drawing.SystemColors.ControlLight;
            this._dgvCurrentError.MultiSelect = false;
            this._dgvCurrentError.Name = "_dgvCurrentError";
            this._dgvCurrentError.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentError.RowHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this._dgvCurrentError.RowHeadersVisible = false;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentError.RowsDefaultCellStyle = dataGridViewCellStyle12;
            this._dgvCurrentError.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this._dgvCurrentError.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentError.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentError.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentError.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentError.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentError.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvCurrentError.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvCurrentError.ShowCellErrors = false;
            this._dgvCurrentError.ShowEditingIcon = false;
            this._dgvCurrentError.ShowRowErrors = false;
            this._dgvCurrentError.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnDataGridViewCellPainting);
            this._dgvCurrentError.SelectionChanged += new System.EventHandler(this.OnCurrentErrorDataGridViewSelectionChanged);
            this._dgvCurrentError.SizeChanged += new System.EventHandler(this.OnDataGridViewSizeChanged);
            // 
            // _columnCurrentErrorFunction
            // 
            this._columnCurrentErrorFunction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._columnCurrentErrorFunction.DefaultCellStyle = dataGridViewCellStyle13;
            resources.ApplyResources(this._columnCurrentErrorFunction, "_columnCurrentErrorFunction");
            this._columnCurrentErrorFunction.Name = "_columnCurrentErrorFunction";
            this._columnCurrentErrorFunction.ReadOnly = true;
            this._columnCurrentErrorFunction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _columnCurrentErrorCode
            // 
            this._columnCurrentErrorCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._columnCurrentErrorCode.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this._columnCurrentErrorCode, "_columnCurrentErrorCode");
            this._columnCurrentErrorCode.Name = "_columnCurrentErrorCode";
            this._columnCurrentErrorCode.ReadOnly = true;
            this._columnCurrentErrorCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _dgvCurrentErrorAddInfo
            // 
            this._dgvCurrentErrorAddInfo.AllowUserToAddRows = false;
            this._dgvCurrentErrorAddInfo.AllowUserToDeleteRows = false;
            this._dgvCurrentErrorAddInfo.AllowUserToResizeRows = false;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorAddInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle15;
            this._dgvCurrentErrorAddInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvCurrentErrorAddInfo.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this._dgvCurrentErrorAddInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentErrorAddInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._dgvCurrentErrorAddInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorAddInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle16;
            resources.ApplyResources(this._dgvCurrentErrorAddInfo, "_dgvCurrentErrorAddInfo");
            this._dgvCurrentErrorAddInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvCurrentErrorAddInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnCurrentErrorAddInfoName,
            this._columnCurrentErrorAddInfoValue,
            this._columnCurrentErrorAddInfoUnit});
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvCurrentErrorAddInfo.DefaultCellStyle = dataGridViewCellStyle17;
            this._dgvCurrentErrorAddInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._dgvCurrentErrorAddInfo.GridColor = System.Drawing.SystemColors.ControlLight;
            this._dgvCurrentErrorAddInfo.MultiSelect = false;
            this._dgvCurrentErrorAddInfo.Name = "_dgvCurrentErrorAddInfo";
            this._dgvCurrentErrorAddInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorAddInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this._dgvCurrentErrorAddInfo.RowHeadersVisible = false;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorAddInfo.RowsDefaultCellStyle = dataGridViewCellStyle19;
            this._dgvCurrentErrorAddInfo.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this._dgvCurrentErrorAddInfo.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentErrorAddInfo.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentErrorAddInfo.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentErrorAddInfo.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentErrorAddInfo.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentErrorAddInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvCurrentErrorAddInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvCurrentErrorAddInfo.ShowCellErrors = false;
            this._dgvCurrentErrorAddInfo.ShowEditingIcon = false;
            this._dgvCurrentErrorAddInfo.ShowRowErrors = false;
            this._dgvCurrentErrorAddInfo.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnDataGridViewCellPainting);
            this._dgvCurrentErrorAddInfo.SizeChanged += new System.EventHandler(this.OnDataGridViewSizeChanged);
            // 
            // _columnCurrentErrorAddInfoName
            // 
            this._columnCurrentErrorAddInfoName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._columnCurrentErrorAddInfoName.DefaultCellStyle = dataGridViewCellStyle20;
            resources.ApplyResources(this._columnCurrentErrorAddInfoName, "_columnCurrentErrorAddInfoName");
            this._columnCurrentErrorAddInfoName.Name = "_columnCurrentErrorAddInfoName";
            this._columnCurrentErrorAddInfoName.ReadOnly = true;
            this._columnCurrentErrorAddInfoName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _columnCurrentErrorAddInfoValue
            // 
            this._columnCurrentErrorAddInfoValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._columnCurrentErrorAddInfoValue.DefaultCellStyle = dataGridViewCellStyle21;
            resources.ApplyResources(this._columnCurrentErrorAddInfoValue, "_columnCurrentErrorAddInfoValue");
            this._columnCurrentErrorAddInfoValue.Name = "_columnCurrentErrorAddInfoValue";
            this._columnCurrentErrorAddInfoValue.ReadOnly = true;
            this._columnCurrentErrorAddInfoValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _columnCurrentErrorAddInfoUnit
            // 
            this._columnCurrentErrorAddInfoUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this._columnCurrentErrorAddInfoUnit, "_columnCurrentErrorAddInfoUnit");
            this._columnCurrentErrorAddInfoUnit.Name = "_columnCurrentErrorAddInfoUnit";
            this._columnCurrentErrorAddInfoUnit.ReadOnly = true;
            this._columnCurrentErrorAddInfoUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _tblLayoutLatestWarnings
            // 
            resources.ApplyResources(this._tblLayoutLatestWarnings, "_tblLayoutLatestWarnings");
            this._tblLayoutLatestWarnings.Controls.Add(this._dgvCurrentWarningHelp, 1, 0);
            this._tblLayoutLatestWarnings.Controls.Add(this._panelLatestWarnings, 0, 0);
            this._tblLayoutLatestWarnings.Name = "_tblLayoutLatestWarnings";
            // 
            // _dgvCurrentWarningHelp
            // 
            this._dgvCurrentWarningHelp.AllowUserToAddRows = false;
            this._dgvCurrentWarningHelp.AllowUserToDeleteRows = false;
            this._dgvCurrentWarningHelp.AllowUserToResizeColumns = false;
            this._dgvCurrentWarningHelp.AllowUserToResizeRows = false;
            dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarningHelp.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle22;
            this._dgvCurrentWarningHelp.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvCurrentWarningHelp.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this._dgvCurrentWarningHelp.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentWarningHelp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._dgvCurrentWarningHelp.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this._dgvCurrentWarningHelp.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle23.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle23.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarningHelp.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle23;
            resources.ApplyResources(this._dgvCurrentWarningHelp, "_dgvCurrentWarningHelp");
            this._dgvCurrentWarningHelp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvCurrentWarningHelp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._dgvtbcWarningCause,
            this._dgvtbcWarningTreatment});
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle24.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle24.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle24.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle24.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarningHelp.DefaultCellStyle = dataGridViewCellStyle24;
            this._dgvCurrentWarningHelp.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._dgvCurrentWarningHelp.GridColor = System.Drawing.SystemColors.ControlLight;
            this._dgvCurrentWarningHelp.Name = "_dgvCurrentWarningHelp";
            this._dgvCurrentWarningHelp.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle25.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarningHelp.RowHeadersDefaultCellStyle = dataGridViewCellStyle25;
            this._dgvCurrentWarningHelp.RowHeadersVisible = false;
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarningHelp.RowsDefaultCellStyle = dataGridViewCellStyle26;
            this._dgvCurrentWarningHelp.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this._dgvCurrentWarningHelp.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentWarningHelp.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentWarningHelp.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentWarningHelp.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentWarningHelp.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarningHelp.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvCurrentWarningHelp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvCurrentWarningHelp.ShowCellErrors = false;
            this._dgvCurrentWarningHelp.ShowEditingIcon = false;
            this._dgvCurrentWarningHelp.ShowRowErrors = false;
            this._dgvCurrentWarningHelp.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnDataGridViewCellPainting);
            this._dgvCurrentWarningHelp.SizeChanged += new System.EventHandler(this.OnDataGridViewSizeChanged);
            // 
            // _dgvtbcWarningCause
            // 
            this._dgvtbcWarningCause.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle27.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle27.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle27.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvtbcWarningCause.DefaultCellStyle = dataGridViewCellStyle27;
            resources.ApplyResources(this._dgvtbcWarningCause, "_dgvtbcWarningCause");
            this._dgvtbcWarningCause.Name = "_dgvtbcWarningCause";
            this._dgvtbcWarningCause.ReadOnly = true;
            this._dgvtbcWarningCause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _dgvtbcWarningTreatment
            // 
            this._dgvtbcWarningTreatment.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle28.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvtbcWarningTreatment.DefaultCellStyle = dataGridViewCellStyle28;
            resources.ApplyResources(this._dgvtbcWarningTreatment, "_dgvtbcWarningTreatment");
            this._dgvtbcWarningTreatment.Name = "_dgvtbcWarningTreatment";
            this._dgvtbcWarningTreatment.ReadOnly = true;
            this._dgvtbcWarningTreatment.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _panelLatestWarnings
            // 
            resources.ApplyResources(this._panelLatestWarnings, "_panelLatestWarnings");
            this._panelLatestWarnings.BackColor = System.Drawing.SystemColors.Window;
            this._panelLatestWarnings.Controls.Add(this._tbCurrentWarningInfo);
            this._panelLatestWarnings.Controls.Add(this._lblLatestWarnings);
            this._panelLatestWarnings.Controls.Add(this._dgvCurrentWarning);
            this._panelLatestWarnings.Name = "_panelLatestWarnings";
            // 
            // _tbCurrentWarningInfo
            // 
            resources.ApplyResources(this._tbCurrentWarningInfo, "_tbCurrentWarningInfo");
            this._tbCurrentWarningInfo.BackColor = System.Drawing.SystemColors.Window;
            this._tbCurrentWarningInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._tbCurrentWarningInfo.Name = "_tbCurrentWarningInfo";
            this._tbCurrentWarningInfo.ReadOnly = true;
            // 
            // _lblLatestWarnings
            // 
            resources.ApplyResources(this._lblLatestWarnings, "_lblLatestWarnings");
            this._lblLatestWarnings.BackColor = System.Drawing.Color.LightGray;
            this._lblLatestWarnings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._lblLatestWarnings.Name = "_lblLatestWarnings";
            // 
            // _dgvCurrentWarning
            // 
            this._dgvCurrentWarning.AllowUserToAddRows = false;
            this._dgvCurrentWarning.AllowUserToDeleteRows = false;
            this._dgvCurrentWarning.AllowUserToResizeRows = false;
            dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle29.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle29.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle29.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle29.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarning.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle29;
            resources.ApplyResources(this._dgvCurrentWarning, "_dgvCurrentWarning");
            this._dgvCurrentWarning.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvCurrentWarning.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this._dgvCurrentWarning.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentWarning.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._dgvCurrentWarning.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle30.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle30.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle30.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle30.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle30.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle30.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarning.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle30;
            this._dgvCurrentWarning.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvCurrentWarning.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnCurrentWarningFunction,
            this._columnCurrentWarningCode});
            dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle31.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle31.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle31.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle31.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle31.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvCurrentWarning.DefaultCellStyle = dataGridViewCellStyle31;
            this._dgvCurrentWarning.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._dgvCurrentWarning.GridColor = System.Drawing.SystemColors.ControlLight;
            this._dgvCurrentWarning.MultiSelect = false;
            this._dgvCurrentWarning.Name = "_dgvCurrentWarning";
            this._dgvCurrentWarning.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle32.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle32.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle32.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle32.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle32.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle32.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarning.RowHeadersDefaultCellStyle = dataGridViewCellStyle32;
            this._dgvCurrentWarning.RowHeadersVisible = false;
            dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle33.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle33.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle33.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle33.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle33.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarning.RowsDefaultCellStyle = dataGridViewCellStyle33;
            this._dgvCurrentWarning.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this._dgvCurrentWarning.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentWarning.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentWarning.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this._dgvCurrentWarning.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvCurrentWarning.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvCurrentWarning.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvCurrentWarning.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvCurrentWarning.ShowCellErrors = false;
            this._dgvCurrentWarning.ShowEditingIcon = false;
            this._dgvCurrentWarning.ShowRowErrors = false;
            this._dgvCurrentWarning.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnDataGridViewCellPainting);
            this._dgvCurrentWarning.SelectionChanged += new System.EventHandler(this.OnCurrentWarningDataGridViewSelectionChanged);
            this._dgvCurrentWarning.SizeChanged += new System.EventHandler(this.OnDataGridViewSizeChanged);
            // 
            // _columnCurrentWarningFunction
            // 
            this._columnCurrentWarningFunction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle34.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle34.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle34.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle34.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle34.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._columnCurrentWarningFunction.DefaultCellStyle = dataGridViewCellStyle34;
            resources.ApplyResources(this._columnCurrentWarningFunction, "_columnCurrentWarningFunction");
            this._columnCurrentWarningFunction.Name = "_columnCurrentWarningFunction";
            this._columnCurrentWarningFunction.ReadOnly = true;
            this._columnCurrentWarningFunction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _columnCurrentWarningCode
            // 
            this._columnCurrentWarningCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle35.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle35.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle35.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle35.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle35.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._columnCurrentWarningCode.DefaultCellStyle = dataGridViewCellStyle35;
            resources.ApplyResources(this._columnCurrentWarningCode, "_columnCurrentWarningCode");
            this._columnCurrentWarningCode.Name = "_columnCurrentWarningCode";
            this._columnCurrentWarningCode.ReadOnly = true;
            this._columnCurrentWarningCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _splitContainerAlarmHistory
            // 
            resources.ApplyResources(this._splitContainerAlarmHistory, "_splitContainerAlarmHistory");
            this._splitContainerAlarmHistory.Name = "_splitContainerAlarmHistory";
            // 
            // _splitContainerAlarmHistory.Panel1
            // 
            this._splitContainerAlarmHistory.Panel1.Controls.Add(this._tbAlarmHistoryInfo);
            this._splitContainerAlarmHistory.Panel1.Controls.Add(this._dgvAlarmHistory);
            // 
            // _splitContainerAlarmHistory.Panel2
            // 
            this._splitContainerAlarmHistory.Panel2.Controls.Add(this._dgvAlarmHistoryAddInfo);
            // 
            // _tbAlarmHistoryInfo
            // 
            resources.ApplyResources(this._tbAlarmHistoryInfo, "_tbAlarmHistoryInfo");
            this._tbAlarmHistoryInfo.BackColor = System.Drawing.SystemColors.Window;
            this._tbAlarmHistoryInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._tbAlarmHistoryInfo.Name = "_tbAlarmHistoryInfo";
            this._tbAlarmHistoryInfo.ReadOnly = true;
            // 
            // _dgvAlarmHistory
            // 
            this._dgvAlarmHistory.AllowUserToAddRows = false;
            this._dgvAlarmHistory.AllowUserToDeleteRows = false;
            this._dgvAlarmHistory.AllowUserToResizeRows = false;
            dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle36.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle36.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle36.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle36.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle36.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistory.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle36;
            this._dgvAlarmHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvAlarmHistory.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this._dgvAlarmHistory.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvAlarmHistory.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._dgvAlarmHistory.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle37.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle37.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle37.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle37.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle37.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle37.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistory.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle37;
            resources.ApplyResources(this._dgvAlarmHistory, "_dgvAlarmHistory");
            this._dgvAlarmHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvAlarmHistory.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnAlarmHistoryNo,
            this._columnAlarmHistoryProtectionFunction,
            this._columnAlarmHistoryErrorCode});
            dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle38.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle38.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle38.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle38.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle38.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle38.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvAlarmHistory.DefaultCellStyle = dataGridViewCellStyle38;
            this._dgvAlarmHistory.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._dgvAlarmHistory.GridColor = System.Drawing.SystemColors.ControlLight;
            this._dgvAlarmHistory.MultiSelect = false;
            this._dgvAlarmHistory.Name = "_dgvAlarmHistory";
            this._dgvAlarmHistory.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle39.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle39.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle39.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle39.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle39.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle39.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistory.RowHeadersDefaultCellStyle = dataGridViewCellStyle39;
            this._dgvAlarmHistory.RowHeadersVisible = false;
            dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle40.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle40.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle40.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle40.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle40.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistory.RowsDefaultCellStyle = dataGridViewCellStyle40;
            this._dgvAlarmHistory.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this._dgvAlarmHistory.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this._dgvAlarmHistory.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvAlarmHistory.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this._dgvAlarmHistory.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvAlarmHistory.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistory.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvAlarmHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvAlarmHistory.ShowCellErrors = false;
            this._dgvAlarmHistory.ShowEditingIcon = false;
            this._dgvAlarmHistory.ShowRowErrors = false;
            this._dgvAlarmHistory.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnDataGridViewCellPainting);
            this._dgvAlarmHistory.SelectionChanged += new System.EventHandler(this.OnAlarmHistoryDataGridViewSelectionChanged);
            this._dgvAlarmHistory.SizeChanged += new System.EventHandler(this.OnDataGridViewSizeChanged);
            // 
            // _columnAlarmHistoryNo
            // 
            this._columnAlarmHistoryNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this._columnAlarmHistoryNo, "_columnAlarmHistoryNo");
            this._columnAlarmHistoryNo.Name = "_columnAlarmHistoryNo";
            this._columnAlarmHistoryNo.ReadOnly = true;
            this._columnAlarmHistoryNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _columnAlarmHistoryProtectionFunction
            // 
            this._columnAlarmHistoryProtectionFunction.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this._columnAlarmHistoryProtectionFunction, "_columnAlarmHistoryProtectionFunction");
            this._columnAlarmHistoryProtectionFunction.Name = "_columnAlarmHistoryProtectionFunction";
            this._columnAlarmHistoryProtectionFunction.ReadOnly = true;
            this._columnAlarmHistoryProtectionFunction.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _columnAlarmHistoryErrorCode
            // 
            this._columnAlarmHistoryErrorCode.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle41.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle41.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle41.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle41.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle41.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._columnAlarmHistoryErrorCode.DefaultCellStyle = dataGridViewCellStyle41;
            resources.ApplyResources(this._columnAlarmHistoryErrorCode, "_columnAlarmHistoryErrorCode");
            this._columnAlarmHistoryErrorCode.Name = "_columnAlarmHistoryErrorCode";
            this._columnAlarmHistoryErrorCode.ReadOnly = true;
            this._columnAlarmHistoryErrorCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _dgvAlarmHistoryAddInfo
            // 
            this._dgvAlarmHistoryAddInfo.AllowUserToAddRows = false;
            this._dgvAlarmHistoryAddInfo.AllowUserToDeleteRows = false;
            this._dgvAlarmHistoryAddInfo.AllowUserToResizeRows = false;
            dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle42.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle42.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle42.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle42.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle42.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryAddInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle42;
            this._dgvAlarmHistoryAddInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this._dgvAlarmHistoryAddInfo.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this._dgvAlarmHistoryAddInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvAlarmHistoryAddInfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._dgvAlarmHistoryAddInfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle43.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle43.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle43.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle43.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle43.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle43.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryAddInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle43;
            resources.ApplyResources(this._dgvAlarmHistoryAddInfo, "_dgvAlarmHistoryAddInfo");
            this._dgvAlarmHistoryAddInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvAlarmHistoryAddInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._columnAlarmHistoryAddInfoName,
            this._columnAlarmHistoryAddInfoValue,
            this._columnAlarmHistoryAddInfoUnit});
            dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle44.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle44.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle44.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle44.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle44.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle44.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvAlarmHistoryAddInfo.DefaultCellStyle = dataGridViewCellStyle44;
            this._dgvAlarmHistoryAddInfo.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._dgvAlarmHistoryAddInfo.GridColor = System.Drawing.SystemColors.ControlLight;
            this._dgvAlarmHistoryAddInfo.MultiSelect = false;
            this._dgvAlarmHistoryAddInfo.Name = "_dgvAlarmHistoryAddInfo";
            this._dgvAlarmHistoryAddInfo.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle45.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle45.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle45.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle45.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle45.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle45.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle45.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryAddInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle45;
            this._dgvAlarmHistoryAddInfo.RowHeadersVisible = false;
            dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle46.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle46.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle46.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle46.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle46.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryAddInfo.RowsDefaultCellStyle = dataGridViewCellStyle46;
            this._dgvAlarmHistoryAddInfo.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this._dgvAlarmHistoryAddInfo.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this._dgvAlarmHistoryAddInfo.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvAlarmHistoryAddInfo.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this._dgvAlarmHistoryAddInfo.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvAlarmHistoryAddInfo.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryAddInfo.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvAlarmHistoryAddInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvAlarmHistoryAddInfo.ShowCellErrors = false;
            this._dgvAlarmHistoryAddInfo.ShowEditingIcon = false;
            this._dgvAlarmHistoryAddInfo.ShowRowErrors = false;
            this._dgvAlarmHistoryAddInfo.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnDataGridViewCellPainting);
            this._dgvAlarmHistoryAddInfo.SizeChanged += new System.EventHandler(this.OnDataGridViewSizeChanged);
            // 
            // _columnAlarmHistoryAddInfoName
            // 
            this._columnAlarmHistoryAddInfoName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle47.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle47.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle47.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle47.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle47.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._columnAlarmHistoryAddInfoName.DefaultCellStyle = dataGridViewCellStyle47;
            resources.ApplyResources(this._columnAlarmHistoryAddInfoName, "_columnAlarmHistoryAddInfoName");
            this._columnAlarmHistoryAddInfoName.Name = "_columnAlarmHistoryAddInfoName";
            this._columnAlarmHistoryAddInfoName.ReadOnly = true;
            this._columnAlarmHistoryAddInfoName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _columnAlarmHistoryAddInfoValue
            // 
            this._columnAlarmHistoryAddInfoValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle48.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle48.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle48.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle48.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle48.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._columnAlarmHistoryAddInfoValue.DefaultCellStyle = dataGridViewCellStyle48;
            resources.ApplyResources(this._columnAlarmHistoryAddInfoValue, "_columnAlarmHistoryAddInfoValue");
            this._columnAlarmHistoryAddInfoValue.Name = "_columnAlarmHistoryAddInfoValue";
            this._columnAlarmHistoryAddInfoValue.ReadOnly = true;
            this._columnAlarmHistoryAddInfoValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _columnAlarmHistoryAddInfoUnit
            // 
            this._columnAlarmHistoryAddInfoUnit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this._columnAlarmHistoryAddInfoUnit, "_columnAlarmHistoryAddInfoUnit");
            this._columnAlarmHistoryAddInfoUnit.Name = "_columnAlarmHistoryAddInfoUnit";
            this._columnAlarmHistoryAddInfoUnit.ReadOnly = true;
            this._columnAlarmHistoryAddInfoUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _toolStrip
            // 
            resources.ApplyResources(this._toolStrip, "_toolStrip");
            this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnClearCurrentErrorAndWarning,
            this._btnClearAlarmHistory,
            this._toolStripSeparator1,
            this._btnPrint,
            this._btnScreen});
            this._toolStrip.Name = "_toolStrip";
            // 
            // _btnClearCurrentErrorAndWarning
            // 
            resources.ApplyResources(this._btnClearCurrentErrorAndWarning, "_btnClearCurrentErrorAndWarning");
            this._btnClearCurrentErrorAndWarning.Image = global::NorvoRa.Properties.Resources.Alarm;
            this._btnClearCurrentErrorAndWarning.Margin = new System.Windows.Forms.Padding(2, 5, 2, 1);
            this._btnClearCurrentErrorAndWarning.Name = "_btnClearCurrentErrorAndWarning";
            this._btnClearCurrentErrorAndWarning.Click += new System.EventHandler(this.OnClearButtonClick);
            // 
            // _btnClearAlarmHistory
            // 
            resources.ApplyResources(this._btnClearAlarmHistory, "_btnClearAlarmHistory");
            this._btnClearAlarmHistory.Image = global::NorvoRa.Properties.Resources.Alarms;
            this._btnClearAlarmHistory.Margin = new System.Windows.Forms.Padding(2, 5, 2, 1);
            this._btnClearAlarmHistory.Name = "_btnClearAlarmHistory";
            this._btnClearAlarmHistory.Click += new System.EventHandler(this.OnClearAllButtonClick);
            // 
            // _toolStripSeparator1
            // 
            this._toolStripSeparator1.Margin = new System.Windows.Forms.Padding(2, 5, 2, 1);
            this._toolStripSeparator1.Name = "_toolStripSeparator1";
            resources.ApplyResources(this._toolStripSeparator1, "_toolStripSeparator1");
            // 
            // _btnPrint
            // 
            resources.ApplyResources(this._btnPrint, "_btnPrint");
            this._btnPrint.Image = global::NorvoRa.Properties.Resources.Printer;
            this._btnPrint.Margin = new System.Windows.Forms.Padding(2, 5, 2, 1);
            this._btnPrint.Name = "_btnPrint";
            this._btnPrint.Click += new System.EventHandler(this.OnPrintButtonClick);
            // 
            // _btnScreen
            // 
            resources.ApplyResources(this._btnScreen, "_btnScreen");
            this._btnScreen.Image = global::NorvoRa.Properties.Resources.Screenshot;
            this._btnScreen.Margin = new System.Windows.Forms.Padding(2, 5, 2, 1);
            this._btnScreen.Name = "_btnScreen";
            this._btnScreen.Click += new System.EventHandler(this.OnScreenButtonClick);
            // 
            // _panel
            // 
            this._panel.Controls.Add(this._tabCtrlAlarmHandling);
            resources.ApplyResources(this._panel, "_panel");
            this._panel.Name = "_panel";
            // 
            // _tabCtrlAlarmHandling
            // 
            this._tabCtrlAlarmHandling.Controls.Add(this._tabLatestErrorsWarnings);
            this._tabCtrlAlarmHandling.Controls.Add(this._tabHistoryErrors);
            resources.ApplyResources(this._tabCtrlAlarmHandling, "_tabCtrlAlarmHandling");
            this._tabCtrlAlarmHandling.Name = "_tabCtrlAlarmHandling";
            this._tabCtrlAlarmHandling.SelectedIndex = 0;
            // 
            // _tabLatestErrorsWarnings
            // 
            this._tabLatestErrorsWarnings.Controls.Add(this._splitContainerLatestErrorsWarnings);
            resources.ApplyResources(this._tabLatestErrorsWarnings, "_tabLatestErrorsWarnings");
            this._tabLatestErrorsWarnings.Name = "_tabLatestErrorsWarnings";
            this._tabLatestErrorsWarnings.UseVisualStyleBackColor = true;
            // 
            // _tabHistoryErrors
            // 
            this._tabHistoryErrors.Controls.Add(this._tblLayoutAlarmHistory);
            resources.ApplyResources(this._tabHistoryErrors, "_tabHistoryErrors");
            this._tabHistoryErrors.Name = "_tabHistoryErrors";
            this._tabHistoryErrors.UseVisualStyleBackColor = true;
            // 
            // _tblLayoutAlarmHistory
            // 
            resources.ApplyResources(this._tblLayoutAlarmHistory, "_tblLayoutAlarmHistory");
            this._tblLayoutAlarmHistory.Controls.Add(this._splitContainerAlarmHistory, 0, 0);
            this._tblLayoutAlarmHistory.Controls.Add(this._dgvAlarmHistoryHelp, 1, 0);
            this._tblLayoutAlarmHistory.Name = "_tblLayoutAlarmHistory";
            // 
            // _dgvAlarmHistoryHelp
            // 
            this._dgvAlarmHistoryHelp.AllowUserToAddRows = false;
            this._dgvAlarmHistoryHelp.AllowUserToDeleteRows = false;
            this._dgvAlarmHistoryHelp.AllowUserToResizeColumns = false;
            this._dgvAlarmHistoryHelp.AllowUserToResizeRows = false;
            dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle49.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle49.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle49.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle49.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle49.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryHelp.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle49;
            this._dgvAlarmHistoryHelp.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this._dgvAlarmHistoryHelp.BackgroundColor = System.Drawing.SystemColors.Window;
            this._dgvAlarmHistoryHelp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this._dgvAlarmHistoryHelp.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this._dgvAlarmHistoryHelp.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle50.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle50.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle50.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle50.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle50.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle50.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryHelp.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle50;
            resources.ApplyResources(this._dgvAlarmHistoryHelp, "_dgvAlarmHistoryHelp");
            this._dgvAlarmHistoryHelp.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this._dgvAlarmHistoryHelp.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._dgvtbcHistoryErrCause,
            this._dgvtbcHistoryErrTreat});
            dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle51.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle51.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle51.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle51.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle51.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle51.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryHelp.DefaultCellStyle = dataGridViewCellStyle51;
            this._dgvAlarmHistoryHelp.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this._dgvAlarmHistoryHelp.GridColor = System.Drawing.SystemColors.ControlLight;
            this._dgvAlarmHistoryHelp.Name = "_dgvAlarmHistoryHelp";
            this._dgvAlarmHistoryHelp.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle52.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle52.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle52.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle52.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle52.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle52.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryHelp.RowHeadersDefaultCellStyle = dataGridViewCellStyle52;
            this._dgvAlarmHistoryHelp.RowHeadersVisible = false;
            dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle53.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle53.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle53.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle53.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle53.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryHelp.RowsDefaultCellStyle = dataGridViewCellStyle53;
            this._dgvAlarmHistoryHelp.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this._dgvAlarmHistoryHelp.RowTemplate.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
            this._dgvAlarmHistoryHelp.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvAlarmHistoryHelp.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this._dgvAlarmHistoryHelp.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this._dgvAlarmHistoryHelp.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvAlarmHistoryHelp.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this._dgvAlarmHistoryHelp.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this._dgvAlarmHistoryHelp.ShowCellErrors = false;
            this._dgvAlarmHistoryHelp.ShowEditingIcon = false;
            this._dgvAlarmHistoryHelp.ShowRowErrors = false;
            this._dgvAlarmHistoryHelp.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnDataGridViewCellPainting);
            this._dgvAlarmHistoryHelp.SizeChanged += new System.EventHandler(this.OnDataGridViewSizeChanged);
            // 
            // _dgvtbcHistoryErrCause
            // 
            this._dgvtbcHistoryErrCause.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle54.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle54.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle54.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle54.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle54.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvtbcHistoryErrCause.DefaultCellStyle = dataGridViewCellStyle54;
            resources.ApplyResources(this._dgvtbcHistoryErrCause, "_dgvtbcHistoryErrCause");
            this._dgvtbcHistoryErrCause.Name = "_dgvtbcHistoryErrCause";
            this._dgvtbcHistoryErrCause.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // _dgvtbcHistoryErrTreat
            // 
            this._dgvtbcHistoryErrTreat.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle55.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle55.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle55.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle55.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle55.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle55.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this._dgvtbcHistoryErrTreat.DefaultCellStyle = dataGridViewCellStyle55;
            resources.ApplyResources(this._dgvtbcHistoryErrTreat, "_dgvtbcHistoryErrTreat");
            this._dgvtbcHistoryErrTreat.Name = "_dgvtbcHistoryErrTreat";
            this._dgvtbcHistoryErrTreat.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // AlarmView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._panel);
            this.Controls.Add(this._toolStrip);
            this.Name = "AlarmView";
            this._splitContainerLatestErrorsWarnings.Panel1.ResumeLayout(false);
            this._splitContainerLatestErrorsWarnings.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerLatestErrorsWarnings)).EndInit();
            this._splitContainerLatestErrorsWarnings.ResumeLayout(false);
            this._tblLayoutLatestErrors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentErrorHelp)).EndInit();
            this._splitContainerLatestErrors.Panel1.ResumeLayout(false);
            this._splitContainerLatestErrors.Panel1.PerformLayout();
            this._splitContainerLatestErrors.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerLatestErrors)).EndInit();
            this._splitContainerLatestErrors.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentErrorAddInfo)).EndInit();
            this._tblLayoutLatestWarnings.ResumeLayout(false);
            this._tblLayoutLatestWarnings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentWarningHelp)).EndInit();
            this._panelLatestWarnings.ResumeLayout(false);
            this._panelLatestWarnings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._dgvCurrentWarning)).EndInit();
            this._splitContainerAlarmHistory.Panel1.ResumeLayout(false);
            this._splitContainerAlarmHistory.Panel1.PerformLayout();
            this._splitContainerAlarmHistory.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._splitContainerAlarmHistory)).EndInit();
            this._splitContainerAlarmHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvAlarmHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._dgvAlarmHistoryAddInfo)).EndInit();
            this._toolStrip.ResumeLayout(false);
            this._toolStrip.PerformLayout();
            this._panel.ResumeLayout(false);
            this._tabCtrlAlarmHandling.ResumeLayout(false);
            this._tabLatestErrorsWarnings.ResumeLayout(false);
            this._tabHistoryErrors.ResumeLayout(false);
            this._tblLayoutAlarmHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._dgvAlarmHistoryHelp)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.SplitContainer _splitContainerLatestErrorsWarnings;
        private System.Windows.Forms.TableLayoutPanel _tblLayoutLatestErrors;
        private System.Windows.Forms.DataGridView _dgvCurrentErrorHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn _colErrorCause;
        private System.Windows.Forms.DataGridViewTextBoxColumn _dgvtbcErrorTreatment;
        private System.Windows.Forms.SplitContainer _splitContainerLatestErrors;
        private System.Windows.Forms.Label _lblLatestErrors;
        private System.Windows.Forms.DataGridView _dgvCurrentError;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCurrentErrorFunction;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCurrentErrorCode;
        private System.Windows.Forms.DataGridView _dgvCurrentErrorAddInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCurrentErrorAddInfoName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCurrentErrorAddInfoValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCurrentErrorAddInfoUnit;
        private System.Windows.Forms.TableLayoutPanel _tblLayoutLatestWarnings;
        private System.Windows.Forms.DataGridView _dgvCurrentWarningHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn _dgvtbcWarningCause;
        private System.Windows.Forms.DataGridViewTextBoxColumn _dgvtbcWarningTreatment;
        private System.Windows.Forms.Panel _panelLatestWarnings;
        private System.Windows.Forms.Label _lblLatestWarnings;
        private System.Windows.Forms.DataGridView _dgvCurrentWarning;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCurrentWarningFunction;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnCurrentWarningCode;
        private System.Windows.Forms.SplitContainer _splitContainerAlarmHistory;
        private System.Windows.Forms.DataGridView _dgvAlarmHistory;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnAlarmHistoryNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnAlarmHistoryProtectionFunction;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnAlarmHistoryErrorCode;
        private System.Windows.Forms.DataGridView _dgvAlarmHistoryAddInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnAlarmHistoryAddInfoName;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnAlarmHistoryAddInfoValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn _columnAlarmHistoryAddInfoUnit;
        private System.Windows.Forms.ToolStrip _toolStrip;
        private System.Windows.Forms.ToolStripButton _btnClearCurrentErrorAndWarning;
        private System.Windows.Forms.ToolStripButton _btnClearAlarmHistory;
        private System.Windows.Forms.ToolStripSeparator _toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton _btnPrint;
        private System.Windows.Forms.ToolStripButton _btnScreen;
        private System.Windows.Forms.Panel _panel;
        private System.Windows.Forms.TabControl _tabCtrlAlarmHandling;
        private System.Windows.Forms.TabPage _tabLatestErrorsWarnings;
        private System.Windows.Forms.TabPage _tabHistoryErrors;
        private System.Windows.Forms.TableLayoutPanel _tblLayoutAlarmHistory;
        private System.Windows.Forms.DataGridView _dgvAlarmHistoryHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn _dgvtbcHistoryErrCause;
        private System.Windows.Forms.DataGridViewTextBoxColumn _dgvtbcHistoryErrTreat;
        private System.Windows.Forms.TextBox _tbCurrentErrorInfo;
        private System.Windows.Forms.TextBox _tbCurrentWarningInfo;
        private System.Windows.Forms.TextBox _tbAlarmHistoryInfo;
    }
}
