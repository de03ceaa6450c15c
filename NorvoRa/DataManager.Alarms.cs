using _3S.CoDeSys.Core.Messages;
using Welvarex.Editors;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	public partial class DataManager
	{
		/// <summary>
		/// Loads the alarm description data of the active series in the current culture; what could
		/// not be read goes to the message storage under the alarm view's category.
		/// </summary>
		private void LoadAlarmData()
		{
			if (ActiveAxis == null || string.IsNullOrWhiteSpace(ActiveSeries))
				return;
			LList<string> errors;
			_alarmDataManager.ReadAlarmDataFromFile(ActiveSeries, Helper.GetCurrentCulture(), out errors);
			APEnvironment.MessageStorage.ClearMessages(AlarmViewMessageCategory.Singleton);
			if (errors != null)
				foreach (string error in errors)
					APEnvironment.MessageStorage.AddMessage(AlarmViewMessageCategory.Singleton, new WelvarexMessage(error, Severity.Error));
		}
	}
}
