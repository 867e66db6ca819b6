/*
 * Asks the system for any image type through the content-picker action. It returns at once with a
 * task that completes later with the opened stream, or with null.
 */
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using BridaTra.Services.Base;

namespace BridaTra.Droid.PlatformSpecifics
{
    /// <summary>Asks the gallery for an image; MainActivity.OnActivityResult completes the task.</summary>
    public class PhotoPickerService : IPhotoPickerService
    {
        public Task<Stream> GetImageStreamAsync()
        {
            var intent = new Intent();
            intent.SetType("image/*");
            intent.SetAction(Intent.ActionGetContent);
            // The source is replaced before the request starts, so the activity's result completes
            // this call's task and not an earlier one.
            MainActivity.Instance.PickImageTaskCompletionSource = new TaskCompletionSource<Stream>();
            MainActivity.Instance.StartActivityForResult(intent, MainActivity.PickImageId);
            return MainActivity.Instance.PickImageTaskCompletionSource.Task;
        }
    }
}
