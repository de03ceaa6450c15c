using System;
using System.Drawing;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Views;

namespace NorvoRa
{
	/// <summary>Placeholder until its own issue fills it: only the members its callers use.</summary>
	public class MonitorView : UserControl, IView
	{
		public string Caption => Name;
		public Control Control => this;
		public Control[] Panes => null;
		public string Description => Name;
		public Icon SmallIcon => null;
		public Icon LargeIcon => null;
		public DockingPosition DefaultDockingPosition => DockingPosition.Center;
		public DockingPosition PossibleDockingPositions => DockingPosition.Any;
		public bool CanExecuteStandardCommand(Guid commandGuid) => false;
		public void ExecuteStandardCommand(Guid commandGuid) { }
	}
}
