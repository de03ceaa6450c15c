/*
 * Lets the user edit a drive parameter's integer value in three linked views: a read-only decimal
 * box, a hex box and up to 32 bit toggle buttons. All views read and write the single field
 * _value. Each edit path, hex typing or a bit click, changes _value, refreshes the other views and
 * then runs CheckValue, which disables OK while the value is outside the parameter's Min..Max. The
 * parameter's range decides how many hex digits and bit buttons are in use and which bit counts as
 * the sign bit, so values are shown and edited as two's complement of that width.
 */
using System;
using System.Windows.Forms;
using Welvarex.Model.Drives;
using System.Globalization;
using NorvoRa.Properties;

namespace NorvoRa
{
	internal partial class BinHexDialog : Form
	{
		/// <summary>
		/// Supplies Name, Min and Max; Min and Max decide the width and the allowed range.
		/// </summary>
		private DriveParameter _parameter;
		/// <summary>
		/// Value passed in; it is restored when the hex text cannot be parsed.
		/// </summary>
		private long _valueOrg;
		private long _value;
		/// <summary>
		/// Hex digits shown and accepted: 2, 4 or 8.
		/// </summary>
		private int _maxNumCharsHexTextBox;
		/// <summary>
		/// Bit index treated as the sign: 7, 15, 31 or 63, chosen from Max alone.
		/// </summary>
		private int _signbit;
		/// <summary>
		/// Set while code writes the hex box, so OnHexTextBoxTextChanged does not reparse the text
		/// it just wrote.
		/// </summary>
		private bool _ignoreHexValueChanged;
		private bool _ignoreBitValueChanged;

		internal BinHexDialog(DriveParameter parameter, long value)
		{
			InitializeComponent();

			_paramNameLabel.Text = parameter.Name;
			_parameter = parameter;
			_valueOrg = value;
			_value = value;

			_maxNumCharsHexTextBox = 2;

			// Width comes from the span |Min|+Max. Min -128 and Max 127 give 255, which stays at 2
			// digits and bits 0-7. Min 0 and Max 256 give 4 digits and enable bits 8-15.
			if (Math.Abs(parameter.Min) + parameter.Max > 0xFFL)
			{
				_maxNumCharsHexTextBox = 4;
				_btnBit8.Enabled = true;
				_btnBit9.Enabled = true;
				_btnBit10.Enabled = true;
				_btnBit11.Enabled = true;
				_btnBit12.Enabled = true;
				_btnBit13.Enabled = true;
				_btnBit14.Enabled = true;
				_btnBit15.Enabled = true;
			}

			// A span above 0xFFFF widens to 8 digits and enables bits 16-31; the first check has
			// already passed then, so both blocks apply.
			if (Math.Abs(parameter.Min) + parameter.Max > 0xFFFFL)
			{
				_maxNumCharsHexTextBox = 8;
				_btnBit16.Enabled = true;
				_btnBit17.Enabled = true;
				_btnBit18.Enabled = true;
				_btnBit19.Enabled = true;
				_btnBit20.Enabled = true;
				_btnBit21.Enabled = true;
				_btnBit22.Enabled = true;
				_btnBit23.Enabled = true;
				_btnBit24.Enabled = true;
				_btnBit25.Enabled = true;
				_btnBit26.Enabled = true;
				_btnBit27.Enabled = true;
				_btnBit28.Enabled = true;
				_btnBit29.Enabled = true;
				_btnBit30.Enabled = true;
				_btnBit31.Enabled = true;
			}
			
			// Trace: Max 127 gives 7. Max 200 gives 15, since only the second check fires. Max
			// 0x10000 passes all checks and ends at 31. Max above 0x7FFFFFFF gives 63, whose bit
			// has no button.
			_signbit = parameter.Max <= 0x7fL ? 7 : 15;
			if(parameter.Max > 0x7fL)
			{
				_signbit = parameter.Max <= 0x7fffL ? 15 : 31;
			}
			if(parameter.Max > 0x7fffL)
			{
				_signbit = parameter.Max <= 0x7fffffffL ? 31 : 63;
			}

			// Fill all views from the initial value and set the OK state before the dialog is
			// shown.
			UpdateDecimalValue();
			UpdateHexValue();
			UpdateBitValues();

			CheckValue();
		}

		/// <summary>
		/// Current value as a long, negative when the sign bit was set.
		/// </summary>
		internal long Value
		{
			get { return _value; }
		}

		private void OnHexTextBoxKeyDown(object sender, KeyEventArgs e)
		{
			// Editing and caret keys are always allowed, even when the box is full. Digits and
			// letters A-F are checked by key code, so both cases pass, and only while fewer than
			// _maxNumCharsHexTextBox characters are present.
			bool keyAccepted = e.KeyCode == Keys.Back || e.KeyCode == Keys.Left ||
					e.KeyCode == Keys.Right || e.KeyCode == Keys.Home || e.KeyCode == Keys.End ||
					e.KeyCode == Keys.Delete;
			if (!keyAccepted && _tbHex.Text.Length < _maxNumCharsHexTextBox)
			{
				// 0-9
				if (!keyAccepted) keyAccepted = e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9;

				// NumPad 0-9
				if (!keyAccepted) keyAccepted = e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9;

				// a-f, A-F
				if (!keyAccepted) keyAccepted = e.KeyCode >= Keys.A && e.KeyCode <= Keys.F;
			}

			if (!keyAccepted)
			{
				// SuppressKeyPress stops the character from reaching the text box.
				e.SuppressKeyPress = true;
				e.Handled = true;
			}
		}

		private void OnHexTextBoxTextChanged(object sender, EventArgs e)
		{
			if (_ignoreHexValueChanged) return;

			// Empty or unparsable text falls back to the original value and selects the text, so
			// the next keystroke replaces it.
			if (!long.TryParse(_tbHex.Text, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out _value))
			{
				_value = _valueOrg;
				_tbHex.SelectAll();
			}

			// Parsed hex is unsigned, so it is sign-extended here. With sign bit 7, "FF" parses to
			// 255; bit 7 is set, SetBit ORs in -1L << 7 and the value becomes -1.
			if(GetBit(_signbit))
			{
				SetBit(_signbit, true);
			}

			// The hex box is not rewritten here, which keeps the user's text and caret as typed.
			UpdateDecimalValue();
			UpdateBitValues();
			CheckValue();
		}

		private void OnBitXButtonClick(object sender, EventArgs e)
		{
			if (_ignoreBitValueChanged) return;

			// Each button flips its own bit; flipping the sign bit also sets or clears every bit
			// above it through SetBit.
			if(sender == _btnBit0)
			{
				SetBit(0, !GetBit(0));
				_btnBit0.Text = GetBit(0) ? "1" : "0";
			}
			else if(sender == _btnBit1)
			{
				SetBit(1, !GetBit(1));
				_btnBit1.Text = GetBit(1) ? "1" : "0";
			}
			else if (sender == _btnBit2)
			{
				SetBit(2, !GetBit(2));
				_btnBit2.Text = GetBit(2) ? "1" : "0";
			}
			else if (sender == _btnBit3)
			{
				SetBit(3, !GetBit(3));
				_btnBit3.Text = GetBit(3) ? "1" : "0";
			}
			else if (sender == _btnBit4)
			{
				SetBit(4, !GetBit(4));
				_btnBit4.Text = GetBit(4) ? "1" : "0";
			}
			else if (sender == _btnBit5)
			{
				SetBit(5, !GetBit(5));
				_btnBit5.Text = GetBit(5) ? "1" : "0";
			}
			else if (sender == _btnBit6)
			{
				SetBit(6, !GetBit(6));
				_btnBit6.Text = GetBit(6) ? "1" : "0";
			}
			else if (sender == _btnBit7)
			{
				SetBit(7, !GetBit(7));
				_btnBit7.Text = GetBit(7) ? "1" : "0";
			}
			else if (sender == _btnBit8)
			{
				SetBit(8, !GetBit(8));
				_btnBit8.Text = GetBit(8) ? "1" : "0";
			}
			else if (sender == _btnBit9)
			{
				SetBit(9, !GetBit(9));
				_btnBit9.Text = GetBit(9) ? "1" : "0";
			}
			else if (sender == _btnBit10)
			{
				SetBit(10, !GetBit(10));
				_btnBit10.Text = GetBit(10) ? "1" : "0";
			}
			else if (sender == _btnBit11)
			{
				SetBit(11, !GetBit(11));
				_btnBit11.Text = GetBit(11) ? "1" : "0";
			}
			else if (sender == _btnBit12)
			{
				SetBit(12, !GetBit(12));
				_btnBit12.Text = GetBit(12) ? "1" : "0";
			}
			else if (sender == _btnBit13)
			{
				SetBit(13, !GetBit(13));
				_btnBit13.Text = GetBit(13) ? "1" : "0";
			}
			else if (sender == _btnBit14)
			{
				SetBit(14, !GetBit(14));
				_btnBit14.Text = GetBit(14) ? "1" : "0";
			}
			else if (sender == _btnBit15)
			{
				SetBit(15, !GetBit(15));
				_btnBit15.Text = GetBit(15) ? "1" : "0";
			}
			else if (sender == _btnBit16)
			{
				SetBit(16, !GetBit(16));
				_btnBit16.Text = GetBit(16) ? "1" : "0";
			}
			else if (sender == _btnBit17)
			{
				SetBit(17, !GetBit(17));
				_btnBit17.Text = GetBit(17) ? "1" : "0";
			}
			else if (sender == _btnBit18)
			{
				SetBit(18, !GetBit(18));
				_btnBit18.Text = GetBit(18) ? "1" : "0";
			}
			else if (sender == _btnBit19)
			{
				SetBit(19, !GetBit(19));
				_btnBit19.Text = GetBit(19) ? "1" : "0";
			}
			else if (sender == _btnBit20)
			{
				SetBit(20, !GetBit(20));
				_btnBit20.Text = GetBit(20) ? "1" : "0";
			}
			else if (sender == _btnBit21)
			{
				SetBit(21, !GetBit(21));
				_btnBit21.Text = GetBit(21) ? "1" : "0";
			}
			else if (sender == _btnBit22)
			{
				SetBit(22, !GetBit(22));
				_btnBit22.Text = GetBit(22) ? "1" : "0";
			}
			else if (sender == _btnBit23)
			{
				SetBit(23, !GetBit(23));
				_btnBit23.Text = GetBit(23) ? "1" : "0";
			}
			else if (sender == _btnBit24)
			{
				SetBit(24, !GetBit(24));
				_btnBit24.Text = GetBit(24) ? "1" : "0";
			}
			else if (sender == _btnBit25)
			{
				SetBit(25, !GetBit(25));
				_btnBit25.Text = GetBit(25) ? "1" : "0";
			}
			else if (sender == _btnBit26)
			{
				SetBit(26, !GetBit(26));
				_btnBit26.Text = GetBit(26) ? "1" : "0";
			}
			else if (sender == _btnBit27)
			{
				SetBit(27, !GetBit(27));
				_btnBit27.Text = GetBit(27) ? "1" : "0";
			}
			else if (sender == _btnBit28)
			{
				SetBit(28, !GetBit(28));
				_btnBit28.Text = GetBit(28) ? "1" : "0";
			}
			else if (sender == _btnBit29)
			{
				SetBit(29, !GetBit(29));
				_btnBit29.Text = GetBit(29) ? "1" : "0";
			}
			else if (sender == _btnBit30)
			{
				SetBit(30, !GetBit(30));
				_btnBit30.Text = GetBit(30) ? "1" : "0";
			}
			else if (sender == _btnBit31)
			{
				SetBit(31, !GetBit(31));
				_btnBit31.Text = GetBit(31) ? "1" : "0";
			}

			// A click on the sign bit changes the bits above it too, so all buttons are refreshed.
			UpdateBitValues();
			UpdateDecimalValue();
			UpdateHexValue();
			CheckValue();
		}

		private void UpdateDecimalValue()
		{
			_tbDecimal.Text = _value.ToString();
		}

		private void UpdateHexValue()
		{
			// The finally block resets the flag even if setting Text throws; otherwise all later
			// typing would be ignored.
			try
			{
				_ignoreHexValueChanged = true;
				// Negative longs format as 16 digits of two's complement, so -1 gives
				// FFFFFFFFFFFFFFFF. Keeping only the last _maxNumCharsHexTextBox digits turns that
				// into FF at 2-digit width.
				string hexString = string.Format("{0:X}", _value);
				if (hexString.Length > _maxNumCharsHexTextBox)
				{
					// too many characters -> cut off
					hexString = hexString.Substring(hexString.Length - _maxNumCharsHexTextBox, _maxNumCharsHexTextBox);
				}
				_tbHex.Text = hexString;
			}
			finally
			{
				_ignoreHexValueChanged = false;
			}
		}

		private void UpdateBitValues()
		{
			try
			{
				_ignoreBitValueChanged = true;
				// Only bits 0-31 have buttons; for a negative value every button above the sign
				// bit shows 1.
				_btnBit0.Text = GetBit(0) ? "1" : "0";
				_btnBit1.Text = GetBit(1) ? "1" : "0";
				_btnBit2.Text = GetBit(2) ? "1" : "0";
				_btnBit3.Text = GetBit(3) ? "1" : "0";
				_btnBit4.Text = GetBit(4) ? "1" : "0";
				_btnBit5.Text = GetBit(5) ? "1" : "0";
				_btnBit6.Text = GetBit(6) ? "1" : "0";
				_btnBit7.Text = GetBit(7) ? "1" : "0";
				_btnBit8.Text = GetBit(8) ? "1" : "0";
				_btnBit9.Text = GetBit(9) ? "1" : "0";
				_btnBit10.Text = GetBit(10) ? "1" : "0";
				_btnBit11.Text = GetBit(11) ? "1" : "0";
				_btnBit12.Text = GetBit(12) ? "1" : "0";
				_btnBit13.Text = GetBit(13) ? "1" : "0";
				_btnBit14.Text = GetBit(14) ? "1" : "0";
				_btnBit15.Text = GetBit(15) ? "1" : "0";
				_btnBit16.Text = GetBit(16) ? "1" : "0";
				_btnBit17.Text = GetBit(17) ? "1" : "0";
				_btnBit18.Text = GetBit(18) ? "1" : "0";
				_btnBit19.Text = GetBit(19) ? "1" : "0";
				_btnBit20.Text = GetBit(20) ? "1" : "0";
				_btnBit21.Text = GetBit(21) ? "1" : "0";
				_btnBit22.Text = GetBit(22) ? "1" : "0";
				_btnBit23.Text = GetBit(23) ? "1" : "0";
				_btnBit24.Text = GetBit(24) ? "1" : "0";
				_btnBit25.Text = GetBit(25) ? "1" : "0";
				_btnBit26.Text = GetBit(26) ? "1" : "0";
				_btnBit27.Text = GetBit(27) ? "1" : "0";
				_btnBit28.Text = GetBit(28) ? "1" : "0";
				_btnBit29.Text = GetBit(29) ? "1" : "0";
				_btnBit30.Text = GetBit(30) ? "1" : "0";
				_btnBit31.Text = GetBit(31) ? "1" : "0";
			}
			finally
			{
				_ignoreBitValueChanged = false;
			}
		}

		private bool GetBit(int pos)
		{
			// Arithmetic right shift, so for a negative value any pos above the sign bit reads as
			// set.
			return (((_value >> pos) & 1) == 1);
		}

		private void SetBit(int pos, bool value)
		{
			// take care of sign bit
			if(pos == _signbit)
			{
				// -1L << pos has bit pos and all higher bits set. OR sign-extends, and AND with
				// its complement clears them, so clearing sign bit 7 on -1 gives 127.
				_value = value ? _value | (-1L << pos) : _value & ~(-1L << pos);
			}
			// Sets or clears bit pos itself; for the sign bit this repeats what the line above
			// already did.
			if (value) _value = _value | (1L << pos);
			else _value = _value & ~(1L << pos);
		}

		private void CheckValue()
		{
			// Bounds are inclusive. Out of range, the hex box gets the error icon with the
			// resource message formatted from value, Min and Max, and OK is disabled.
			if (_value < _parameter.Min || _value > _parameter.Max)
			{
				_errorProvider.SetError(_tbHex, string.Format(Resources.Range32Cell_OutOfRangeExceptionMessage,
					_value, _parameter.Min, _parameter.Max));
				_btnOk.Enabled = false;
			}
			else
			{
				// An empty message removes the error icon.
				_errorProvider.SetError(_tbHex, string.Empty);
				_btnOk.Enabled = true;
			}
		}
	}
}
