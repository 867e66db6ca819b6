// Stand-in for the Android host (no Android workload exists here): only the Android types that the
// app's head calls. The device program (stubs/Device) plays the part of the system that starts
// activities and answers their requests.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    public class Activity : Content.Context
    {
        int pendingRequestCode = -1;

        public bool IsFinishing { get; private set; }

        public Content.ContentResolver ContentResolver { get; } = new Content.ContentResolver();

        // The system's part: creates the activity and runs its OnCreate.
        public static Activity Launch(Type activityType)
        {
            var activity = (Activity)Activator.CreateInstance(activityType);
            activity.OnCreate(null);
            return activity;
        }

        protected virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        public void StartActivityForResult(Content.Intent intent, int requestCode)
        {
            pendingRequestCode = requestCode;
            // The app now waits on the other activity, so it counts as idle until the answer comes.
            OS.Looper.MainLooper.OperationCompleted();
            Console.WriteLine("! request: " + intent.Action + " " + intent.Type);
        }

        // The system's part: the started activity answers the pending request.
        public bool AnswerRequest(Result resultCode, Content.Intent data)
        {
            if (pendingRequestCode < 0)
                return false;
            var requestCode = pendingRequestCode;
            pendingRequestCode = -1;
            OS.Looper.MainLooper.OperationStarted();
            OnActivityResult(requestCode, resultCode, data);
            return true;
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Content.Intent data)
        {
        }

        public virtual void OnBackPressed() => Finish();

        public void Finish() => IsFinishing = true;
    }
}

namespace Android.Content
{
    public class Context
    {
    }

    public class Intent
    {
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";

        public string Action { get; private set; }
        public string Type { get; private set; }
        public Net.Uri Data { get; set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }
    }

    public class ContentResolver
    {
        public Stream OpenInputStream(Net.Uri uri) => File.OpenRead(uri.Path);
    }
}

namespace Android.Net
{
    public class Uri
    {
        Uri(string path) => Path = path;

        public string Path { get; }

        public static Uri FromFile(string path) => new Uri(System.IO.Path.GetFullPath(path));
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }

    /// <summary>
    /// The main thread's message queue. It counts the app's async work (async void methods and the
    /// player's preparation), so the host can run it until the app is idle.
    /// </summary>
    public class Looper : SynchronizationContext
    {
        readonly System.Collections.Concurrent.BlockingCollection<(SendOrPostCallback, object)> queue = new();
        int pending;

        public static Looper MainLooper { get; private set; }

        public Thread Thread { get; } = Thread.CurrentThread;

        public static Looper Prepare()
        {
            MainLooper = new Looper();
            SetSynchronizationContext(MainLooper);
            return MainLooper;
        }

        public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));

        public override void OperationStarted() => Interlocked.Increment(ref pending);

        public override void OperationCompleted() => Interlocked.Decrement(ref pending);

        public override SynchronizationContext CreateCopy() => this;

        /// <summary>Runs posted work on this thread until none is queued or outstanding.</summary>
        public void RunUntilIdle(TimeSpan timeout)
        {
            var end = DateTime.UtcNow + timeout;
            while (DateTime.UtcNow < end)
            {
                if (queue.TryTake(out var item, 20))
                    item.Item1(item.Item2);
                else if (Volatile.Read(ref pending) == 0 && queue.Count == 0)
                    return;
            }
        }
    }
}

namespace Android.Media
{
    /// <summary>
    /// Plays no sound: it opens its data source over HTTP, prints its state and, as a player does,
    /// completes when the audio's length has played, and refuses Stop in its error state.
    /// </summary>
    public class MediaPlayer
    {
        string dataSource;
        bool failed;
        TimeSpan left, length;
        DateTime started;
        CancellationTokenSource playback;

        public event EventHandler Prepared;

        public event EventHandler<ErrorEventArgs> Error;

        public event EventHandler Completion;

        public bool IsPlaying { get; private set; }

        /// <summary>Takes an http(s) address or an existing file, as only those can be opened.</summary>
        public void SetDataSource(string path)
        {
            if (!(System.Uri.TryCreate(path, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http")) && !File.Exists(path))
                throw new IOException("setDataSource failed: " + path);
            dataSource = path;
        }

        public void PrepareAsync()
        {
            var looper = OS.Looper.MainLooper;
            looper.OperationStarted();
            Console.WriteLine("! player: preparing " + dataSource);
            Task.Run(async () =>
            {
                bool opened;
                try
                {
                    using var client = new HttpClient();
                    using var response = await client.GetAsync(dataSource);
                    opened = response.IsSuccessStatusCode;
                    // A WAV file: its data follows a 44-byte header that gives the bytes played a second.
                    var audio = await response.Content.ReadAsByteArrayAsync();
                    length = left = TimeSpan.FromSeconds((audio.Length - 44) / (double)BitConverter.ToInt32(audio, 28));
                }
                catch (Exception)
                {
                    opened = false;
                }
                looper.Post(_ =>
                {
                    looper.OperationCompleted();
                    if (opened)
                    {
                        Console.WriteLine("! player: prepared");
                        Prepared?.Invoke(this, EventArgs.Empty);
                    }
                    else
                    {
                        failed = true;
                        Console.WriteLine("! player: error");
                        Error?.Invoke(this, new ErrorEventArgs());
                    }
                }, null);
            });
        }

        public void Start()
        {
            SetPlaying(true, "playing");
            started = DateTime.UtcNow;
            playback = new CancellationTokenSource();
            var token = playback.Token;
            var looper = OS.Looper.MainLooper;
            Task.Delay(left > TimeSpan.Zero ? left : TimeSpan.Zero, token).ContinueWith(_ => looper.Post(__ =>
            {
                if (token.IsCancellationRequested)
                    return;
                left = length;
                SetPlaying(false, "completed");
                Completion?.Invoke(this, EventArgs.Empty);
            }, null), TaskContinuationOptions.OnlyOnRanToCompletion);
        }

        public void Pause()
        {
            playback?.Cancel();
            left -= DateTime.UtcNow - started;
            SetPlaying(false, "paused");
        }

        public void Stop()
        {
            if (failed)
                throw new InvalidOperationException("stop called in the error state");
            playback?.Cancel();
            SetPlaying(false, "stopped");
        }

        public void Reset() => (dataSource, failed) = (null, false);

        public void Release() => Console.WriteLine("! player: released");

        void SetPlaying(bool playing, string state)
        {
            IsPlaying = playing;
            Console.WriteLine("! player: " + state);
        }

        public class ErrorEventArgs : EventArgs
        {
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
