using System.IO;
using System.Threading.Tasks;

namespace BridaTra.Services.Base
{
    public interface IPhotoPickerService
    {
        /// <summary>The picked image, or null when the pick is cancelled.</summary>
        Task<Stream> GetImageStreamAsync();
    }
}
