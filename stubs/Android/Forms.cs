// Stand-in for Xamarin.Forms' Android platform (no Android workload exists here): Forms.Init puts
// platform services into Forms, and FormsAppCompatActivity shows the app's MainPage as the Android
// renderer would, without drawing it: it raises Appearing and Disappearing and hands on the back button.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Android.Content.Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices(Looper.Prepare());
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class AndroidPlatformServices : IPlatformServices
        {
            static readonly HttpClient http = new HttpClient();
            readonly Looper looper;

            public AndroidPlatformServices(Looper looper) => this.looper = looper;

            public bool IsInvokeRequired => Thread.CurrentThread != looper.Thread;

            /// <summary>
            /// RequestedTheme is always Light in this stub. Xamarin.Forms on Android reads the
            /// system's night-mode setting instead.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => looper.Post(_ => action(), null);

            public Ticker CreateTicker() => new IdleTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

            public Color GetNamedColor(string name) => Color.Default;

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10,
                NamedSize.Small => 14,
                NamedSize.Large => 22,
                NamedSize.Title => 24,
                _ => 16
            };

            /// <summary>
            /// This stub gives an empty SizeRequest for every view. Xamarin.Forms on Android
            /// measures the native control.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);

            public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage();

            /// <summary>
            /// This stub only prints the address to the device output. Xamarin.Forms on Android
            /// starts an activity to open it.
            /// </summary>
            public void OpenUriAction(Uri uri) => Console.WriteLine("! open: " + uri);

            public void QuitApplication()
            {
            }

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => looper.Post(__ =>
                {
                    if (!callback())
                        timer.Dispose();
                }, null), null, interval, interval);
            }
        }

        /// <summary>
        /// Both timer hooks are empty, so this ticker never fires and Forms animations that depend
        /// on it never advance. The Android ticker runs on the platform's animation frames.
        /// </summary>
        class IdleTicker : Ticker
        {
            protected override void DisableTimer()
            {
            }

            protected override void EnableTimer()
            {
            }
        }

        /// <summary>The app's private storage: a folder under the temp folder.</summary>
        class FolderStorage : IIsolatedStorageFile
        {
            static readonly string root = Path.Combine(Path.GetTempPath(), "bridatra-storage");

            static string Full(string path) => Path.Combine(root, path);

            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
                return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;

        protected void LoadApplication(Application app)
        {
            application = app;
            if (app.MainPage is NavigationPage navigation)
            {
                navigation.Pushed += (s, e) => Switch(navigation.Navigation.NavigationStack.Reverse().Skip(1).FirstOrDefault(), e.Page);
                navigation.Popped += (s, e) => Switch(e.Page, navigation.CurrentPage);
            }
            ((IPageController)app.MainPage).SendAppearing();
        }

        public Page CurrentPage => (application.MainPage as NavigationPage)?.CurrentPage ?? application.MainPage;

        static void Switch(Page leaving, Page coming)
        {
            ((IPageController)coming).SendAppearing();
            if (leaving != null)
                ((IPageController)leaving).SendDisappearing();
        }

        public override void OnBackPressed()
        {
            if (!application.MainPage.SendBackButtonPressed())
                Finish();
        }
    }
}
