partial class SplashForm2
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.NotifyIcon notifyIcon1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ProgressBar progressBar;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Label label4;

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm2));
        this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
        this.label2 = new System.Windows.Forms.Label();
        this.progressBar = new System.Windows.Forms.ProgressBar();
        this.label1 = new System.Windows.Forms.Label();
        this.panel1 = new System.Windows.Forms.Panel();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.label4 = new System.Windows.Forms.Label();

        this.panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();

        this.SuspendLayout();
        // 
        // notifyIcon1
        // 
        resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
        // 
        // label2
        // 
        this.label2.BackColor = System.Drawing.Color.Transparent;
        this.label2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        resources.ApplyResources(this.label2, "label2");
        this.label2.ForeColor = System.Drawing.Color.DarkGray;
        this.label2.Name = "label2";
        // 
        // progressBar
        // 
        resources.ApplyResources(this.progressBar, "progressBar");
        this.progressBar.Name = "progressBar";
        // 
        // label1
        // 
        this.label1.BackColor = System.Drawing.Color.Transparent;
        this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        resources.ApplyResources(this.label1, "label1");
        this.label1.ForeColor = System.Drawing.SystemColors.WindowText;
        this.label1.Name = "label1";
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.Color.White;
        this.panel1.Controls.Add(this.label4);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Controls.Add(this.progressBar);
        this.panel1.Controls.Add(this.label2);
        this.panel1.Controls.Add(this.pictureBox1);
        resources.ApplyResources(this.panel1, "panel1");
        this.panel1.Name = "panel1";
        // 
        // pictureBox1
        // 
        resources.ApplyResources(this.pictureBox1, "pictureBox1");
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.TabStop = false;
        // 
        // label4
        // 
        resources.ApplyResources(this.label4, "label4");
        this.label4.BackColor = System.Drawing.Color.Transparent;
        this.label4.ForeColor = System.Drawing.SystemColors.Window;
        this.label4.Name = "label4";
       
		// 
		// SplashForm
		// 
		resources.ApplyResources(this, "$this");
		this.BackColor = System.Drawing.Color.Black;
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "SplashForm";
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion
}
