/*
 * Starts the app's Android activity: it stores itself in Instance, sets up dialogs and
 * Xamarin.Forms, registers the platform's stream and photo-picker services, then loads App. It
 * also hands the result of the image picker that PhotoPickerService starts back to the waiting
 * task. PickImageTaskCompletionSource carries that task, and PickImageId marks which result
 * belongs to it.
 */
using System.IO;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Android.App;
using Android.Content;
using Android.OS;
using BridaTra.Droid.PlatformSpecifics;
using BridaTra.Services.Base;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace BridaTra.Droid
{
    [Activity(Label = "BridaTra", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        public const int PickImageId = 1000;

        internal static MainActivity Instance { get; private set; }

        internal TaskCompletionSource<Stream> PickImageTaskCompletionSource { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set before LoadApplication so that services reached from the app's pages can find
            // this activity through Instance.
            Instance = this;
            UserDialogs.Init(this);
            Forms.Init(this, savedInstanceState);
            DependencyService.Register<IStreamService, StreamService>();
            DependencyService.Register<IPhotoPickerService, PhotoPickerService>();
            LoadApplication(new App());
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == PickImageId)
            {
                // A cancelled pick completes with no stream.
                var stream = resultCode == Result.Ok && data?.Data != null ? ContentResolver.OpenInputStream(data.Data) : null;
                // The null check covers a result that arrives with no pick pending. SetResult can
                // complete a task only once.
                PickImageTaskCompletionSource?.SetResult(stream);
            }
        }
    }
}
