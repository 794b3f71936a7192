/*
 * Keeps one process-wide stack of cleanup handlers and runs them when the application domain
 * unloads or the process exits. The static constructor creates the lock and the single instance,
 * and that instance hooks SingletonDomainUnload to both events. AddHandler pushes handlers under
 * the lock, and the unload callback walks the stack under the same lock.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace CrtImplementationDetails;

internal class ModuleUninitializer : Stack
{
	private static object @lock;

	internal static ModuleUninitializer _ModuleUninitializer;

	[SecuritySafeCritical]
	internal void AddHandler(EventHandler handler)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			Monitor.Enter(@lock, ref lockTaken);
			// Preparing the delegate when it is registered lets it be called from the constrained
			// region during unload.
			RuntimeHelpers.PrepareDelegate(handler);
			Push(handler);
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(@lock);
			}
		}
	}

	[SecurityCritical]
	static ModuleUninitializer()
	{
		@lock = new object();
		_ModuleUninitializer = new ModuleUninitializer();
	}

	[SecuritySafeCritical]
	private ModuleUninitializer()
	{
		EventHandler eventHandler = SingletonDomainUnload;
		AppDomain.CurrentDomain.DomainUnload += eventHandler;
		AppDomain.CurrentDomain.ProcessExit += eventHandler;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	private void SingletonDomainUnload(object source, EventArgs arguments)
	{
		bool lockTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			// Enter sits inside the try and uses the ref flag, so the finally block releases the
			// lock only if it was actually taken.
			Monitor.Enter(@lock, ref lockTaken);
			// A Stack enumerates newest first, so handlers run in reverse order of registration.
			// They are not removed, so each one runs again on each event that fires, and a handler
			// that throws stops the ones after it.
			foreach (EventHandler handler in this)
			{
				handler(source, arguments);
			}
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(@lock);
			}
		}
	}
}
