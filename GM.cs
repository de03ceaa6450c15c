/*
 * Checks plug-in licenses against a CodeMeter dongle, reports the missing ones in a dialog or on
 * the error stream, and supplies a console version of the platform's message service. CheckLicense
 * accepts a plug-in when the first entry of its primary or alternative protection data is the
 * GMLicenseInformation marker and a matching dongle is found. ReportMissingLicenses turns failed
 * plug-ins into RequiredLicenseInfo records and passes them to the overridable
 * ShowMissingLicenses. ConsoleMessageService routes every detailed, help-keyword and store-key
 * overload to a few core Error, Warning, Information and Prompt methods. In silent mode its
 * prompts return their defaults without reading input.
 */
using System;
using System.Collections.Generic;
using _3S.CoDeSys.CodeMeter;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Licensing;
using _3S.CoDeSys.Utilities;
using Lorvolin.GMProgrammer.GMCommon.Properties;

/// <summary>
/// Implements both reporter interfaces. The Usage value set by the caller decides which dialog mode
/// ShowMissingLicenses asks for.
/// </summary>
internal class LicenseReporter : ILicensingInitializationReporter2, ILicensingInitializationReporter
{
    /// <summary>
    /// Converted to MissingLicenseDialogUsage by member name, so each ReporterUsage member needs a
    /// same-named counterpart or Enum.Parse throws.
    /// </summary>
    private ReporterUsage usage;

    public LicenseReporter()
    {
    }

    public ReporterUsage Usage
    {
        get
        {
            return this.usage;
        }
        set
        {
            this.usage = value;
        }
    }

    /// <summary>
    /// Returns true when the primary data, or failing that the alternative data, starts with the
    /// marker and its dongle lookup succeeds. A null primary array throws, while a null alternative
    /// array only skips the second check. Example: primary data naming another scheme plus
    /// alternative data {marker, "10,11", "5"} passes only if a dongle with product code 10 or 11
    /// under protection code 5 is found.
    /// </summary>
    public bool CheckLicense(PlugInInformation plugInInfo)
    {
        if (plugInInfo == null)
        {
            throw new ArgumentNullException(nameof(plugInInfo));
        }

        if (plugInInfo.LicenseProtectionData == null)
        {
            throw new ArgumentNullException(nameof(plugInInfo.LicenseProtectionData));
        }

        // The length test guards index 0. A marker entry with too few fields still reaches
        // HardwareLockCheck, whose catch turns the index error into false.
        if (plugInInfo.LicenseProtectionData.Length != 0 && plugInInfo.LicenseProtectionData[0] == "GMLicenseInformation"
            && HardwareLockCheck(plugInInfo.LicenseProtectionData))
        {
            return true;
        }

        if (plugInInfo.AlternativeLicenseProtectionData != null && plugInInfo.AlternativeLicenseProtectionData.Length != 0
            && plugInInfo.AlternativeLicenseProtectionData[0] == "GMLicenseInformation" && HardwareLockCheck(plugInInfo.AlternativeLicenseProtectionData))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Builds the list shown to the user. Marker entries carry the numeric flid and product code
    /// plus the key and passcode from indexes 1 to 4. Entries of other schemes get zeros and a
    /// description naming the unknown scheme, and entries with empty protection data are left out.
    /// A null sequence yields an empty list, which is still passed on, and ShowMissingLicenses
    /// decides the result.
    /// </summary>
    public bool ReportMissingLicenses(IEnumerable<PlugInInformation> checkedLicenses)
    {
        var requiredLicenses = new List<RequiredLicenseInfo>();

        if (checkedLicenses != null)
        {
            foreach (var missing in checkedLicenses)
            {
                if (missing.LicenseProtectionData.Length != 0 && missing.LicenseProtectionData[0] == "GMLicenseInformation")
                {
                    // A parse failure or a missing index among entries 1 to 4 drops only this
                    // plug-in from the list instead of failing the whole report.
                    try
                    {
                        // Index 1 must hold a single unsigned number here, whereas
                        // HardwareLockCheck reads the same index as a comma-separated list. A
                        // value such as "10,11" therefore fails this parse, and the entry is
                        // skipped.
                        uint flid = uint.Parse(missing.LicenseProtectionData[1]);
                        uint productCode = uint.Parse(missing.LicenseProtectionData[2]);
                        string licenseKey = missing.LicenseProtectionData[3];
                        string activationPasscode = missing.LicenseProtectionData[4];

                        requiredLicenses.Add(new RequiredLicenseInfo(
                            flid,
                            productCode,
                            missing.Title,
                            missing.Description,
                            missing.Company,
                            licenseKey,
                            activationPasscode,
                            false));
                    }
                    catch
                    {
                    }
                }
                else if (missing.LicenseProtectionData.Length != 0)
                {
                    // The scheme name at index 0 and the original description are the two format
                    // arguments of the resource text. Key and passcode stay empty because this
                    // scheme's layout is not known.
                    requiredLicenses.Add(new RequiredLicenseInfo(
                        0,
                        0,
                        missing.Title,
                        string.Format(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.UnknownLicenseSchemeX0, missing.LicenseProtectionData[0], missing.Description),
                        missing.Company,
                        string.Empty,
                        string.Empty,
                        false));
                }
            }
        }
        return ShowMissingLicenses(requiredLicenses);
    }

    /// <summary>
    /// Shows a modal dialog and maps its outcome: Online gives true and Offline gives false. Any
    /// other result ends the process with exit code 1. The console reporter overrides this method
    /// so that no window opens.
    /// </summary>
    protected virtual bool ShowMissingLicenses(List<RequiredLicenseInfo> requiredLicenses)
    {
        MissingLicenseDialog missingLicenseDialog = new MissingLicenseDialog();
        missingLicenseDialog.ShowInTaskbar = true;
        missingLicenseDialog.ShowIcon = true;
        // The two usage enums are linked only through their member names, via ToString and
        // Enum.Parse.
        missingLicenseDialog.Initialize(requiredLicenses, (MissingLicenseDialogUsage)System.Enum.Parse(typeof(MissingLicenseDialogUsage), this.Usage.ToString()));
        missingLicenseDialog.ShowDialog();

        switch (missingLicenseDialog.Result)
        {
            case MissingLicenseDialogResult.Online:
                return true;
            case MissingLicenseDialogResult.Offline:
                return false;
            default:
                // Exit ends the process, so the following return is never reached; it exists only
                // so that every path yields a value.
                Environment.Exit(1);
                return false;
        }
    }

    /// <summary>
    /// Parses comma-separated product codes from index 1 and a protection code from index 2, and
    /// turns on network search if any entry from index 5 onward equals NetworkSearch. It then asks
    /// CodeMeterDongle for a match and returns true once FindByProductCode returns without
    /// throwing. Any exception, such as a bad index 2 or too short an array, yields false. Example:
    /// {marker, "10,x,11", "5", key, pass, "NetworkSearch"} searches codes 10 and 11 under
    /// protection code 5, including the network.
    /// </summary>
    private bool HardwareLockCheck(string[] licenseProtectionData)
    {
        try
        {
            string[] productCodeStrings = licenseProtectionData[1].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            uint protectionCode = uint.Parse(licenseProtectionData[2]);
            bool searchNetwork = false;
            // Entries 3 and 4 hold the key and passcode read by the report, so option flags start
            // at index 5.
            for (int i = 5; i < licenseProtectionData.Length; i++)
            {
                if (licenseProtectionData[i].Equals("NetworkSearch"))
                {
                    searchNetwork = true;
                }
            }

            var productCodes = new List<uint>();
            foreach (string pcs in productCodeStrings)
            {
                uint pc;
                // TryParse drops non-numeric tokens instead of failing the check. If none remain,
                // an empty list is passed to the lookup.
                if (uint.TryParse(pcs, out pc))
                {
                    productCodes.Add(pc);
                }
            }
            // The dongle handle is disposed at once, because only a lookup that returns matters
            // here.
            using (CodeMeterDongle cmd = CodeMeterDongle.FindByProductCode(productCodes, protectionCode, searchNetwork, false))
            {
                return true;
            }
        }
        catch
        {
        }
        return false;
    }
}

/// <summary>
/// Console variant that prints each missing license to the error stream instead of opening a
/// dialog. It returns true while pausing between calls, and it ends the process on a later call.
/// </summary>
internal sealed class ConsoleLicenseReporter : LicenseReporter
{
    /// <summary>
    /// Static, so one count is shared by every instance for the life of the process.
    /// </summary>
    private static int time;

    public ConsoleLicenseReporter()
    {
    }

    protected override bool ShowMissingLicenses(List<RequiredLicenseInfo> requiredLicenses)
    {
        foreach (var p in requiredLicenses)
            Console.Error.WriteLine(p.ToString());
        // Counts calls: each of the first five sleeps half a second and raises the counter, and
        // the sixth exits with code 1. Example: time goes from 0 to 5 over five calls, and the
        // next call sees 5 and exits.
        if (time >= 5)
        {
            time = 0;
            Environment.Exit(1);
        }
        else
        {
            System.Threading.Thread.Sleep(500);
            time = time + 1;
        }
        return true;
    }
}

/// <summary>
/// Text-console message service. Messages go to standard error with a resource prefix, while
/// prompts are written to standard output and read through ConsoleUtils.ReadLine. Help, more-info,
/// store-key and message-argument parameters are accepted but not used.
/// </summary>
internal sealed class ConsoleMessageService : IMessageService5, IMessageService4, IMessageService3, IMessageService2, IMessageService, ISilencableMessageService
{
    /// <summary>
    /// When set, prompts return their default at once, but Error, Warning and Information still
    /// print.
    /// </summary>
    private bool silent;

    public ConsoleMessageService(bool silent)
    {
        this.Silent = silent;
    }

    public bool Silent
    {
        get
        {
            return this.silent;
        }

        set
        {
            this.silent = value;
        }
    }

    /// <summary>
    /// The more-info handler and its arguments are not used; only the message is printed.
    /// </summary>
    public void ErrorWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs)
    {
        this.Error(message);
    }

    public void WarningWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs)
    {
        this.Warning(message);
    }

    public void InformationWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs)
    {
        this.Information(message);
    }

    public PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, EventHandler moreInfoHandler, EventArgs moreInfoArgs)
    {
        return this.Prompt(message, choice, defaultResult);
    }

    public PromptResult PromptWithDetails(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems, EventHandler moreInfoHandler, EventArgs moreInfoArgs)
    {
        return this.Prompt(message, items, choice, defaultResult, out selectedItems);
    }
    /// <summary>
    /// resultStoreKey and resultResetKey are ignored, so no answer is remembered between prompts,
    /// and ResetStoredResult does nothing to match.
    /// </summary>
    public PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey, EventHandler moreInfoHandler, EventArgs moreInfoArgs)
    {
        return this.Prompt(message, choice, defaultResult);
    }

    /// <summary>
    /// messageArgs are not applied to message, so any placeholders in it are printed as written.
    /// </summary>
    public void ErrorWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs)
    {
        this.Error(message);
    }

    public void WarningWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs)
    {
        this.Warning(message);
    }

    public void InformationWithDetails(string message, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs)
    {
        this.Information(message);
    }

    public PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs)
    {
        return this.Prompt(message, choice, defaultResult);
    }

    public PromptResult PromptWithDetails(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs)
    {
        return this.Prompt(message, items, choice, defaultResult, out selectedItems);
    }
    public PromptResult PromptWithDetails(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpKeyword, params object[] messageArgs)
    {
        return this.Prompt(message, choice, defaultResult);
    }

    public int MultipleChoicePromptWithDetails(string question, string[] items, int defaultItem, bool cancellable, EventHandler moreInfoHandler, EventArgs moreInfoArgs, string helpQuery, params object[] messageArgs)
    {
        return this.MultipleChoicePrompt(question, items, defaultItem, cancellable, helpQuery, messageArgs);
    }
    /// <summary>
    /// Prints the question, a header naming the default item, an optional cancel hint and the
    /// numbered items. It then loops until it gets an empty line (the default), a valid index, or a
    /// null read when cancellable (-1). It requires at least two items, and defaultItem must be a
    /// valid index because it indexes items. Example: items {Yes, No} with input "1" return 1,
    /// while input "7" prints the invalid-input text with upper bound 1 and asks again.
    /// </summary>
    public int MultipleChoicePrompt(string question, string[] items, int defaultItem, bool cancellable, string helpQuery, params object[] messageArgs)
    {
        if (items == null)
        {
            throw new ArgumentNullException(nameof(items));
        }

        if (items.Length < 2)
        {
            throw new ArgumentException(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.MultipleChoicePromptHasZeroOrSingleChoose);
        }

        // Silent mode returns defaultItem without checking it against items.
        if (this.Silent)
        {
            return defaultItem;
        }

        Console.WriteLine(question);
        Console.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.MultipleChoicePromptHeader, items[defaultItem]);

        if (cancellable)
            Console.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.PromptCancelHeader);

        for (int i = 0; i < items.Length; i++)
        {
            Console.WriteLine("  ({0}) {1}", i, items[i]);
        }

        while (true)
        {
            Console.Write(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.PromptInput);

            // Only numeric characters are accepted while typing, and the loop treats a null result
            // as cancellation when cancellable.
            string input = ConsoleUtils.ReadLine(cancellable, char.IsNumber, false, null);
            if (cancellable && input == null)
                return -1;

            if (input != null && input.Length == 0)
            {
                return defaultItem;
            }
            int ret;
            // Trimming plus the range test reject out-of-range numbers. A null read when not
            // cancellable also falls through to the retry message.
            if (input != null && (int.TryParse(input.Trim(), out ret) && ret >= 0 && ret < items.Length))
            {
                return ret;
            }

            // items.Length - 1 is shown as the largest valid choice.
            Console.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.PromptInvalidInput, input, items.Length - 1);
        }
    }

    public void Error(string message, string helpQuery, params object[] messageArgs)
    {
        this.Error(message);
    }

    public void Warning(string message, string helpQuery, params object[] messageArgs)
    {
        this.Warning(message);
    }

    public void Information(string message, string helpQuery, params object[] messageArgs)
    {
        this.Information(message);
    }

    public PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string helpQuery, params object[] messageArgs)
    {
        return this.Prompt(message, choice, defaultResult);
    }
    public PromptResult Prompt(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems, string helpQuery, params object[] messageArgs)
    {
        return this.Prompt(message, items, choice, defaultResult, out selectedItems);
    }
    public PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey, string helpQuery, params object[] messageArgs)
    {
        return this.Prompt(message, choice, defaultResult);
    }
    public PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult, string resultStoreKey, string resultResetKey)
    {
        return this.Prompt(message, choice, defaultResult);
    }
    public void ResetStoredResult(string resultStoreKey)
    {
    }
    /// <summary>
    /// The message is passed as a format argument rather than as the format, so braces in it print
    /// as-is.
    /// </summary>
    public void Error(string message)
    {
        Console.Error.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Error, message);
    }

    public void Warning(string message)
    {
        Console.Error.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Warning, message);
    }

    public void Information(string message)
    {
        Console.Error.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Inforrmation, message);
    }

    /// <summary>
    /// Ok prints the message as information and waits for Enter. Other supported choices become
    /// numbered menus through the private overload, whose answer indexes the listed results in
    /// order. Example: YesNo with default No shows (0) Yes and (1) No, and input 0 yields Yes. Any
    /// other choice throws.
    /// </summary>
    public PromptResult Prompt(string message, PromptChoice choice, PromptResult defaultResult)
    {
        if (this.Silent)
        {
            return defaultResult;
        }

        switch (choice)
        {
            case PromptChoice.Ok:
                {
                    Information(message);
                    Console.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.EnterToContinue);
                    Console.ReadLine();
                    return PromptResult.Ok;
                }

            case PromptChoice.OkCancel:
                {
                    return Prompt(message, defaultResult, PromptResult.Ok, PromptResult.Cancel);
                }

            case PromptChoice.YesNo:
                {
                    return Prompt(message, defaultResult, PromptResult.Yes, PromptResult.No);
                }

            case PromptChoice.YesNoCancel:
                {
                    return Prompt(message, defaultResult, PromptResult.Yes, PromptResult.No, PromptResult.Cancel);
                }

            case PromptChoice.RetryCancel:
                {
                    return Prompt(message, defaultResult, PromptResult.Retry, PromptResult.Cancel);
                }

            case PromptChoice.AbortRetryIgnore:
                {
                    return Prompt(message, defaultResult, PromptResult.Abort, PromptResult.Retry, PromptResult.Ignore);
                }

            default:
                {
                    throw new ArgumentException(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.UnknownSelection);
                }
        }
    }
    /// <summary>
    /// Multi-select prompt. A number toggles that item's mark and redraws the list, an empty line
    /// returns defaultResult, and a typed result name recognised by Enum.TryParse returns that
    /// result. Only Ok, OkCancel, RetryCancel and YesNo are supported, and defaultResult must
    /// belong to the chosen set. selectedItems is newly allocated on every path and stays all false
    /// in silent mode.
    /// </summary>
    public PromptResult Prompt(string message, object[] items, PromptChoice choice, PromptResult defaultResult, out bool[] selectedItems)
    {
        if (items == null)
        {
            throw new ArgumentNullException(nameof(items));
        }

        if (this.Silent)
        {
            selectedItems = new bool[items.Length];
            return defaultResult;
        }

        selectedItems = new bool[items.Length];

        string[] helpStrings = null;
        PromptResult[] resultMap = null;
        double maxItemCharCount;

        switch (choice)
        {
            case PromptChoice.Ok:
                {
                    helpStrings = new string[] { Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Help_OK };
                    resultMap = new PromptResult[] { PromptResult.Ok };
                    break;
                }
            case PromptChoice.OkCancel:
                {
                    helpStrings = new string[] { Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Help_OK, Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Help_Cancel };
                    resultMap = new PromptResult[] { PromptResult.Ok, PromptResult.Cancel };
                    break;
                }
            case PromptChoice.RetryCancel:
                {
                    helpStrings = new string[] { Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Help_Retry, Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Help_Cancel };
                    resultMap = new PromptResult[] { PromptResult.Retry, PromptResult.Cancel };
                    break;
                }
            case PromptChoice.YesNo:
                {
                    helpStrings = new string[] { Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Help_Yes, Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Help_No };
                    resultMap = new PromptResult[] { PromptResult.Yes, PromptResult.No };
                    break;
                }

            default:
                {
                    throw new ArgumentException(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.UnknownSelection);
                }
        }

        if (Array.IndexOf(resultMap, defaultResult) == -1)
            throw new ArgumentException(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.DefaultResultNotInResult);

        // Number of digits in the item count, used to limit typing. Example: 12 items give
        // ceil(log10 12) = 2, and the key filter returns Block whenever the buffer already holds
        // more than 2 characters. One item gives 0.
        maxItemCharCount = Math.Ceiling(Math.Log10(Math.Max(selectedItems.Length, 1)));

        while (true)
        {
            Console.WriteLine(message);

            if (resultMap.Length == 1)
            {
                Console.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.MultiSelectHeader, string.Join(" ", helpStrings), PrintPromptResult(defaultResult));
            }
            else if (resultMap.Length >= 2)
            {
                // The third argument names the alternative to the default among the first two
                // results, which is also what a cancelled read returns.
                Console.WriteLine(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.MultiSelectHeaderCancellable, string.Join(" ", helpStrings), PrintPromptResult(defaultResult), PrintPromptResult(defaultResult == resultMap[1] ? resultMap[0] : resultMap[1]));
            }

            for (int i = 0; i < items.Length; i++)
            {
                if (selectedItems[i])
                {
                    Console.WriteLine(" * ({0}) {1}", i, items[i]);
                }
                else
                {
                    Console.WriteLine("   ({0}) {1}", i, items[i]);
                }
            }

            Console.Write(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.PromptInput);

            // Cancelling is enabled only when more than one result exists.
            string input = ConsoleUtils.ReadLine(resultMap.Length > 1, char.IsDigit, false, (builder, key) =>
              {
                  if (builder.Length > maxItemCharCount)
                      return ConsoleUtils.ProcessState.Block;
                  return ConsoleUtils.ProcessState.Default;
              });

            // On cancel, returns whichever of the first two results is not the default. Example:
            // OkCancel with default Ok returns Cancel.
            if (input == null)
            {
                if (defaultResult != resultMap[1])
                    return resultMap[1];
                else
                    return resultMap[0];
            }

            if (input.Length == 0)
            {
                return defaultResult;
            }

            int selectionId;
            if (int.TryParse(input, out selectionId))
            {
                // An index past the end beeps, and the list is redrawn unchanged.
                if (selectionId < selectedItems.Length)
                {
                    selectedItems[selectionId] = !(selectedItems[selectionId]);
                }
                else
                {
                    Console.Beep();
                }
            }
            else
            {
                PromptResult result;
                if (Enum.TryParse<PromptResult>(input, out result))
                {
                    return result;
                }
                else
                {
                    Console.Beep();
                }
            }
        }
    }

    /// <summary>
    /// Turns the given results into localized labels, shows them as a non-cancellable numbered menu
    /// and maps the chosen index back, so label order and result order stay aligned.
    /// </summary>
    private PromptResult Prompt(string message, PromptResult defaultResult, params PromptResult[] resultMap)
    {
        string[] promptResultNames = Array.ConvertAll<PromptResult, string>(resultMap, PrintPromptResult);
        int defaultIndex = Array.IndexOf(resultMap, defaultResult);

        int promptResult = this.MultipleChoicePrompt(message, promptResultNames, defaultIndex, false, string.Empty);

        return resultMap[promptResult];
    }

    /// <summary>
    /// Gives a localized label for each result. A value outside the seven handled ones throws, so
    /// header and menu code that label such a value throw too.
    /// </summary>
    private string PrintPromptResult(PromptResult result)
    {
        switch (result)
        {
            case PromptResult.Ok:
                return Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Option_OK;
            case PromptResult.Abort:
                return Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Option_Abort;
            case PromptResult.Cancel:
                return Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Option_Cancel;
            case PromptResult.Ignore:
                return Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Option_Ignore;
            case PromptResult.No:
                return Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Option_No;
            case PromptResult.Retry:
                return Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Option_Retry;
            case PromptResult.Yes:
                return Lorvolin.GMProgrammer.GMCommon.Properties.Resources.Option_Yes;
        }
        throw new ArgumentException(Lorvolin.GMProgrammer.GMCommon.Properties.Resources.UnknownSelection);
    }
}

/// <summary>
/// Contract for an object that reports whether it is active, yields its value as object and can be
/// reset.
/// </summary>
internal interface IProbe
{
    bool IsActive();

    object GetValue();

    void Reset();
}

internal interface IRefreshable
{
    void Refresh();
}
