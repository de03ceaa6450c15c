/*
 * Supplies the defaults every command here inherits: a fixed Welvarex category, a tooltip taken
 * from Description, a large icon that falls back to the small one, no icon, always enabled, and
 * empty batch arguments. Subclasses add the name, description, batch keywords and ExecuteBatch,
 * and override the virtual members where they need other behavior.
 */
using System;

using _3S.CoDeSys.Core;

using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Memory;
using _3S.CoDeSys.Core.Options;

using System.Drawing;

namespace NorvoRa
{
	/// <summary>
	/// Base class for IStandardCommand implementations. Every IStandardCommand should at least be derived from this class.
	/// </summary>
	public abstract class AbstractStandardCommand : IStandardCommand
	{
        #region abstract == public

		public abstract string Name
		{
			get;
		}

		public abstract string Description
		{
			get;
		}

		public abstract string[] BatchCommand
		{
			get;
		}

		public abstract void ExecuteBatch(string[] arguments);


        #endregion

		#region properties == public
		public Guid Category
		{
			// Every derived command is filed under the Welvarex category.
			get { return WelvarexCommandCategory.Guid; }
		}

		/// <summary>
		/// Commands whose Description returns null, such as the language commands, also get a null
		/// tooltip.
		/// </summary>
		public virtual string ToolTipText
		{
			get { return Description; }
		}

		public virtual Icon SmallIcon
		{
			get { return null; }
		}

		public virtual Icon LargeIcon
		{
			get { return SmallIcon; }
		}

		public virtual bool Enabled
		{
			get { return true; }
		}

		#endregion

		#region methods == public

		#region methods == IStandardCommand
		/// <summary>
		/// Shown in menus and toolbars but hidden from context menus; passing true gives false.
		/// </summary>
		public virtual bool IsVisible(bool bContextMenu)
		{
			return ! bContextMenu;
		}
		#endregion

		public string[] CreateBatchArguments()
		{
			return new string[0];
		}

		public void AddedToUI()
		{
		}

		public void RemovedFromUI()
		{
		}

        #endregion
    }

}
