namespace NorvoRa
{
  partial class AmpConfirmDilog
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

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AmpConfirmDilog));
      this.AMPInfoDataGridView = new System.Windows.Forms.DataGridView();
      this.ampSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.amp_Kind = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.motorKind = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ampSerialNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.motorSerialNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.ok_Btn = new System.Windows.Forms.Button();
      this.cancel_Btn = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.AMPInfoDataGridView)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // AMPInfoDataGridView
      // 
      this.AMPInfoDataGridView.AllowUserToAddRows = false;
      dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ActiveCaption;
      this.AMPInfoDataGridView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
      this.AMPInfoDataGridView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.AMPInfoDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
      this.AMPInfoDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.AMPInfoDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ampSource,
            this.amp_Kind,
            this.motorKind,
            this.ampSerialNo,
            this.motorSerialNo});
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F);
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.AMPInfoDataGridView.DefaultCellStyle = dataGridViewCellStyle3;
      resources.ApplyResources(this.AMPInfoDataGridView, "AMPInfoDataGridView");
      this.AMPInfoDataGridView.Name = "AMPInfoDataGridView";
      this.AMPInfoDataGridView.RowHeadersVisible = false;
      this.AMPInfoDataGridView.RowTemplate.Height = 23;
      this.AMPInfoDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
      // 
      // ampSource
      // 
      this.ampSource.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
      this.ampSource.Frozen = true;
      resources.ApplyResources(this.ampSource, "ampSource");
      this.ampSource.Name = "ampSource";
      this.ampSource.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // amp_Kind
      // 
      this.amp_Kind.FillWeight = 105F;
      resources.ApplyResources(this.amp_Kind, "amp_Kind");
      this.amp_Kind.Name = "amp_Kind";
      this.amp_Kind.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.amp_Kind.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // motorKind
      // 
      this.motorKind.FillWeight = 105F;
      resources.ApplyResources(this.motorKind, "motorKind");
      this.motorKind.Name = "motorKind";
      this.motorKind.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.motorKind.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // ampSerialNo
      // 
      resources.ApplyResources(this.ampSerialNo, "ampSerialNo");
      this.ampSerialNo.Name = "ampSerialNo";
      this.ampSerialNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.ampSerialNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // motorSerialNo
      // 
      resources.ApplyResources(this.motorSerialNo, "motorSerialNo");
      this.motorSerialNo.Name = "motorSerialNo";
      this.motorSerialNo.Resizable = System.Windows.Forms.DataGridViewTriState.False;
      this.motorSerialNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // groupBox1
      // 
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Controls.Add(this.AMPInfoDataGridView);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // ok_Btn
      // 
      resources.ApplyResources(this.ok_Btn, "ok_Btn");
      this.ok_Btn.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.ok_Btn.Name = "ok_Btn";
      this.ok_Btn.UseVisualStyleBackColor = true;
      // 
      // cancel_Btn
      // 
      resources.ApplyResources(this.cancel_Btn, "cancel_Btn");
      this.cancel_Btn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancel_Btn.Name = "cancel_Btn";
      this.cancel_Btn.UseVisualStyleBackColor = true;
      // 
      // AmpConfirmDilog
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cancel_Btn);
      this.Controls.Add(this.ok_Btn);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AmpConfirmDilog";
      this.ShowIcon = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AmpConfirmDilog_FormClosing);
      this.Load += new System.EventHandler(this.AmpConfirmDilog_Load);
      ((System.ComponentModel.ISupportInitialize)(this.AMPInfoDataGridView)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.DataGridView AMPInfoDataGridView;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button ok_Btn;
    private System.Windows.Forms.Button cancel_Btn;
    private System.Windows.Forms.DataGridViewTextBoxColumn ampSource;
    private System.Windows.Forms.DataGridViewTextBoxColumn amp_Kind;
    private System.Windows.Forms.DataGridViewTextBoxColumn motorKind;
    private System.Windows.Forms.DataGridViewTextBoxColumn ampSerialNo;
    private System.Windows.Forms.DataGridViewTextBoxColumn motorSerialNo;
  }
}
