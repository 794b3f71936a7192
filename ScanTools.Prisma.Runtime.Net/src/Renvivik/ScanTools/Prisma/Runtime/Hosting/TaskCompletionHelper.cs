using System;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
  internal partial class TaskCompletionHelper<T> : IDisposable
  {
    /// <summary>
    /// Any failure is rethrown as InvalidOperationException carrying only the message, so the
    /// original type and stack trace are lost.
    /// </summary>
    public bool Ready
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        try
        {
          return this.IsReady();
        }//try
        catch ( Exception ex )
        {
          throw new InvalidOperationException( ex.Message );
        }//catch
      }
    }

    /// <summary>
    /// Uses a long with Interlocked so reads and writes stay atomic. 1 means ready, 0 means not
    /// ready, and a new helper starts ready.
    /// </summary>
    protected long ready = 1;
    private TaskCompletionSource<T> tcs;
    private T _Result;
    private Exception _Exception = null;


    //----------------------------------------------------------------------
    public TaskCompletionHelper(T result)
    {
      this.ready = 1;
      _Result = result;
    }

    //------------------------------------------------------------------------
    void WaitForTask()
    {
      if (tcs != null)
      {
        // Disposing while a task source is pending blocks until it is signalled, instead of
        // abandoning the operation. A failure during that wait is wrapped with the cause as the
        // inner exception.
        if ((tcs.Task == null) || (!tcs.Task.IsCompleted))
          try
          {
            Block();
          }//try
          catch (Exception ex)
          {
            throw new InvalidOperationException(
                String.Format("{0} was disposed in the midst of an async operation. Are you missing an await operator?. Subsequently another exception occurred during the cleanup process. See inner exception.",
                               typeof(T)),
                ex);
          }//cleanup
      }//if
    }

    //------------------------------------------------------------------------
    public void SignalNotReady()
    {
      Interlocked.Exchange(ref ready, 0);
    }

    //------------------------------------------------------------------------
    public void SignalReady()
    {
      Interlocked.Exchange(ref ready, 1);
    }

    //------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsReady()
    {
      return Interlocked.Read(ref ready) != 0;
    }

    //------------------------------------------------------------------------
    Task<T> InitTask([MarshalAs(UnmanagedType.U1)] bool block)
    {
      // only spin up a new task completion source if it is null or already completed. Otherwise
      // we had a chance to set the task completion source before waiting for it.
      if (tcs == null || tcs.Task.IsCompleted)
        tcs = new TaskCompletionSource<T>();

      // Blocking pumps messages until ready, waits on the task, then returns null. Non-blocking
      // keeps the source so Signal2 can complete it, and returns its task.
      if (block)
      {
        FlushMessageTillReady();
        //Let any pending messages get processed

        FlushMessages();
        //yield until all pending messages are processed


        Debug.Assert(tcs != null);


        //VERY IMPORTANT: wait for task to complete
        tcs.Task.Wait();
        // A TaskCompletionSource completes only once, so it is cleared here and the next operation
        // gets a fresh one.
        tcs = null;

        return null;
      }//if

      return tcs.Task;
    }

    //------------------------------------------------------------------------
    void SignalInternal()
    {
      //avoid task completion deadlock. Yield to removal 
      //of custom message handlers. Otherwise may result in a deadlock.
      Task.Run(new Action(Signal1));
    }

    //------------------------------------------------------------------------
    void Signal1()
    {
      // Ready is restored before the task completes, so code resuming after the await already sees
      // IsReady as true.
      Interlocked.Exchange(ref ready, 1);

      //avoid task completion deadlock. Yield to removal 
      //of custom message handlers. Otherwise may result in a deadlock.
      Task.Run(new Action(Signal2));
    }

    //------------------------------------------------------------------------
    void Signal2()
    {
      if (_Exception != null)
      {
        T result = this._Result;
        Exception exception = _Exception;
        _Exception = null;

        // On failure the caller receives the exception, not the result, so a disposable result is
        // disposed here.
        tcs.SetException(exception);
        var disp = result as IDisposable;

        if (disp != null)
          disp.Dispose();
      }//if
      else
      {
        tcs.SetResult(this._Result);
      }//else
    }

    //------------------------------------------------------------------------
    public Task<T> AsyncTask()
    {
      return InitTask(false);
    }

    //----------------------------------------------------------------------
    public void Signal(Exception exception)
    {
      _Exception = exception;

      //avoid task completion deadlock. Yield to removal 
      //of custom message handlers. Otherwise may result in a deadlock.
      Task.Run(new Action(Signal1));
    }

    //------------------------------------------------------------------------
    public void Signal()
    {
      //avoid task completion deadlock. Yield to removal 
      //of custom message handlers. Otherwise may result in a deadlock.
      Task.Run(new Action(Signal1));
    }

    //------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsPendingAwait()
    {
      // True whenever a task source exists. That is from AsyncTask onward, or during Block, until
      // Block clears it.
      return (bool)((this.tcs != null) ? true : false);
    }

    //------------------------------------------------------------------------
    public void Block()
    {
      try
      {
        InitTask(true); //block til work is done
      }//try
      catch (AggregateException ex)
      {
        // Task.Wait wraps faults in AggregateException. A single inner exception is rethrown
        // unwrapped so callers see the exception passed to Signal.
        if (ex.InnerExceptions.Count == 1)
          throw ex.InnerExceptions[0];
        else
          throw;
      }//catch
    }

    #region Overridden IDisposable Members

    //----------------------------------------------------------------------
    /// Releases unmanaged and optionally managed resources
    /// 
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
        WaitForTask();
    }

    //----------------------------------------------------------------------
    /// Releases unmanaged and managed resources
    /// 
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion //Overridden IDisposable Members
  }
}
