/*
 * Process-wide stack of EventHandlers that all run, under one static lock, when the current
 * AppDomain unloads or the process exits. The static constructor creates the lock and the single
 * Instance, whose private constructor subscribes OnUnload to both events. PushHandler adds
 * handlers under that same lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

[Serializable]
internal class SynchronizedUnloadStack : Stack
{
	private static object syncRoot;

	[SecuritySafeCritical]
	internal void PushHandler(EventHandler handler)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Monitor.Enter(syncRoot, ref lockTaken);
			// Prepares the handler ahead of time so it can be called inside the constrained region
			// during unload.
			RuntimeHelpers.PrepareDelegate(handler);
			Push(handler);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	[SecurityCritical]
	[PrePrepareMethod]
	private void OnUnload(object sender, EventArgs e)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			Monitor.Enter(syncRoot, ref lockTaken);
			// Stack enumeration yields the most recently pushed handler first.
			foreach (EventHandler handler in this)
			{
				handler(sender, e);
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	[SecurityCritical]
	static SynchronizedUnloadStack()
	{
		// syncRoot is set before Instance exists, so the lock is ready before any handler can be
		// pushed.
		syncRoot = new object();
		Instance = new SynchronizedUnloadStack();
	}

	[SecuritySafeCritical]
	private SynchronizedUnloadStack()
	{
		EventHandler handler = new EventHandler(OnUnload);
		AppDomain.CurrentDomain.DomainUnload += handler;
		AppDomain.CurrentDomain.ProcessExit += handler;
	}

	internal static SynchronizedUnloadStack Instance;
}
