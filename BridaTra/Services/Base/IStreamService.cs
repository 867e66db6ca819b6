/*
 * Playback controls; HomePageViewModel uses IsPlaying to toggle between Play and Pause.
 */
namespace BridaTra.Services.Base
{
    public interface IStreamService
    {
        void Play(string dataSource);

        void Pause();

        void Stop();

        bool IsPlaying();
    }
}
