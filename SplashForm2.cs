/*
 * Splash window that shows a task name and a progress bar. The first time a component name equal
 * to the GM or Welvarex product name arrives, it loads that product's picture and icon. Callers
 * may call UpdateProgress from any thread: the values are stored in fields, and the update is
 * marshalled onto the form's thread before the controls change.
 */
using System.Windows.Forms;
using _3S.CoDeSys.Controls.MessageBoxes;

/// <summary>
/// SplashForm that shows product name and status bar
/// </summary>
public sealed partial class SplashForm2 : Form
{
	/// <summary>
	/// Static, so once any instance has picked artwork, no later instance in the process switches
	/// it again.
	/// </summary>
	private static bool _isFirstTime = true;
	private string _componentName;
	private string _taskName;
	private int _completed;
	private int _total;

	public SplashForm2()
	{
		InitializeComponent();
	}

	/// <summary>
	/// call this method
	/// </summary>
	public void UpdateProgress(string componentName, string taskName, int completed, int total)
	{
		// Stored in fields so that the parameterless invoker can read them after being marshalled.
		_taskName = taskName;
		_componentName = componentName;
		_completed = completed;
		_total = total;

		UpdateProgressInvoker();
	}
	
	protected override void OnLoad(System.EventArgs e)
	{
		base.OnLoad(e);

		// The labels are moved onto the picture box so that their transparent backgrounds show the
		// image rather than the panel.
		pictureBox1.Controls.Add(label2);
		pictureBox1.Controls.Add(label1);
		pictureBox1.Controls.Add(label4);
		this.Activate();
		this.Select();
		this.BringToFront();
		// To be sure the form can step on top of the other forms.
		this.CenterToScreen();
		this.TopMost = true;
		this.TopMost = false;
	}
	

	private void UpdateProgressInvoker()
	{
		

		// Invoke blocks the calling thread until the UI thread has applied the update.
		if (this.InvokeRequired)
		{
			this.Invoke(
				   new System.Windows.Forms.MethodInvoker(
					  UpdateProgressInvoker));
			return;
		}
		label1.Text = string.Empty;
		label4.Text = "Copyright © Lorvolin Corporation.";

		label2.Text = _taskName;
		progressBar.Minimum = 0;
		// Maximum is set before Value. Value must lie between 0 and total, or the progress bar
		// throws; for example, completed 5 with total 3.
		progressBar.Maximum = _total;
		progressBar.Value = _completed;
		if (_isFirstTime)
		{
			// Component names other than the two product names leave _isFirstTime set, so the
			// check runs again on the next update. Only the Welvarex branch also sets the window
			// text.
			if (Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME.Equals(_componentName))
			{
				pictureBox1.Image = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Splash_GM;
				this.Icon = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Ico_GM;
				_isFirstTime = false;
				return;
			}
			if (Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX.Equals(_componentName))
			{
				this.Text = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX;
				pictureBox1.Image = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Splash_Welvarex;
				this.Icon = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Ico_Welvarex;
				_isFirstTime = false;
			}
		}

	}
	#region Virtual function overrides

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#endregion
}
