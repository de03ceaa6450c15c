/*
 * A user control that holds one flat radio button drawn as a push button filling the whole
 * control, plus an integer axis number. Callers set the caption and handle check events through
 * the exposed inner button. The axis number is only stored and returned; nothing here shows it on
 * the button.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NorvoRa
{
	public class AxisRadiobutton : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Never shown on the button; the parameterless constructor leaves it at zero.
		/// </summary>
		private int	axisId;
		private RadioButton radioButton;

		public AxisRadiobutton()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores only the axis number; the button caption stays "ID: 1" until a caller changes it
		/// through GetRadioButton.
		/// </summary>
		public AxisRadiobutton(int axisId)
		{
			InitializeComponent();
			AxisId = axisId;
		}

		public int AxisId
		{
			get
			{
				return axisId;
			}
			set
			{
				axisId = value;
			}
		}

		/// <summary>
		/// Callers reach the inner button to set its text or handle its check events.
		/// </summary>
		public RadioButton GetRadioButton()
		{
			return radioButton;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			radioButton = new RadioButton();
			this.SuspendLayout();
			// 
			// radioButton
			// 
			radioButton.Appearance = Appearance.Button;
			radioButton.BackColor = SystemColors.ControlLight;
			radioButton.Dock = DockStyle.Fill;
			radioButton.FlatAppearance.CheckedBackColor = SystemColors.Highlight;
			radioButton.FlatAppearance.MouseDownBackColor = SystemColors.Highlight;
			radioButton.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
			radioButton.FlatStyle = FlatStyle.Flat;
			radioButton.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			radioButton.Location = new Point(0, 0);
			radioButton.Margin = new Padding(0, 0, 0, 0);
			radioButton.Name = "radioButton";
			radioButton.Size = new Size(80, 63);
			radioButton.TabIndex = 0;
			radioButton.Text = "ID: 1";
			radioButton.UseVisualStyleBackColor = true;
			// 
			// AxisRadiobutton
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.Controls.Add(radioButton);
			this.DoubleBuffered = true;
			this.Font = new Font("Tahoma", 8.25F);
			this.Name = "AxisRadiobutton";
			this.Size = new Size(80, 63);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
