/*
 * Runs the project wizard, library wizard, plug-device command and unit-management command inside
 * the program and checks the object tree they leave. Wizard starts a wizard asynchronously and
 * answers its form. Find walks the object manager by slash-separated names, starting from the
 * project's root objects. Select puts an object in the device navigator and moves focus there,
 * which the commands' visibility checks depend on. Visibility is checked both offline and with the
 * active application logged in, where the commands must be hidden.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Objects;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Core.Projects;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.DeviceObject;
using _3S.CoDeSys.TaskConfig;
using Lorvolin.GMProgrammer.GMCommon;
using Lorvolin.GMProgrammer.GMCommon.Properties;
using Lorvolin.GMProgrammer.GMObjectManagement;
using Xunit;

namespace Tests
{
	/// <summary>The project and library wizards, plug-device and unit-management commands (004) in the running program.</summary>
	[Collection("Ui")]
	public class ObjectManagementTests
	{
		private static string NewFolder()
		{
			// Each call gets a new folder named with a GUID, so a wizard never finds a project
			// file left by an earlier run.
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gm-wizard-" + Guid.NewGuid().ToString("N"))).FullName;
		}

		/// <summary>Runs the wizard; its form (when it opens) is ended with OK on the list item given, or with Cancel for -1.</summary>
		private static IProject Wizard<TForm>(IProjectWizard wizard, string name, int item = 0, string folder = null) where TForm : Form
		{
			folder = folder ?? NewFolder();
			IProject project = null;
			var started = Ui.Begin(() => project = wizard.Execute(name, folder));
			// The form is answered only for a non-empty name with no existing project file of that
			// name; in the other cases the wizard is expected to stop at a prompt before the form.
			if (!string.IsNullOrEmpty(name) && !File.Exists(Path.Combine(folder, name + ".project")))
				Ui.OnForm<TForm, bool>(f => (item < 0 || (Ui.Find<ListBox>(f).SelectedIndex = item) >= 0) && (f.DialogResult = item < 0 ? DialogResult.Cancel : DialogResult.OK) != DialogResult.None);
			Ui.Wait(started);
			return project;
		}

		private static IMetaObject Find(IProject project, string path)
		{
			IMetaObject found = null;
			// Each part of the path is looked up among the children of the previous match,
			// starting from the root objects, and the first object with that name wins.
			foreach (string name in path.Split('/'))
			{
				Guid[] guids = found == null ? SystemInstances.ObjectMgr.GetRootObjects(project.Handle) : found.SubObjectGuids;
				found = guids.Select(g => SystemInstances.ObjectMgr.GetObjectToRead(project.Handle, g)).FirstOrDefault(m => m.Name == name);
				// A missing part ends the walk with null rather than an exception, so callers can
				// assert that an object is absent.
				if (found == null)
					return null;
			}
			return found;
		}

		private static INavigatorView Navigator
		{
			// Single throws when there is no device navigator view or more than one.
			get { return SystemInstances.Engine.Frame.GetViews(GMProgrammerGuidDefine.GUIDDEVICENAVIGATORFACTORY).OfType<INavigatorView>().Single(); }
		}

		/// <summary>Selects the object in the navigator and gives the navigator the focus.</summary>
		private static void Select(IProject project, string path)
		{
			Ui.Invoke(() =>
			{
				Navigator.Select(Find(project, path).ObjectGuid);
				// Focus goes to the navigator because the plug command is offered only while the
				// navigator has focus.
				Ui.Frame.ActiveControl = Navigator.Control;
			});
		}

		private static bool Shown(IStandardCommand command)
		{
			// These tests count a command as offered only when IsVisible(false) and Enabled are
			// both true.
			return Ui.Invoke(() => command.IsVisible(false) && command.Enabled);
		}

		/// <summary>Whether the command is shown while the project's active application is logged in.</summary>
		private static bool ShownLoggedIn(IProject project, IStandardCommand command)
		{
			IOnlineApplication application = Ui.Invoke(() => SystemInstances.Engine.OnlineManager.GetApplication(project.ActiveApplication));
			// The application is logged in only for this check, and Logout runs in finally even
			// when Shown throws.
			application.Login(false);
			try { return Shown(command); }
			finally { application.Logout(); }
		}

		[Fact]
		public void ProjectWizardBuildsTheStandardTreeWithTheTaskOfTheDevice()
		{
			// List item 0 gives a cyclic motion task; item 1, used further down, gives an
			// external-event task.
			IProject project = Wizard<WizardForm>(new ProjectWizard(), "standard", 0);
			Assert.Same(project, SystemInstances.Engine.Projects.PrimaryProject);
			string app = "Device/Plc Logic/Application/";
			foreach (string path in new[] { "GVL", "LibraryManager", "MC_PRG", "Trace", "Task Configuration/2_User", "Task Configuration/3_System" })
				Assert.NotNull(Find(project, app + path));
			string task = app + "Task Configuration/1_Motion/" + GMProgrammerDefine.DEFAULTINSTANCENAMEMOTIONTASK;
			Assert.Equal(KindOfTask.Cyclic, ((ITaskObject)Find(project, task).Object).KindOf);
			Assert.NotNull(Find(project, "Device/LANPort2"));
			// One top node of the frame's tree shows the controller model's name.
			Ui.Invoke(() => Assert.Contains(Ui.Find<TreeView>(Ui.Frame).Nodes.Cast<TreeNode>(), n => n.Text.Contains("AGM1-CSRX16T1")));

			project = Wizard<WizardForm>(new ProjectWizard(), "interaction", 1);
			Assert.Equal(KindOfTask.ExternalEvent, ((ITaskObject)Find(project, task).Object).KindOf);
			Ui.Invoke(() => project.Close());
		}

		[Fact]
		public void ProjectWizardRefusesAnEmptyNameAndStopsOnNoOrCancel()
		{
			// Every prompt is answered No while answers is in use.
			using (Answers answers = new Answers(PromptResult.No))
			{
				// An empty name gives exactly one prompt and no project, and the wizard form is
				// never answered.
				Assert.Null(Wizard<WizardForm>(new ProjectWizard(), string.Empty));
				Assert.Single(answers.Shown);
				string folder = NewFolder();
				File.WriteAllText(Path.Combine(folder, "old.project"), string.Empty);
				// An existing old.project brings up the existing-project prompt, and answering No
				// leaves no primary project.
				Assert.Null(Wizard<WizardForm>(new ProjectWizard(), "old", 0, folder));
				Assert.Equal(Resources.MSG_PROMPT_PROJECT_EXIST, answers.Shown.Last());
				Assert.Null(SystemInstances.Engine.Projects.PrimaryProject);
				// Cancel on the wizard form, passed as item -1, also leaves no project open.
				Assert.Null(Wizard<WizardForm>(new ProjectWizard(), "cancelled", -1));
				Assert.Null(SystemInstances.Engine.Projects.PrimaryProject);
			}
		}

		[Fact]
		public void LibraryWizardCopiesTheTemplateAndOpensIt()
		{
			string folder = NewFolder();
			IProject project = Wizard<LibraryWizardForm>(new LibraryWizard(), "mylib", 0, folder);
			Assert.Equal(Path.Combine(folder, "mylib.library"), project.Path);
			Assert.Same(project, SystemInstances.Engine.Projects.PrimaryProject);
			// The copied library file must not carry the read-only flag.
			Assert.False(new FileInfo(project.Path).IsReadOnly);
			Ui.Invoke(() => project.Close());
		}

		[Fact]
		public void PlugDeviceOnAnEtherCATSlotWhenTheNavigatorHasFocus()
		{
			IProject project = Wizard<WizardForm>(new ProjectWizard(), "plug", 1);
			IStandardCommand plug = Ui.Invoke(() => (IStandardCommand)SystemInstances.Engine.CommandManager.GetCommand(new Guid("{643BBA7D-39B6-4D0A-B308-1923BC61CE8F}")));
			string slot = "Device/EtherCAT_Master_SoftMotion/Empty1";
			// An empty slot under Unit_Configuration does not offer the command, while the
			// EtherCAT master's empty slot does.
			Select(project, "Device/Unit_Configuration/Empty1");
			Assert.False(Shown(plug));
			Select(project, slot);
			Assert.True(Shown(plug));
			// Once the application is logged in, the command is hidden again.
			Assert.False(ShownLoggedIn(project, plug));
			var started = Ui.Begin(() => plug.ExecuteBatch(new string[0]));
			Ui.OnForm<GMAppendDeviceForm, DialogResult>(f => f.DialogResult = DialogResult.OK);
			Ui.Wait(started);
			// OK on the device form plugs a device into the slot selected before the command ran.
			Assert.True(((ISlotDeviceObject)Find(project, slot).Object).HasDevice);
			Ui.Invoke(() => project.Close());
		}

		[Fact]
		public void UnitManagementAddsAndRemovesUnitsOnTheController()
		{
			IProject project = Wizard<WizardForm>(new ProjectWizard(), "units", 0);
			IStandardCommand units = Ui.Invoke(() => (IStandardCommand)SystemInstances.Engine.CommandManager.GetCommand(new Guid("{1D256292-74DF-44E4-A497-C675DBDB78DA}")));
			Select(project, "Device/LANPort1");
			Assert.False(Shown(units));
			// The command is offered on Unit_Configuration and on Device, but not on LANPort1.
			Select(project, "Device/Unit_Configuration");
			Assert.True(Shown(units));
			Select(project, "Device");
			Assert.True(Shown(units));
			Assert.False(ShownLoggedIn(project, units));
			var started = Ui.Begin(() => units.ExecuteBatch(new string[0]));
			// Two units are added, then slot 0 is selected and its unit removed, all before OK.
			string[] entries = Ui.OnForm<GMUnitManageForm, string[]>(f =>
			{
				f.AddUnit();
				f.AddUnit();
				f.SelectSlot(0);
				f.RemoveUnit();
				f.DialogResult = DialogResult.OK;
				return f.Entries;
			});
			Ui.Wait(started);
			// Entries always holds LIMITSLOTDEVICE rows; after the removal slot 1 shows the empty
			// name again while slot 2 still holds a unit.
			Assert.Equal(GMProgrammerDefine.LIMITSLOTDEVICE, entries.Length);
			Assert.Equal(string.Format(GMProgrammerDefine.ENTRYNAMESLOT, 1, GMProgrammerDefine.DEFAULTINSTANCENAMEEMPTY), entries[0]);
			Assert.NotEqual(string.Format(GMProgrammerDefine.ENTRYNAMESLOT, 2, GMProgrammerDefine.DEFAULTINSTANCENAMEEMPTY), entries[1]);
			// The slot object keeps its name Empty2 after a unit is plugged, so HasDevice is what
			// tells the states apart.
			Assert.True(((ISlotDeviceObject)Find(project, "Device/Unit_Configuration/Empty2").Object).HasDevice);
			// Cancel keeps the slots as they were; OK unplugs the unit that the second slot held before the dialog
			foreach (DialogResult result in new[] { DialogResult.Cancel, DialogResult.OK })
			{
				// Each pass removes the second slot's unit and adds one to the first slot, then
				// ends with Cancel or OK.
				started = Ui.Begin(() => units.ExecuteBatch(new string[0]));
				Ui.OnForm<GMUnitManageForm, DialogResult>(f =>
				{
					f.SelectSlot(1);
					f.RemoveUnit();
					f.SelectSlot(0);
					f.AddUnit();
					return f.DialogResult = result;
				});
				Ui.Wait(started);
				// After Cancel, Empty2 still holds its unit and Empty1 holds none; after OK it is
				// the other way round.
				Assert.Equal(result == DialogResult.Cancel, ((ISlotDeviceObject)Find(project, "Device/Unit_Configuration/Empty2").Object).HasDevice);
				Assert.Equal(result == DialogResult.OK, ((ISlotDeviceObject)Find(project, "Device/Unit_Configuration/Empty1").Object).HasDevice);
			}
			Ui.Invoke(() => project.Close());
		}
	}
}
