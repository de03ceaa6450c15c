using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>
	/// The monitor part of the connection state: the monitor data manager, and the pin-assignment
	/// data of the active series loaded for the current culture whenever the active axis changes.
	/// </summary>
	public partial class DataManager
	{
		private MonitorDataManager _monitorDataManager = new MonitorDataManager();

		internal MonitorDataManager MonitorDataManager
		{
			get { return _monitorDataManager; }
		}

		/// <summary>Reads PinAssign for the active series; the read errors go to the monitor view's messages.</summary>
		internal void LoadMonitorData()
		{
			if (string.IsNullOrWhiteSpace(ActiveSeries))
				return;
			LList<string> errors;
			_monitorDataManager.ReadMonitorDataFromFile(ActiveSeries, Helper.GetCurrentCulture(), out errors);
			APEnvironment.MessageStorage.ClearMessages(MonitorViewMessageCategory.Singleton);
			if (errors != null)
				foreach (string error in errors)
					APEnvironment.MessageStorage.AddMessage(MonitorViewMessageCategory.Singleton, new Message(error, Severity.Error));
		}
	}
}
