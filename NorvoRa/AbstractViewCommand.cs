using System;
using System.Windows.Forms;



using _3S.CoDeSys.Core;
using _3S.CoDeSys.Core.Commands;
using _3S.CoDeSys.Core.Components;
using _3S.CoDeSys.Core.Memory;
using _3S.CoDeSys.Core.Views;

namespace NorvoRa
{
	/// <summary>
	/// Base class for commands which open views.
	/// </summary>
	/// <remarks>In the method GetFactoryGuid() the GUID of the view factory has to be returned.</remarks>
	public abstract class AbstractViewCommand : AbstractStandardCommand
	{
   
		#region abstracts
		/// <summary>
		/// Returns the GUID of the view factory.
		/// </summary>
		protected abstract Guid ViewFactoryGuid
		{
			get;
		}
		#endregion

		#region properties == public
		public override bool Enabled
        {
            get
            {
                // Without an active axis there is nothing to show, so view commands stay disabled.
                return (APEnvironment.DataManager.ActiveAxis != null);
            }
        }
		#endregion

		#region methods == overrides Command
        public override void ExecuteBatch(string[] arguments)
        {
            if (arguments == null) throw new ArgumentNullException("arguments");
            // View commands take no arguments; any argument at all is rejected.
            if (arguments.Length != 0) throw new BatchTooManyArgumentsException(BatchCommand, arguments.Length, 0);
            // Opening a view needs the interactive frame, so a run without a UI fails here.
            if (APEnvironment.Engine.Frame == null) throw new BatchInteractiveException(BatchCommand);

            // Checked again because batch execution can bypass the Enabled state.
            if (APEnvironment.DataManager.ActiveAxis == null)
                return;

            IView view = APEnvironment.Engine.Frame.OpenView(ViewFactoryGuid, null);
            // The view is activated only if the factory actually returned one.
            if (view != null)
                APEnvironment.Engine.Frame.ActiveView = view;
        }
		#endregion
	}
}
