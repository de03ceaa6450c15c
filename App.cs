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
  private static SplashForm2 WaitForm_object;

  private static Thread WaitForm_Thread;

  private static EventHandler<EventArgs> WaitForm_Readied;

  public SplashHost()
  {
  }

  /// <summary>Adds event registration.</summary>
  public static void AddStatusHandler(EventHandler<EventArgs> handler)
  {
    // Lock-free add: rebuild the combined delegate from a snapshot and publish it only if the
    // field still holds that snapshot, otherwise retry with the newer value, so concurrent
    // subscribers are never lost.
    EventHandler<EventArgs> eventHandler1 = WaitForm_Readied;
    EventHandler<EventArgs> eventHandler2;
    do
    {
      eventHandler2 = eventHandler1;
      EventHandler<EventArgs> eventHandler3 = (EventHandler<EventArgs>) Delegate.Combine((Delegate) eventHandler2, (Delegate) handler);
      eventHandler1 = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref WaitForm_Readied, eventHandler3, eventHandler2);
    }
    while ((object) eventHandler1 != (object) eventHandler2);
  }

  /// <summary>Subtracts event registration.</summary>
  public static void RemoveStatusHandler(EventHandler<EventArgs> handler)
  {
    // Same compare-and-swap retry as adding; removing a handler that is not registered leaves the
    // list unchanged.
    EventHandler<EventArgs> eventHandler1 = WaitForm_Readied;
    EventHandler<EventArgs> eventHandler2;
    do
    {
      eventHandler2 = eventHandler1;
      EventHandler<EventArgs> eventHandler3 = (EventHandler<EventArgs>) Delegate.Remove((Delegate) eventHandler2, (Delegate) handler);
      eventHandler1 = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref WaitForm_Readied, eventHandler3, eventHandler2);
    }
    while ((object) eventHandler1 != (object) eventHandler2);
  }

  /// <summary>Starts the splash form on a separate background thread.</summary>
  public static void Show()
  {
    // Only one splash thread at a time; a second Show while one exists does nothing until Close
    // clears the field.
    if (WaitForm_Thread != null)
      return;
    // Background thread, so an open splash window never keeps the process alive after the main
    // thread exits.
    WaitForm_Thread = new Thread(new ThreadStart(RunForm)) { IsBackground = true };
    // Windows Forms needs a single-threaded apartment for its message loop; this must be set
    // before Start.
    WaitForm_Thread.SetApartmentState(ApartmentState.STA);
    WaitForm_Thread.Start();
  }

  /// <summary>Closes the splash form.</summary>
  public static void Close()
  {
    // A Close issued right after Show waits while the splash thread is still creating the form
    // and its window, so the close reaches it.
    while (WaitForm_Thread != null && WaitForm_Thread.IsAlive && (WaitForm_object == null || !WaitForm_object.IsHandleCreated))
      Thread.Sleep(10);
    if (WaitForm_object == null || WaitForm_Thread == null)
      return;
    try
    {
      // The form belongs to the splash thread, so closing is marshalled there; Close ending the
      // form's message loop lets that thread finish.
      WaitForm_object.Invoke((Delegate) new MethodInvoker(WaitForm_object.Close));
    }
    catch (Exception ex)
    {
      // Failures such as an already-disposed form are only logged, and the fields are still
      // cleared below so Show can start again.
      Console.WriteLine(ex.ToString());
    }
    WaitForm_object = (SplashForm2) null;
    WaitForm_Thread = (Thread) null;
  }

  /// <summary>Updates the progress shown on the splash form.</summary>
  public static void SetStatus(string as1, string as2, int ai1, int ai2)
  {
    if (WaitForm_object == null)
      return;
    // Called from other threads; any marshalling to the splash thread is up to UpdateProgress.
    WaitForm_object.UpdateProgress(as1, as2, ai1, ai2);
  }

  /// <summary>Called in the separate thread.</summary>
  private static void RunForm()
  {
    WaitForm_object = new SplashForm2();
    // Readied fires on the splash thread after the form is created but before its message loop
    // starts, so handlers may run before the window is shown.
    SplashHost.OnReadied();
    System.Windows.Forms.Application.Run((Form) SplashHost.WaitForm_object);
  }

  private static void OnReadied()
  {
    // Copy the field first so a concurrent remove cannot null it between the check and the call.
    EventHandler<EventArgs> readied = SplashHost.WaitForm_Readied;
    if (readied == null)
      return;
    EventArgs e = EventArgs.Empty;
    readied((object) typeof (SplashHost), e);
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
    this.m_Images = new Image[8]
    {
      (Image) Bitmap.FromHicon(Resources.Spin0.Handle),
      (Image) Bitmap.FromHicon(Resources.Spin1.Handle),
      (Image) Bitmap.FromHicon(Resources.Spin2.Handle),
      (Image) Bitmap.FromHicon(Resources.Spin3.Handle),
      (Image) Bitmap.FromHicon(Resources.Spin4.Handle),
      (Image) Bitmap.FromHicon(Resources.Spin5.Handle),
      (Image) Bitmap.FromHicon(Resources.Spin6.Handle),
      (Image) Bitmap.FromHicon(Resources.Spin7.Handle)
    };
  }

  /// <summary>Event: On timer tick, for a custom animating control.</summary>
  private void OnTimerTick(object as1, EventArgs as2)
  {
    this.pictureBox1.Image = this.m_Images[this.m_Counter];
    // Wraps around: with 8 frames the counter goes 0..7 then back to 0, one frame per 125 ms tick,
    // one full turn per second.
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
    this.components = (IContainer) new Container();
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (SplashForm));
    this.label1 = new Label();
    this.label2 = new Label();
    this.pictureBox1 = new PictureBox();
    this.timer1 = new System.Windows.Forms.Timer(this.components);
    ((ISupportInitialize) this.pictureBox1).BeginInit();
    this.SuspendLayout();
    componentResourceManager.ApplyResources((object) this.label1, CallerGuard.du(-727463189));
    this.label1.Name = CallerGuard.du(-727463189);
    componentResourceManager.ApplyResources((object) this.label2, CallerGuard.du(-727463228));
    this.label2.Name = CallerGuard.du(-727463228);
    componentResourceManager.ApplyResources((object) this.pictureBox1, CallerGuard.du(-727463203));
    this.pictureBox1.Name = CallerGuard.du(-727463203);
    this.pictureBox1.TabStop = false;
    this.timer1.Enabled = true;
    this.timer1.Interval = 125;
    this.timer1.Tick += new EventHandler(this.OnTimerTick);
    componentResourceManager.ApplyResources((object) this, CallerGuard.du(-727463380));
    this.BackColor = Color.White;
    this.ControlBox = false;
    this.Controls.Add((Control) this.pictureBox1);
    this.Controls.Add((Control) this.label2);
    this.Controls.Add((Control) this.label1);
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
