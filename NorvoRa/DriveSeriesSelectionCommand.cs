/*
 * Lets the user choose a drive series and, when needed, a model. It then records the choice as
 * AmpKind, sets the data manager offline for that series and opens the axes view. ExecuteBatch
 * refuses to start while a connect or another selection is running. It asks before closing any
 * open alarm, monitor, parameter and object views, closes them, then calls SelectDriveSerie.
 * SelectDriveSerie counts the files in the series folder whose names end in "standard" to decide
 * whether a model dialog is needed, and keeps SelectDriveSeriesInProgress true only while it runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Memory;
using _3S.CoDeSys.Objects;
using _3S.CoDeSys.Objects.Help;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Projects;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.DeviceObject;

namespace NorvoRa
{
	/// <summary>
	/// Lets the user select a drive series and model.
	/// </summary>
	[TypeGuid("{4356C532-1852-4CED-9352-522875DC4EA0}")]
	public class DriveSeriesSelectionCommand : AbstractStandardCommand
	{
		#region private == constants

        private static readonly string[] BATCH_COMMAND = { "welvarex", "driveseriesselection" };
		#endregion

		#region properties == public
		public override string Name
		{
			get { return Properties.Resources.DriveSeriesSelection_Cmd_Name; }
		}

		public override string Description
		{
			get { return Properties.Resources.DriveSeriesSelection_Cmd_Desc; }
		}

		public override Icon SmallIcon
		{
            get { return Properties.Resources.ModuleSelectionDialog; }
		}

        public override string[] BatchCommand
        {
            get { return BATCH_COMMAND; }
        }
		#endregion

		#region methods == overrides AbstractStandardCommand
		public override void ExecuteBatch(string[] arguments)
		{
			// Both guards throw rather than return, so the caller learns why nothing happened.
			if (APEnvironment.DataManager.ConnectInProgress)
                throw new WelvarexEditorException(Properties.Resources.ErrorConnectInProgress);

            if (APEnvironment.DataManager.SelectDriveSeriesInProgress)
                throw new WelvarexEditorException(Properties.Resources.ErrorSelectDriveSeriesInProgress);

            LList<IView> views = new LList<IView>();
		    // Only the four listed view types are gathered; any other open views stay open.
		    foreach(IView view in APEnvironment.Engine.Frame.GetViews())
                if (view is AlarmView || view is MonitorView || view is ParameterView || view is ObjectView)
                    views.Add(view);
		    
            if (views.Count > 0)
            {
                // The user is asked only if at least one such view is open; any answer other than
                // Yes cancels before anything is closed.
                PromptResult res = APEnvironment.Engine.MessageService.Prompt(Properties.Resources.DriveSeriesSelection_PromptCloseAllViews, PromptChoice.YesNo, PromptResult.Yes, "PromptCloseAllViews", new object[0]);
                if (res != PromptResult.Yes)
                    return;
            }

            // The views are closed before the dialog opens; if none were collected, this step does
            // nothing.
            views.ForEach(delegate(IView view) { APEnvironment.Engine.Frame.CloseView(view); });
			SelectDriveSerie();
		}

        internal static bool SelectDriveSerie()
        {
            try
            {
                int count = 0;
                // The flag is set inside the try, so the finally block clears it on every exit,
                // including exceptions thrown by the dialogs.
                APEnvironment.DataManager.SelectDriveSeriesInProgress = true;
                using DriveSeriesSelectionDialog dlg = new DriveSeriesSelectionDialog();
                if (dlg.ShowDialog(APEnvironment.FrameForm) == DialogResult.OK)
                {
                    // For a base folder B and the selected series S, the folder searched is B\S.
                    string serie_dir = string.Format("{0}{1}{2}", Helper.INIDEFBASEDIR, "\\", dlg.SelectedSerie);
                    if (Directory.Exists(serie_dir))
                    {
                        string[] serie_files = Directory.GetFiles(serie_dir);
                        foreach (string serie_file in serie_files)
                        {
                            string serie_file_name = Path.GetFileNameWithoutExtension(serie_file);
                            // The match is on the file name without its extension and ignores
                            // case: "A Standard.ini" and "b-standard.xml" both count,
                            // "standard-x.ini" does not.
                            if (serie_file_name.EndsWith("standard", StringComparison.OrdinalIgnoreCase))
                            {
                                count++;
                            }
                        }
                    }
                    // Two or more matches lead to a second dialog that picks the model; a missing
                    // folder leaves count at 0.
                    if (count >= 2)
                    {
                        using DriveModleSelectionDialog dlg_model_select = new DriveModleSelectionDialog(dlg.SelectedSerie);
                        if (dlg_model_select.ShowDialog(APEnvironment.FrameForm) == DialogResult.OK)
                        {
                            APEnvironment.DataManager.AmpKind = dlg_model_select.SelectedSerie;
                            APEnvironment.DataManager.SetOffline(dlg.SelectedSerie);

                            APEnvironment.Engine.Frame.OpenView(AxesViewFactory.Guid, null);
                            return true;
                        }
                        else
                        {
                            APEnvironment.DataManager.AmpKind = string.Empty;
                            // Cancelling the model dialog clears AmpKind and starts again from the
                            // series dialog. The nested call sets and clears the in-progress flag
                            // itself, and its result becomes this call's result.
                            return SelectDriveSerie();
                        }
                    }
                    else if (count == 1)
                    {
                        // With exactly one match, no model dialog is shown and AmpKind becomes the
                        // series name plus " standard", e.g. "ABC standard".
                        APEnvironment.DataManager.AmpKind = string.Format("{0} {1}", dlg.SelectedSerie, "standard");
                        APEnvironment.DataManager.SetOffline(dlg.SelectedSerie);
                        APEnvironment.Engine.Frame.OpenView(AxesViewFactory.Guid, null);
                        return true;
                    }
                    else
                    {
                        // With no matching file, nothing is opened and the method returns false.
                        APEnvironment.DataManager.AmpKind = string.Empty;
                        return false;
                    }
                }
                else
                {
                    APEnvironment.DataManager.AmpKind = string.Empty;
                    return false;
                }
            }
            finally
            {
                // This also runs after the recursive call returns, so the flag ends false in every
                // case.
                APEnvironment.DataManager.SelectDriveSeriesInProgress = false;
            }
        }
		#endregion
	}
}
