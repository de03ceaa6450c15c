using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using _3S.CoDeSys.Core.Online;
using _3S.CoDeSys.Utilities;
using Welvarex.OnlineCommunicationHandler;

namespace NorvoRa
{
	/// <summary>
	/// The connection state shared by every command and view: online with the axes read from the
	/// drives behind the controller, or offline with one axis of the chosen drive series.
	/// </summary>
	public partial class DataManager
	{
		/// <summary>Commands sent to a drive in one batch.</summary>
		internal const byte MAX_EXECUTECOMMANDS = 10;
		/// <summary>The definition spreadsheets are read as xlsx (the OLE DB path needs Windows).</summary>
		internal const string EXCEL_FILE_TYPE = "xlsx";
		internal const string HelpFileName = "WelvarexLite.html";

		private readonly HashSet<object> _sharedOwners = new HashSet<object>();
		private LList<Axis> _axes = new LList<Axis>();
		private int _activeAxisIndex;
		private string _offlineSeries;
		private AlarmDataManager _alarmDataManager = new AlarmDataManager();

		internal event AxesChangedEventHandler AxesChanged;
		internal event ActiveAxisChangedEventHandler ActiveAxisChanged;

		public bool Online { get; private set; }

		internal IOnlineDevice OnlineDevice { get; private set; }

		internal LList<Axis> Axes
		{
			get { return _axes; }
		}

		internal Axis ActiveAxis
		{
			get { return _activeAxisIndex >= 0 && _activeAxisIndex < _axes.Count ? _axes[_activeAxisIndex] : null; }
		}

		internal int ActiveAxisIndex
		{
			get { return _activeAxisIndex; }
			set
			{
				_activeAxisIndex = value;
				LoadMonitorData();
				LoadAlarmData();
				if (ActiveAxisChanged != null)
					ActiveAxisChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Online the series of the active axis, offline the series chosen.</summary>
		internal string ActiveSeries
		{
			get { return Online ? (ActiveAxis == null ? null : ActiveAxis.Series) : _offlineSeries; }
		}

		internal string AmpKind { get; set; } = string.Empty;

		internal bool ConnectInProgress { get; set; }

		internal bool SelectDriveSeriesInProgress { get; set; }

		internal AlarmDataManager AlarmDataManager
		{
			get { return _alarmDataManager; }
		}

		/// <summary>Reads the axes behind the device; false (after the message) when they can't be read.</summary>
		internal bool SetOnline(string gatewayName, IOnlineDevice onlineDevice)
		{
			IList<IDriveAxis> drives;
			try
			{
				drives = APEnvironment.OnlineCommunicationHandler.EndReadAxes(APEnvironment.OnlineCommunicationHandler.BeginReadAxes(onlineDevice, null, null));
			}
			catch (Exception ex)
			{
				APEnvironment.Engine.MessageService.Error(ex.Message);
				return false;
			}
			LList<Axis> axes = new LList<Axis>();
			foreach (IDriveAxis drive in drives)
				axes.Add(new Axis(drive.IndexList, drive.ID, drive.InstancePath, drive.ModelNumber, drive.SerialNumber, SeriesOf(drive.ModelNumber), drive.DriveType));
			Online = true;
			OnlineDevice = onlineDevice;
			ChangeStatus.Connect_status = string.Format(Properties.Resources.Status_Online, gatewayName);
			SetAxes(axes);
			return true;
		}

		/// <summary>Offline: one axis of the series, named after the model chosen (AmpKind).</summary>
		internal void SetOffline(string series)
		{
			Online = false;
			OnlineDevice = null;
			_offlineSeries = series;
			string model = string.IsNullOrEmpty(AmpKind) ? series : AmpKind.Split(' ')[0];
			DriveType type = Constants.IsEcatAxis(series) ? DriveType.EtherCAT : DriveType.RTEX;
			ChangeStatus.Connect_status = Properties.Resources.Status_Offline;
			SetAxes(new LList<Axis> { new Axis(0, 0, model, model, string.Empty, series, type) });
		}

		private void SetAxes(LList<Axis> axes)
		{
			_axes = axes;
			if (AxesChanged != null)
				AxesChanged(this, EventArgs.Empty);
			ActiveAxisIndex = 0;
		}

		/// <summary>The series folder a model number belongs to (RTEX by Helper's table, EtherCAT by its pattern).</summary>
		internal static string SeriesOf(string modelNumber)
		{
			string folder;
			Helper.TranslateAMPNo(modelNumber, out folder);
			if (!string.IsNullOrEmpty(folder))
				return folder;
			if (Regex.IsMatch(modelNumber ?? string.Empty, Constants.ECATSERIES[0]))
				return "MINAS-A5B";
			return Regex.IsMatch(modelNumber ?? string.Empty, Constants.ECATSERIES[1]) ? "MINAS-A6B" : null;
		}

		/// <summary>Connects the device for the first owner; later owners share the connection.</summary>
		internal void SharedConnect(object owner)
		{
			lock (_sharedOwners)
			{
				if (_sharedOwners.Add(owner) && _sharedOwners.Count == 1 && OnlineDevice != null && !OnlineDevice.IsConnected)
					OnlineDevice.Connect();
			}
		}

		/// <summary>Releases the owner's share; the last one disconnects. Unknown owners change nothing.</summary>
		internal void SharedDisconnect(object owner)
		{
			lock (_sharedOwners)
			{
				if (_sharedOwners.Remove(owner) && _sharedOwners.Count == 0 && OnlineDevice != null && OnlineDevice.IsConnected)
					OnlineDevice.Disconnect();
			}
		}
	}
}
