/*
 * Registers the alarm view and adjusts the host environment's user interface. A factory creates
 * the alarm view, and a message category labels the view's messages. A customization provider
 * supplies branding values and a delegate that rewrites the captions of parameter and object views
 * to show where their values came from. It also supplies the homepage address from the static URL
 * of the customized homepage command, which replaces a standard command and keeps it disabled and
 * hidden. A helper stores the last read/save directory in the local-machine options, and a small
 * class holds one online drive parameter.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Core.Options;

using NorvoRa.Properties;
using NorvoRa;
using System.Runtime.CompilerServices;

namespace Welvarex
{
    namespace Editors
    {
        /// <summary>
        /// The factory gives the alarm view its name, description and icon from resources, and
        /// returns a new view each time one is requested.
        /// </summary>
        [TypeGuid("{041B7CC9-913D-489E-956E-B42616095C48}")]
        public class AlarmViewFactory : IViewFactory
        {
            public static Guid Guid
            {
                get
                {
                    // The GUID is read back from this class's own TypeGuid attribute, so it always
                    // matches the attribute. Index 0 is valid because exactly one such attribute
                    // is declared on the class.
                    return ((TypeGuidAttribute)typeof(AlarmViewFactory).GetCustomAttributes(typeof(TypeGuidAttribute), false)[0]).Guid;
                }
            }

            #region IViewFactory Members
            public string Name
            {
                get
                {
                    return Resources.AlarmView_Name;
                }
            }

            public string Description
            {
                get
                {
                    return Resources.AlarmView_Desc;
                }
            }

            public Icon SmallIcon
            {
                get
                {
                    return Resources.AlarmView;
                }
            }

            public Icon LargeIcon
            {
                get
                {
                    // The same resource icon is used for both sizes.
                    return SmallIcon;
                }
            }

            public IView Create()
            {
                return new AlarmView();
            }
            #endregion
        }



        /// <summary>
        /// This message category has no icon and shows the same text as the alarm view's name.
        /// </summary>
        [TypeGuid("{B65A85ED-6CD2-45FC-ABD8-B2B892F5A1F8}")]
        public class AlarmViewMessageCategory : IMessageCategory
        {
            #region IMessageCategory Members
            /// <summary>
            /// This one shared instance is meant for use when the view reports messages, so callers
            /// do not need to create their own.
            /// </summary>
            internal static readonly IMessageCategory Singleton = new AlarmViewMessageCategory();
            public Icon Icon
            {
                get { return null; }
            }

            public string Text
            {
                get { return Resources.AlarmView_Name; }
            }
            #endregion
        }



        [TypeGuid("{08A3015F-DCA8-462E-BC78-95602DDC58D2}")]
        public class OEMCustomizationProvider : IOEMCustomizationProvider 
        {
            #region IOEMCustomizationProvider Members
            /// <summary>
            /// The answers here must match GetValue key for key. A null section means top-level
            /// keys. NotificationCenterServerUrl counts as present, and GetValue supplies null as
            /// its value.
            /// </summary>
            public bool HasValue(string stSection, string stKey)
            {
                if (stSection == null)
                {
                    if (stKey == "Icon")
                        return true;
                    else if (stKey == "Company")
                        return true;
                    else if (stKey == "ProductName")
                        return true;
                    else if (stKey == "ProductPathComponent")
                        return true;
                    else if (stKey == "NotificationCenterServerUrl")
                        return true;
                }
                else if (stSection == "Frame")
                {
                    if (stKey == "ViewAppearance")
                        return true;
                }
                else if (stSection == "FileCommands")
                {
                    if (stKey == "Homepage")
                        return true;
                    else if (stKey == "NewsPage")
                        return true;
                }
                // Any section or key not listed above, including a known key in the wrong section,
                // is reported as absent.
                return false;
            }

            public object GetValue(string stSection, string stKey)
            {
                if (stSection == null)
                {
                    // Top-level keys return the icon resource or fixed branding strings.
                    if (stKey == "Icon")
                        return Resources.WELVAREX;
                    else if (stKey == "Company")
                        return "Lorvolin Industry";
                    else if (stKey == "ProductName")
                        return "WELVAREX Lite for GM";
                    else if (stKey == "ProductPathComponent")
                        return @"Lorvolin Industry\GMP";
                    else if (stKey == "NotificationCenterServerUrl")
                        return null;
                }
                else if (stSection == "Frame")
                {
                    // The delegate is bound to this provider instance, so the host calls
                    // GetViewAppearance below for every view.
                    if (stKey == "ViewAppearance")
                        return new ViewAppearanceDelegate(GetViewAppearance);
                }
                else if (stSection == "FileCommands")
                {
                    // The homepage address is CustomizedHomepageCommand.URL as it stands at the
                    // moment of the call, so later changes to URL are picked up. The news page is
                    // always an empty string.
                    if (stKey == "Homepage")
                        return CustomizedHomepageCommand.URL;
                    else if (stKey == "NewsPage")
                        return string.Empty;
                }
                return null;
            }

            /// <summary>
            /// The method appends a label in parentheses that names where the view's values came
            /// from. For example, a ParameterView captioned "Drive" with FromFile becomes "Drive
            /// (label)". Only ParameterView has a label for Copied; an ObjectView with Copied, or
            /// any other value, keeps its caption unchanged. The description and both icons are
            /// always passed through from the view.
            /// </summary>
            public void GetViewAppearance(IView view, out string stNewCaption, out string stNewDescription, out Icon newSmallIcon, out Icon newLargeIcon)
            {
                if (view is ParameterView)
                {
                    ValuesSelection selection = ((ParameterView)view).ValuesSelection;

                    if (selection == ValuesSelection.FromDrive)
                        stNewCaption = string.Format("{0} ({1})", view.Caption, Resources.ParameterView_CaptionValueSelectionFromDriver);
                    else if (selection == ValuesSelection.FromFile)
                        stNewCaption = string.Format("{0} ({1})", view.Caption, Resources.ParameterView_CaptionValueSelectionFromFile);
                    else if (selection == ValuesSelection.Default)
                        stNewCaption = string.Format("{0} ({1})", view.Caption, Resources.ParameterView_CaptionValueSelectionDefault);
                    else if (selection == ValuesSelection.Copied)
                        stNewCaption = string.Format("{0} ({1})", view.Caption, Resources.ParameterView_CaptionValueSelectionCopied);
                    else
                        stNewCaption = view.Caption;
                }
                else if (view is ObjectView)
                {
                    ValuesSelection selection = ((ObjectView)view).ValuesSelection;

                    if (selection == ValuesSelection.FromDrive)
                        stNewCaption = string.Format("{0} ({1})", view.Caption, Resources.ObjectView_CaptionValueSelectionFromDriver);
                    else if (selection == ValuesSelection.FromFile)
                        stNewCaption = string.Format("{0} ({1})", view.Caption, Resources.ObjectView_CaptionValueSelectionFromFile);
                    else if (selection == ValuesSelection.Default)
                        stNewCaption = string.Format("{0} ({1})", view.Caption, Resources.ObjectView_CaptionValueSelectionDefault);
                    else
                        stNewCaption = view.Caption;
                }
                else
                    stNewCaption = view.Caption;

                // All four out parameters must be assigned on every path, so the values that are
                // not customized are copied straight from the view.
                stNewDescription = view.Description;
                newSmallIcon = view.SmallIcon;
                newLargeIcon = view.LargeIcon;
            }
            #endregion
        }



        /// <summary>
        /// This command stands in for the standard command whose GUID is stored in
        /// GUID_HOMEPAGE_CMD. It shows the resource name, uses URL as both its description and
        /// tooltip, has no icons, and reports itself as disabled and invisible.
        /// </summary>
        [TypeGuid("{EDD30B9E-215F-4650-B223-F34D935C48B9}")]
        public class CustomizedHomepageCommand : ICustomizedStandardCommand
        {
            #region ICustomizedCommand Members
            private static Guid GUID_HOMEPAGE_CMD = new Guid("{96897ABE-7708-40af-B691-002366D5CACF}");

            /// <summary>
            /// This field is static and writable, and it starts empty. GetDescription,
            /// GetToolTipText and the provider's Homepage value all read it at the moment they are
            /// called.
            /// </summary>
            public static string URL = string.Empty;

            public Guid OriginalCommandGuid
            {
                get { return GUID_HOMEPAGE_CMD; }
            }

            public string[] CreateBatchArguments(bool bInvokedByContextMenu, IStandardCommand originalCommand)
            {
                // Batch invocation of this command takes no arguments.
                return new string[0];
            }

            public void AddedToUI(ICommand originalCommand)
            {
                //empty
            }

            public void RemovedFromUI(ICommand originalCommand)
            {
                //empty
            }

            public Guid GetCategory(ICommand originalCommand)
            {
                // The command stays in the same category as the standard command it replaces.
                return originalCommand.Category;
            }

            public string GetName(ICommand originalCommand)
            {
                return Resources.HomepageCmdName;
            }

            public string GetDescription(ICommand originalCommand)
            {
                return URL;
            }

            public string GetToolTipText(ICommand originalCommand)
            {
                return URL;
            }

            public Icon GetSmallIcon(ICommand originalCommand)
            {
                return null;
            }

            public Icon GetLargeIcon(ICommand originalCommand)
            {
                return null;
            }

            public bool GetEnabled(ICommand originalCommand)
            {
                // Because both GetEnabled and IsVisible return false, the command can be neither
                // seen nor triggered from the menus.
                return false;
            }

            public bool IsVisible(bool bContextMenu, ICommand originalCommand)
            {
                return false;
            }

            public string[] GetBatchCommand(ICommand originalCommand)
            {
                // The batch command name is taken unchanged from the command being replaced, while
                // ExecuteBatch below does nothing with any arguments.
                return originalCommand.BatchCommand;
            }

            public void ExecuteBatch(string[] arguments, ICommand originalCommand)
            {
                //empty
            }
            #endregion
        }

        /// <summary>
        /// The helper persists the initial directory for read/save dialogs as a string under a
        /// fixed subkey of the local-machine option root.
        /// </summary>
        class OptionsHelper
        {
            private static readonly string SUB_KEY = "{72B772F9-7C87-4E3F-A2FB-017B920CFEC3}";
            private static readonly string READSAVE_INITIAL_DIRECTORY = "ReadSaveInitialDirectory";

            public static string ReadSaveInitialDirectory
            {
                get
                {
                    // The stored value is returned only if it exists and is a string. Otherwise
                    // the result is null, and callers must handle null.
                    if (OptionKey.HasValue(READSAVE_INITIAL_DIRECTORY, typeof(string)))
                        return (string)OptionKey[READSAVE_INITIAL_DIRECTORY];
                    else
                        return null;
                }
                // The setter writes straight through to the option key, and no check is made on
                // the value.
                set { OptionKey[READSAVE_INITIAL_DIRECTORY] = value; }
            }

            static IOptionKey OptionKey
            {
                // The subkey is looked up again from the root on every access instead of being
                // kept in a field, so the getter and the setter each do their own lookup.
                get { return APEnvironment.OptionStorage.GetRootKey(OptionRoot.LocalMachine).CreateSubKey(SUB_KEY); }
            }
        }

        /// <summary>
        /// Class represents one online drive parameter
        /// </summary>
        class DriveParameterOnlineValue
        {

            /// <summary>
            /// The four fields are set once in the constructor and only read afterwards. The byte
            /// array is stored by reference and not copied, and nothing checks that Size matches
            /// the array's length.
            /// </summary>
            private byte _assortment;
            private byte _no;
            private byte _size;
            private byte[] _value;

            internal DriveParameterOnlineValue(byte assortment, byte no, byte size, byte[] value)
            {
                _assortment = assortment;
                _no = no;
                _size = size;
                _value = value;
            }

            internal byte Assortment
            {
                get { return this._assortment; }
            }

            internal byte No
            {
                get { return this._no; }
            }

            internal byte Size
            {
                get { return this._size; }
            }

            internal byte[] Value
            {
                get { return this._value; }
            }
        }
    }
}
