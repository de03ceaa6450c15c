/*
 * Hides four of the host's built-in status bar fields and adds one text field that shows a
 * connection status string. Each customized class names the built-in field it targets through
 * OriginalStatusFieldGuid. It passes the original's colors, width, double-click command and, where
 * the interface asks for them, its text or redraw flag straight through, while its IsVisible
 * returns false. StatusField reads its text from the static ChangeStatus.Connect_status, which
 * starts empty and can be assigned elsewhere. Its appearance is fixed.
 */
using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Options;
using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.EngineWin;
using _3S.CoDeSys.ObjectsWin;
using _3S.CoDeSys.OnlineWin;

namespace NorvoRa
{
#region overrided fields
	/// <summary>
	/// Implements ICustomizedStatusField.<br/>
	/// Customizes the Connect Field for a text Statusfield like the offline/online/simulation state bar field
	/// </summary>
	[TypeGuid("{934FE0A5-57C1-4812-A901-A5069BCB0CCC}")]
	public class CustomizedTextStatusField : ICustomizedTextStatusField
	{
        #region ICustomizedStatusField Implementation
        /// <summary>
        /// (must use .instead property of the StatusBar to modify)
        /// </summary>
        public System.Guid OriginalStatusFieldGuid
        {
            // Identifies which built-in field this class customizes; each class in this file
            // returns a different value.
            get { return new System.Guid("{461641f3-b789-4b80-8e88-7569287e4d79}"); }
        }

        public System.Drawing.Color GetBackColor(IStatusField originalStatusField)
        {
            // The color, double-click command and width below are passed through unchanged from
            // the original field.
            return originalStatusField.BackColor;
        }

        public ICommand GetDoubleClickCommand(IStatusField originalStatusField)
        {
            return originalStatusField.DoubleClickCommand;
        }

        public System.Drawing.Color GetForeColor(IStatusField originalStatusField)
        {
            return originalStatusField.ForeColor;
        }

        public int GetWidth(IStatusField originalStatusField)
        {
            return originalStatusField.Width;
        }

        /// <summary>
        /// Returning false hides the built-in field whatever its own state; the passed-through
        /// values above are still reported.
        /// </summary>
        public bool IsVisible(IStatusField originalStatusField)
        {
            return false;
        }
        #endregion

        #region ICustomizedTextStatusField Implementation
        /// <summary>
        /// The text is passed through unchanged, like the other values.
        /// </summary>
        public string GetText(ITextStatusField originalStatusField)
        {
            return originalStatusField.Text;
        }
        #endregion
    }

    /// <summary>
    /// Implements ICustomizedOwnerDrawnStatusField.<br/>
    /// Customizes the message view Field for an ownerdrawn Statusfield.
    /// </summary>
    [TypeGuid("{604E3C37-5AAC-459D-85D3-1043FEFFDE0B}")]
    public class CustomizedMessageViewStatusField : ICustomizedOwnerDrawnStatusField
    {
        #region ICustomizedStatusField Implementation
        /// <summary>
        /// (must use .instead property of the StatusBar to modify)
        /// </summary>
        public System.Guid OriginalStatusFieldGuid
        {
            get { return new System.Guid("{667b60a8-a00f-4dd7-af54-af3b7582e3cf}"); }
        }

        public System.Drawing.Color GetBackColor(IStatusField originalStatusField)
        {
            return originalStatusField.BackColor;
        }

        public ICommand GetDoubleClickCommand(IStatusField originalStatusField)
        {
            return originalStatusField.DoubleClickCommand;
        }

        public System.Drawing.Color GetForeColor(IStatusField originalStatusField)
        {
            return originalStatusField.ForeColor;
        }

        public int GetWidth(IStatusField originalStatusField)
        {
            return originalStatusField.Width;
        }

        /// <summary>
        /// Same pattern as the text field: every property passes through, but the field reports
        /// itself hidden.
        /// </summary>
        public bool IsVisible(IStatusField originalStatusField)
        {
            return false;
        }
        #endregion

        #region ICustomizedOwnerDrawnStatusField Implementation
        /// <summary>
        /// The redraw flag is taken from the original; Draw below ignores it and paints nothing.
        /// </summary>
        public bool NeedsRedraw(IOwnerDrawnStatusField originalStatusField)
        {
            return originalStatusField.NeedsRedraw;
        }

        public void Draw(IOwnerDrawnStatusField originalStatusField, System.Drawing.Graphics g, System.Drawing.Rectangle rect)
        {
            // Do nothing, because original message view status field won't be drawn.
        }
        #endregion
    }

    /// <summary>
    /// Implements ITextStatusField.<br/>
    /// Shows the current connection status.
    /// </summary>
    [TypeGuid("{FD71D3B8-7D02-4481-B47A-9A6497AD53B6}")]
    public class StatusField : ITextStatusField
    {
        #region ITextStatusField Implementation
        /// <summary>
        /// Returns whatever string was last stored in ChangeStatus.Connect_status, read again on
        /// every access; it is empty until some code assigns it.
        /// </summary>
        public string Text
        {
            get { return ChangeStatus.Connect_status; }
        }
        #endregion

        #region IStatusField Implementation
        /// <summary>
        /// Fixed appearance: gray text, Color.Empty (no explicit color) as the background, and a
        /// width of 100.
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get { return System.Drawing.Color.Gray; }
        }

        public System.Drawing.Color BackColor
        {
            get { return System.Drawing.Color.Empty; }
        }

        public int Width
        {
            get { return 100; }
        }

        /// <summary>
        /// This is the only field in this file that reports itself visible.
        /// </summary>
        public bool Visible
        {
            get { return true; }
        }

        /// <summary>
        /// フィールドをダブルクリックした場合に実行されるコマンドを返す
        /// </summary>
        public ICommand DoubleClickCommand
        {
            // null means that double-clicking this field runs nothing.
            get { return null; }
        }
        #endregion
    }

    /// <summary>
    /// Implements ICustomizedStatusField.<br/>
    /// Customizes the Current User Field.
    /// </summary>
    [TypeGuid("{F4F30460-0C3F-4FBD-B39D-23644B6CB06D}")]
    public class CustomizedCurrentUserStatusField : ICustomizedStatusField
    {
        #region ICustomizedStatusField Implementation
        /// <summary>
        /// (must use .instead property of the StatusBar to modify)
        /// </summary>
        public System.Guid OriginalStatusFieldGuid
        {
            // A GUID different from the other classes, so this customization applies to a separate
            // built-in field.
            get { return new System.Guid("{6c58c857-a1e5-4ef7-bfee-88fdf1056403}"); }
        }

        public System.Drawing.Color GetBackColor(IStatusField originalStatusField)
        {
            return originalStatusField.BackColor;
        }

        public ICommand GetDoubleClickCommand(IStatusField originalStatusField)
        {
            return originalStatusField.DoubleClickCommand;
        }

        public System.Drawing.Color GetForeColor(IStatusField originalStatusField)
        {
            return originalStatusField.ForeColor;
        }

        public int GetWidth(IStatusField originalStatusField)
        {
            return originalStatusField.Width;
        }

        /// <summary>
        /// Hidden like the other customized fields; only the base ICustomizedStatusField members
        /// are implemented here, with no text or drawing hooks.
        /// </summary>
        public bool IsVisible(IStatusField originalStatusField)
        {
            return false;
            
        }
        #endregion
    }

    /// <summary>
    /// Implements ICustomizedStatusField.<br/>
    /// Customizes the Progress Field.
    /// </summary>
    [TypeGuid("{A495BC29-8234-4377-94DB-FA9A7A8C88AC}")]
    public class CustomizedOwnerDrawnStatusField :ICustomizedStatusField
    {
        #region ICustomizedStatusField Members

        public System.Guid OriginalStatusFieldGuid
        {
            get { return new System.Guid("{73c99f4c-2602-4fed-8c77-56e104f2553d}"); }
        }

        public System.Drawing.Color GetBackColor(IStatusField originalStatusField)
        {
            return originalStatusField.BackColor;
        }

        public ICommand GetDoubleClickCommand(IStatusField originalStatusField)
        {
            return originalStatusField.DoubleClickCommand;
        }

        public System.Drawing.Color GetForeColor(IStatusField originalStatusField)
        {
            return originalStatusField.ForeColor;
        }

        public int GetWidth(IStatusField originalStatusField)
        {
            return originalStatusField.Width;
        }

        /// <summary>
        /// Also hidden, so all four customized fields report themselves invisible.
        /// </summary>
        public bool IsVisible(IStatusField originalStatusField)
        {
            return false;
        }

        #endregion
    }
	#endregion

    /// <summary>
    /// Holds the connection status text shown in the status bar.
    /// </summary>
    internal class ChangeStatus
    {
        /// <summary>
        /// A shared, mutable static value that starts empty; in this file only StatusField.Text
        /// reads it.
        /// </summary>
        internal static string Connect_status = string.Empty;
    }
}
