/*
 * Backs the home page: it loads the movie list from the server into Movies, toggles the audio
 * stream, and opens the donation and password-reset pages.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using BridaTra.Models;
using BridaTra.Services.Base;
using BridaTra.Views;
using Xamarin.Forms;

namespace BridaTra.ViewModels
{
    public class HomePageViewModel : ViewModelBase
    {
        public HomePageViewModel()
        {
            PlayCommand = new Command(Play);
            DonateCommand = new Command(async () => await Navigation.PushAsync(new TempPage()));
            ResetPasswordCommand = new Command(async () => await Navigation.PushAsync(new ResetPasswordPage()));
            // The load runs as a server command so that a failure becomes an alert. Execute is not
            // awaited, so Movies fills after the constructor returns.
            ServerCommand(async () =>
            {
                foreach (var movie in await RestService.GetMoviesAsync())
                    Movies.Add(movie);
            }).Execute(null);
        }

        public ObservableCollection<Movie> Movies { get; } = new ObservableCollection<Movie>();

        public ICommand PlayCommand { get; }

        public ICommand DonateCommand { get; }

        public ICommand ResetPasswordCommand { get; }

        void Play()
        {
            var stream = DependencyService.Get<IStreamService>();
            if (stream.IsPlaying())
                stream.Pause();
            else
                stream.Play(AppSettings.ServerUrl + "stream");
        }
    }
}
