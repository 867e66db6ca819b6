/*
 * Settings that viewmodels and RestService fetch through DependencyService.
 */
namespace BridaTra.Settings.Base
{
    public interface IAppSettings
    {
        bool IsAuthenticated { get; set; }

        string ServerUrl { get; }
    }
}
