// Stands in for Android's main thread (Looper) and the device side of the platform: the app, its resources, and what the screen shows.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Android.App;

namespace Android.Runtime
{
    internal static class Host
    {
        static BlockingCollection<Action> queue;
        static Thread ui;
        static volatile bool running;
        static int busy;
        static object mark;
        // Counts the pool threads running work started from the UI thread (Task.Run, continuations): the execution context
        // flows there. Dedicated threads (the runtime's timer thread, started by the first timer) are left out.
        static readonly AsyncLocal<object> flow = new AsyncLocal<object>(a =>
        {
            if (!a.ThreadContextChanged || !Thread.CurrentThread.IsThreadPoolThread || mark == null) return;
            if (a.CurrentValue == mark && a.PreviousValue != mark) Interlocked.Increment(ref busy);
            else if (a.PreviousValue == mark && a.CurrentValue != mark) Interlocked.Decrement(ref busy);
        });

        internal static Assembly App;
        internal static string ExternalStorage;
        internal static Activity Current;
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        internal static readonly List<string> Toasts = new List<string>();
        internal static readonly List<Content.Intent> Opened = new List<Content.Intent>();
        internal static readonly List<Exception> Failures = new List<Exception>();

        internal static void Start(Assembly app, string externalStorage)
        {
            App = app;
            ExternalStorage = externalStorage;
            Current = null;
            Dialogs.Clear(); Toasts.Clear(); Opened.Clear(); Failures.Clear();
            Content.Res.Resources.Instance = new Content.Res.Resources(app);
            Support.V4.Content.LocalBroadcastManager.Reset();
            mark = new object();
            busy = 0;
            queue = new BlockingCollection<Action>();
            var q = queue;
            ui = new Thread(() => Loop(q)) { IsBackground = true, Name = "main" };
            ui.Start();
        }

        internal static void Stop()
        {
            queue?.CompleteAdding();
            ui?.Join(5000);
            mark = null;
        }

        static void Loop(BlockingCollection<Action> q)
        {
            flow.Value = mark;
            SynchronizationContext.SetSynchronizationContext(new UiContext());
            foreach (var action in q.GetConsumingEnumerable())
            {
                running = true;
                try { action(); }
                catch (Exception e) { lock (Failures) Failures.Add(e); }
                finally { running = false; }
            }
        }

        sealed class UiContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => Host.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));
        }

        internal static bool OnUiThread => Thread.CurrentThread == ui;
        internal static bool Started => ui != null && ui.IsAlive;

        // The UI queue of this start; an activity of an earlier start posts to its own, closed queue (nothing runs).
        internal static BlockingCollection<Action> Queue => queue;

        internal static void Post(Action action) => Post(action, queue);

        internal static void Post(Action action, BlockingCollection<Action> looper)
        {
            try { looper?.Add(action); } catch (InvalidOperationException) { }
        }

        internal static void RunOnUiThread(Action action, BlockingCollection<Action> looper)
        {
            if (OnUiThread && looper == queue) action(); else Post(action, looper);
        }

        // Runs on the UI thread and waits for it; the phone's commands come this way.
        internal static T Invoke<T>(Func<T> f)
        {
            if (OnUiThread) return f();
            T result = default(T);
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() => { try { result = f(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                if (!done.Wait(120000)) throw new TimeoutException("UI thread busy");
            }
            if (error != null) throw new TargetInvocationException(error);
            return result;
        }

        internal static void Invoke(Action a) => Invoke(() => { a(); return 0; });

        // Runs what is already queued on the UI thread (and what that queues), without waiting for background work.
        internal static void Drain()
        {
            for (int i = 0; i < 100 && Started; i++)
            {
                Invoke(() => { });
                if (queue.Count == 0) return;
            }
        }

        internal static bool Idle => queue.Count == 0 && !running && Volatile.Read(ref busy) <= 0;

        // Waits until the UI queue is empty and no work started from the UI thread runs, for a steady 100 ms.
        // Work the UI thread queued to a busy pool counts only once it starts: a probe queued after it (FIFO) must run first.
        internal static bool WaitIdle(int timeoutMs)
        {
            var clock = Stopwatch.StartNew();
            int quiet = 0;
            while (clock.ElapsedMilliseconds < timeoutMs)
            {
                quiet = Idle ? quiet + 1 : 0;
                if (quiet >= 10)
                {
                    var probe = new ManualResetEventSlim();
                    ThreadPool.UnsafeQueueUserWorkItem(_ => probe.Set(), null);
                    if (!probe.Wait(Math.Max(0, timeoutMs - (int)clock.ElapsedMilliseconds))) break;
                    Thread.Sleep(10);
                    if (Idle) return true;
                    quiet = 0;
                }
                Thread.Sleep(10);
            }
            return false;
        }

        // Toasts and dialogs need a Looper thread on Android.
        internal static void CheckLooper()
        {
            if (Started && !OnUiThread)
                throw new Java.Lang.RuntimeException("Can't create handler inside thread that has not called Looper.prepare()");
        }
    }
}
