// Stand-in for the platform's online command category (the Online menu) and its set-active-path
// command, which makes the device the communication settings point at the primary project's active path.
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Projects;

namespace _3S.CoDeSys.Core.Online
{
	[TypeGuid("{DBC388AC-C983-4B9D-B79E-7F955A402815}")]
	public sealed class OnlineCommandCategory : ICommandCategory
	{
		public string Text
		{
			get { return "Online"; }
		}

		public string Description
		{
			get { return "Online commands"; }
		}
	}

	[TypeGuid("{87F1CFAA-23AA-4F82-943E-2F7C3FC45844}")]
	public sealed class SetActivePathCommand : IStandardCommand
	{
		private static readonly ConditionalWeakTable<IProject, string> s_activePaths = new ConditionalWeakTable<IProject, string>();

		/// <summary>The project's active path, "gateway/address"; null when none was set.</summary>
		public static string GetActivePath(IProject project)
		{
			string path;
			return project != null && s_activePaths.TryGetValue(project, out path) ? path : null;
		}

		public Guid Category => new Guid("{DBC388AC-C983-4B9D-B79E-7F955A402815}");
		public string Name => "Set active path";
		public string Description => "Makes the device set for communication the active path of the project.";
		public string ToolTipText => Name;
		public Icon SmallIcon => null;
		public Icon LargeIcon => null;
		public string[] BatchCommand => new[] { "online", "setactivepath" };
		public bool Enabled => SystemInstances.Engine.Projects.PrimaryProject != null && CreateBatchArguments().Length == 2;
		public void AddedToUI() { }
		public void RemovedFromUI() { }
		public bool IsVisible(bool bContextMenu) => !bContextMenu;

		/// <summary>The gateway name and the address of the device the communication settings point at.</summary>
		public string[] CreateBatchArguments()
		{
			OnlineDevice device = ((OnlineManager)SystemInstances.Engine.OnlineManager).LastOnlineDevice;
			return device == null ? new string[0] : new[] { device.Gateway.Name, device.DeviceAddress.ToString() };
		}

		public void ExecuteBatch(string[] arguments)
		{
			IProject project = SystemInstances.Engine.Projects.PrimaryProject;
			if (project == null || arguments == null || arguments.Length != 2)
				throw new InvalidOperationException("Set active path needs a primary project, a gateway and an address.");
			s_activePaths.Remove(project);
			s_activePaths.Add(project, arguments[0] + "/" + arguments[1]);
		}
	}
}
