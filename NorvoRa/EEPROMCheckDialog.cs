/*
 * A dialog that compares two snapshots of drive values for the current view and lists each entry
 * whose value changed. The constructor picks the parameter grid or the object grid from the view's
 * type. It builds an "Assortment No" key for each item, looks that key up in both snapshots, and
 * adds a row when the typed values differ. The caller reads Haschangedparameter after
 * construction. The OK and Cancel handlers decide how the dialog ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Welvarex;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.Core.Editors;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core;
using _3S.CoDeSys;


namespace NorvoRa
{
    /// <summary>
    /// Lists drive parameters or objects whose value differs between the before and after
    /// snapshots. Haschangedparameter tells the caller whether any row was added.
    /// </summary>
    public class EEPROMCheckDialog : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.Button Cencelbutton;
        private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private DataGridView dataGridViewOfObject;
        private DataGridViewTextBoxColumn MainIndex;
        private DataGridViewTextBoxColumn SubIndex;
        private DataGridViewTextBoxColumn ObjectName;
        private DataGridViewTextBoxColumn ObejctBeforeTheChange;
        private DataGridViewTextBoxColumn ObejctAfterTheChange;
        /// <summary>
        /// Although these two fields are declared with after before before, InitializeComponent
        /// adds the parameter grid's columns as before, then after.
        /// </summary>
        private DataGridViewTextBoxColumn ParameterAfterTheChange;
        private DataGridViewTextBoxColumn ParameterBeforeTheChange;
        private DataGridViewTextBoxColumn Title;
        private DataGridViewTextBoxColumn No;
        private DataGridViewTextBoxColumn Assortment;
        private DataGridView dataGridViewOfParameter;
        /// <summary>
        /// Only the constructor sets this to true. It stays false when the snapshots are null, when
        /// the view matches neither branch, or when every compared value is equal.
        /// </summary>
        private bool haschangedparameter = false;

		/// <summary>
		/// Builds the controls only. No rows are added, neither grid is made visible here, and
		/// Haschangedparameter stays false.
		/// </summary>
		public EEPROMCheckDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

        /// <summary>
        /// The before snapshot is keyed first by the active axis serial number, then by the
        /// "Assortment No" key. The after snapshot uses that key directly. If either dictionary is
        /// null, no rows are added.
        /// </summary>
        public EEPROMCheckDialog(LDictionary<string, object> valuesaftermodified, LDictionary<string, LDictionary<string, object>> valuesbforemodified, IView view)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // One try covers both branches, so a failure partway through either loop ends the
            // comparison at that point.
            try
            {
                // The view's type chooses the label text and the grid to show. A view that is
                // neither type gets no grid made visible by this code and no rows.
                if (view is ParameterView)
                {
                    this.label1.Text = Properties.Resources.EEPROMParameterLabel;
                    this.dataGridViewOfParameter.Visible = true;

                    if ((valuesaftermodified != null) && (valuesbforemodified != null))
                    {
                        foreach (DriveParameter item in ((ParameterView)view).ParameterData.Parameters)
                        {
                            // Only parameters with an Assortment below 16 are compared. Others are
                            // never listed.
                            if (item.Assortment < 16)
                            {
                                // For example, Assortment 3 and No 12 give "3 12". This must match
                                // the key format used in both snapshots.
                                string key = string.Format("{0} {1}", item.Assortment, item.No);
                                // The before snapshot is looked up again through
                                // ActiveAxis?.SerialNumber on every access. An item is compared
                                // only when both snapshots hold its key, so a key missing from
                                // either one is skipped without an error.
                                if (valuesaftermodified.ContainsKey(key) && valuesbforemodified[APEnvironment.DataManager.ActiveAxis?.SerialNumber].ContainsKey(key))
                                {
                                    // Entries of any other type are skipped rather than cast.
                                    if ((valuesaftermodified[key] is DriveParameterValue) && (valuesbforemodified[APEnvironment.DataManager.ActiveAxis?.SerialNumber][key] is DriveParameterValue))
                                    {
                                        // When the values are equal, no row is added and the flag
                                        // is left as it is.
                                        if (((DriveParameterValue)valuesaftermodified[key]).Value != ((DriveParameterValue)valuesbforemodified[APEnvironment.DataManager.ActiveAxis?.SerialNumber][key]).Value)
                                        {
                                            // The argument order must match the column order set
                                            // in InitializeComponent: Assortment, No, Title,
                                            // before, after.
                                            dataGridViewOfParameter.Rows.Add(item.Assortment, item.No, item.Name, ((DriveParameterValue)valuesbforemodified[APEnvironment.DataManager.ActiveAxis?.SerialNumber][key]).Value.ToString(), ((DriveParameterValue)valuesaftermodified[key]).Value.ToString());
                                            // The flag becomes true at the first differing row and
                                            // is never reset, so it reports whether at least one
                                            // row was added.
                                            haschangedparameter = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // This uses the same key scheme and lookups as the parameter branch, but there is
                // no Assortment filter. The Eep check takes its place.
                if (view is ObjectView)
                {
                    this.label1.Text = Properties.Resources.EEPROMObjectLabel;
                    this.dataGridViewOfObject.Visible = true;

                    if ((valuesaftermodified != null) && (valuesbforemodified != null))
                    {
                        foreach (DriveObject driveObject in ((ObjectView)view).ObjectData.Objects)
                        {
                            string key = string.Format("{0} {1}", driveObject.Assortment, driveObject.No);
                            // Objects are listed only when Eep equals 1.
                            if (valuesaftermodified.ContainsKey(key) && valuesbforemodified[APEnvironment.DataManager.ActiveAxis?.SerialNumber].ContainsKey(key) && driveObject.Eep == 1)
                            {
                                // Entries of any other type are skipped, so a DriveParameterValue
                                // stored under an object's key never produces a row.
                                if ((valuesaftermodified[key] is DriveObjectValue) && (valuesbforemodified[APEnvironment.DataManager.ActiveAxis?.SerialNumber][key] is DriveObjectValue))
                                {
                                    // The raw values are compared before formatting. A difference
                                    // that disappears after formatting, or one that only appears
                                    // then, does not change the outcome.
                                    if (((DriveObjectValue)valuesaftermodified[key]).Value != ((DriveObjectValue)valuesbforemodified[APEnvironment.DataManager.ActiveAxis?.SerialNumber][key]).Value)
                                    {
                                        // Index and subindex are shown as uppercase hex with an H
                                        // suffix, so index 24672 gives "6060H". Values use the
                                        // view's current display format.
                                        dataGridViewOfObject.Rows.Add(driveObject.Index.ToString("X") + "H", driveObject.Subindex.ToString("X") + "H"
                                                                    , driveObject.Name
                                                                    , ObjectTreeTableNode.GetFormatedValue(((DriveObjectValue)valuesbforemodified[APEnvironment.DataManager.ActiveAxis?.SerialNumber][key]).Value, driveObject.DataType, ((ObjectView)view).DisplayFormat)
                                                                    , ObjectTreeTableNode.GetFormatedValue(((DriveObjectValue)valuesaftermodified[key]).Value, driveObject.DataType, ((ObjectView)view).DisplayFormat));
                                        haschangedparameter = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception is reported here and the constructor still returns. Rows added
                // before the failure stay in the grid.
                APEnvironment.Engine.MessageService.Error(string.Format( Properties.Resources.ParameterView_ErrorCopyParameterWithReason , exc.Message), "ErrorEEPParameterGetValues");
            }
        }

        /// <summary>
        /// The setter lets the caller override the result computed in the constructor.
        /// </summary>
        public bool Haschangedparameter
        {
            get { return haschangedparameter; }
            set { haschangedparameter = value; }
        }

        /// <summary>
        /// Close after setting DialogResult ends a modal ShowDialog loop with OK, so the caller can
        /// tell this path apart from Cancel.
        /// </summary>
        private void OKbutton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before closing makes ShowDialog return OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Cancel sets no DialogResult; the form is disposed directly.
        /// </summary>
        private void Cencelbutton_Click(object sender, EventArgs e)
        {
            // Dispose also closes the window. Haschangedparameter is a plain field, so the caller
            // can still read it afterwards, but the grids and their rows are released.
            this.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true only for an explicit Dispose call, which is the only case where
            // managed components are released. components stays null unless the designer creates
            // it, hence the null check.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates every control and applies the size, position and text stored under each
        /// control's name in the form's resource file. It also wires the button handlers. The
        /// column order set here for each grid is the order the constructor's Rows.Add arguments
        /// must follow. BeginInit and SuspendLayout hold back layout until EndInit and ResumeLayout
        /// run at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EEPROMCheckDialog));
            this.OKbutton = new System.Windows.Forms.Button();
            this.Cencelbutton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridViewOfObject = new System.Windows.Forms.DataGridView();
            this.MainIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObejctBeforeTheChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ObejctAfterTheChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParameterAfterTheChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ParameterBeforeTheChange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Title = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Assortment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewOfParameter = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOfObject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOfParameter)).BeginInit();
            this.SuspendLayout();
            // 
            // OKbutton
            // 
            resources.ApplyResources(this.OKbutton, "OKbutton");
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // Cencelbutton
            // 
            resources.ApplyResources(this.Cencelbutton, "Cencelbutton");
            this.Cencelbutton.Name = "Cencelbutton";
            this.Cencelbutton.UseVisualStyleBackColor = true;
            this.Cencelbutton.Click += new System.EventHandler(this.Cencelbutton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dataGridViewOfObject
            // 
            resources.ApplyResources(this.dataGridViewOfObject, "dataGridViewOfObject");
            this.dataGridViewOfObject.AllowUserToAddRows = false;
            this.dataGridViewOfObject.AllowUserToDeleteRows = false;
            this.dataGridViewOfObject.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewOfObject.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOfObject.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MainIndex,
            this.SubIndex,
            this.ObjectName,
            this.ObejctBeforeTheChange,
            this.ObejctAfterTheChange});
            this.dataGridViewOfObject.Name = "dataGridViewOfObject";
            this.dataGridViewOfObject.ReadOnly = true;
            this.dataGridViewOfObject.RowHeadersVisible = false;
            this.dataGridViewOfObject.RowTemplate.Height = 23;
            // 
            // MainIndex
            // 
            resources.ApplyResources(this.MainIndex, "MainIndex");
            this.MainIndex.Name = "MainIndex";
            this.MainIndex.ReadOnly = true;
            // 
            // SubIndex
            // 
            resources.ApplyResources(this.SubIndex, "SubIndex");
            this.SubIndex.Name = "SubIndex";
            this.SubIndex.ReadOnly = true;
            // 
            // ObjectName
            // 
            resources.ApplyResources(this.ObjectName, "ObjectName");
            this.ObjectName.Name = "ObjectName";
            this.ObjectName.ReadOnly = true;
            // 
            // ObejctBeforeTheChange
            // 
            resources.ApplyResources(this.ObejctBeforeTheChange, "ObejctBeforeTheChange");
            this.ObejctBeforeTheChange.Name = "ObejctBeforeTheChange";
            this.ObejctBeforeTheChange.ReadOnly = true;
            // 
            // ObejctAfterTheChange
            // 
            resources.ApplyResources(this.ObejctAfterTheChange, "ObejctAfterTheChange");
            this.ObejctAfterTheChange.Name = "ObejctAfterTheChange";
            this.ObejctAfterTheChange.ReadOnly = true;
            // 
            // ParameterAfterTheChange
            // 
            resources.ApplyResources(this.ParameterAfterTheChange, "ParameterAfterTheChange");
            this.ParameterAfterTheChange.Name = "ParameterAfterTheChange";
            this.ParameterAfterTheChange.ReadOnly = true;
            // 
            // ParameterBeforeTheChange
            // 
            resources.ApplyResources(this.ParameterBeforeTheChange, "ParameterBeforeTheChange");
            this.ParameterBeforeTheChange.Name = "ParameterBeforeTheChange";
            this.ParameterBeforeTheChange.ReadOnly = true;
            // 
            // Title
            // 
            resources.ApplyResources(this.Title, "Title");
            this.Title.Name = "Title";
            this.Title.ReadOnly = true;
            // 
            // No
            // 
            resources.ApplyResources(this.No, "No");
            this.No.Name = "No";
            this.No.ReadOnly = true;
            // 
            // Assortment
            // 
            resources.ApplyResources(this.Assortment, "Assortment");
            this.Assortment.Name = "Assortment";
            this.Assortment.ReadOnly = true;
            // 
            // dataGridViewOfParameter
            // 
            resources.ApplyResources(this.dataGridViewOfParameter, "dataGridViewOfParameter");
            this.dataGridViewOfParameter.AllowUserToAddRows = false;
            this.dataGridViewOfParameter.AllowUserToDeleteRows = false;
            this.dataGridViewOfParameter.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewOfParameter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOfParameter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Assortment,
            this.No,
            this.Title,
            this.ParameterBeforeTheChange,
            this.ParameterAfterTheChange});
            this.dataGridViewOfParameter.Name = "dataGridViewOfParameter";
            this.dataGridViewOfParameter.ReadOnly = true;
            this.dataGridViewOfParameter.RowHeadersVisible = false;
            this.dataGridViewOfParameter.RowTemplate.Height = 23;
            // 
            // EEPROMCheckDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Cencelbutton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.dataGridViewOfParameter);
            this.Controls.Add(this.dataGridViewOfObject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "EEPROMCheckDialog";
            this.ShowIcon = false;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOfObject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOfParameter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
