namespace NorvoRa
{
	partial class BinHexDialog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BinHexDialog));
			this._paramNameLabel = new System.Windows.Forms.Label();
			this._lblDecimal = new System.Windows.Forms.Label();
			this._lblHex = new System.Windows.Forms.Label();
			this._btnOk = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this._tbDecimal = new System.Windows.Forms.TextBox();
			this._tbHex = new System.Windows.Forms.TextBox();
			this._gbBinary = new System.Windows.Forms.GroupBox();
			this._bitsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._btnBit15 = new System.Windows.Forms.Button();
			this._btnBit14 = new System.Windows.Forms.Button();
			this._btnBit13 = new System.Windows.Forms.Button();
			this._btnBit12 = new System.Windows.Forms.Button();
			this._btnBit11 = new System.Windows.Forms.Button();
			this._btnBit10 = new System.Windows.Forms.Button();
			this._btnBit9 = new System.Windows.Forms.Button();
			this._btnBit8 = new System.Windows.Forms.Button();
			this._btnBit7 = new System.Windows.Forms.Button();
			this._btnBit6 = new System.Windows.Forms.Button();
			this._btnBit5 = new System.Windows.Forms.Button();
			this._btnBit4 = new System.Windows.Forms.Button();
			this._btnBit3 = new System.Windows.Forms.Button();
			this._btnBit2 = new System.Windows.Forms.Button();
			this._btnBit1 = new System.Windows.Forms.Button();
			this._btnBit0 = new System.Windows.Forms.Button();
			this._lblBit0 = new System.Windows.Forms.Label();
			this._lblBit1 = new System.Windows.Forms.Label();
			this._lblBit7 = new System.Windows.Forms.Label();
			this._lblBit2 = new System.Windows.Forms.Label();
			this._lblBit11 = new System.Windows.Forms.Label();
			this._lblBit3 = new System.Windows.Forms.Label();
			this._lblBit8 = new System.Windows.Forms.Label();
			this._lblBit4 = new System.Windows.Forms.Label();
			this._lblBit14 = new System.Windows.Forms.Label();
			this._lblBit5 = new System.Windows.Forms.Label();
			this._lblBit9 = new System.Windows.Forms.Label();
			this._lblBit6 = new System.Windows.Forms.Label();
			this._lblBit12 = new System.Windows.Forms.Label();
			this._lblBit10 = new System.Windows.Forms.Label();
			this._lblBit31 = new System.Windows.Forms.Label();
			this._lblBit13 = new System.Windows.Forms.Label();
			this._lblBit15 = new System.Windows.Forms.Label();
			this._lblBit30 = new System.Windows.Forms.Label();
			this._lblBit29 = new System.Windows.Forms.Label();
			this._lblBit28 = new System.Windows.Forms.Label();
			this._lblBit27 = new System.Windows.Forms.Label();
			this._lblBit26 = new System.Windows.Forms.Label();
			this._lblBit25 = new System.Windows.Forms.Label();
			this._lblBit24 = new System.Windows.Forms.Label();
			this._lblBit23 = new System.Windows.Forms.Label();
			this._lblBit22 = new System.Windows.Forms.Label();
			this._lblBit21 = new System.Windows.Forms.Label();
			this._lblBit20 = new System.Windows.Forms.Label();
			this._lblBit19 = new System.Windows.Forms.Label();
			this._lblBit18 = new System.Windows.Forms.Label();
			this._lblBit17 = new System.Windows.Forms.Label();
			this._lblBit16 = new System.Windows.Forms.Label();
			this._btnBit16 = new System.Windows.Forms.Button();
			this._btnBit17 = new System.Windows.Forms.Button();
			this._btnBit18 = new System.Windows.Forms.Button();
			this._btnBit19 = new System.Windows.Forms.Button();
			this._btnBit20 = new System.Windows.Forms.Button();
			this._btnBit21 = new System.Windows.Forms.Button();
			this._btnBit22 = new System.Windows.Forms.Button();
			this._btnBit23 = new System.Windows.Forms.Button();
			this._btnBit24 = new System.Windows.Forms.Button();
			this._btnBit25 = new System.Windows.Forms.Button();
			this._btnBit26 = new System.Windows.Forms.Button();
			this._btnBit27 = new System.Windows.Forms.Button();
			this._btnBit28 = new System.Windows.Forms.Button();
			this._btnBit29 = new System.Windows.Forms.Button();
			this._btnBit30 = new System.Windows.Forms.Button();
			this._btnBit31 = new System.Windows.Forms.Button();
			this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this._gbBinary.SuspendLayout();
			this._bitsTableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// _paramNameLabel
			// 
			resources.ApplyResources(this._paramNameLabel, "_paramNameLabel");
			this._paramNameLabel.Name = "_paramNameLabel";
			// 
			// _lblDecimal
			// 
			resources.ApplyResources(this._lblDecimal, "_lblDecimal");
			this._lblDecimal.Name = "_lblDecimal";
			// 
			// _lblHex
			// 
			resources.ApplyResources(this._lblHex, "_lblHex");
			this._lblHex.Name = "_lblHex";
			// 
			// _btnOk
			// 
			this._btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this._btnOk, "_btnOk");
			this._btnOk.Name = "_btnOk";
			this._btnOk.UseVisualStyleBackColor = true;
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this._btnCancel, "_btnCancel");
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// _tbDecimal
			// 
			resources.ApplyResources(this._tbDecimal, "_tbDecimal");
			this._tbDecimal.Name = "_tbDecimal";
			this._tbDecimal.ReadOnly = true;
			// 
			// _tbHex
			// 
			resources.ApplyResources(this._tbHex, "_tbHex");
			this._tbHex.Name = "_tbHex";
			this._tbHex.TextChanged += new System.EventHandler(this.OnHexTextBoxTextChanged);
			this._tbHex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnHexTextBoxKeyDown);
			// 
			// _gbBinary
			// 
			this._gbBinary.Controls.Add(this._bitsTableLayoutPanel);
			resources.ApplyResources(this._gbBinary, "_gbBinary");
			this._gbBinary.Name = "_gbBinary";
			this._gbBinary.TabStop = false;
			// 
			// _bitsTableLayoutPanel
			// 
			resources.ApplyResources(this._bitsTableLayoutPanel, "_bitsTableLayoutPanel");
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit15, 0, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit14, 1, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit13, 2, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit12, 3, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit11, 5, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit10, 6, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit9, 7, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit8, 8, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit7, 10, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit6, 11, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit5, 12, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit4, 13, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit3, 15, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit2, 16, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit1, 17, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit0, 18, 4);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit0, 18, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit1, 17, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit7, 10, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit2, 16, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit11, 5, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit3, 15, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit8, 8, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit4, 13, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit14, 1, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit5, 12, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit9, 7, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit6, 11, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit12, 3, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit10, 6, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit31, 0, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit13, 2, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit15, 0, 3);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit30, 1, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit29, 2, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit28, 3, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit27, 5, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit26, 6, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit25, 7, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit24, 8, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit23, 10, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit22, 11, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit21, 12, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit20, 13, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit19, 15, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit18, 16, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit17, 17, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._lblBit16, 18, 0);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit16, 18, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit17, 17, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit18, 16, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit19, 15, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit20, 13, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit21, 12, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit22, 11, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit23, 10, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit24, 8, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit25, 7, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit26, 6, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit27, 5, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit28, 3, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit29, 2, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit30, 1, 1);
			this._bitsTableLayoutPanel.Controls.Add(this._btnBit31, 0, 1);
			this._bitsTableLayoutPanel.Name = "_bitsTableLayoutPanel";
			// 
			// _btnBit15
			// 
			resources.ApplyResources(this._btnBit15, "_btnBit15");
			this._btnBit15.Name = "_btnBit15";
			this._btnBit15.UseVisualStyleBackColor = true;
			this._btnBit15.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit14
			// 
			resources.ApplyResources(this._btnBit14, "_btnBit14");
			this._btnBit14.Name = "_btnBit14";
			this._btnBit14.UseVisualStyleBackColor = true;
			this._btnBit14.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit13
			// 
			resources.ApplyResources(this._btnBit13, "_btnBit13");
			this._btnBit13.Name = "_btnBit13";
			this._btnBit13.UseVisualStyleBackColor = true;
			this._btnBit13.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit12
			// 
			resources.ApplyResources(this._btnBit12, "_btnBit12");
			this._btnBit12.Name = "_btnBit12";
			this._btnBit12.UseVisualStyleBackColor = true;
			this._btnBit12.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit11
			// 
			resources.ApplyResources(this._btnBit11, "_btnBit11");
			this._btnBit11.Name = "_btnBit11";
			this._btnBit11.UseVisualStyleBackColor = true;
			this._btnBit11.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit10
			// 
			resources.ApplyResources(this._btnBit10, "_btnBit10");
			this._btnBit10.Name = "_btnBit10";
			this._btnBit10.UseVisualStyleBackColor = true;
			this._btnBit10.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit9
			// 
			resources.ApplyResources(this._btnBit9, "_btnBit9");
			this._btnBit9.Name = "_btnBit9";
			this._btnBit9.UseVisualStyleBackColor = true;
			this._btnBit9.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit8
			// 
			resources.ApplyResources(this._btnBit8, "_btnBit8");
			this._btnBit8.Name = "_btnBit8";
			this._btnBit8.UseVisualStyleBackColor = true;
			this._btnBit8.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit7
			// 
			resources.ApplyResources(this._btnBit7, "_btnBit7");
			this._btnBit7.Name = "_btnBit7";
			this._btnBit7.UseVisualStyleBackColor = true;
			this._btnBit7.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit6
			// 
			resources.ApplyResources(this._btnBit6, "_btnBit6");
			this._btnBit6.Name = "_btnBit6";
			this._btnBit6.UseVisualStyleBackColor = true;
			this._btnBit6.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit5
			// 
			resources.ApplyResources(this._btnBit5, "_btnBit5");
			this._btnBit5.Name = "_btnBit5";
			this._btnBit5.UseVisualStyleBackColor = true;
			this._btnBit5.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit4
			// 
			resources.ApplyResources(this._btnBit4, "_btnBit4");
			this._btnBit4.Name = "_btnBit4";
			this._btnBit4.UseVisualStyleBackColor = true;
			this._btnBit4.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit3
			// 
			resources.ApplyResources(this._btnBit3, "_btnBit3");
			this._btnBit3.Name = "_btnBit3";
			this._btnBit3.UseVisualStyleBackColor = true;
			this._btnBit3.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit2
			// 
			resources.ApplyResources(this._btnBit2, "_btnBit2");
			this._btnBit2.Name = "_btnBit2";
			this._btnBit2.UseVisualStyleBackColor = true;
			this._btnBit2.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit1
			// 
			resources.ApplyResources(this._btnBit1, "_btnBit1");
			this._btnBit1.Name = "_btnBit1";
			this._btnBit1.UseVisualStyleBackColor = true;
			this._btnBit1.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit0
			// 
			resources.ApplyResources(this._btnBit0, "_btnBit0");
			this._btnBit0.Name = "_btnBit0";
			this._btnBit0.UseVisualStyleBackColor = true;
			this._btnBit0.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _lblBit0
			// 
			resources.ApplyResources(this._lblBit0, "_lblBit0");
			this._lblBit0.Name = "_lblBit0";
			// 
			// _lblBit1
			// 
			resources.ApplyResources(this._lblBit1, "_lblBit1");
			this._lblBit1.Name = "_lblBit1";
			// 
			// _lblBit7
			// 
			resources.ApplyResources(this._lblBit7, "_lblBit7");
			this._lblBit7.Name = "_lblBit7";
			// 
			// _lblBit2
			// 
			resources.ApplyResources(this._lblBit2, "_lblBit2");
			this._lblBit2.Name = "_lblBit2";
			// 
			// _lblBit11
			// 
			resources.ApplyResources(this._lblBit11, "_lblBit11");
			this._lblBit11.Name = "_lblBit11";
			// 
			// _lblBit3
			// 
			resources.ApplyResources(this._lblBit3, "_lblBit3");
			this._lblBit3.Name = "_lblBit3";
			// 
			// _lblBit8
			// 
			resources.ApplyResources(this._lblBit8, "_lblBit8");
			this._lblBit8.Name = "_lblBit8";
			// 
			// _lblBit4
			// 
			resources.ApplyResources(this._lblBit4, "_lblBit4");
			this._lblBit4.Name = "_lblBit4";
			// 
			// _lblBit14
			// 
			resources.ApplyResources(this._lblBit14, "_lblBit14");
			this._lblBit14.Name = "_lblBit14";
			// 
			// _lblBit5
			// 
			resources.ApplyResources(this._lblBit5, "_lblBit5");
			this._lblBit5.Name = "_lblBit5";
			// 
			// _lblBit9
			// 
			resources.ApplyResources(this._lblBit9, "_lblBit9");
			this._lblBit9.Name = "_lblBit9";
			// 
			// _lblBit6
			// 
			resources.ApplyResources(this._lblBit6, "_lblBit6");
			this._lblBit6.Name = "_lblBit6";
			// 
			// _lblBit12
			// 
			resources.ApplyResources(this._lblBit12, "_lblBit12");
			this._lblBit12.Name = "_lblBit12";
			// 
			// _lblBit10
			// 
			resources.ApplyResources(this._lblBit10, "_lblBit10");
			this._lblBit10.Name = "_lblBit10";
			// 
			// _lblBit31
			// 
			resources.ApplyResources(this._lblBit31, "_lblBit31");
			this._lblBit31.Name = "_lblBit31";
			// 
			// _lblBit13
			// 
			resources.ApplyResources(this._lblBit13, "_lblBit13");
			this._lblBit13.Name = "_lblBit13";
			// 
			// _lblBit15
			// 
			resources.ApplyResources(this._lblBit15, "_lblBit15");
			this._lblBit15.Name = "_lblBit15";
			// 
			// _lblBit30
			// 
			resources.ApplyResources(this._lblBit30, "_lblBit30");
			this._lblBit30.Name = "_lblBit30";
			// 
			// _lblBit29
			// 
			resources.ApplyResources(this._lblBit29, "_lblBit29");
			this._lblBit29.Name = "_lblBit29";
			// 
			// _lblBit28
			// 
			resources.ApplyResources(this._lblBit28, "_lblBit28");
			this._lblBit28.Name = "_lblBit28";
			// 
			// _lblBit27
			// 
			resources.ApplyResources(this._lblBit27, "_lblBit27");
			this._lblBit27.Name = "_lblBit27";
			// 
			// _lblBit26
			// 
			resources.ApplyResources(this._lblBit26, "_lblBit26");
			this._lblBit26.Name = "_lblBit26";
			// 
			// _lblBit25
			// 
			resources.ApplyResources(this._lblBit25, "_lblBit25");
			this._lblBit25.Name = "_lblBit25";
			// 
			// _lblBit24
			// 
			resources.ApplyResources(this._lblBit24, "_lblBit24");
			this._lblBit24.Name = "_lblBit24";
			// 
			// _lblBit23
			// 
			resources.ApplyResources(this._lblBit23, "_lblBit23");
			this._lblBit23.Name = "_lblBit23";
			// 
			// _lblBit22
			// 
			resources.ApplyResources(this._lblBit22, "_lblBit22");
			this._lblBit22.Name = "_lblBit22";
			// 
			// _lblBit21
			// 
			resources.ApplyResources(this._lblBit21, "_lblBit21");
			this._lblBit21.Name = "_lblBit21";
			// 
			// _lblBit20
			// 
			resources.ApplyResources(this._lblBit20, "_lblBit20");
			this._lblBit20.Name = "_lblBit20";
			// 
			// _lblBit19
			// 
			resources.ApplyResources(this._lblBit19, "_lblBit19");
			this._lblBit19.Name = "_lblBit19";
			// 
			// _lblBit18
			// 
			resources.ApplyResources(this._lblBit18, "_lblBit18");
			this._lblBit18.Name = "_lblBit18";
			// 
			// _lblBit17
			// 
			resources.ApplyResources(this._lblBit17, "_lblBit17");
			this._lblBit17.Name = "_lblBit17";
			// 
			// _lblBit16
			// 
			resources.ApplyResources(this._lblBit16, "_lblBit16");
			this._lblBit16.Name = "_lblBit16";
			// 
			// _btnBit16
			// 
			resources.ApplyResources(this._btnBit16, "_btnBit16");
			this._btnBit16.Name = "_btnBit16";
			this._btnBit16.UseVisualStyleBackColor = true;
			this._btnBit16.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit17
			// 
			resources.ApplyResources(this._btnBit17, "_btnBit17");
			this._btnBit17.Name = "_btnBit17";
			this._btnBit17.UseVisualStyleBackColor = true;
			this._btnBit17.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit18
			// 
			resources.ApplyResources(this._btnBit18, "_btnBit18");
			this._btnBit18.Name = "_btnBit18";
			this._btnBit18.UseVisualStyleBackColor = true;
			this._btnBit18.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit19
			// 
			resources.ApplyResources(this._btnBit19, "_btnBit19");
			this._btnBit19.Name = "_btnBit19";
			this._btnBit19.UseVisualStyleBackColor = true;
			this._btnBit19.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit20
			// 
			resources.ApplyResources(this._btnBit20, "_btnBit20");
			this._btnBit20.Name = "_btnBit20";
			this._btnBit20.UseVisualStyleBackColor = true;
			this._btnBit20.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit21
			// 
			resources.ApplyResources(this._btnBit21, "_btnBit21");
			this._btnBit21.Name = "_btnBit21";
			this._btnBit21.UseVisualStyleBackColor = true;
			this._btnBit21.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit22
			// 
			resources.ApplyResources(this._btnBit22, "_btnBit22");
			this._btnBit22.Name = "_btnBit22";
			this._btnBit22.UseVisualStyleBackColor = true;
			this._btnBit22.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit23
			// 
			resources.ApplyResources(this._btnBit23, "_btnBit23");
			this._btnBit23.Name = "_btnBit23";
			this._btnBit23.UseVisualStyleBackColor = true;
			this._btnBit23.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit24
			// 
			resources.ApplyResources(this._btnBit24, "_btnBit24");
			this._btnBit24.Name = "_btnBit24";
			this._btnBit24.UseVisualStyleBackColor = true;
			this._btnBit24.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit25
			// 
			resources.ApplyResources(this._btnBit25, "_btnBit25");
			this._btnBit25.Name = "_btnBit25";
			this._btnBit25.UseVisualStyleBackColor = true;
			this._btnBit25.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit26
			// 
			resources.ApplyResources(this._btnBit26, "_btnBit26");
			this._btnBit26.Name = "_btnBit26";
			this._btnBit26.UseVisualStyleBackColor = true;
			this._btnBit26.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit27
			// 
			resources.ApplyResources(this._btnBit27, "_btnBit27");
			this._btnBit27.Name = "_btnBit27";
			this._btnBit27.UseVisualStyleBackColor = true;
			this._btnBit27.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit28
			// 
			resources.ApplyResources(this._btnBit28, "_btnBit28");
			this._btnBit28.Name = "_btnBit28";
			this._btnBit28.UseVisualStyleBackColor = true;
			this._btnBit28.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit29
			// 
			resources.ApplyResources(this._btnBit29, "_btnBit29");
			this._btnBit29.Name = "_btnBit29";
			this._btnBit29.UseVisualStyleBackColor = true;
			this._btnBit29.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit30
			// 
			resources.ApplyResources(this._btnBit30, "_btnBit30");
			this._btnBit30.Name = "_btnBit30";
			this._btnBit30.UseVisualStyleBackColor = true;
			this._btnBit30.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _btnBit31
			// 
			resources.ApplyResources(this._btnBit31, "_btnBit31");
			this._btnBit31.Name = "_btnBit31";
			this._btnBit31.UseVisualStyleBackColor = true;
			this._btnBit31.Click += new System.EventHandler(this.OnBitXButtonClick);
			// 
			// _errorProvider
			// 
			this._errorProvider.ContainerControl = this;
			// 
			// BinHexDialog
			// 
			this.AcceptButton = this._btnOk;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.Controls.Add(this._gbBinary);
			this.Controls.Add(this._tbHex);
			this.Controls.Add(this._tbDecimal);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._btnOk);
			this.Controls.Add(this._lblHex);
			this.Controls.Add(this._lblDecimal);
			this.Controls.Add(this._paramNameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BinHexDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this._gbBinary.ResumeLayout(false);
			this._bitsTableLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label _paramNameLabel;
		private System.Windows.Forms.Label _lblDecimal;
		private System.Windows.Forms.Label _lblHex;
		private System.Windows.Forms.Button _btnOk;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.TextBox _tbDecimal;
		private System.Windows.Forms.TextBox _tbHex;
		private System.Windows.Forms.GroupBox _gbBinary;
		private System.Windows.Forms.Button _btnBit1;
		private System.Windows.Forms.Button _btnBit2;
		private System.Windows.Forms.Button _btnBit3;
		private System.Windows.Forms.Button _btnBit4;
		private System.Windows.Forms.Button _btnBit5;
		private System.Windows.Forms.Button _btnBit6;
		private System.Windows.Forms.Button _btnBit7;
		private System.Windows.Forms.Button _btnBit8;
		private System.Windows.Forms.Button _btnBit9;
		private System.Windows.Forms.Button _btnBit10;
		private System.Windows.Forms.Button _btnBit11;
		private System.Windows.Forms.Button _btnBit12;
		private System.Windows.Forms.Button _btnBit13;
		private System.Windows.Forms.Button _btnBit14;
		private System.Windows.Forms.Button _btnBit15;
		private System.Windows.Forms.Button _btnBit16;
		private System.Windows.Forms.Button _btnBit17;
		private System.Windows.Forms.Button _btnBit18;
		private System.Windows.Forms.Button _btnBit19;
		private System.Windows.Forms.Button _btnBit20;
		private System.Windows.Forms.Button _btnBit21;
		private System.Windows.Forms.Button _btnBit22;
		private System.Windows.Forms.Button _btnBit23;
		private System.Windows.Forms.Button _btnBit24;
		private System.Windows.Forms.Button _btnBit25;
		private System.Windows.Forms.Button _btnBit26;
		private System.Windows.Forms.Button _btnBit27;
		private System.Windows.Forms.Button _btnBit28;
		private System.Windows.Forms.Button _btnBit29;
		private System.Windows.Forms.Button _btnBit30;
		private System.Windows.Forms.Button _btnBit31;
		private System.Windows.Forms.Label _lblBit14;
		private System.Windows.Forms.Label _lblBit15;
		private System.Windows.Forms.Label _lblBit11;
		private System.Windows.Forms.Label _lblBit12;
		private System.Windows.Forms.Label _lblBit13;
		private System.Windows.Forms.Label _lblBit7;
		private System.Windows.Forms.Label _lblBit8;
		private System.Windows.Forms.Label _lblBit9;
		private System.Windows.Forms.Label _lblBit10;
		private System.Windows.Forms.Label _lblBit1;
		private System.Windows.Forms.Label _lblBit2;
		private System.Windows.Forms.Label _lblBit3;
		private System.Windows.Forms.Label _lblBit4;
		private System.Windows.Forms.Label _lblBit5;
		private System.Windows.Forms.Label _lblBit6;
		private System.Windows.Forms.Label _lblBit0;
		private System.Windows.Forms.Label _lblBit30;
		private System.Windows.Forms.Label _lblBit31;
		private System.Windows.Forms.Label _lblBit27;
		private System.Windows.Forms.Label _lblBit28;
		private System.Windows.Forms.Label _lblBit29;
		private System.Windows.Forms.Label _lblBit23;
		private System.Windows.Forms.Label _lblBit24;
		private System.Windows.Forms.Label _lblBit25;
		private System.Windows.Forms.Label _lblBit26;
		private System.Windows.Forms.Label _lblBit17;
		private System.Windows.Forms.Label _lblBit18;
		private System.Windows.Forms.Label _lblBit19;
		private System.Windows.Forms.Label _lblBit20;
		private System.Windows.Forms.Label _lblBit21;
		private System.Windows.Forms.Label _lblBit22;
		private System.Windows.Forms.Label _lblBit16;
		private System.Windows.Forms.Button _btnBit0;
		private System.Windows.Forms.ErrorProvider _errorProvider;
		private System.Windows.Forms.TableLayoutPanel _bitsTableLayoutPanel;
	}
}
