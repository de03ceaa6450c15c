using System;

using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Memory;
using _3S.CoDeSys.Core.Options;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.Core;

using _3S.CoDeSys.ComponentModel;

using _3S.CoDeSys.Core.Views;
using _3S.CoDeSys.Controls;
using _3S.CoDeSys.ComponentModelWin;
using _3S.CoDeSys.DeviceObject;
using _3S.CoDeSys.DeviceEditor;
using System.Runtime;

namespace NorvoRa
{
	/// <summary>
	/// Implements the ICommandCategory interface.
	/// </summary>
	[TypeGuid("{56D9B1F6-4678-40C0-8942-96768B71A8DA}")]
	public class WelvarexCommandCategory : ICommandCategory	
	{
		#region properties == public

        /// <summary>
        /// Returns the GUID for this category
        /// </summary>
        public static Guid Guid
        {
            // Reads the TypeGuid attribute, so the category GUID can only be changed through the
            // attribute. Removing that attribute makes the index 0 lookup throw.
            get { return ((TypeGuidAttribute)typeof(WelvarexCommandCategory).GetCustomAttributes(typeof(TypeGuidAttribute), false)[0]).Guid; }
        }

		/// <summary>
		/// Returns the name of this category
		/// </summary>
		public string Text
		{
			get { return Properties.Resources.WelvarexCommandCategory_Name; }
		}

		/// <summary>
		/// Returns the description of this category. This text is shown for example in the customize dialog.
		/// </summary>
		public string Description
		{
			get {return NorvoRa.Properties.Resources.WelvarexCommandCategory_Desc;}
		}
		#endregion

		#region methods == public

        /// <summary>
        /// True only when online with at least one axis; both monitor and alarm commands use this
        /// as their Enabled state.
        /// </summary>
        public static bool IsOnlineWithAxes()
        {
            if (APEnvironment.DataManager.Online && APEnvironment.DataManager.Axes.Count > 0)
                return true;
            return false;
        }

		#endregion
	}
}
