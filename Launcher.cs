/*
 * Starts the application either as a windowed frame or as a console host. Main decides on shadow
 * copying from the raw arguments, and Start then parses the command line. Start picks StartConsole
 * when the console switch is given and StartForm otherwise. Both paths set the UI culture, set the
 * active profile, create the system instances, initialize the engine with the culture and profile
 * option descriptions, and shut the engine down in a finally block. Form mode also moves licence
 * files between their two names depending on the profile, then runs the main form. Console mode
 * prints engine messages to stdout and stderr.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Licensing;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Utilities;
using Lorvolin.GMProgrammer.GMCommon;

public sealed partial class Launcher
{
	/// <summary>
	/// Raw arguments as Main received them. CurrentDomain_UnhandledException searches them for the
	/// Welvarex product name to choose the error caption.
	/// </summary>
	private static string[] s_ArgsBkup;
	/// <summary>
	/// Set in Start when the PANACMSIGNAL switch is present. The console unhandled-exception
	/// handler then shows a message box instead of notifying the component manager.
	/// </summary>
	private bool _showingReport = false;

	#region win32API
	/// <summary>
	/// Standard handles read in OpenConsole before it attaches or allocates a console, and set back
	/// afterwards.
	/// </summary>
	private static Microsoft.Win32.SafeHandles.SafeFileHandle s_pstdout = null;
	private static Microsoft.Win32.SafeHandles.SafeFileHandle s_pstdin = null;
	private static Microsoft.Win32.SafeHandles.SafeFileHandle s_pstderr = null;
	#endregion
	public Launcher()
	{
	}
	/// <summary>
	/// Static because Main sets it before any Launcher exists, and CreateComponentManager reads it
	/// later.
	/// </summary>
	private static bool _bSetShadowCopy = true;
	[STAThread]
	public static void Main(string[] args)
	{
		s_ArgsBkup = args;
		_3S.CoDeSys.Controls.MessageBoxes.DisplayMessage.Caption = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME;
		// Any argument containing "--text" turns shadow copying off. The same flag is passed on to
		// ComponentManager.SetSetShadowCopyFiles when the component manager is created.
		foreach (string arg in args)
		{
			// Contains matches substrings, so any argument with "--text" anywhere inside it also
			// turns shadow copying off, including longer switch names and subjects.
			if (arg.Contains("--text"))
			{
				_bSetShadowCopy = false;
				break;
			}
		}
		if (_bSetShadowCopy)
			AppDomain.CurrentDomain.SetShadowCopyFiles();
		Application.EnableVisualStyles();
		Application.DoEvents();
		new Launcher().Start();
		// Reached whenever Start returns, including after StartForm rejects a profile, so those
		// paths end with exit code 0.
		System.Environment.Exit(0);
	}
	private void Start()
	{
		CommandLine commandLine = new CommandLine();
		// ContainsSwitch ignores leading dashes and case, so "--X" and "x" find the same switch.
		_showingReport = commandLine.ContainsSwitch(PANACMSIGNAL);
		
		if (commandLine.ContainsSwitch(UI.PARAM_VALUE_CONSOLE))
			StartConsole(commandLine);
		else
			StartForm(commandLine);

	}
	private void StartForm(CommandLine commandLine)
	{
		AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

		using (SplashForm splash = new SplashForm())
		{
			splash.Show();
			// FormPreLoad runs on a worker thread while this thread pumps messages, which keeps
			// the splash responsive. Exceptions from it are only written to debug output, so
			// startup goes on after a failed preload.
			Thread thread = new System.Threading.Thread(delegate ()
			{
				try
				{
					FormPreLoad(commandLine);
				}
				catch (Exception ex)
				{
					System.Diagnostics.Debug.WriteLine(ex.Message);
				}
			});
			thread.Name = "BootstrapFormPreloading";
			thread.Start();

			while (thread.IsAlive)
			{
				//Application.DoEvents() would use 100% of CPU, so use 
				//a WaitMessage instead
				_3S.CoDeSys.PInvoke.User32.WaitMessage();
				System.Windows.Forms.Application.DoEvents();
			}
		}

		// A given culture is first reduced to CultureUtil's language name. If the name is invalid,
		// en-US is used instead. Either way, the finally block makes the result the default for
		// new threads and the component manager's override.
		string cultureOption = commandLine.GetOptionValue(COMMANDLINE_OPTION_CULTURE);
		if (cultureOption != null)
		{
			try
			{
				cultureOption = CultureUtil.GetLanguageName(new CultureInfo(cultureOption));
				System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureOption);
			}
			catch (Exception)
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(CULTURE_EN_US);
			}
			finally
			{
				CultureInfo.DefaultThreadCurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
				ComponentManager.Singleton.CultureOverride = System.Threading.Thread.CurrentThread.CurrentUICulture;
			}
		}
		else if (ComponentManager.Singleton.SameStartupCultureAsOS == false)
		{
			// With no culture option, the manager's startup culture is applied only when it is set
			// to differ from the OS culture.
			System.Threading.Thread.CurrentThread.CurrentUICulture = ComponentManager.Singleton.SpecificStartupCulture;
			CultureInfo.DefaultThreadCurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
		}

		// When nothing has set an override yet, the current UI culture is reduced to its language
		// name and stored as the override.
		if (ComponentManager.Singleton.CultureOverride == null)
		{
			string customCulture = Lorvolin.GMProgrammer.GMCommon.CultureUtil.GetLanguageName(System.Threading.Thread.CurrentThread.CurrentUICulture);
			ComponentManager.Singleton.CultureOverride = new CultureInfo(customCulture);
			System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(customCulture);
		}

		// Resource lookups after this line use the chosen culture, including the profile error and
		// the captions below.
		Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

		string profileName = commandLine.GetOptionValue(COMMANDLINE_OPTION_PROFILE);
		// With no profile option the GM profile is used. Only the GM and Welvarex profile names
		// pass this check.
		profileName = profileName ?? PROFILE_NAME_GM;
		// string.Equals is ordinal and case-sensitive, so a profile name that differs only in
		// letter case is rejected.
		if (!PROFILE_NAME_GM.Equals(profileName) && !PROFILE_NAME_WELVAREX.Equals(profileName))
		{
			_3S.CoDeSys.Controls.MessageBoxes.DisplayMessage.Error(
				string.Format(
				Lorvolin.GMProgrammer.GMCommon.Properties.Resources.InvalidProfile, profileName));
			return;
		}

		// Both licence-progress handlers are hooked before ActiveProfileName is set. They are
		// removed again once engine setup has finished.
		SplashHost.Show();
		SplashHost.AddReadiedHandler(new EventHandler<EventArgs>(splash_CheckLicensesProgressStart));
		ComponentManager.Singleton.PlugInCache.LicenseCheckProgressChanged += splash_CheckLicensesProgressChanged;
		try
		{
			// Any exception from setting the profile is reported as an invalid profile, and
			// StartForm returns.
			ComponentManager.Singleton.ActiveProfileName = profileName;
		}
		catch
		{
			_3S.CoDeSys.Controls.MessageBoxes.DisplayMessage.Error(
				string.Format(
				Lorvolin.GMProgrammer.GMCommon.Properties.Resources.InvalidProfile, profileName));
			return;
		}
		string captionName = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME;
		// Welvarex is detected by a substring test of the profile name against the product-name
		// resource, not by equality with PROFILE_NAME_WELVAREX.
		if (profileName.Contains(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX))
		{
			captionName = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX;
			_3S.CoDeSys.Controls.MessageBoxes.DisplayMessage.Caption = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX;
		}

		try
		{
			// Component folder under EXE_PATH, with a trailing backslash added.
			string strWorkspcae = EXE_PATH + Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_PATH_COMPONENT + "\\";
			string strFilename = "LicenseFiles";
			System.IO.DirectoryInfo directory = new DirectoryInfo(strWorkspcae);
			if (directory.Exists)
			{
				FileInfo[] Files = directory.GetFiles();
				// For profiles other than Welvarex, files whose name contains "LicenseFiles" and
				// that end in EXTENSION are renamed without the extension so they take effect. If
				// an active file of that name already exists, the suffixed copy is deleted.
				// Replace removes every occurrence of EXTENSION in the full path, not only the
				// suffix.
				if (!profileName.Contains(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX))
				{
					foreach (FileInfo file in Files)
					{
						// FileInfo.Extension keeps its leading dot and is lowercased here, so a
						// file matches only when that equals EXTENSION.
						if (file.Name.Contains(strFilename) && file.Extension.ToLower() == EXTENSION)
						{
							if (File.Exists(file.FullName.Replace(EXTENSION, string.Empty)))
							{
								file.Delete();
							}
							else
							{
								file.MoveTo(file.FullName.Replace(EXTENSION, string.Empty));
							}
						}
					}
				}
			}

			// High-DPI setup may relaunch the process and exit. It runs after the profile is set
			// because the relaunch arguments are built from ActiveProfileName.
			SetupHighDpiAppCompat();
			// Each component created reports progress to the splash through
			// splash_InitializeComponentsProgressChanged.
			ComponentManager.Singleton.CreateSystemInstances(splash_InitializeComponentsProgressChanged);
			Form mainForm = null;
			IEngine9 pEngine = InitializeEngine();
			// The main frame is created only after the engine has been initialized.
			SystemInstances.Engine.Frame = ComponentManager.Singleton.CreateInstance<IFrame>(GMProgrammerGuidDefine.GUIDMAINFORM);
			StringBuilder commandLineSettingMessage = new StringBuilder();
			if (pEngine != null)
			{
				// Each cached command-line entry becomes one line of a message. A non-empty
				// message is shown through the message service on the primary thread.
				List<string> commandLineInfo = pEngine.CommandLineManager.CreateCommandLineInfoCache();
				if (commandLineInfo != null)
				{
					foreach (string command in commandLineInfo)
					{
						commandLineSettingMessage.AppendLine(command);
					}
				}
			}
			if (!string.IsNullOrEmpty(commandLineSettingMessage.ToString()))
			{
				_3S.CoDeSys.Core.SystemInstances.Engine.InvokeInPrimaryThread(
					new ShowTextDelegate(PrintCommandSettingFromMain),
					new object[] { commandLineSettingMessage.ToString() }, true);
			}
			// The splash handlers are removed and the splash is closed before the main form is
			// brought forward.
			SplashHost.RemoveReadiedHandler(new EventHandler<EventArgs>(splash_CheckLicensesProgressStart));
			SplashHost.Close();
			ComponentManager.Singleton.PlugInCache.LicenseCheckProgressChanged -= splash_CheckLicensesProgressChanged;

			mainForm = SystemInstances.Engine.Frame.Form;
			mainForm.Activate();
			mainForm.Focus();
			mainForm.BringToFront();
			if (mainForm != null)
			{
				// When running as Welvarex, the reverse rename happens: extensionless
				// "LicenseFiles" files get EXTENSION appended, which replaces any existing
				// suffixed copy. This keeps the GM licence files inactive.
				if (profileName.Contains(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX)
					 && directory.Exists)
				{
					FileInfo[] Files = directory.GetFiles();
					foreach (FileInfo file in Files)
					{
						// Only files with no extension at all match here. Suffixed copies are left
						// for the delete-then-move step below.
						if (file.Name.Contains(strFilename) && file.Extension.ToLower() == string.Empty)
						{
							if (File.Exists(
								string.Concat(file.FullName, EXTENSION)))
							{
								File.Delete(
									string.Concat(file.FullName, EXTENSION));
							}
							file.MoveTo(
								string.Concat(file.FullName, EXTENSION));
						}
					}
				}
				// Application.Run blocks until the main form closes, and the finally block then
				// shuts the engine down.
				Application.Run(mainForm);
			}
		}
		catch (Exception)
		{
			// Any exception from this block, including one from Application.Run, shows the
			// file-or-plugin error with the current caption and exits with code 1.
			_3S.CoDeSys.Controls.MessageBoxes.DisplayMessage.Error(
				 string.Format(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.MSG_ERROR_FILE_OR_PLUGIN_NOT_FOUND, captionName));
			System.Environment.Exit(1);
		}
		finally
		{
			SystemInstances.Engine.Shutdown();
		}
	}

	/// <summary>
	/// When compatibility settings require a restart, the process relaunches itself with the active
	/// profile and exits. It does not relaunch if any blocking switch or option was given. If
	/// Process.Start throws, the error is ignored and startup continues in this process.
	/// </summary>
	private void SetupHighDpiAppCompat()
	{
		bool restartRequired;
		_3S.CoDeSys.Controls.Common.HighDpiAppCompatHelper.SetupAppCompat(out restartRequired);
		if (restartRequired)
		{
			CommandLine commandLine = new CommandLine();
			// The process arguments are parsed again here rather than reusing the instance from
			// Start.
			bool hasSwitch = commandLine.Switches.Any(IsRestartBlockingSwitch);
			bool hasCultureOption = commandLine.Options.Any(IsRestartBlockingCultureOption);
			bool hasOtherOption = commandLine.Options.Any(IsRestartBlockingOtherOption);
			// The non-short-circuit | evaluates all three tests, but the outcome is the same as
			// with ||.
			if (hasSwitch | hasCultureOption | hasOtherOption)
			{
				return;
			}
			try
			{
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(System.Reflection.Assembly.GetExecutingAssembly().Location)
				{
					Arguments = string.Format(RESTART_ARGUMENTS_FORMAT, ComponentManager.Singleton.ActiveProfileName),
					WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal
				});
				System.Environment.Exit(0);
			}
			catch { }
		}
	}

	/// <summary>
	/// Called when the splash is ready. It shows the licence check at 0 of 1 jobs until real
	/// progress events arrive.
	/// </summary>
	void splash_CheckLicensesProgressStart(object sender, EventArgs e)
	{
		SplashHost.SetStatus(
			Lorvolin.GMProgrammer.GMCommon.Properties.Resources.CheckingLicenses, Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Initialize, 0, 1);
	}

	/// <summary>
	/// The plug-in cache reports each component's licence check. Completed and total jobs map
	/// directly onto the splash progress bar.
	/// </summary>
	void splash_CheckLicensesProgressChanged(object sender, LicenseProgressEventArgs e)
	{
		SplashHost.SetStatus(
			Lorvolin.GMProgrammer.GMCommon.Properties.Resources.CheckingLicenses, e.ComponentName,
			e.CompletedJobs, e.TotalJobs);
	}
	/// <summary>
	/// Returns null when the engine does not implement IEngine9. The engine is then initialized
	/// without descriptions, and StartForm skips the command-line info.
	/// </summary>
	private IEngine9 InitializeEngine()
	{
		IEngine9 pEngine9 = SystemInstances.Engine as IEngine9;
		if (pEngine9 != null)
		{
			// These two switches and two options are the names the engine's command-line manager
			// is given.
			List<ICommandLineSwitchDescription> switchDescriptions = new List<ICommandLineSwitchDescription>(new ICommandLineSwitchDescription[]
			{
				new NoUiSwitch(), new SkipUnlicensedPluginsSwitch()
			});
			List<ICommandLineOptionDescription> optionDescriptions = new List<ICommandLineOptionDescription>(new ICommandLineOptionDescription[]
			{
				new CultureOptionDescription(), new ProfileOptionDescription()
			});
			pEngine9.Initialize(switchDescriptions, optionDescriptions, null);
		}
		else
		{
			SystemInstances.Engine.Initialize();
		}
		return pEngine9;
	}
	/// <summary>
	/// Console order: attach the console, create the component manager, set the culture, set the
	/// profile, create the system instances, then set up messages and initialize the engine before
	/// signalling ready.
	/// </summary>
	private void StartConsole(CommandLine commandLine)
	{
		OpenConsole();
		// Setup handling of unknown exceptions.
		AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException2);

		// Create component manager.
		CreateComponentManager(commandLine, true);

		// Unlike form mode, a bad culture name prints the error and exits with 1. There is no
		// fallback and no language-name reduction.
		string cultureOption = commandLine.GetOptionValue(COMMANDLINE_OPTION_CULTURE);
		if (cultureOption != null)
		{
			try
			{
				System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureOption);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(ex.Message);
				System.Environment.Exit(1);
			}
		}
		else if (ComponentManager.Singleton.SameStartupCultureAsOS == false)
		{
			System.Threading.Thread.CurrentThread.CurrentUICulture = ComponentManager.Singleton.SpecificStartupCulture;
		}

		string profileName = commandLine.GetOptionValue(COMMANDLINE_OPTION_PROFILE);
		// Console mode has no default profile, so a missing profile option prints a prompt and
		// exits with 1.
		if (profileName == null)
		{
			Console.Error.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.PleaseSpecifyAProfile);
			System.Environment.Exit(1);
		}

		try
		{
			ComponentManager.Singleton.ActiveProfileName = profileName;
		}
		catch
		{
			string invalidProfileMessage = string.Format(
				Lorvolin.GMProgrammer.GMCommon.Properties.Resources.InvalidProfile, profileName);
			Console.Error.WriteLine(invalidProfileMessage);
			System.Environment.Exit(1);
			return;
		}

		//Create system instances.
		ComponentManager.Singleton.CreateSystemInstances(null);

		try
		{
			// A failed cast to IEngine2 or IEngine7 throws, which lands in the catch below: the
			// message is printed and the process exits with 1.
			IEngine2 consoleEngine = (IEngine2)SystemInstances.Engine;
			// Without the text-prompts switch the message service is silent: prompts take their defaults.
			consoleEngine.SetMessageService(new ConsoleMessageService(!commandLine.ContainsSwitch(UI.COMMANDLINE_SWITCH_TEXT_PROMPTS)));
			// From here on, every stored message is echoed to the console by
			// messageList_MessageAdded.
			SystemInstances.MessageStorage.MessageAdded += new _3S.CoDeSys.Core.Messages.MessageEventHandler(messageList_MessageAdded);

			// Initialize engine.
			InitializeEngine();

			// The handler throws on Ctrl+C. Setting TreatControlCAsInput can throw when there is
			// no real console, so its failure is ignored.
			Console.CancelKeyPress += new ConsoleCancelEventHandler(Console_CancelKeyPress);
			try
			{
				Console.TreatControlCAsInput = false;
			}
			catch { }

			// Ready-signal.
			IEngine7 engine = (IEngine7)SystemInstances.Engine;
			// The finally block shuts the engine down once ReportConsoleReady returns.
			engine.ReportConsoleReady();
		}
		catch (Exception exc)
		{
			string fmt = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.FrameInstantiationFailed;
			Console.Error.WriteLine(string.Format(fmt, exc.Message));
			SystemInstances.Engine.Shutdown();
			System.Environment.Exit(1);
		}
		finally
		{
			SystemInstances.Engine.Shutdown();
		}
	}
	void PrintCommandSettingFromMain(string messageText)
	{
		// The command-line settings text is posted as an error under MESSAGE_KEY_COMMAND_SETTING.
		SystemInstances.MessageService.Error(messageText, MESSAGE_KEY_COMMAND_SETTING);
	}
	void Console_CancelKeyPress(object sender, ConsoleCancelEventArgs e)
	{
		// CancelKeyPress runs on a separate thread, so this exception goes unhandled there and
		// reaches CurrentDomain_UnhandledException2, which exits with 1.
		Console.Error.WriteLine(TEXT_CANCEL_REQUESTED);
		throw new Exception(TEXT_INTERRUPTION);
	}
	/// <summary>
	/// AttachConsole(-1) attaches to the parent's console and AllocConsole creates one otherwise.
	/// Valid handles saved beforehand are set back, so existing stdin, stdout or stderr redirection
	/// stays in effect.
	/// </summary>
	private void OpenConsole()
	{
		s_pstdin = _3S.CoDeSys.PInvoke.Kernel32.GetStdHandle(_3S.CoDeSys.PInvoke.StdHandleType.StdInput);
		s_pstdout = _3S.CoDeSys.PInvoke.Kernel32.GetStdHandle(_3S.CoDeSys.PInvoke.StdHandleType.StdOutput);
		s_pstderr = _3S.CoDeSys.PInvoke.Kernel32.GetStdHandle(_3S.CoDeSys.PInvoke.StdHandleType.StdError);

		if (!_3S.CoDeSys.PInvoke.Kernel32.AttachConsole(-1))
		{
			_3S.CoDeSys.PInvoke.Kernel32.AllocConsole();
		}

		if (s_pstdin.IsInvalid == false)
		{
			_3S.CoDeSys.PInvoke.Kernel32.SetStdHandle(_3S.CoDeSys.PInvoke.StdHandleType.StdInput, s_pstdin);
		}
		if (s_pstdout.IsInvalid == false)
		{
			_3S.CoDeSys.PInvoke.Kernel32.SetStdHandle(_3S.CoDeSys.PInvoke.StdHandleType.StdOutput, s_pstdout);
		}
		if (s_pstderr.IsInvalid == false)
		{
			_3S.CoDeSys.PInvoke.Kernel32.SetStdHandle(_3S.CoDeSys.PInvoke.StdHandleType.StdError, s_pstderr);
		}
	}
	/// <summary>
	/// Passes the shadow-copy flag on before the component manager is constructed. The plain switch
	/// selects the reporter that skips missing-licence display; otherwise the console reporter is
	/// used when bLoadPlugInContainer is true, as StartConsole passes.
	/// </summary>
	private void CreateComponentManager(CommandLine commandLine, bool bLoadPlugInContainer)
	{
		ComponentManager.SetSetShadowCopyFiles(_bSetShadowCopy);
		new ComponentManager5();
		ILicensingInitializationReporter reporter = null;
		if (commandLine.ContainsSwitch(COMMANDLINE_SWITCH_PLAIN))
		{
			reporter = new SkipLicenseCheckReporter();
		}
		else if (bLoadPlugInContainer)
		{
			reporter = new ConsoleLicenseReporter();
		}
		else
		{
			reporter = new LicenseReporter();
		}
		bool ret = false;
		ComponentManager.Singleton.InitializePlugInCache(null, reporter, ref ret);
		// When the plug-in cache sets ret, the process starts itself again with the rebuilt
		// arguments and exits with 0. Example: "--culture de x" becomes ` --culture "de" "x"`.
		if (ret)
		{
			StringBuilder sb = new StringBuilder();
			try
			{
				// Append all options one by one.
				if (commandLine.Options != null)
				{
					foreach (string option in commandLine.Options)
					{
						// GetOptionValue returns the first match, so a repeated option is
						// relaunched with its first value each time it appears.
						sb.AppendFormat(" {0} \"{1}\"", option, EscapeQuotes(commandLine.GetOptionValue(option)));
					}
				}

				// Append all Switches.
				if (commandLine.Switches != null)
				{
					foreach (string element in commandLine.Switches)
					{
						sb.AppendFormat(" {0}", element);
					}
				}

				// Append all remaining.
				if (commandLine.Subjects != null)
				{
					foreach (string element in commandLine.Subjects)
					{
						// Subjects are always quoted, with inner quotes escaped: a"b becomes
						// "a\"b".
						sb.AppendFormat(" \"{0}\"", EscapeQuotes(element));
					}
				}
			}
			catch { }
			System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath, sb.ToString());
			System.Environment.Exit(0);
		}
	}
	/// <summary>
	/// A null value becomes an empty string, so a missing value is written as "".
	/// </summary>
	private static string EscapeQuotes(string value)
	{
		return (value ?? string.Empty).Replace("\"", "\\\"");
	}
	void splash_InitializeComponentsProgressChanged(PlugInName plugInName, Guid typeGuid, int completedJobs, int totalJobs)
	{
		string name = string.Empty;
		if (plugInName != null)
		{
			// The splash shows the plug-in's title, or an empty name when no plug-in is given.
			name = ComponentManager.Singleton.PlugInCache.GetPlugInInformation(plugInName).Title;
		}
		SplashHost.SetStatus(ComponentManager.Singleton.ActiveProfileName, name, completedJobs, totalJobs);
	}

	/// <summary>
	/// Console-mode handler. With PANACMSIGNAL it only shows a message box; otherwise it notifies
	/// the component manager. Both cases exit with 1.
	/// </summary>
	void CurrentDomain_UnhandledException2(object sender, UnhandledExceptionEventArgs e)
	{
		if (_showingReport)
		{
			_3S.CoDeSys.Controls.MessageBoxes.DisplayMessage.Error(
				Lorvolin.GMProgrammer.GMCommon.Properties.Resources.MSG_ERROR_GM_SYSTEM_ERROR);
		}
		else
		{
			ComponentManager.Singleton.NotifyUnhandledException(e);
		}

		System.Environment.Exit(1);
	}
	/// <summary>
	/// Form-mode handler: it always notifies the component manager, then shows the system error
	/// using Welvarex naming if any raw argument contains that product name, then exits with 1.
	/// </summary>
	void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
	{
		ComponentManager.Singleton.NotifyUnhandledException(e);
		string productName = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME;
		foreach (string arg in s_ArgsBkup)
		{
			if (arg.Contains(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX))
			{
				productName = Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX;
				_3S.CoDeSys.Controls.MessageBoxes.DisplayMessage.Caption =
					Lorvolin.GMProgrammer.GMCommon.Properties.Resources.COMMON_PRODUCT_NAME_WELVAREX;
				break;
			}
		}
		_3S.CoDeSys.Controls.MessageBoxes.DisplayMessage.Error(
			string.Format(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.MSG_ERROR_GM_SYSTEM_ERROR, productName));
		System.Environment.Exit(1);
	}
	/// <summary>
	/// For StartConsole: Callback interface
	/// </summary>
	/// <param name="category"></param>
	/// <param name="message"></param>
	private void messageList_MessageAdded(_3S.CoDeSys.Core.Messages.IMessageCategory category, _3S.CoDeSys.Core.Messages.IMessage message)
	{
		string msg = message.Text;

		// Extended messages can contain "number:prefix".
		_3S.CoDeSys.Core.Messages.IMessage4 extMessage = message as _3S.CoDeSys.Core.Messages.IMessage4;

		if (extMessage != null)
		{
			if (extMessage.Prefix != null || extMessage.Number != null)
			{
				// With Prefix "P", Number 42 and text "x", this gives "P42:x". A null prefix with
				// Number 5 gives "5:x".
				msg = string.Format("{0}{1}:{2}",
				   extMessage.Prefix != null ? extMessage.Prefix : string.Empty,
				   extMessage.Number != null ? extMessage.Number : 0,
				   msg);
			}
		}

		_3S.CoDeSys.Core.Components.TypeGuidAttribute typeGuidAttrib =
		   _3S.CoDeSys.Core.Components.TypeGuidAttribute.FromObject(category);
		// Only Text-severity messages from the script message category go to stdout unchanged.
		// Everything else goes to stderr as "category[severity]: text".
		if (typeGuidAttrib != null && message.Severity == _3S.CoDeSys.Core.Messages.Severity.Text
			&& Lorvolin.GMProgrammer.GMCommon.GMProgrammerGuidDefine.GUIDSCRIPTMESSAGECATEGORY.Equals(typeGuidAttrib.Guid))
		{
			Console.WriteLine(msg);
		}
		else
		{
			Console.Error.WriteLine("{0}[{1}]: {2}", category.Text, message.Severity, msg);
		}
	}

	/// <summary>
	/// Signature used for InvokeInPrimaryThread when posting the command-line settings message.
	/// </summary>
	private delegate void ShowTextDelegate(string commands);
}
