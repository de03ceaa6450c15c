/*
 * Declares two command-line switch descriptions, a host that runs a splash form on its own STA
 * background thread, and a wait form with a spinning animation. SplashHost keeps the form, the
 * thread and the readied-handler list in static fields. Show starts a thread that creates a
 * SplashForm2, raises the readied event and runs a message loop on that form. Close waits until
 * the form's window exists, marshals Close onto the splash thread, then clears both fields so Show
 * can run again. SplashForm cycles eight images on a 125 ms timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Commands;
using Lorvolin.GMProgrammer.GMCommon.Properties;

/// <summary>Commandline Switch: Force skip unlicensed plugins.</summary>
internal sealed class SkipUnlicensedPluginsSwitch : ICommandLineSwitchDescription, ICommandLineDescription
{
  public bool Unique => true;

  public string CmdName => CallerGuard.du(-727463121);

  public string CmdDescription => Resources.GMSwitchsSkipUnlicensedPlugins_Description;

  public bool Mandatory => false;

  public string AliasFor => string.Empty;
}

/// <summary>Hosts the splash form on its own STA thread.</summary>
internal sealed class SplashHost
{
  private static SplashForm2 s_SplashForm;

  private static Thread s_SplashThread;

  private static EventHandler<EventArgs> s_Readied;

  public SplashHost()
  {
  }

  /// <summary>Adds event registration.</summary>
  public static void AddReadiedHandler(EventHandler<EventArgs> handler)
  {
    EventHandler<EventArgs> current = s_Readied;
    EventHandler<EventArgs> snapshot;
    do
    {
      snapshot = current;
      EventHandler<EventArgs> combined = (EventHandler<EventArgs>) Delegate.Combine(snapshot, handler);
      // Lock-free update: if another thread changed s_Readied after the snapshot was read,
      // CompareExchange returns that newer value and the loop retries with it, so no registration
      // is lost.
      current = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref s_Readied, combined, snapshot);
    }
    while ((object) current != (object) snapshot);
  }

  /// <summary>Subtracts event registration.</summary>
  public static void RemoveReadiedHandler(EventHandler<EventArgs> handler)
  {
    EventHandler<EventArgs> current = s_Readied;
    EventHandler<EventArgs> snapshot;
    do
    {
      snapshot = current;
      // Delegate.Remove yields null when the handler was the only one, which leaves s_Readied null
      // so that OnReadied raises nothing.
      EventHandler<EventArgs> remaining = (EventHandler<EventArgs>) Delegate.Remove(snapshot, handler);
      current = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref s_Readied, remaining, snapshot);
    }
    while ((object) current != (object) snapshot);
  }

  /// <summary>Starts the splash form on a separate background thread.</summary>
  public static void Show()
  {
    // A second Show while a thread is recorded does nothing; only Close resets s_SplashThread.
    if (s_SplashThread != null)
      return;
    s_SplashThread = new Thread(new ThreadStart(RunForm)) { IsBackground = true };
    // Windows Forms needs an STA thread for its message loop, and the apartment state must be set
    // before Start.
    s_SplashThread.SetApartmentState(ApartmentState.STA);
    s_SplashThread.Start();
  }

  /// <summary>Closes the splash form.</summary>
  public static void Close()
  {
    // A Close issued right after Show waits while the splash thread is still creating the form
    // and its window, so the close reaches it.
    while (s_SplashThread != null && s_SplashThread.IsAlive && (s_SplashForm == null || !s_SplashForm.IsHandleCreated))
      Thread.Sleep(10);
    // Returns without action if Show was never called, or if the thread ended without leaving a
    // form.
    if (s_SplashForm == null || s_SplashThread == null)
      return;
    try
    {
      // Invoke runs Close on the thread that owns the window; closing the form ends
      // Application.Run there. If this throws, the exception is written to the console and both
      // fields are still cleared.
      s_SplashForm.Invoke(new MethodInvoker(s_SplashForm.Close));
    }
    catch (Exception ex)
    {
      Console.WriteLine(ex.ToString());
    }
    s_SplashForm = null;
    s_SplashThread = null;
  }

  /// <summary>Updates the progress shown on the splash form.</summary>
  public static void SetStatus(string componentName, string taskName, int completed, int total)
  {
    // Before the splash thread has created the form, or after Close, progress updates are dropped
    // silently.
    if (s_SplashForm == null)
      return;
    s_SplashForm.UpdateProgress(componentName, taskName, completed, total);
  }

  /// <summary>Called in the separate thread.</summary>
  private static void RunForm()
  {
    s_SplashForm = new SplashForm2();
    // Handlers run on the splash thread after s_SplashForm is set but before the message loop
    // starts, so the form's handle may not exist yet.
    SplashHost.OnReadied();
    System.Windows.Forms.Application.Run(SplashHost.s_SplashForm);
  }

  private static void OnReadied()
  {
    // The local copy keeps a concurrent RemoveReadiedHandler from nulling the field between the
    // check and the call.
    EventHandler<EventArgs> readied = SplashHost.s_Readied;
    if (readied == null)
      return;
    // The event is static, so the SplashHost type stands in as the sender.
    readied(typeof (SplashHost), EventArgs.Empty);
  }
}

/// <summary>Commandline Switch: Force GM to 'NoUI' mode.</summary>
internal sealed class NoUiSwitch : ICommandLineSwitchDescription, ICommandLineDescription
{
  public bool Unique => true;

  public string CmdName => CallerGuard.du(-727463757);

  public string CmdDescription => Resources.GMSwitchNoUI_Description;

  public bool Mandatory => false;

  public string AliasFor => string.Empty;
}

/// <summary>Simple wait form.</summary>
public sealed class SplashForm : Form
{
  private readonly Image[] m_Images;
  private int m_Counter;
  /// <summary>Required designer variable.</summary>
  private IContainer components;
  private Label label1;
  private Label label2;
  private PictureBox pictureBox1;
  private System.Windows.Forms.Timer timer1;

  public SplashForm()
  {
    this.InitializeComponent();
    this.Icon = Resources.Ico_GM;
    // Eight frames are built from the spinner icon handles, and OnTimerTick steps through them in
    // order.
    this.m_Images = new Image[8]
    {
      Bitmap.FromHicon(Resources.Spin0.Handle),
      Bitmap.FromHicon(Resources.Spin1.Handle),
      Bitmap.FromHicon(Resources.Spin2.Handle),
      Bitmap.FromHicon(Resources.Spin3.Handle),
      Bitmap.FromHicon(Resources.Spin4.Handle),
      Bitmap.FromHicon(Resources.Spin5.Handle),
      Bitmap.FromHicon(Resources.Spin6.Handle),
      Bitmap.FromHicon(Resources.Spin7.Handle)
    };
  }

  /// <summary>Event: On timer tick, for a custom animating control.</summary>
  private void OnTimerTick(object sender, EventArgs e)
  {
    this.pictureBox1.Image = this.m_Images[this.m_Counter];
    // The index wraps from 7 back to 0, so a full spin takes 8 × 125 ms = 1 s.
    this.m_Counter = (this.m_Counter + 1) % this.m_Images.Length;
  }

  /// <summary>Clean up any resources being used.</summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
  private void InitializeComponent()
  {
    this.components = new Container();
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (SplashForm));
    this.label1 = new Label();
    this.label2 = new Label();
    this.pictureBox1 = new PictureBox();
    this.timer1 = new System.Windows.Forms.Timer(this.components);
    ((ISupportInitialize) this.pictureBox1).BeginInit();
    this.SuspendLayout();
    componentResourceManager.ApplyResources(this.label1, CallerGuard.du(-727463189));
    this.label1.Name = CallerGuard.du(-727463189);
    componentResourceManager.ApplyResources(this.label2, CallerGuard.du(-727463228));
    this.label2.Name = CallerGuard.du(-727463228);
    componentResourceManager.ApplyResources(this.pictureBox1, CallerGuard.du(-727463203));
    this.pictureBox1.Name = CallerGuard.du(-727463203);
    this.pictureBox1.TabStop = false;
    this.timer1.Enabled = true;
    this.timer1.Interval = 125;
    this.timer1.Tick += new EventHandler(this.OnTimerTick);
    componentResourceManager.ApplyResources(this, CallerGuard.du(-727463380));
    this.BackColor = Color.White;
    this.ControlBox = false;
    this.Controls.Add(this.pictureBox1);
    this.Controls.Add(this.label2);
    this.Controls.Add(this.label1);
    this.Cursor = Cursors.WaitCursor;
    this.FormBorderStyle = FormBorderStyle.None;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = CallerGuard.du(-727463376);
    ((ISupportInitialize) this.pictureBox1).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
