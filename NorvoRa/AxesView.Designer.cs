namespace NorvoRa
{
  partial class AxesView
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
      // The data manager outlives the view: its events registered in OnLoad are released here.
      if (disposing)
      {
        APEnvironment.DataManager.AxesChanged -= OnAxesChanged;
        APEnvironment.DataManager.ActiveAxisChanged -= OnActiveAxisChanged;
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxesView));
      this._panel = new System.Windows.Forms.Panel();
      this._tblLayoutAxes = new System.Windows.Forms.TableLayoutPanel();
      this._toolTip = new System.Windows.Forms.ToolTip(this.components);
      this._panel.SuspendLayout();
      this.SuspendLayout();
      // 
      // _panel
      // 
      resources.ApplyResources(this._panel, "_panel");
      this._panel.BackColor = System.Drawing.SystemColors.Window;
      this._panel.Controls.Add(this._tblLayoutAxes);
      this._panel.Name = "_panel";
      // 
      // _tblLayoutAxes
      // 
      resources.ApplyResources(this._tblLayoutAxes, "_tblLayoutAxes");
      this._tblLayoutAxes.Name = "_tblLayoutAxes";
      // 
      // AxesView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      resources.ApplyResources(this, "$this");
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this._panel);
      this.Name = "AxesView";
      this._panel.ResumeLayout(false);
      this._panel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Panel _panel;
    private System.Windows.Forms.ToolTip _toolTip;
    private System.Windows.Forms.TableLayoutPanel _tblLayoutAxes;
  }
}
