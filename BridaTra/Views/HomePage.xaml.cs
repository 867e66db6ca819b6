/*
 * Pauses and stops the stream service when the hardware back button is pressed, then lets default
 * back handling proceed; pushes a login page whenever the page disappears with no user id in
 * Token.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using BridaTra.Helpers;
using BridaTra.Services.Base;
using BridaTra.Settings.Base;

namespace BridaTra.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        /// <summary>
        /// Must be assigned before the back button is pressed, since the back handler reads it.
        /// </summary>
        public IAppSettings _iappSettings;

        public HomePage()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            if (_iappSettings.IsAuthenticated)
            {
                DependencyService.Get<IStreamService>().Pause();
            }

            // Stop runs whether or not the user is authenticated.
            DependencyService.Get<IStreamService>().Stop();

            base.OnBackButtonPressed();

            // Returning false lets the platform perform its default back navigation.
            return false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            if (string.IsNullOrEmpty(Token.UserId))
            {
                Navigation.PushAsync(new LoginPage());
            }
        }       
    }
}
