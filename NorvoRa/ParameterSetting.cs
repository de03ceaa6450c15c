/*
 * Shows the parameters of the connected amplifier's series with their defaults, and fills in the
 * amplifier's own values. Loading the form connects through AMPInitManager, reads the series'
 * definitions from its spreadsheet, lists them and reads every value; the Write button writes each
 * default and then reads all values back; closing the form disconnects. A WelvarexEditorException
 * on any of these steps is shown as an error message.
 */
using System;
using System.IO;
using System.Windows.Forms;
using _3S.CoDeSys.Utilities;

namespace NorvoRa
{
	/// <summary>
	/// Default setting of the amplifier's parameters over USB: lists the parameters its series defines with the
	/// amplifier's values, and writes every default to the amplifier, reading each back.
	/// </summary>
	internal class ParameterSetting : Form
	{
		private ListView _listView = new ListView();
		private Button _btnWrite = new Button();
		private Button _btnClose = new Button();
		/// <summary>
		/// Holds a value only once OnLoad has read the definitions; it stays null when the connect
		/// or the spreadsheet fails.
		/// </summary>
		private ParameterData _parameterData;

		internal ParameterSetting()
		{
			Text = Properties.Resources.ParameterSetting_Title;
			ClientSize = new System.Drawing.Size(560, 360);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			_listView.View = View.Details;
			_listView.FullRowSelect = true;
			_listView.SetBounds(8, 8, 544, 308);
			_listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			_listView.Columns.Add(Properties.Resources.ParameterView_ColumnNameClass, 50);
			_listView.Columns.Add(Properties.Resources.ParameterView_ColumnNameNumber, 50);
			_listView.Columns.Add(Properties.Resources.ParameterView_ColumnNameName, 250);
			_listView.Columns.Add(Properties.Resources.ParameterSetting_ColumnDefault, 90);
			_listView.Columns.Add(Properties.Resources.ParameterSetting_ColumnRead, 90);
			_btnWrite.Text = Properties.Resources.ParameterSetting_Write;
			_btnWrite.SetBounds(336, 324, 120, 28);
			_btnWrite.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_btnWrite.Click += new EventHandler(OnWriteClick);
			_btnClose.Text = "OK";
			_btnClose.SetBounds(464, 324, 88, 28);
			_btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			_btnClose.DialogResult = DialogResult.OK;
			CancelButton = _btnClose;
			Controls.AddRange(new Control[] { _listView, _btnWrite, _btnClose });
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				uint ret = AMPInitManager.Connect();
				// Any code other than the OK code becomes an exception with its text, so the catch
				// below disables writing and the list stays empty.
				if (ret != PTUsbDrvIFRef.PTUDL_ER_OK)
					throw new WelvarexEditorException(AMPInitManager.ErrorText(ret));
				_parameterData = ReadDefinitions(AMPInitManager.AmpKind);
				foreach (DriveParameter parameter in _parameterData.Parameters)
					_listView.Items.Add(new ListViewItem(new string[] { parameter.Assortment.ToString(), parameter.No.ToString(),
						parameter.Name, parameter.DefaultValue.ToString(), string.Empty })).Tag = parameter;
				// Fills the fifth column with the values the amplifier holds before anything is
				// written.
				SendToAmplifier(RtexParameterCmdTypeCodes.ReadParameter);
			}
			catch (WelvarexEditorException exception)
			{
				// This is also reached when the definitions load but the first read fails, so the
				// list can show parameters that cannot be written from this form.
				_btnWrite.Enabled = false;
				APEnvironment.Engine.MessageService.Error(exception.Message);
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// Runs on every close, whether or not OnLoad's connect succeeded.
			AMPInitManager.Disconnect();
			base.OnFormClosed(e);
		}

		private void OnWriteClick(object sender, EventArgs e)
		{
			try
			{
				SendToAmplifier(RtexParameterCmdTypeCodes.WriteParameter);
				// The read-back shows what the amplifier now holds. If a write throws partway
				// through, the read is skipped, and the column keeps the write replies up to that
				// parameter.
				SendToAmplifier(RtexParameterCmdTypeCodes.ReadParameter);
			}
			catch (WelvarexEditorException exception)
			{
				APEnvironment.Engine.MessageService.Error(exception.Message);
			}
		}

		/// <summary>Sends the command for every listed parameter (a write sends its default) and shows the value answered.</summary>
		private void SendToAmplifier(RtexParameterCmdTypeCodes code)
		{
			foreach (ListViewItem item in _listView.Items)
			{
				DriveParameter parameter = (DriveParameter)item.Tag;
				// Sub-item 4 is the fifth column, the read column. Each call passes the default
				// cast to int, whether it is a read or a write, and the answer replaces the cell's
				// text.
				item.SubItems[4].Text = AMPInitManager.SendAndReceive(code, parameter.Assortment, parameter.No, (int)parameter.DefaultValue).ToString();
			}
		}

		/// <summary>
		/// The parameter definitions of the amplifier's series: its "standard" spreadsheet, read as the
		/// parameter view reads it.
		/// </summary>
		private static ParameterData ReadDefinitions(string ampKind)
		{
			string folder;
			// When TranslateAMPNo gives an empty series, the series and the folder both take
			// DataManager.SeriesOf's answer, or empty text if that is null. For example, if
			// SeriesOf gives "X", the file is "X standard.xlsx" in the folder X under
			// INIDEFBASEDIR.
			string series = Helper.TranslateAMPNo(ampKind, out folder);
			if (series.Length == 0)
				series = folder = DataManager.SeriesOf(ampKind) ?? string.Empty;
			string file = Path.Combine(Helper.INIDEFBASEDIR, folder, series + " standard.xlsx");
			ParameterData data = DataManager.ReadParameterDataXlsx(file);
			// Only the first spreadsheet error is reported, and any error at all stops the dialog
			// from using the data.
			if (data.ExcelErrors.Count > 0)
				throw new WelvarexEditorException(data.ExcelErrors[0]);
			return data;
		}
	}
}
