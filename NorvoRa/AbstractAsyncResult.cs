using System;
using System.Threading;
using _3S.CoDeSys.Core.Online;

namespace NorvoRa
{
	/// <summary>
	/// An operation on a device that completes later: its callback runs once, its wait handle is
	/// signalled when it completes, a cancel is only a flag the steps look at.
	/// </summary>
	internal abstract class AbstractAsyncResult : IAsyncResult, IDisposable
	{
		private readonly AsyncCallback _callback;
		private OnlineCommunicationHandlerWaitHandle _waitHandle = new OnlineCommunicationHandlerWaitHandle(false);
		private volatile bool _completed;

		protected AbstractAsyncResult(IOnlineDevice onlineDevice, AsyncCallback callback, object state)
		{
			OnlineDevice = onlineDevice;
			_callback = callback;
			AsyncState = state;
		}

		internal IOnlineDevice OnlineDevice { get; private set; }

		internal Exception Exception { get; set; }

		internal bool Cancelled { get; private set; }

		public object AsyncState { get; private set; }

		public bool CompletedSynchronously { get; private set; }

		public bool IsCompleted
		{
			get { return _completed; }
		}

		public WaitHandle AsyncWaitHandle
		{
			get { return _waitHandle; }
		}

		internal void Cancel()
		{
			Cancelled = true;
		}

		/// <summary>Completes the operation (an exception is kept for End to throw) and calls back.</summary>
		internal void SetCompleted(bool completedSynchronously, Exception exception)
		{
			if (_completed)
				return;
			if (exception != null)
				Exception = exception;
			CompletedSynchronously = completedSynchronously;
			_completed = true;
			_waitHandle.Set();
			if (_callback != null)
				_callback(this);
		}

		/// <summary>Throws when the result was already ended (disposed).</summary>
		internal void Validate()
		{
			if (_waitHandle == null)
				throw new ObjectDisposedException(GetType().Name);
		}

		public void Dispose()
		{
			if (_waitHandle != null)
				_waitHandle.Close();
			_waitHandle = null;
		}
	}
}
