using System;
using System.Drawing;
using System.Windows.Forms;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>Placeholder until its own issue fills it: only the members its callers use.</summary>
	public class ObjectView : UserControl, IView
	{
		internal ObjectData ObjectData { get; set; }
		internal LDictionary<string, object> Values { get; } = new LDictionary<string, object>();
		internal ValuesSelection ValuesSelection { get; set; }
		internal DisplayFormat DisplayFormat { get; set; }
		internal bool UploadInProgress { get; set; }
		internal bool HasSpecificError { get; set; }
		internal void WriteObjectValue(DriveObject driveObject, string value) { }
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
