using System;
using _3S.CoDeSys.Utilities;
using _3S.CoDeSys.Core.Online;

namespace NorvoRa
{
    #region asynchrone Kommunikation
    #region OnlineCommunicationHandlerWaitHandle
    /// <summary>
    /// Manual-reset handle whose waits pump the Windows Forms message queue, so the wait must run
    /// on the UI thread for the pumping to be of use.
    /// </summary>
    internal class OnlineCommunicationHandlerWaitHandle : System.Threading.EventWaitHandle
    {

        #region Members
        /// <summary>
        /// Fetched once per instance when it is constructed. The as-cast yields null when the
        /// command is not an IStandardCommand, and WaitOne() then fails.
        /// </summary>
        private _3S.CoDeSys.Core.Commands.IStandardCommand command = _3S.CoDeSys.Core.SystemInstances.Engine.CommandManager.GetCommand(GUID.COMMUNICATIONSETTINGCOMMAND) as _3S.CoDeSys.Core.Commands.IStandardCommand;

        #endregion Members

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OnlineCommunicationHandlerWaitHandle"/> class.
        /// </summary>
        /// <param name="bInitialState"><see langword="true"/> if the initial state is signaled.</param>
        internal OnlineCommunicationHandlerWaitHandle(bool bInitialState)
            : base(bInitialState, System.Threading.EventResetMode.ManualReset)
        {

        }

        #endregion Constructors

        #region Overrides
        #region WaitOne
        /// <summary>
        /// Blocks the current thread until the current <see cref="T:System.Threading.WaitHandle"></see> receives a signal, using a 32-bit signed integer to specify the time interval in milliseconds.
        /// </summary>
        /// <returns>
        /// true if the current instance receives a signal. If the current instance is never signaled, <see cref="M:System.Threading.WaitHandle.WaitOne(System.Int32,System.Boolean)"></see> never returns.
        /// </returns>
        /// <exception cref="T:System.Threading.AbandonedMutexException">The wait completed because a thread exited without releasing a mutex. This exception is not thrown on Windows 98 or Windows Millennium Edition.</exception>
        /// <exception cref="T:System.ObjectDisposedException">The current instance has already been disposed. </exception>
        public override bool WaitOne()
        {
            // The timeout is read by reflection from the communication-setting command each time,
            // so a changed setting applies to the next wait. If the command or the property is
            // missing, this throws; if the value does not parse as a long, Int64.Parse throws.
            System.Reflection.PropertyInfo timeoutProperty = command.GetType().GetProperty("TimeOutValue");
            long lTimeOutValue = Int64.Parse(timeoutProperty.GetValue(command, null).ToString());
            // Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds; the timeout
            // is therefore checked at one-second resolution. For example, with a timeout of 3 the
            // loop gives up once 4 whole seconds have passed.
            long lStart = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
            // Each 5 ms slice goes through the overridden WaitOne(int, bool), so pending window
            // messages are pumped between slices and the UI stays responsive while the reply is
            // awaited.
            while (!WaitOne(5, false))
            {
                long lEnd = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
                // The comparison is strictly greater, so a timeout value of 0 still waits until
                // the seconds counter has advanced by at least 2. A wrap-round of DateTime.Now or
                // a clock change can shorten or lengthen the wait.
                if (lEnd - lStart > lTimeOutValue)
                {
                    // Returning false means the timeout elapsed without a signal; the handle stays
                    // unsignaled.
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Blocks the current thread until the current <see cref="T:System.Threading.WaitHandle"></see> receives a signal, using a 32-bit signed integer to specify the time interval and specifying whether to exit the synchronization domain before the wait.
        /// </summary>
        /// <param name="millisecondsTimeout">Number of milliseconds to wait, or <see cref="F:System.Threading.Timeout.Infinite"></see> (-1) to wait indefinitely.</param>
        /// <param name="exitContext">true to exit the synchronization domain for the context before the wait (if in a synchronized context), and reacquire it; otherwise, false.</param>
        /// <returns>
        /// true if the current instance receives a signal. If the current instance is never signaled, <see cref="M:System.Threading.WaitHandle.WaitOne(System.Int32,System.Boolean)"></see> never returns.
        /// </returns>
        /// <exception cref="T:System.Threading.AbandonedMutexException">The wait completed because a thread exited without releasing a mutex. This exception is not thrown on Windows 98 or Windows Millennium Edition.</exception>
        /// <exception cref="T:System.ObjectDisposedException">The current instance has already been disposed. </exception>
        public override bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            // DoEvents runs before every wait, so re-entrant UI handlers can execute in the middle
            // of an ongoing wait.
            System.Windows.Forms.Application.DoEvents();
            return base.WaitOne(millisecondsTimeout, exitContext);
        }


        /// <summary>
        /// Blocks the current thread until the current <see cref="T:System.Threading.WaitHandle"></see> receives a signal, using a <see cref="T:System.TimeSpan"></see> to specify the time interval and specifying whether to exit the synchronization domain before the wait.
        /// </summary>
        /// <param name="timeout">A <see cref="T:System.TimeSpan"></see> that represents the number of milliseconds to wait, or a <see cref="T:System.TimeSpan"></see> that represents -1 milliseconds to wait indefinitely.</param>
        /// <param name="exitContext">true to exit the synchronization domain for the context before the wait (if in a synchronized context), and reacquire it; otherwise, false.</param>
        /// <returns>
        /// true if the current instance receives a signal. If the current instance is never signaled, <see cref="M:System.Threading.WaitHandle.WaitOne(System.TimeSpan,System.Boolean)"></see> never returns.
        /// </returns>
        /// <exception cref="T:System.Threading.AbandonedMutexException">The wait completed because a thread exited without releasing a mutex. This exception is not thrown on Windows 98 or Windows Millennium Edition.</exception>
        /// <exception cref="T:System.ObjectDisposedException">The current instance has already been disposed. </exception>
        public override bool WaitOne(TimeSpan timeout, bool exitContext)
        {
            // Same pumping as the int overload; a TimeSpan wait itself blocks without pumping for
            // its whole length.
            System.Windows.Forms.Application.DoEvents();
            return base.WaitOne(timeout, exitContext);
        } 
        #endregion WaitOne

        #endregion Overrides
    }
    #endregion OnlineCommunicationHandlerWaitHandle


    /// <summary>
    /// Async result that also records which axis the call was issued for.
    /// </summary>
    internal class AxisSpecificAsyncResult : AbstractAsyncResult
    {
        protected Axis _axis;
        internal AxisSpecificAsyncResult(IOnlineDevice onlineDevice, Axis axis, AsyncCallback callback, Object state)
            : base(onlineDevice, callback, state)
        {
            _axis = axis;
        }
        internal Axis Axis
        {
            get
            {
                return _axis;
            }
        }
    }

    #endregion asynchrone Kommunikation
    #region Event-Argumente

    /// <summary>
    /// Represents the event arguments to raise when an event raising is required,
    /// which contains the details of this.
    /// </summary>
    /// <seealso cref="ExecutableExternEventArgs"/>
    /// <preliminary/>
    internal class DetailsEventArgs : EventArgs
    {
        #region Member

        /// <summary>
        /// The details.
        /// </summary>
        private LList<string> _details;

        #endregion Member

        #region Properties

        /// <value>Represents the <see cref="_details"/> values of this.<value/>
        internal LList<string> Details
        {
            get
            {
                return _details;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="details">The details.</param>
        internal DetailsEventArgs(LList<string> details)
        {
            // Stored as given, without a copy, so later changes to the list are visible to
            // handlers; it may be null.
            _details = details;
        }

        #endregion Constructors
    }

    #endregion Event-Argumente
}
