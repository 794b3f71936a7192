/*
 * Runs clip rendering and writing as background pipelines, and keeps a temporary clip cache that
 * is driven by scan engine events. AsyncMultipageFileWriter sends sheets (lists of clips) through
 * Sheets to one renderer task per processor. Those tasks render each sheet's clips in parallel and
 * pass them through Images to a single writer task. AsyncClipWriter does the same for single
 * clips, using Inbound, Outbound and a pool of writer tasks. In both classes a Waiter task waits
 * for the renderers, completes the output queue and waits for the writers, and a shared succeeded
 * flag plus a cancellation token let a failing stage stop the others. ClipCache appends clips to a
 * temporary file while a sheet is open, keeps them per sheet and per document, and saves them to
 * their target files once their document completes.
 */
using System;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace Renvivik.ScanTools.Prisma.Runtime {
  /// <summary>
  /// Pipeline for one output file: Add queues sheets, renderer tasks render them and push their
  /// clips onto Images, and one writer task writes the clips in the order it takes them from
  /// Images.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class AsyncMultipageFileWriter : IDisposable {
    /// <summary>
    /// Output path: passed to the clips built by Add(IList&lt;Clip&gt;) and put in front of every
    /// log and exception message.
    /// </summary>
    private string File;
    private ClipRenderOptions ClipRenderOptions;
    private Task[] Renderer;
    private Task Writer;
    private Task Waiter;
    /// <summary>
    /// Starts true; each render and write result is ANDed into it. Once it is false, the loops stop
    /// taking new work and the Add methods throw.
    /// </summary>
    private bool succeeded = true;
    /// <summary>
    /// Bounded to 4 sheets, so Add blocks while 4 sheets wait, which holds the producer to the
    /// speed of rendering.
    /// </summary>
    private BlockingCollection<IList<AsyncClip>> Sheets = new BlockingCollection<IList<AsyncClip>>(4);
    /// <summary>
    /// Bounded to 4 clips, so renderers block in Images.Add until the writer takes a clip.
    /// </summary>
    private BlockingCollection<AsyncClip> Images = new BlockingCollection<AsyncClip>(4);
    /// <summary>
    /// One renderer task per logical processor, e.g. 8 tasks on an 8-way machine.
    /// </summary>
    private int CountRender = Environment.ProcessorCount;
    /// <summary>
    /// Cancelled by Flush or by the first stage that fails, which wakes any Take or Add blocked on
    /// it in every task.
    /// </summary>
    private System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();
    private readonly bool PreserveOrderOfClips;

    private void Log(string s) {
      Console.WriteLine(s);
    }
   /// <summary>
   /// All tasks start here and run until Sheets is completed through CompleteAdding or the token is
   /// cancelled.
   /// </summary>
   public AsyncMultipageFileWriter(string file, ClipRenderOptions clipRenderOptions, bool preserveOrderOfClips = true) {
      File = file;
      this.ClipRenderOptions = clipRenderOptions;
      this.PreserveOrderOfClips = preserveOrderOfClips;
      int countRender = CountRender;
      this.Renderer = new Task[CountRender];
      for (int i = 0; i < countRender; i++) {
        this.Renderer[i] = Task.Factory.StartNew(() => {
          int iRender = i;
          Log($"{file}: MP Render {iRender} started");
          while (succeeded) {
            try {
              IList<AsyncClip> cs;
              // TryTake comes first so a loop finds a completed, empty Sheets and exits without
              // blocking; otherwise Take blocks until a sheet arrives or the token is cancelled.
              if (!Sheets.TryTake(out cs)) {
                if (Sheets.IsAddingCompleted) {
                  break;
                }
                cs = Sheets.Take(cts.Token);
              }
              Log($"{file}: MP Writer have an image to render...");
              Log($"{file}: MP Writer Rendering image...");
              // A single failed sheet turns succeeded false, which ends this loop and, through the
              // shared flag, the others.
              succeeded &= Render(cs, iRender);
            } catch (OperationCanceledException) {
              Log($"{file}: MP Render {iRender} canceled");
              break;
            } catch (InvalidOperationException) {
              break;
            }
          }
          // The first task that fails cancels the token, so the writer and the renderers blocked
          // on Take or Add wake up.
          if (!succeeded && !cts.IsCancellationRequested) {
            Log($"{file}: MP Render {iRender} Canceling (Writer)");
            cts.Cancel();
          }
          // Sheets left in the queue are drained without blocking; they are rendered only while
          // succeeded holds.
          IList<AsyncClip> rest;
          while (Sheets.TryTake(out rest)) {
            Log($"{file}: MP Writer have an image to render...");
            if (succeeded) {
              Log($"{file}: MP Writer Rendering image...");
              succeeded &= Render(rest, iRender);
            }
            // Only clips whose HasImage is false are disposed here; the writer disposes every clip
            // it takes from Images.
            Dispose(rest);
          }
          Log($"{file}: MP Render {iRender} ended");
        }, TaskCreationOptions.LongRunning);
      }
      // A single writer, so clips reach the output one at a time.
      this.Writer = Task.Factory.StartNew(() => {
        try {
          Log($"{file}: MP Writer started");
          while (succeeded) {
            try {
              // The using block disposes each taken clip, also when it is skipped because
              // succeeded is already false.
              using (var c = Images.Take(cts.Token)) {
                if (c != null) {
                  Log($"{file}: MP Writer extracted image");
                  if (succeeded) {
                    Log($"{file}: MP Writer writing image...");
                    succeeded &= c.Write();
                  }
                  // The writer stops once Images no longer accepts additions and is empty, which
                  // follows the end of every renderer.
                  if (Images.IsCompleted) {
                    break;
                  }
                }
              }
            } catch (OperationCanceledException) {
              Log($"{file}: MP Writer canceled");
              break;
            } catch (InvalidOperationException) when (Images.IsCompleted) {
              break;
            }
          }
          if (!succeeded) {
            if (!cts.IsCancellationRequested) {
              Log($"{file}: MP Writer canceling (Render)");
              cts.Cancel();
            }
          }
          Log($"{file}: MP Writer waiting for Render");
          // Images still queued, and those a renderer still running may still put on Images, are
          // taken without blocking, written while succeeded holds and disposed.
          foreach (var r in Renderer) {
            // The check is made once per renderer, so clips added by a renderer that was still
            // running at the previous check are drained too.
            if (!r.IsCompleted || Images.Count > 0) {
              Log($"{file}: MP Writer processing remaining images");
              AsyncClip c;
              while (Images.TryTake(out c)) {
                using (c) {
                  if (c != null) {
                    Log($"{file}: MP Writer extracted image");
                    if (succeeded) {
                      Log($"{file}: MP Writer writing image...");
                      succeeded &= c.Write();
                    }
                  }
                }
              }
            }
          }
        } catch (Exception e) {
          // An unexpected exception marks the pipeline failed and cancels the token, so renderers
          // blocked in Images.Add stop.
          Log($"{file}: MP Writer failed: {e.Message}");
          succeeded = false;
          cts.Cancel();
        } finally {
          Log($"{file}: MP Writer ended: {Images.Count} images were not written.");
        }
      }, TaskCreationOptions.LongRunning);
      // The order matters: Images is completed only after every renderer has ended, so no renderer
      // adds to a completed collection, and the writer can then see IsCompleted and leave.
      // CompleteAdding returns this task, and GetAwaiter awaits it.
      this.Waiter = Task.Factory.StartNew(() => {
        Log($"{file}: MP Waiter started - waiting for Render");
        Task.WaitAll(Renderer);
        Images.CompleteAdding();
        Log($"{file}: MP Waiter waiting for Writer");
        Writer.Wait();
        Log($"{file}: MP Waiter ended");
      }, TaskCreationOptions.LongRunning);
    }

    /// <summary>
    /// Null lists and null entries are skipped; clips with an image are left to the writer.
    /// </summary>
    private void Dispose(IList<AsyncClip> cs) {
      if (cs != null) {
        foreach (var c in cs) {
          if (c != null) {
            if (!c.HasImage()) {
              using (c) { }
            }
          }
        }
      }
    }

    /// <summary>
    /// Renders the clips of one sheet in parallel and queues them on Images, reporting failure by
    /// returning false instead of throwing. Without order preservation, each clip is queued as soon
    /// as it is rendered. With it, the whole sheet is rendered first and then queued in list order:
    /// clips A, B, C that finish as C, A, B are still queued A, B, C. The order holds only within
    /// the sheet, because other renderers add their sheets at the same time.
    /// </summary>
    private bool Render(IList<AsyncClip> cs, int iRender) {
      try {
        Parallel.ForEach(cs, (c) => {
          if (succeeded) {
            c.Render();
            if (!this.PreserveOrderOfClips) {
              Log($"{File}: MP Render {iRender}: adding rendered image to out-queue. Call will block till slot available.");
              Images.Add(c, cts.Token);
              Log($"{File}: MP Render {iRender}: Added image to out-queue. Out Images: {Images.Count}");
            }
          }
          // Throwing inside the body stops Parallel.ForEach; the exception reaches the catch below
          // wrapped in an AggregateException.
          if (!succeeded) {
            throw new Exception($"{File}: MP Render {iRender}: Parallel For Failed");
          }
        });
        if (!succeeded) return false;
        if (this.PreserveOrderOfClips) {
          foreach (var c in cs) {
            if (!succeeded) return false;
            Log($"{File}: MP Render {iRender}: adding rendered image to out-queue. Call will block till slot available.");
            // Blocks while Images holds 4 clips; cancellation throws OperationCanceledException,
            // which the last catch turns into false.
            Images.Add(c, cts.Token);
            Log($"{File}: MP Render {iRender}: Added image to out-queue. Out Images: {Images.Count}");
          }
        }
        return true;
      } catch (AggregateException e) {
        foreach (var ie in e.InnerExceptions) {
          Console.WriteLine($"{File}: MP Render {iRender}: - AggregateException {ie.Message}");
        }
        return false;
      } catch (Exception e) {
        Console.WriteLine($"{File}: MP Render {iRender}: - {e.Message}");
        return false;
      }
    }
    
    /// <summary>
    /// Adds one sheet made of the clips of the given regions, so that the
    /// render -> writing mechanism can write them out on a sheet by sheet basis.
    /// </summary>
    public void Add(ImageClipper ic, IList<Region> regions) {
      this.Add(ic, regions, this.ClipRenderOptions);
    }

    /// <summary>
    /// Builds one AsyncClip per region with ic.GetClip and queues them as one sheet. If the token
    /// is null or cancelled, the call returns without queueing anything.
    /// </summary>
    public void Add(ImageClipper ic, IList<Region> regions, ClipRenderOptions cro) {
      if (!succeeded) throw new Exception($"{File}: MP Add(regions): In failed state.");
      if (cts != null && !cts.IsCancellationRequested) {
        List<AsyncClip> acl = new List<AsyncClip>();
        try {
          foreach (var r in regions) {
            if (!succeeded) throw new Exception($"{File}: MP Add(regions): In failed state.");
            acl.Add(new AsyncClip(ic.GetClip(r), cro));
          }
          // Blocks while Sheets is full. After CompleteAdding, Add throws
          // InvalidOperationException.
          Sheets.Add(acl, cts.Token);
        } catch(Exception e) {
          Log($"{File}: MP Add(regions): {e.Message}. Dispose clips...");
          foreach (var c in acl) {
            using(c) { };
          }
          acl.Clear();
          throw;
        }
      }
    }

    /// <summary>
    /// Adds one sheet made of the given clips.
    /// </summary>
    public void Add(IList<Clip> clips) {
      // Wraps each clip with the writer's own render options and file path, passing null as the
      // last argument, and queues the clips as one sheet.
      if (!succeeded) throw new Exception($"{File}: In failed state.");
      if (cts != null && !cts.IsCancellationRequested) {
        var acl = new List<AsyncClip>();
        foreach (var clip in clips) {
          if (!succeeded) throw new Exception($"{File}: In failed state.");
          acl.Add(new AsyncClip(clip, this.ClipRenderOptions, File, null));
        }
        Sheets.Add(acl, cts.Token);
        Log($"{File}: MP Add. Sheets: {Sheets.Count}");
      }
    }

    /// <summary>
    /// Cancels the token, which ends the blocking takes and adds in every task, then waits for the
    /// Waiter and returns the success flag. When the Waiter was still running, cts is cleared, so a
    /// later Flush only returns the flag and later Add calls do nothing.
    /// </summary>
    public bool Flush() {
      Log($"{File}: MP Flush");
      if (cts != null) {
        cts.Cancel();
        if (!Waiter.IsCompleted) {
          Log($"{File}: MP Flush- Waiting for Waiter!");
          Waiter.Wait();
          Task.Delay(100).Wait();
          cts = null;
        }
      }
      return succeeded;
    }

    /// <summary>
    /// Also true whenever both queues happen to be empty at the moment of the call, for example
    /// while the last clip is still being written.
    /// </summary>
    public bool IsCompleted() {
      return (Waiter.IsCompleted || (Sheets.Count == 0 && Images.Count == 0));
    }

    /// <summary>
    /// Renderers exit once Sheets is empty; the returned Waiter completes after the writer has
    /// ended.
    /// </summary>
    public Task CompleteAdding() {
      Sheets.CompleteAdding();
      return Waiter;
    }

    public bool IsFaulted() {
      return !succeeded;
    }

#pragma warning disable CS1591

    /// <summary>
    /// Lets callers write await on the writer object itself, which waits for the Waiter.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TaskAwaiter GetAwaiter() => 
      ((Task)Waiter).GetAwaiter();

#pragma warning restore CS1591

#region IDisposable Support
    private bool disposedValue = false; // To detect redundant calls

    /// <summary>
    /// disposedValue makes repeated calls do nothing; disposing flushes the pipeline.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!disposedValue) {
        if (disposing) {
          this.Flush();
        }
        disposedValue = true;
      }
    }

    void IDisposable.Dispose() {
      // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
      Dispose(true);
    }

    #endregion
  }

  /// <summary>
  /// Per-clip variant: Add queues single clips on Inbound, one renderer task per processor renders
  /// them and moves them to Outbound, and the same number of writer tasks write them in parallel,
  /// each clip to the file given when it was added.
  /// </summary>
  internal class AsyncClipWriter : IDisposable {

    private Task[] Renderer;
    private Task[] Writer;
    private Task Waiter;
    private bool succeeded = true;
    /// <summary>
    /// Both queues hold at most 4 clips, so producers and renderers block when a queue is full.
    /// </summary>
    private BlockingCollection<AsyncClip> Inbound = new BlockingCollection<AsyncClip>(4);
    private BlockingCollection<AsyncClip> Outbound = new BlockingCollection<AsyncClip>(4);
    private int CountWorkers = Environment.ProcessorCount;
    private System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();

    /// <summary>
    /// The body is empty, so the log calls in this class produce no output.
    /// </summary>
    private void Log(string s) {
    }
    public AsyncClipWriter() {
      int count0 = CountWorkers;
      this.Renderer = new Task[count0];
      int count1 = CountWorkers;
      this.Writer = new Task[count1];
      for (int i = 0; i < count0; i++) {
        this.Renderer[i] = Task.Factory.StartNew(() => {
          while (succeeded) {
            try {
              AsyncClip c;
              // As in the multipage writer, TryTake lets a loop leave a completed, empty queue
              // without blocking.
              if (!Inbound.TryTake(out c)) {
                if (Inbound.IsAddingCompleted) {
                  break;
                } else {
                  c = Inbound.Take(cts.Token);
                }
              } 
              // Render also moves the clip to Outbound, so no further step is needed here.
              succeeded &= Render(c);
            } catch (OperationCanceledException) {
              break;
            } catch (InvalidOperationException) {
              break;
            }
          }
          // The first failing renderer cancels the token, which wakes the writers blocked on
          // Outbound.
          if (!succeeded && !cts.IsCancellationRequested) {
            cts.Cancel();
          }
          AsyncClip rest;
          // Leftover clips are rendered only while succeeded holds, and clips that have no image
          // are disposed.
          while (Inbound.TryTake(out rest)) {
            if (succeeded) {
              succeeded &= Render(rest);
            }
            Dispose(rest);
          }
          return;
        }, TaskCreationOptions.LongRunning);
      }
      for (int i = 0; i < count1; i++) {
        this.Writer[i] = Task.Factory.StartNew(() => {
          int iWriter = i;
          try {
            while (succeeded) {
              try {
                // Take blocks until a clip arrives or the token is cancelled; a writer leaves once
                // Outbound no longer accepts additions and is empty.
                using (var c = Outbound.Take(cts.Token)) {
                  // Writing is skipped after a failure, but the using block still disposes the
                  // clip.
                  if (succeeded) {
                    succeeded &= c.Write();
                  }
                  if (Outbound.IsCompleted) {
                    break;
                  }
                }
              } catch (OperationCanceledException) {
                break;
              } catch (InvalidOperationException) when (Outbound.IsCompleted) {
                break;
              }
            }
            if (!succeeded && !cts.IsCancellationRequested) {
              cts.Cancel();
            }
            return;
          } catch (Exception e) {
            Log($"Writer[{iWriter}] failed: {e.Message}");
          } finally {
            Log($"Writer[{iWriter}] ended: {Outbound.Count}");
          }
        }, TaskCreationOptions.LongRunning);
      }
      // Completes Outbound only after every renderer has ended, then waits for the writers. Clips
      // still in Outbound are written while succeeded holds; otherwise each clip gets an
      // exception, so whoever waits on it sees a failure rather than waiting forever.
      this.Waiter = Task.Factory.StartNew(() => {
        Task.WaitAll(Renderer);
        Outbound.CompleteAdding();
        Task.WaitAll(Writer);
        AsyncClip c;
        while (Outbound.TryTake(out c)) {
          using (c) {
            if (succeeded) {
              succeeded &= c.Write();
            } else {
              c.SetException(new Exception("Faulted"));
            }
          }
        }
        return;
      }, TaskCreationOptions.LongRunning);

      // Looks up a ScanEngine stored in the AppDomain data under this key; if one is present, this
      // writer is flushed when the session completes.
      ScanEngine se = (ScanEngine)AppDomain.CurrentDomain.GetData("Renvivik::ScanTools::Prisma::Runtime::ScanEngine::ScanEngine");
      if (se != null) {
        se.SessionComplete += (o, e) => {
          this.Log("AsyncClipWriter:SessionComplete");
          this.Flush();
        };
      }
    }

    private void Dispose(AsyncClip c) {
      if (c != null && !c.HasImage()) {
        using (c) { }
      }
    }

    /// <summary>
    /// Any exception, including cancellation while adding to Outbound, is set on the clip, and the
    /// call returns false.
    /// </summary>
    private bool Render(AsyncClip c) {
      try {
        if (succeeded) c.Render();
        if (!succeeded) return false;
        Outbound.Add(c, cts.Token);
        return true;
      } catch (Exception e) {
        c.SetException(e);
        return false;
      }
    }

    /// <summary>
    /// Adds the clip of the given region.
    /// </summary>
    public void Add(ImageClipper ic, Region region, ClipRenderOptions cro, string file) {
      if (!succeeded) throw new Exception("In failed state.");
      Add(ic.GetClip(region), cro, file);
    }

    /// <summary>
    /// Adds a clip to render and save.
    /// </summary>
    /// <param name="clip"> The <b>Clip</b> to convert </param>
    /// <param name="cro"> Render options to use on the clip </param>
    /// <param name="file"> The file to save the image to </param>
    public void Add(Clip clip, ClipRenderOptions cro, string file) {
      // If the token is null after Flush or is cancelled, the clip is dropped without notice;
      // otherwise Inbound.Add blocks while 4 clips wait.
      if (!succeeded) throw new Exception("In failed state.");
      if (cts != null && !cts.IsCancellationRequested) {
        Inbound.Add(new AsyncClip(clip, cro, file, null), cts.Token);
      }
    }

    /// <summary>
    /// The completion source goes with the clip, so the caller can observe when that clip has been
    /// handled.
    /// </summary>
    internal void Add(Clip clip, ClipRenderOptions clipRenderOptions, string file, TaskCompletionSource<bool> taskCompletionSource) {
      if (!succeeded) throw new Exception("In failed state.");
      if (cts != null && !cts.IsCancellationRequested) {
        Inbound.Add(new AsyncClip(clip, clipRenderOptions, file, taskCompletionSource), cts.Token);
      }
    }

    /// <summary>
    /// Same sequence as the multipage Flush: cancel the token, wait for the Waiter, clear cts, and
    /// return the flag.
    /// </summary>
    public bool Flush() {
      Log("AsyncClipWriter.Flush");
      if (cts != null) {
        cts.Cancel();
        if (!Waiter.IsCompleted) {
          Log("AsyncClipWriter.Flush-Waiting for Waiter!");
          Waiter.Wait();
          Task.Delay(100).Wait();
          cts = null;
        }
      }
      return succeeded;
    }

    public bool IsCompleted() {
      return (Waiter.IsCompleted || (Inbound.Count == 0 && Outbound.Count == 0));
    }

    /// <summary>
    /// Renderers exit once Inbound is empty; the returned Waiter ends after the writers and the
    /// final drain of Outbound.
    /// </summary>
    public Task CompleteAdding() {
      Inbound.CompleteAdding();
      return Waiter;
    }
    public bool IsFaulted() {
      return !succeeded;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public TaskAwaiter GetAwaiter() => 
      ((Task)Waiter).GetAwaiter();

    #region IDisposable Support
    private bool disposedValue = false; // To detect redundant calls

    protected virtual void Dispose(bool disposing) {
      if (!disposedValue) {
        if (disposing) {
          this.Flush();
        }
        disposedValue = true;
      }
    }

    void IDisposable.Dispose() {
      // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
      Dispose(true);
    }

    #endregion
  }

  /// <summary>
  /// Cache clips so they become part of a scan session and thus
  /// are moved with it if move occurs.
  /// </summary>
  internal class CachedClip {
    /// <summary>
    /// SerialNumber and Id are copied from the clip and are the key Process uses to read the clip
    /// back from the cache file.
    /// </summary>
    public int SerialNumber;
    public long Id;
    public ClipRenderOptions ClipRenderOptions;
    public string File;
    /// <summary>
    /// Set only by the public constructor; Cache disposes it once the clip has been handled.
    /// </summary>
    public Clip Clip;
    /// <summary>
    /// May be null, in which case the three completion methods do nothing.
    /// </summary>
    private TaskCompletionSource<bool> Tcs;

    public CachedClip(Clip clip, ClipRenderOptions clipRenderOptions, string file, TaskCompletionSource<bool> tcs) :
     this(clip.SerialNumber, clip.Id, clipRenderOptions, file, tcs) {
      Clip = clip;
    }
    private CachedClip(int serialNumber, long id, ClipRenderOptions clipRenderOptions, string file, TaskCompletionSource<bool> tcs) {
      SerialNumber = serialNumber;
      Id = id;
      ClipRenderOptions = clipRenderOptions;
      File = file;
      this.Tcs = tcs;
    }

    public void TrySetCanceled() {
      if (Tcs != null) {
        Console.WriteLine($"{Id}: TrySetCanceled");
        Tcs.TrySetCanceled();
      }
    }
    public void TrySetException(string message) {
      if (Tcs != null) {
        Console.WriteLine($"{Id}: TrySetException {message}");
        Tcs.TrySetException(new Exception(message));
      }
    }
    public void TrySetResult() {
      if (Tcs != null) {
        Tcs.SetResult(true);
      }
    }
  }
  /// <summary>
  /// Stages clips in a temporary clip file and saves them to their target files only after their
  /// document completes. The scan engine events subscribed in the constructor keep the sheet and
  /// document lists up to date.
  /// </summary>
  internal class ClipCache : IDisposable {

    /// <summary>
    /// The temp file name with its extension changed; Close deletes this path.
    /// </summary>
    private string File = System.IO.Path.ChangeExtension(System.IO.Path.GetTempFileName(), ".cache.sidif");
    private Task CacheTask;
    private Task Writer;
    private ClipFileWriter cw;
    /// <summary>
    /// Opened at SessionInit against the application file and the cache file, and used by Process
    /// to read cached clips back.
    /// </summary>
    private ClipFileReader cr = new ClipFileReader();
    /// <summary>
    /// Created when the cache task starts, and created again for each later cache task, because a
    /// collection cannot accept additions once CompleteAdding has been called.
    /// </summary>
    private BlockingCollection<CachedClip> Inbound;
    /// <summary>
    /// Unbounded queue of clips from completed documents, waiting for the Writer task to save them.
    /// </summary>
    private BlockingCollection<CachedClip> Outbound = new BlockingCollection<CachedClip>();
    /// <summary>
    /// Clips cached while the current sheet is open; it is null between sheets, and Cache cancels
    /// clips that arrive then.
    /// </summary>
    private List<CachedClip> CurrentSheet;
    private List<CachedClip> CurrentDocument;
    private CancellationTokenSource cts = new CancellationTokenSource();
    private bool succeeded;

    public ClipCache(ScanEngine scanEngine) {
      // Each session opens a writer from the engine on the cache file, for the front light source,
      // and a reader over the same file.
      scanEngine.SessionInit += (_, e) => {
        Console.WriteLine($"CachedClip: SessionInit. Opening Writer/Reader pair on {File}...");
        cw = scanEngine.CreateClipFileWriter();
        cw.Open(File, ClippingLightSource.Front);
        cr.Open(e.Application.File, File);
      };
      // A list is created only when none exists, so a repeated DocInit keeps the clips already
      // collected.
      scanEngine.DocInit += (_, e) => {
        if (CurrentDocument == null) {
          var doc = e.Document;
          Console.WriteLine($"CachedClip: DocInit: {doc.SerialNumber}");
          CurrentDocument = new List<CachedClip>();
        }
      };
      // Cancels the callers' tasks for every clip of the document's completed sheets; their data
      // stays in the cache file but is never saved.
      scanEngine.DocCanceled += (_, e) => {
        if (CurrentDocument != null) {
          var doc = e.Document;
          Console.WriteLine($"CachedClip: DocCanceled: {doc.SerialNumber} - rollback {CurrentDocument.Count} clips");
          foreach (var cc in CurrentDocument) {
            cc.TrySetCanceled();
          }
          CurrentDocument = null;
        }
      };
      scanEngine.DocRejected += (_, e) => {
        if (CurrentDocument != null) {
          var doc = e.Document;
          Console.WriteLine($"CachedClip: DocRejected: {doc.SerialNumber} - rollback {CurrentDocument.Count} clips");
          foreach (var cc in CurrentDocument) {
            cc.TrySetCanceled();
          }
          CurrentDocument = null;
        }
      };
      scanEngine.SheetInit += (_, e) => {
        if (CurrentSheet == null) {
          Console.WriteLine("CachedClip: SheetInit");
          CurrentSheet = new List<CachedClip>();
        }
      };
      // Completing Inbound lets the cache task drain the clips still queued, and because
      // CurrentSheet is already null, Cache cancels each of them. The await runs inside a deferral
      // taken from the engine and released once the cache task ends.
      scanEngine.SheetCanceled += async (_, e) => {
        if (CurrentSheet != null) {
          var sheet = e.Sheet;
          var doc = sheet.Document;
          Console.WriteLine($"CachedClip: SheetCanceled: {doc.SerialNumber} - {sheet.SheetNumber}");
          foreach (var cc in CurrentSheet) {
            cc.TrySetCanceled();
          }
          CurrentSheet = null;
          if (CacheTask != null) {
            if (!CacheTask.IsCompleted) {
              try {
                Console.WriteLine($"ClipCache: SheetCanceled calling CompleteAdding");
                Inbound.CompleteAdding();
                using (scanEngine.GetDeferral()) {
                  Console.WriteLine($"ClipCache: SheetCanceled awaiting cache");
                  await CacheTask;
                  Console.WriteLine($"ClipCache: SheetCanceled done cache");
                  CacheTask = null;
                }
              } catch (Exception ex) {
                Console.WriteLine($"ClipCache: SheetCanceled calling CompleteAdding: {ex.Message}");
              }
            }
          }
        }
      };
      // Completes Inbound and blocks until the cache task has appended every queued clip to
      // CurrentSheet, so SheetComplete moves a full list. Setting CacheTask to null makes the next
      // Add start a new queue and task.
      scanEngine.SheetStacked += (_, e) => {
        if (CurrentSheet != null) {
          var sheet = e.Sheet;
          var doc = sheet.Document;
          Console.WriteLine($"CachedClip: SheetStacked: {doc.SerialNumber}-{sheet.SheetNumber}");
          if (CacheTask != null) {
            if (!CacheTask.IsCompleted) {
              try {
                Console.WriteLine($"ClipCache: SheetStacked calling CompleteAdding");
                Inbound.CompleteAdding();
                CacheTask.Wait();
                CacheTask = null;
              } catch (Exception ex) {
                Console.WriteLine($"ClipCache: SheetComplete {ex.Message}");
              }
            }
          }
        }
      };
      scanEngine.SheetComplete += (_, e) => {
        if (CurrentSheet != null) {
          var sheet = e.Sheet;
          var doc = sheet.Document;
          Console.WriteLine($"CachedClip: SheetComplete: {doc.SerialNumber}-{sheet.SheetNumber}");
          // Moves the sheet's clips into the document, where they wait for DocComplete or a
          // document rollback.
          CurrentDocument.AddRange(CurrentSheet);
          CurrentSheet = null;
        }
      };
      scanEngine.DocComplete += (_, e) => {
        if (CurrentDocument != null) {
          var doc = e.Document;
          Console.WriteLine($"CachedClip: DocComplete: {doc.SerialNumber}");
          // Queues the document's clips in the order they were cached; the Writer task then saves
          // them.
          foreach (var cc in CurrentDocument) {
            Outbound.Add(cc);
          }
          CurrentDocument = null;
        }
      };
      scanEngine.SessionComplete += (_, e) => {
        Console.WriteLine($"ClipCache: SessionComplete");
        if (CacheTask != null) {
          Console.WriteLine($"ClipCache: SessionComplete: Cache Task is still active");
          // A cache task still alive at session end marks the cache failed, which stops the Writer
          // and cache loops.
          succeeded = false;
        }
      };
      succeeded = true;
      // Saves queued clips one by one until the token is cancelled by Close or succeeded turns
      // false.
      Writer = Task.Factory.StartNew(() => {
        try { 
          while (succeeded) {
            try {
              var cc = Outbound.Take(cts.Token);
              if (succeeded) {
                succeeded &= Process(cc);
              }
              if (Outbound.IsAddingCompleted) {
                break;
              }
            } catch (OperationCanceledException) {
              break;
            }
          }
          try {
            if (Inbound != null) {
              // Completing Inbound and waiting on the cache task keeps that task from running on
              // after the writer has stopped.
              Inbound.CompleteAdding();
            }
          } catch (Exception iex) {
            Console.WriteLine($"ClipCache: Writer calling CompleteAdding: {iex.Message}");
          }
          if (CacheTask != null) {
            // Must not allow Cache Task to leak out..
            CacheTask.Wait();
            CacheTask = null;
          }
          CachedClip s;
          // Clips still queued are saved only while succeeded holds.
          while (succeeded && Outbound.TryTake(out s)) {
            succeeded &= Process(s);
          }
        } catch (Exception e) {
          Console.WriteLine($"{e.Message}");
        }
      });
    }

    /// <summary>
    /// Reads the clip back by serial number and id and saves it with its own options. A clip that
    /// cannot be found gives its caller an exception and returns false, which stops the Writer. A
    /// failed save gives the caller an exception but returns true, so one bad target file does not
    /// stop the rest.
    /// </summary>
    private bool Process(CachedClip clip) {
      using (var o = this.cr.GetClip(clip.SerialNumber, clip.Id)) {
        if (o == null) {
          var message = $"Clip not found: {clip.SerialNumber}, {clip.Id}";
          Console.WriteLine(message);
          clip.TrySetException(message);
          return false;
        }
        Console.WriteLine(clip.File);
        try {
          o.Save(clip.File, clip.ClipRenderOptions);
        } catch (Exception e) {
          clip.TrySetException(e.Message);
          return true;
        }
        clip.TrySetResult();
        return true;
      }
    }

    /// <summary>
    /// A second call returns at once because the token is already cancelled. Both tasks are waited
    /// for before the writer and reader are closed and the file is deleted, so neither task uses a
    /// closed file.
    /// </summary>
    public void Close() {
      if (cts == null || cts.IsCancellationRequested) return;
      cts.Cancel();
      if (this.CacheTask != null) {
        this.Inbound.CompleteAdding();
        this.CacheTask.Wait();
      }
      this.Writer.Wait();
      this.cw.Close();
      this.cr.Close();
      if (System.IO.File.Exists(this.File)) {
        System.IO.File.Delete(this.File);
      }
    }

    /// <summary>
    /// The clip is appended only while a sheet is open; otherwise its task is cancelled. In every
    /// case the Clip is disposed on exit. A failure turns succeeded false and passes the exception
    /// to the caller's task.
    /// </summary>
    private bool Cache(CachedClip cc) {
      using (cc.Clip) {
        try {
          if (this.CurrentSheet != null) {
            Console.WriteLine($"Caching: {cc.SerialNumber}, {cc.Id}");
            if (!this.cw.IsOpen()) {
              throw new InvalidOperationException("The internal clip file writer is in a closed state.");
            }
            if (!this.cw.AppendClip(cc.Clip)) {
              throw new Exception($"Caching: {cc.SerialNumber}, {cc.Id}. Operation failed.");
            } else if (CurrentSheet != null) {
              this.CurrentSheet.Add(cc);
            } else {
              cc.TrySetCanceled();
            }
          } else {
            cc.TrySetCanceled();
          }
          return true;
        } catch (Exception e) {
          this.succeeded = false;
          Console.WriteLine($"InternalAdd: {cc.SerialNumber}, {cc.Id} {e.Message}");
          cc.TrySetException(e.Message);
          return false;
        }
      }
    }

    /// <summary>
    /// The returned task completes when the clip is saved, is cancelled if its sheet or document is
    /// rolled back, and faults on failure; errors from queueing are thrown directly.
    /// </summary>
    public Task SaveAsync(Clip clip, string file, ClipRenderOptions cro) {
      var tcs = new TaskCompletionSource<bool>();
      this.Add(clip, file, cro, tcs);
      return tcs.Task;
    }
    private void Add(Clip clip, string file, ClipRenderOptions cro, TaskCompletionSource<bool> tcs) {
      // The cache task starts when the first clip after a sheet boundary arrives, together with a
      // fresh bounded Inbound.
      if (this.CacheTask == null) {
        this.Inbound = new BlockingCollection<CachedClip>(4);
        this.CacheTask = Task.Factory.StartNew(() => {
          try {
            while (succeeded) {
              if (Inbound.IsAddingCompleted) break;
              CachedClip cc;
              try {
                cc = Inbound.Take(cts.Token);
              } catch (OperationCanceledException) {
                break;
              } catch(InvalidOperationException) {
                break;
              }
              // A single failed append ends the loop and leaves the remaining clips in the queue.
              succeeded &= Cache(cc);
            }
            CachedClip x;
            while (succeeded && Inbound.TryTake(out x)) {
              succeeded &= Cache(x);
            }
          } catch (Exception e) {
            Console.WriteLine($"CacheTask: {e.Message}");
          }
        });
      }
      var cc2 = new CachedClip(clip, cro, file, tcs);
      // TryAdd is the fast path; when 4 clips wait, Add blocks without a token. Adding to a
      // completed queue throws, and that error is rethrown wrapped.
      if (!Inbound.TryAdd(cc2)) {
        Console.WriteLine("Blocking for empty slot in Inbound");
        try {
          Inbound.Add(cc2);
        } catch (Exception e) {
          throw new Exception($"CachedClip.Add: Unable to add clip {e.Message}");
        }
      }
    }

    #region IDisposable Support

    private bool disposedValue = false; // To detect redundant calls
    /// <summary>
    /// disposedValue makes repeated disposal do nothing; disposing closes the cache and deletes its
    /// file.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!disposedValue) {
        if (disposing) {
          Close();
        }
        disposedValue = true;
      }
    }
    void IDisposable.Dispose() {
      Dispose(true);
    }
    #endregion
  }

}
