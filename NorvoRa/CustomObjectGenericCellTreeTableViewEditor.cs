using _3S.CoDeSys;
using _3S.CoDeSys.Controls;
using _3S.CoDeSys.Controls.Controls;
using _3S.CoDeSys.DeviceObject;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoRa
{
    /// <summary>
    /// My own implementation of a cell editor for 3S's internal controls to allow for limit exceptions
    /// Default controls are unable to numerically limit texboxes, so this is an optional solution that can
    /// be used for any cell in generic cellable objects, such LEDCellView or TreeTableViews
    /// </summary>
    internal class CustomObjectGenericCellTreeTableViewEditor : ITreeTableViewEditor
    {
        #region Static part

        /// <summary>
        /// Two shared instances hold the silent and prompt variants; both use a single ObjectView,
        /// which must be set before editing starts because every format check reads it.
        /// </summary>
        private static ITreeTableViewEditor ssilent = new CustomObjectGenericCellTreeTableViewEditor(true);
        private static ITreeTableViewEditor sprompt = new CustomObjectGenericCellTreeTableViewEditor(false);

        /// <summary>
        /// Returns the shared cell editor instance created as silent.
        /// </summary>
        internal static ITreeTableViewEditor Silent => ssilent;

        /// <summary>
        /// Returns the shared cell editor instance created as not silent.
        /// </summary>
        internal static ITreeTableViewEditor Prompt => sprompt;

        #endregion

        #region Instance part

        /// <summary>
        /// A reference to our main view o the editor
        /// </summary>
        internal ObjectView ObjectView { get; set; }

        /// <summary>
        /// Creates a new instance of the <see cref="CustomObjectGenericCellTreeTableViewEditor"/> class.
        /// </summary>
        /// <param name="silent">Whether the editor is created as silent.</param>
        internal CustomObjectGenericCellTreeTableViewEditor(bool silent)
        {
            _silent = silent;
        }
        /// <summary>
        /// Whether the editor was created as silent.
        /// </summary>
        private bool _silent;

        /// <summary>
        /// Creates the control that actually does the editing. See <see cref="_3S.CoDeSys.Controls.Controls.ITreeTableViewEditor.BeginEdit">ITreeTableViewEditor.BeginEdit()</see> for more details.
        /// </summary>
        /// <param name="node">The node (model) that is going to support the editor. Must not be <see langword="null"/>; must be associated with a view.</param>
        /// <param name="nColumnIndex">The index of the column (model) that is going to support the editor.</param>
        /// <param name="cImmediate">The immediate character to be passed for editing; or <c>'\0'</c> if no character is passed immediately.</param>
        /// <param name="bEditComplete">On exit, indicates whether editing is complete; when <c>false</c>, then <see langword="ITreeTableViewEditor.AcceptEdit(TreeTableViewNode, Control)"/> is called next and the returned value is assigned as the value of the cell; when <c>true</c> nothing more is done here and the returned value, if any, is just ignored.</param>
        /// <returns><see cref="BeginEdit"/> should return the control. CellTreeTableViewEditor.BeginEdit() returns a basic TextBox edit control.</returns>
        public Control BeginEdit(TreeTableViewNode node, int nColumnIndex, char cImmediate, ref bool bEditComplete)
        {
            if (node == null) throw new ArgumentNullException("node");
            TreeTableView view = node.View;
            string strValue = node.CellValues[nColumnIndex] as string;
            if (view == null) throw new ArgumentException("The node is not associated with a view.");

            //get settings
            var alignment = view.Columns2[nColumnIndex].TextAlign;

            //create rudimentary text box
            TextBox textbox = new TextBox();

            //set properites
            textbox.BackColor = view.BackColor;
            textbox.BorderStyle = BorderStyle.FixedSingle;
            textbox.Bounds = node.GetBounds(nColumnIndex, CellBoundsPortion.Cell);
            textbox.Font = view.Font;
            textbox.ForeColor = view.ForeColor;
            textbox.TextAlign = alignment;

            //store some original values we need
            textbox.Tag = strValue;
            // With no immediate character the cell value is shown with its format suffix removed;
            // otherwise the typed character replaces the content so the first keystroke starts a
            // new entry. That character passes the same filter as the keys typed later; one it
            // drops leaves the box empty.
            if (cImmediate == '\0')
                textbox.Text = ConvertToString(strValue);
            else
            {
                KeyPressEventArgs immediate = new KeyPressEventArgs(cImmediate);
                OnTextBoxKeypress(textbox, immediate);
                textbox.Text = immediate.Handled || immediate.KeyChar == '\0' ? string.Empty : immediate.KeyChar.ToString();
            }

            // Filters keystrokes by the display format that holds at the moment of each key press.
            textbox.KeyPress += OnTextBoxKeypress;
            return textbox;
        }

        /// <summary>
        /// Completes the edit started with <see cref="BeginEdit"/>. See <see cref="_3S.CoDeSys.Controls.Controls.ITreeTableViewEditor.AcceptEdit">ITreeTableViewEditor.AcceptEdit()</see> for more details.
        /// </summary>
        /// <param name="node">The node (model) the control supports.</param>
        /// <param name="control">The control that does the editing.</param>
        /// <returns><see cref="AcceptEdit"/> should return the final node (model) value the edit produced; the value is assigned to a cell; if no value is to be assigned, return <see langword="UITreeTableViewEditor.NoResult"/>. </returns>
        public object AcceptEdit(TreeTableViewNode node, Control control)
        {
            // we require a text value, if we do not have one yet we do not exit but force the original value
            if (string.IsNullOrWhiteSpace(((TextBox)control).Text))
            {
                ((TextBox)control).Text = ConvertToString(((TextBox)control).Tag);
            }
            var strValue = ((TextBox)control).Text;

            // Only a model node of type ObjectTreeTableNode drives a conversion; for any other
            // node, or none, the typed text is returned as it stands.
            ObjectTreeTableNode objectNode = node.View.GetModelNode(node) as ObjectTreeTableNode;

            if (objectNode != null)
            {
                // The text is parsed with the Convert overload whose width fits the data type, so
                // a value out of range throws OverflowException and bad digits throw
                // FormatException; neither is caught here. For example, hex "FF" under I8 gives
                // -1, since the signed overloads read a full-width pattern as two's complement.
                switch (objectNode.DriveObject.DataType)
                {
                    case DriveObjectDataType.BOOL:
                        // In Dec format no branch matches, so the decimal text is returned
                        // unchanged for every data type.
                        if (ObjectView.DisplayFormat == DisplayFormat.Bin)
                        {
                            strValue = Convert.ToInt64(((TextBox)control).Text, 2).ToString();
                        }
                        else if (ObjectView.DisplayFormat == DisplayFormat.Hex)
                        {
                            strValue = Convert.ToInt64(((TextBox)control).Text, 16).ToString();
                        }
                        break;
                    case DriveObjectDataType.U8:
                        if (ObjectView.DisplayFormat == DisplayFormat.Bin)
                        {
                            // U8 is parsed as an 8-bit value, so an entry above FF overflows;
                            // hex "1FF" throws.
                            strValue = Convert.ToByte(((TextBox)control).Text, 2).ToString();
                        }
                        else if (ObjectView.DisplayFormat == DisplayFormat.Hex)
                        {
                            strValue = Convert.ToByte(((TextBox)control).Text, 16).ToString();
                        }
                        break;
                    case DriveObjectDataType.U16:
                        if (ObjectView.DisplayFormat == DisplayFormat.Bin)
                        {
                            strValue = Convert.ToUInt16(((TextBox)control).Text, 2).ToString();
                        }
                        else if (ObjectView.DisplayFormat == DisplayFormat.Hex)
                        {
                            strValue = Convert.ToUInt16(((TextBox)control).Text, 16).ToString();
                        }
                        break;
                    case DriveObjectDataType.U32:
                    // OS shares the unsigned 32-bit parse with U32; binary "101" gives "5".
                    case DriveObjectDataType.OS:
                        if (ObjectView.DisplayFormat == DisplayFormat.Bin)
                        {
                            strValue = Convert.ToUInt32(((TextBox)control).Text, 2).ToString();
                        }
                        else if (ObjectView.DisplayFormat == DisplayFormat.Hex)
                        {
                            strValue = Convert.ToUInt32(((TextBox)control).Text, 16).ToString();
                        }
                        break;
                    case DriveObjectDataType.I8:
                        if (ObjectView.DisplayFormat == DisplayFormat.Bin)
                        {
                            strValue = Convert.ToSByte(((TextBox)control).Text, 2).ToString();
                        }
                        else if (ObjectView.DisplayFormat == DisplayFormat.Hex)
                        {
                            strValue = Convert.ToSByte(((TextBox)control).Text, 16).ToString();
                        }
                        break;
                    case DriveObjectDataType.I16:
                        if (ObjectView.DisplayFormat == DisplayFormat.Bin)
                        {
                            strValue = Convert.ToInt16(((TextBox)control).Text, 2).ToString();
                        }
                        else if (ObjectView.DisplayFormat == DisplayFormat.Hex)
                        {
                            strValue = Convert.ToInt16(((TextBox)control).Text, 16).ToString();
                        }
                        break;
                    case DriveObjectDataType.I32:
                        if (ObjectView.DisplayFormat == DisplayFormat.Bin)
                        {
                            strValue = Convert.ToInt32(((TextBox)control).Text, 2).ToString();
                        }
                        else if (ObjectView.DisplayFormat == DisplayFormat.Hex)
                        {
                            strValue = Convert.ToInt32(((TextBox)control).Text, 16).ToString();
                        }
                        break;
                    default:
                        // Data types not listed, BOOL among them, are parsed as 64-bit signed
                        // values.
                        if (ObjectView.DisplayFormat == DisplayFormat.Bin)
                        {
                            strValue = Convert.ToInt64(((TextBox)control).Text, 2).ToString();
                        }
                        else if (ObjectView.DisplayFormat == DisplayFormat.Hex)
                        {
                            strValue = Convert.ToInt64(((TextBox)control).Text, 16).ToString();
                        }
                        break;
                }
            }
            // The result is a decimal string whenever a Bin or Hex conversion ran, whatever the
            // display format.
            return strValue;
        }

        /// <summary>
        /// Checks whether editing is to be started immediately after a single click. See <see cref="_3S.CoDeSys.Controls.Controls.ITreeTableViewEditor.OneClickEdit">ITreeTableViewEditor.OneClickEdit()</see> for more details.
        /// </summary>
        /// <param name="node">The node (model) that is going to support the editor. Must not be <see langword="null"/>; must be associated with a view.</param>
        /// <param name="nColumnIndex">The index of the column (model) that is going to support the editor.</param>
        /// <returns>True if editing should start immediately, false otherwise. Default implementation returns false.</returns>
        public bool OneClickEdit(TreeTableViewNode node, int nColumnIndex)
        {
            // Editing never starts on a single click.
            return false;
        }

        #endregion

        private string ConvertToString(object value)
        {
            if (value is string strvalue)
            {
                string[] stringparts;
                // A trailing "h" or "b" is removed only when it matches the current display
                // format; "1Fh" in Hex gives "1F", while "1Fh" in Bin comes back unchanged.
                if (ObjectView.DisplayFormat == DisplayFormat.Hex && strvalue.EndsWith("h"))
                {
                    stringparts = strvalue.Split('h');
                }
                else if (ObjectView.DisplayFormat == DisplayFormat.Bin && strvalue.EndsWith("b"))
                {
                    stringparts = strvalue.Split('b');
                }
                else
                    return value?.ToString() ?? string.Empty;
                // Split drops the suffix, and any text after an earlier matching character as
                // well; "1h2h" gives "1".
                return stringparts[0]?.ToString() ?? string.Empty;
            }
            // A value that is not a string, null included, gives an empty box.
            return string.Empty;
        }

        /// <summary>
        /// Special textkeypress to legalize only numerical and binary characters
        /// </summary>
        private void OnTextBoxKeypress(object sender, KeyPressEventArgs e)
        {
            // Space and dot are turned into the null character before the format checks, so they
            // never reach the text.
            if (e.KeyChar == ' ' || e.KeyChar == '.')
                e.KeyChar = '\0';
            if (ObjectView.DisplayFormat == DisplayFormat.Dec)
            {
                // A leading minus is let through at once, because "-" alone would fail the parse
                // check below.
                if (e.KeyChar == '-' && ((TextBox)sender).Text.Length == 0)
                    return;
                // Control characters such as backspace (8) are 32 or below and skip the parse
                // check, so editing keys keep working.
                if (e.KeyChar > 32)
                {
                    try
                    {
                        // The key is kept only when the current text with that key appended parses
                        // as a double; the check only appends, so a caret elsewhere in the text is
                        // not taken into account.
                        double.Parse(((TextBox)sender).Text + e.KeyChar);
                    }
                    catch
                    {
                        e.KeyChar = '\0';
                    }
                }
            }
            else if (ObjectView.DisplayFormat == DisplayFormat.Bin)
            {
                // Digits 2 to 9 are marked handled so they are dropped; the test against 8 never
                // changes the result, because backspace lies outside this range.
                if (e.KeyChar >= '2' && e.KeyChar <= '9' && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                if (e.KeyChar > 32)
                {
                    try
                    {
                        // Letters and other symbols are removed here because the appended text
                        // does not parse as a double, so only 0 and 1 pass the checks.
                        double.Parse(((TextBox)sender).Text + e.KeyChar);
                    }
                    catch
                    {
                        e.KeyChar = '\0';
                    }
                }
            }
            else if (ObjectView.DisplayFormat == DisplayFormat.Hex)
            {
                // Hex digits in either case, backspace (8) and character 16 are kept; every other
                // key is dropped, including "-".
                if ((e.KeyChar >= 'a' && e.KeyChar <= 'f') || ((e.KeyChar >= 'A' && e.KeyChar <= 'F') || (e.KeyChar >= '0' && e.KeyChar <= '9')) || e.KeyChar == 8 || e.KeyChar == 16)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }
    }
}
