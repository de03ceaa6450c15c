/*
 * Polls the drive for the active axis and fills seven read-only grids. OnLoad calls Reload, which
 * loads the series' pin data, clears the grids and starts a 50 ms timer if the view is shown and
 * online. Each tick is throttled to one round a second. A round starts two asynchronous reads, I/O
 * and internal state, each holding its own shared-connection key. Each completion handler accepts
 * only the result it stored and only for the same axis, then releases its connection and clears
 * that result so the next round can start. Hiding the view, destroying its handle or clearing
 * multi-turn data stops the timer and cancels pending reads.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using _3S.CoDeSys;
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Messages;
using _3S.CoDeSys.Core.Printing;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Controls.Common;
using _3S.CoDeSys.Utilities;
using NorvoRa.Properties;
using Welvarex.Editors;

namespace NorvoRa
{
	/// <summary>
	/// Shows the active axis' control mode, its physical and logical inputs and outputs (one row a
	/// pin or signal, named for the control mode) and its internal state variables, read from the
	/// drive while the view is visible; clears the drive's multi-turn data and prints all tables.
	/// </summary>
	public class MonitorView : UserControl, IView, ICloseViewOnClose, INotifyOnVisibilityChanged, IPrintableObject
	{
		/// <summary>
		/// Ticks every 50 ms; OnTimerElapsed decides whether a read round is actually due.
		/// </summary>
		private Timer _timer;
		/// <summary>
		/// Set while OnTimerElapsed runs, so a nested tick returns at once.
		/// </summary>
		private bool _inTimerElapsed;
		/// <summary>
		/// Ticks when the last round started; 0 makes the next tick start a round at once.
		/// </summary>
		private long _lastMonitoringTicks;
		/// <summary>Ticks are 100 ns, so 10,000,000 ticks = 1 s between device reads.</summary>
		private long _monitoringIntervalTicks = 10000000L;
		/// <summary>Pin-assignment data of the active series and culture; null when there is none.</summary>
		private MonitorData _monitorData;
		private Label _lblInfo = null;

		/// <summary>
		/// One key per operation for SharedConnect and SharedDisconnect, so each read connects and
		/// disconnects with its own key.
		/// </summary>
		private object _connectObjectReadIO = new object();
		private object _connectObjectReadInternalState = new object();
		private object _connectObjectClearMultiTurnData = new object();
		/// <summary>
		/// Non-null while that read is in flight. A completion whose result is not the stored one
		/// is ignored, and no new round starts until both are null.
		/// </summary>
		private IAsyncResult _readIOResult = null;
		private IAsyncResult _readInternalStateResult = null;

		/// <summary>The control mode last read, as shown and printed.</summary>
		private string _controlModeText = string.Empty;

		/// <summary>
		/// Owns the timer, so Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private ToolStrip _toolStrip;
		private ToolStripButton _tsbClearMultiTurnData;
		private ToolStripButton _tsbPrint;
		private Panel _panel;
		private TableLayoutPanel _tblLayout;
		private Label _lblControlMode;
		private GroupBox _grpPhysicalInput;
		private GroupBox _grpLogicalInput;
		private GroupBox _grpPhysicalOutput;
		private GroupBox _grpLogicalOutput;
		private GroupBox _grpInternalState;
		private GroupBox _grpPulsesummation;
		private GroupBox _grpEncoderExternalScale;
		private DataGridViewEx _dgvPhysicalInput;
		private DataGridViewEx _dgvLogicalInput;
		private DataGridViewEx _dgvPhysicalOutput;
		private DataGridViewEx _dgvLogicalOutput;
		private DataGridViewEx _dgvInternalState;
		private DataGridViewEx _dgvPulsesummation;
		private DataGridViewEx _dgvEncoderExternalScale;

		#region Constructor

		public MonitorView()
		{
			InitializeComponent();

			_toolStrip.Renderer = new ProfessionalToolStripRenderer();

			// Pin grids get four columns and value grids three. GetPhysicalRows, GetLogicalRows
			// and GetValueRows build arrays in the same column order.
			foreach (DataGridViewEx dgv in new DataGridViewEx[] { _dgvPhysicalInput, _dgvLogicalInput, _dgvPhysicalOutput, _dgvLogicalOutput })
				AddColumns(dgv, "Signal", "Pin", "Code", "State");
			foreach (DataGridViewEx dgv in new DataGridViewEx[] { _dgvInternalState, _dgvPulsesummation, _dgvEncoderExternalScale })
				AddColumns(dgv, "Item", "Value", "Unit");

			_timer = new Timer(this.components);
			_timer.Tick += new EventHandler(OnTimerElapsed);
			// Only the tick rate; reads start at most once per _monitoringIntervalTicks.
			_timer.Interval = 50;
		}

		#endregion

		#region IView Member

		public string Caption
		{
			get { return Resources.MonitorView_Name; }
		}

		public Control Control
		{
			get { return this; }
		}

		public Control[] Panes
		{
			get { return null; }
		}

		public string Description
		{
			get { return Resources.MonitorView_Desc; }
		}

		public Icon SmallIcon
		{
			get { return Resources.MonitorView; }
		}

		public Icon LargeIcon
		{
			get { return SmallIcon; }
		}

		public DockingPosition DefaultDockingPosition
		{
			get { return DockingPosition.Center; }
		}

		public DockingPosition PossibleDockingPositions
		{
			get { return DockingPosition.Any; }
		}

		public bool CanExecuteStandardCommand(Guid commandGuid)
		{
			return false;
		}

		public void ExecuteStandardCommand(Guid commandGuid)
		{
		}

		#endregion

		#region INotifyOnVisibilityChanged Member

		/// <summary>The drive is read only while the view is shown, online and with an axis.</summary>
		public void OnVisibilityChanged(bool bVisible)
		{
			if (bVisible && APEnvironment.DataManager.Online && APEnvironment.DataManager.Axes.Count > 0)
			{
				// Axes.Count > 0 is checked here, but Reload and OnTimerElapsed also need an
				// active axis before a read starts.
				if (!_timer.Enabled) _timer.Start();
			}
			else
			{
				if (_timer.Enabled) _timer.Stop();
				// After this the stored results are null, so a reply that still arrives fails the
				// identity check in its handler and is dropped.
				CancelPendingServices();
			}
		}

		public void EnableVisibilityChangeNotification()
		{
		}

		#endregion

		#region IPrintableObject Member

		public bool AllowSelection()
		{
			return false;
		}

		public IPrintPainter CreatePrintPainter(bool bSelectionOnly)
		{
			// A snapshot of the grids as they stand now, with the control mode last read.
			return new MonitorViewPrintPainter(_controlModeText, GetRowsForPrinting(_dgvPhysicalInput), GetRowsForPrinting(_dgvLogicalInput), GetRowsForPrinting(_dgvPhysicalOutput), GetRowsForPrinting(_dgvLogicalOutput), GetRowsForPrinting(_dgvInternalState), GetRowsForPrinting(_dgvPulsesummation), GetRowsForPrinting(_dgvEncoderExternalScale), this.Font);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Takes the pin-assignment data of the active series, shows why nothing can be read
		/// (offline, no axes, unreadable files) and empties the tables until the first read.
		/// </summary>
		public void Reload()
		{
			// The order of the tests matters: online without axes, then offline, then queued
			// description-file errors. Only when none applies is the info label removed; the error
			// case reports through the message service and leaves any earlier label as it is.
			if (APEnvironment.DataManager.Online && APEnvironment.DataManager.Axes.Count == 0)
				AddInfoLabel(Resources.AxesViewNoAxes);
			else if (!APEnvironment.DataManager.Online)
				AddInfoLabel(Resources.MonitorView_InfoOffline);
			else if (APEnvironment.MessageStorage.GetMessages(MonitorViewMessageCategory.Singleton).Length > 0)
			{
				LList<string> errorDetails = new LList<string>();
				foreach (IMessage message in APEnvironment.MessageStorage.GetMessages(MonitorViewMessageCategory.Singleton))
					errorDetails.Add(message.Text);
				((IMessageService5)APEnvironment.Engine.MessageService).ErrorWithDetails(Resources.ErrorReadDescriptionFiles, new EventHandler(Helper.OnDetailsClickHandler), new DetailsEventArgs(errorDetails), "ErrorReadMonitor");
			}
			else
				RemoveInfoLabel();

			// A blank active series gives null, and OnTimerElapsed then starts no read.
			_monitorData = string.IsNullOrWhiteSpace(APEnvironment.DataManager.ActiveSeries) ? null : APEnvironment.DataManager.MonitorDataManager.GetMonitorData(APEnvironment.DataManager.ActiveSeries, Helper.GetCurrentCulture());

			foreach (DataGridView dgv in new DataGridView[] { _dgvPhysicalInput, _dgvLogicalInput, _dgvPhysicalOutput, _dgvLogicalOutput, _dgvInternalState, _dgvPulsesummation, _dgvEncoderExternalScale })
				dgv.Rows.Clear();

			// Unlike the info checks above, this also needs an active axis; it enables the toolbar
			// and the tables.
			bool online = APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis != null;
			_controlModeText = string.Empty;
			_lblControlMode.Text = online ? Resources.PleaseWaitUploadInProgress : string.Empty;
			_toolStrip.Enabled = online;
			_tblLayout.Enabled = online;
			// Lets the first tick after a reload read at once.
			_lastMonitoringTicks = 0;

			// Starts only if the frame reports the view as shown, so a hidden view does not poll.
			if (online && ((IFrame9)APEnvironment.Engine.Frame).GetVisibility(this) == ViewVisibility.Shown && !_timer.Enabled) _timer.Start();
		}

		/// <summary>Cancels the I/O read in flight and releases both read connections.</summary>
		internal void CancelPendingServices()
		{
			if (_readIOResult != null)
			{
				APEnvironment.DataManager.MonitorDataManager.CancelReadLogicalAndPhysicalIO(_readIOResult);
				_readIOResult = null;
			}
			// Runs even with nothing pending, like the internal-state disconnect below.
			APEnvironment.DataManager.SharedDisconnect(_connectObjectReadIO);
			// The internal state read cannot be cancelled; its reply is dropped when it arrives.
			_readInternalStateResult = null;
			APEnvironment.DataManager.SharedDisconnect(_connectObjectReadInternalState);
		}

		#endregion

		#region Protected methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The first load sets up the info label and grids and may start polling.
			Reload();
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			base.OnHandleDestroyed(e);
			// The window is gone, so polling stops and both connections are released.
			if (_timer.Enabled) _timer.Stop();
			CancelPendingServices();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Private methods

		private static void AddColumns(DataGridView dgv, params string[] headers)
		{
			foreach (string header in headers)
			{
				// The header text also serves as the column name.
				int i = dgv.Columns.Add(header, header);
				dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
			}
			// The first column takes the leftover width; callers pass at least one header.
			dgv.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		}

		/// <summary>The header row first, then one row a grid row, as the print painter expects.</summary>
		private static LList<LList<string>> GetRowsForPrinting(DataGridView dgv)
		{
			LList<LList<string>> data = new LList<LList<string>>();
			LList<string> header = new LList<string>();
			foreach (DataGridViewColumn column in dgv.Columns)
				header.Add(column.HeaderText);
			data.Add(header);
			foreach (DataGridViewRow row in dgv.Rows)
			{
				LList<string> values = new LList<string>();
				foreach (DataGridViewCell cell in row.Cells)
					values.Add(cell.Value == null ? string.Empty : cell.Value.ToString());
				data.Add(values);
			}
			return data;
		}

		/// <summary>Rewrites the rows in place, adding or removing rows only at the end.</summary>
		private static void UpdateDataGridViewRows(DataGridView dgv, LList<string[]> newRowValues)
		{
			// Surplus rows go first. For example, 10 rows and 7 new value arrays leave rows 0-6,
			// each overwritten with SetValues; with 12 arrays, rows 10 and 11 are appended.
			while (dgv.Rows.Count > newRowValues.Count)
				dgv.Rows.RemoveAt(dgv.Rows.Count - 1);
			for (int iRow = 0; iRow < newRowValues.Count; iRow++)
			{
				if (iRow < dgv.Rows.Count)
					dgv.Rows[iRow].SetValues(newRowValues[iRow]);
				else
					dgv.Rows.Add(newRowValues[iRow]);
			}
			// A new row must not take the selection while the grid has no focus.
			if (!dgv.Focused) dgv.ClearSelection();
		}

		/// <summary>The pin-assignment parameters of every input and output pin, each once.</summary>
		internal static LList<Tuple<byte, byte>> GetPinAssignParameters(MonitorData monitorData)
		{
			LList<Tuple<byte, byte>> parameters = new LList<Tuple<byte, byte>>();
			// No monitor data means no parameters to read.
			if (monitorData == null) return parameters;
			// Tuple compares by value, so a parameter shared by several pins, or by an input and
			// an output pin, is added once, in first-seen order.
			foreach (PosException pos in monitorData.PosInException)
				if (!parameters.Contains(new Tuple<byte, byte>(pos.ParameterClassNumber, pos.ParameterNumber))) parameters.Add(new Tuple<byte, byte>(pos.ParameterClassNumber, pos.ParameterNumber));
			foreach (PosException pos in monitorData.PosOutException)
				if (!parameters.Contains(new Tuple<byte, byte>(pos.ParameterClassNumber, pos.ParameterNumber))) parameters.Add(new Tuple<byte, byte>(pos.ParameterClassNumber, pos.ParameterNumber));
			return parameters;
		}

		/// <summary>A drive's control-mode word as the mode the pin tables are keyed by.</summary>
		internal static ControlMode ToControlMode(ushort value)
		{
			// The raw word must both fit in a byte and name a defined mode. For example, 258 casts
			// to byte 2, but it fails the range test and gives Unknown.
			return Enum.IsDefined(typeof(ControlMode), (byte)value) && value <= byte.MaxValue ? (ControlMode)value : ControlMode.Unknown;
		}

		private static string GetSignalName(MonitorData monitorData, string signalCode)
		{
			// Falls back to the code itself when no name entry matches.
			PinNameSelection pinName = monitorData.PinNameSelection.Find(x => x.SignalCode == signalCode);
			return pinName != null ? pinName.SignalName : signalCode;
		}

		private static string GetState(uint? signals, int bit)
		{
			// A null word (not read) shows "-". Otherwise the given bit decides; for example, word
			// 0x5 gives ON for bit 2 and OFF for bit 1.
			return signals == null ? "-" : (((signals.Value >> bit) & 1) != 0 ? "ON" : "OFF");
		}

		/// <summary>
		/// One row a pin: the pin's parameter holds a function code a control mode (torque in bits
		/// 16-23, velocity in bits 8-15, position and full-closed in bits 0-7); the selection table
		/// names the signal of that code for the mode; the pin's state is bit i of the signal word.
		/// </summary>
		internal static LList<string[]> GetPhysicalRows(MonitorData monitorData, LList<PosException> pins, LList<PinSelection> selection, LogicalAndPhysicalIOValues values, uint? signals)
		{
			LList<string[]> rows = new LList<string[]>();
			ControlMode mode = ToControlMode(values.ControlMode);
			// Torque uses bits 16-23 and velocity bits 8-15; every other mode, Unknown included,
			// uses bits 0-7.
			int shift = mode == ControlMode.Torque ? 16 : mode == ControlMode.Velocity ? 8 : 0;
			for (int i = 0; i < pins.Count; i++)
			{
				// A pin with a second number shows as "first/second", for example "12/13".
				string pin = pins[i].PinNumber2 != 0 ? pins[i].PinNumber + "/" + pins[i].PinNumber2 : pins[i].PinNumber.ToString();
				DriveParameterOnlineValue parameter = values.ParameterValues.Find(x => x.Assortment == pins[i].ParameterClassNumber && x.No == pins[i].ParameterNumber);
				string code = "-";
				// The parameter must be read and hold at least four bytes for ToUInt32; otherwise
				// the code stays "-".
				if (parameter != null && parameter.Value != null && parameter.Value.Length >= 4)
				{
					// For example, value 0x00123456 in velocity mode: shifted right by 8 gives
					// 0x1234, masked gives 0x34, text "34". That two-digit upper-case hex is
					// matched against ConnectValue1.
					string function = ((BitConverter.ToUInt32(parameter.Value, 0) >> shift) & 0xFF).ToString("X2");
					PinSelection pinSelection = selection.Find(x => x.ConnectValue1 == function);
					if (pinSelection != null && pinSelection.Codes.ContainsKey(mode))
						code = pinSelection.Codes[mode];
				}
				// The position in pins is also the bit in the signal word. A "-" code leaves the
				// signal name blank, and rows appear in pin order.
				rows.Add(new string[] { code == "-" ? string.Empty : GetSignalName(monitorData, code), pin, code, GetState(signals, i) });
			}
			return rows;
		}

		/// <summary>One row a logical (then external) signal of the given direction that the control mode has.</summary>
		internal static LList<string[]> GetLogicalRows(MonitorData monitorData, string signalType, ControlMode mode, uint? signals, uint? extSignals)
		{
			LList<string[]> rows = new LList<string[]>();
			// Logical signals first, then external ones, each tested against its own signal word.
			foreach (Tuple<LList<PinAssign>, uint?> table in new Tuple<LList<PinAssign>, uint?>[] { Tuple.Create(monitorData.LogicalSignal, signals), Tuple.Create(monitorData.ExtSignal, extSignals) })
			{
				foreach (PinAssign signal in table.Item1)
				{
					int bit;
					// Skips the other direction, modes without an entry, "-" codes and non-numeric
					// PinNumber. PinNumber serves as the bit index in the signal word.
					if (signal.SignalType != signalType || !signal.Pins.ContainsKey(mode) || signal.Pins[mode].SignalCode == "-" || !int.TryParse(signal.PinNumber, out bit)) continue;
					rows.Add(new string[] { signal.Pins[mode].SignalName, signal.PinNumber, signal.Pins[mode].SignalCode, GetState(table.Item2, bit) });
				}
			}
			return rows;
		}

		/// <summary>One row a scale-table item of the given numbers, in the table's order: the value times its scale, with its unit.</summary>
		internal static LList<string[]> GetValueRows(MonitorData monitorData, InternalStateVariablesValues values, params byte[] numbers)
		{
			// Items are chosen by Number but ordered by their Order field, not by the order of the
			// numbers argument.
			LList<ScaleSelection> items = monitorData.ScaleSelection.FindAll(x => Array.IndexOf(numbers, x.Number) >= 0);
			items.Sort((a, b) => a.Order.CompareTo(b.Order));
			LList<string[]> rows = new LList<string[]>();
			foreach (ScaleSelection item in items)
			{
				long? value = null;
				// A number not handled here leaves value null, shown as "-".
				switch (item.Number)
				{
					case ScaleSelection.POWER_SUPPLY_VOLTAGE_NO: value = values.PowerSupplyVoltage; break;
					case ScaleSelection.COMMAND_POSITION_DEVIATION_NO: value = values.CommandPositionDeviation; break;
					case ScaleSelection.ACTUAL_SPEED_NO: value = values.ActualSpeed; break;
					case ScaleSelection.TORQUE_COMMAND_NO: value = values.TorqueCommand; break;
					case ScaleSelection.LOAD_RATIO_NO: value = values.LoadRatio; break;
					case ScaleSelection.COMMAND_LOCATION: value = values.CommandPosition; break;
					case ScaleSelection.ENCODER_PULSE_SUMMATION: value = values.EncoderpulseSum; break;
					case ScaleSelection.ROTATE_ONE_DATA: value = values.OneRotationData; break;
					case ScaleSelection.MULTI_CIRCLE_DATA: value = values.MultiRotationData; break;
				}
				decimal scale;
				// Unparsable scale text counts as 1.
				if (!decimal.TryParse(item.Scale, NumberStyles.Float, CultureInfo.InvariantCulture, out scale)) scale = 1;
				// Decimals come from the scale text. For example, "0.01" gives 2, so a raw 1234
				// shows as 12.34; "1" gives 0 decimals.
				int decimals = item.Scale.IndexOf('.') < 0 ? 0 : item.Scale.Length - item.Scale.IndexOf('.') - 1;
				rows.Add(new string[] { item.DatasMeaning, value == null ? "-" : (value.Value * scale).ToString("F" + decimals, CultureInfo.InvariantCulture), item.Unit });
			}
			return rows;
		}

		private void OnTimerElapsed(object sender, EventArgs e)
		{
			// No read without an axis or pin data.
			if (APEnvironment.DataManager.ActiveAxis == null || _monitorData == null) return;
			if (_inTimerElapsed) return;
			try
			{
				_inTimerElapsed = true;
				// A clock set back would hold reads off for a long time; resetting to 0 lets this
				// tick read.
				if (_lastMonitoringTicks > DateTime.Now.Ticks) _lastMonitoringTicks = 0;
				// For example, last round at T and this tick at T+0.4 s: 4,000,000 < 10,000,000
				// ticks, so it waits.
				if (DateTime.Now.Ticks - _lastMonitoringTicks < _monitoringIntervalTicks) return;
				// Waits until both reads of the last round have finished, so at most one of each
				// is in flight.
				if (_readIOResult != null || _readInternalStateResult != null) return;
				// Stamped before the reads start, so a failed start still waits a full interval
				// before retrying.
				_lastMonitoringTicks = DateTime.Now.Ticks;

				// Each read has its own try, so a failed I/O start does not prevent the
				// internal-state read. A failure releases its connection and shows its message in
				// the control-mode label.
				try
				{
					APEnvironment.DataManager.SharedConnect(_connectObjectReadIO);
					// The axis is passed as the async state, so the handler can compare its
					// IndexList later.
					_readIOResult = APEnvironment.DataManager.MonitorDataManager.BeginReadLogicalAndPhysicalIOs(APEnvironment.DataManager.OnlineDevice, APEnvironment.DataManager.ActiveAxis, GetPinAssignParameters(_monitorData), new AsyncCallback(OnReadIOCompleted), APEnvironment.DataManager.ActiveAxis);
				}
				catch (Exception ex)
				{
					APEnvironment.DataManager.SharedDisconnect(_connectObjectReadIO);
					_lblControlMode.Text = ex.Message;
				}

				try
				{
					APEnvironment.DataManager.SharedConnect(_connectObjectReadInternalState);
					_readInternalStateResult = APEnvironment.DataManager.MonitorDataManager.BeginReadInternalStateVariables(APEnvironment.DataManager.OnlineDevice, APEnvironment.DataManager.ActiveAxis, new AsyncCallback(OnReadInternalStateCompleted), APEnvironment.DataManager.ActiveAxis);
				}
				catch (Exception ex)
				{
					APEnvironment.DataManager.SharedDisconnect(_connectObjectReadInternalState);
					_lblControlMode.Text = ex.Message;
				}
			}
			finally
			{
				_inTimerElapsed = false;
			}
		}

		/// <summary>Shows the control mode and the four I/O tables, unless the axis changed meanwhile.</summary>
		private void OnReadIOCompleted(IAsyncResult result)
		{
			// A result that is not the stored one, such as a reply after CancelPendingServices
			// cleared the field, is dropped at once.
			if (result != _readIOResult) return;
			// The axis the read was for; values are shown only if the active axis still has this
			// IndexList and the device is still online.
			byte indexList = ((Axis)result.AsyncState).IndexList;
			try
			{
				LogicalAndPhysicalIOValues values = APEnvironment.DataManager.MonitorDataManager.EndReadLogicalAndPhysicalIO(result);
				if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList && _monitorData != null)
				{
					ControlMode mode = ToControlMode(values.ControlMode);
					_controlModeText = mode.ToString();
					_lblControlMode.Text = _controlModeText;
					UpdateDataGridViewRows(_dgvPhysicalInput, GetPhysicalRows(_monitorData, _monitorData.PosInException, _monitorData.PinDiSelection, values, values.PhysicalInputSignal));
					UpdateDataGridViewRows(_dgvPhysicalOutput, GetPhysicalRows(_monitorData, _monitorData.PosOutException, _monitorData.PinDoSelection, values, values.PhysicalOutputSignal));
					UpdateDataGridViewRows(_dgvLogicalInput, GetLogicalRows(_monitorData, "IN", mode, values.LogicalInputSignal, values.ExtInputSignal));
					UpdateDataGridViewRows(_dgvLogicalOutput, GetLogicalRows(_monitorData, "OUT", mode, values.LogicalOutputSignal, values.ExtOutputSignal));
				}
			}
			catch (Exception ex)
			{
				// Cancellation is not reported; other errors show only while online on the same
				// axis.
				if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList && !(ex is OperationCanceledException))
					_lblControlMode.Text = string.Format(Resources.MonitorView_ErrorReadMonitorDataReason, ex.Message);
			}
			finally
			{
				// Runs even after an error, so the next round is not blocked by a stale result.
				APEnvironment.DataManager.SharedDisconnect(_connectObjectReadIO);
				_readIOResult = null;
			}
		}

		/// <summary>Shows the internal state, pulse summation and encoder tables, unless the axis changed meanwhile.</summary>
		private void OnReadInternalStateCompleted(IAsyncResult result)
		{
			// The same identity check as for the I/O read.
			if (result != _readInternalStateResult) return;
			byte indexList = ((Axis)result.AsyncState).IndexList;
			try
			{
				InternalStateVariablesValues values = APEnvironment.DataManager.MonitorDataManager.EndReadInternalStateVariables(result);
				if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList && _monitorData != null)
				{
					UpdateDataGridViewRows(_dgvInternalState, GetValueRows(_monitorData, values, ScaleSelection.POWER_SUPPLY_VOLTAGE_NO, ScaleSelection.COMMAND_POSITION_DEVIATION_NO, ScaleSelection.ACTUAL_SPEED_NO, ScaleSelection.TORQUE_COMMAND_NO, ScaleSelection.LOAD_RATIO_NO));
					UpdateDataGridViewRows(_dgvPulsesummation, GetValueRows(_monitorData, values, ScaleSelection.COMMAND_LOCATION, ScaleSelection.ENCODER_PULSE_SUMMATION));
					UpdateDataGridViewRows(_dgvEncoderExternalScale, GetValueRows(_monitorData, values, ScaleSelection.ROTATE_ONE_DATA, ScaleSelection.MULTI_CIRCLE_DATA));
				}
			}
			catch (Exception ex)
			{
				// Shown only while online on the same axis.
				if (APEnvironment.DataManager.Online && APEnvironment.DataManager.ActiveAxis?.IndexList == indexList)
					_lblControlMode.Text = string.Format(Resources.MonitorView_ErrorReadMonitorDataReason, ex.Message);
			}
			finally
			{
				// Clearing the result lets OnTimerElapsed start the next round.
				APEnvironment.DataManager.SharedDisconnect(_connectObjectReadInternalState);
				_readInternalStateResult = null;
			}
		}

		/// <summary>Clears the drive's multi-turn data after a Yes answer, with reading stopped meanwhile.</summary>
		private void OnClearMultiTurnDataButtonClick(object sender, EventArgs e)
		{
			// Yes is the default; any other answer leaves the drive untouched.
			PromptResult pr = ((IMessageService5)APEnvironment.Engine.MessageService).Prompt(Resources.MonitorView_PromptClearMultiTurnData, PromptChoice.YesNo, PromptResult.Yes, "PromptClearMultiTurnData");
			if (pr != PromptResult.Yes) return;

			IProgressCallback progressCallback = null;
			try
			{
				_toolStrip.Enabled = false;
				// Stops polling and cancels pending reads before the clear, so no monitoring read
				// starts while it runs.
				if (_timer.Enabled) _timer.Stop();
				CancelPendingServices();

				progressCallback = APEnvironment.Engine.StartLengthyOperation();
				// A single step that cannot be aborted.
				progressCallback.Abortable = false;
				progressCallback.NextTask(Resources.MonitorView_ClearMultiTurnData, 1, null);
				progressCallback.TaskProgress(Resources.MonitorView_ClearMultiTurnData, 1);

				APEnvironment.DataManager.SharedConnect(_connectObjectClearMultiTurnData);
				// Begin followed at once by End: the clear runs synchronously, and its errors
				// reach the catch below.
				APEnvironment.DataManager.MonitorDataManager.EndClearAMPMultiTurnData(APEnvironment.DataManager.MonitorDataManager.BeginClearAMPMultiTurnData(APEnvironment.DataManager.OnlineDevice, APEnvironment.DataManager.ActiveAxis, null, null));
			}
			catch (Exception ex)
			{
				((IMessageService5)APEnvironment.Engine.MessageService).Error(string.Format(Resources.MonitorView_ErrorClearAMPMultiTurnData, ex.Message), "ErrorClearMultiTurnDataException");
			}
			finally
			{
				// Runs whether the clear succeeded or not. The toolbar is re-enabled, ticks are
				// reset so a read follows at once, and _timer.Start runs whatever the timer's
				// state was before the click.
				APEnvironment.DataManager.SharedDisconnect(_connectObjectClearMultiTurnData);
				if (progressCallback != null) progressCallback.Finish();
				_toolStrip.Enabled = true;
				_lastMonitoringTicks = 0;
				_timer.Start();
			}
		}

		private void OnPrintButtonClick(object sender, EventArgs e)
		{
			Helper.Print(this);
		}

		private void AddInfoLabel(string info)
		{
			// Built once and docked at the top of the panel; later calls only change its text.
			if (_lblInfo == null)
			{
				_lblInfo = new Label();
				_lblInfo.Text = info;
				_lblInfo.BorderStyle = BorderStyle.FixedSingle;
				_lblInfo.AutoEllipsis = true;
				_lblInfo.TextAlign = ContentAlignment.MiddleLeft;
				_lblInfo.Height = 32;
				_lblInfo.Dock = DockStyle.Top;
				_lblInfo.ForeColor = Color.FromArgb(159, 96, 0);
				_lblInfo.BackColor = Color.FromArgb(254, 239, 179);

				_panel.Controls.Add(_lblInfo);
			}
			else
				_lblInfo.Text = info;
		}

		private void RemoveInfoLabel()
		{
			if (_lblInfo != null)
			{
				// Forgotten after removal, so the next AddInfoLabel builds a new label.
				_panel.Controls.Remove(_lblInfo);
				_lblInfo = null;
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this._toolStrip = new System.Windows.Forms.ToolStrip();
			this._tsbClearMultiTurnData = new System.Windows.Forms.ToolStripButton();
			this._tsbPrint = new System.Windows.Forms.ToolStripButton();
			this._panel = new System.Windows.Forms.Panel();
			this._tblLayout = new System.Windows.Forms.TableLayoutPanel();
			this._lblControlMode = new System.Windows.Forms.Label();
			this._grpPhysicalInput = new System.Windows.Forms.GroupBox();
			this._grpLogicalInput = new System.Windows.Forms.GroupBox();
			this._grpPhysicalOutput = new System.Windows.Forms.GroupBox();
			this._grpLogicalOutput = new System.Windows.Forms.GroupBox();
			this._grpInternalState = new System.Windows.Forms.GroupBox();
			this._grpPulsesummation = new System.Windows.Forms.GroupBox();
			this._grpEncoderExternalScale = new System.Windows.Forms.GroupBox();
			this._dgvPhysicalInput = new NorvoRa.DataGridViewEx();
			this._dgvLogicalInput = new NorvoRa.DataGridViewEx();
			this._dgvPhysicalOutput = new NorvoRa.DataGridViewEx();
			this._dgvLogicalOutput = new NorvoRa.DataGridViewEx();
			this._dgvInternalState = new NorvoRa.DataGridViewEx();
			this._dgvPulsesummation = new NorvoRa.DataGridViewEx();
			this._dgvEncoderExternalScale = new NorvoRa.DataGridViewEx();
			this._toolStrip.SuspendLayout();
			this._panel.SuspendLayout();
			this._tblLayout.SuspendLayout();
			this.SuspendLayout();
			//
			// _toolStrip
			//
			this._toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this._toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this._tsbClearMultiTurnData,
			this._tsbPrint});
			this._toolStrip.Name = "_toolStrip";
			//
			// _tsbClearMultiTurnData
			//
			this._tsbClearMultiTurnData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._tsbClearMultiTurnData.Name = "_tsbClearMultiTurnData";
			this._tsbClearMultiTurnData.Text = Resources.MonitorView_ClearMultiTurnData;
			this._tsbClearMultiTurnData.Click += new System.EventHandler(this.OnClearMultiTurnDataButtonClick);
			//
			// _tsbPrint
			//
			this._tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._tsbPrint.Name = "_tsbPrint";
			this._tsbPrint.Text = "Print";
			this._tsbPrint.Click += new System.EventHandler(this.OnPrintButtonClick);
			//
			// _panel
			//
			this._panel.Controls.Add(this._tblLayout);
			this._panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._panel.Name = "_panel";
			//
			// _tblLayout
			//
			this._tblLayout.AutoScroll = true;
			this._tblLayout.ColumnCount = 2;
			this._tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tblLayout.Controls.Add(this._lblControlMode, 0, 0);
			this._tblLayout.Controls.Add(this._grpPhysicalInput, 0, 1);
			this._tblLayout.Controls.Add(this._grpLogicalInput, 1, 1);
			this._tblLayout.Controls.Add(this._grpPhysicalOutput, 0, 2);
			this._tblLayout.Controls.Add(this._grpLogicalOutput, 1, 2);
			this._tblLayout.Controls.Add(this._grpInternalState, 0, 3);
			this._tblLayout.Controls.Add(this._grpPulsesummation, 1, 3);
			this._tblLayout.Controls.Add(this._grpEncoderExternalScale, 1, 4);
			this._tblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tblLayout.Name = "_tblLayout";
			this._tblLayout.RowCount = 5;
			this._tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this._tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 230F));
			this._tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
			this._tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 170F));
			this._tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
			this._tblLayout.SetColumnSpan(this._lblControlMode, 2);
			this._tblLayout.SetRowSpan(this._grpInternalState, 2);
			//
			// _lblControlMode
			//
			this._lblControlMode.Dock = System.Windows.Forms.DockStyle.Fill;
			this._lblControlMode.Name = "_lblControlMode";
			this._lblControlMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// _grpPhysicalInput .. _grpEncoderExternalScale
			//
			this._grpPhysicalInput.Controls.Add(this._dgvPhysicalInput);
			this._grpPhysicalInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpPhysicalInput.Text = Resources.MonitorView_PrintTitlePhysicalInput;
			this._grpLogicalInput.Controls.Add(this._dgvLogicalInput);
			this._grpLogicalInput.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpLogicalInput.Text = Resources.MonitorView_PrintTitleLogicalInput;
			this._grpPhysicalOutput.Controls.Add(this._dgvPhysicalOutput);
			this._grpPhysicalOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpPhysicalOutput.Text = Resources.MonitorView_PrintTitlePhysicalOutput;
			this._grpLogicalOutput.Controls.Add(this._dgvLogicalOutput);
			this._grpLogicalOutput.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpLogicalOutput.Text = Resources.MonitorView_PrintTitleLogicalOutput;
			this._grpInternalState.Controls.Add(this._dgvInternalState);
			this._grpInternalState.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpInternalState.Text = Resources.MonitorView_PrintTitleInternalState;
			this._grpPulsesummation.Controls.Add(this._dgvPulsesummation);
			this._grpPulsesummation.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpPulsesummation.Text = Resources.MonitorView_PrintTitlePulsesummation;
			this._grpEncoderExternalScale.Controls.Add(this._dgvEncoderExternalScale);
			this._grpEncoderExternalScale.Dock = System.Windows.Forms.DockStyle.Fill;
			this._grpEncoderExternalScale.Text = Resources.MonitorView_PrintTitleIEncoderExternalScale;
			//
			// _dgvPhysicalInput .. _dgvEncoderExternalScale
			//
			foreach (DataGridViewEx dgv in new DataGridViewEx[] { this._dgvPhysicalInput, this._dgvLogicalInput, this._dgvPhysicalOutput, this._dgvLogicalOutput, this._dgvInternalState, this._dgvPulsesummation, this._dgvEncoderExternalScale })
			{
				dgv.AllowUserToAddRows = false;
				dgv.AllowUserToDeleteRows = false;
				dgv.AllowUserToResizeRows = false;
				dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
				dgv.BackgroundColor = System.Drawing.SystemColors.Window;
				dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
				dgv.Dock = System.Windows.Forms.DockStyle.Fill;
				dgv.ReadOnly = true;
				dgv.RowHeadersVisible = false;
				dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			}
			this._dgvPhysicalInput.Name = "_dgvPhysicalInput";
			this._dgvLogicalInput.Name = "_dgvLogicalInput";
			this._dgvPhysicalOutput.Name = "_dgvPhysicalOutput";
			this._dgvLogicalOutput.Name = "_dgvLogicalOutput";
			this._dgvInternalState.Name = "_dgvInternalState";
			this._dgvPulsesummation.Name = "_dgvPulsesummation";
			this._dgvEncoderExternalScale.Name = "_dgvEncoderExternalScale";
			//
			// MonitorView
			//
			this.Controls.Add(this._panel);
			this.Controls.Add(this._toolStrip);
			this.Name = "MonitorView";
			this.Size = new System.Drawing.Size(900, 700);
			this._toolStrip.ResumeLayout(false);
			this._toolStrip.PerformLayout();
			this._tblLayout.ResumeLayout(false);
			this._panel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
