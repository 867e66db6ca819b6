/*
 * Signs the user in. It checks that both fields are filled and asks the server. On success it
 * records the user id and the signed-in flag, then returns to the previous page. Each failure ends
 * in an alert.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using BridaTra.Helpers;
using BridaTra.Views;
using Xamarin.Forms;

namespace BridaTra.ViewModels
{
    public class LoginPageViewModel : ViewModelBase
    {
        public LoginPageViewModel()
        {
            LoginCommand = ServerCommand(Login);
            SignupCommand = new Command(async () => await Navigation.PushAsync(new SignupPage()));
        }

        public string Username { get; set; }

        public string Password { get; set; }

        public ICommand LoginCommand { get; }

        public ICommand SignupCommand { get; }

        async Task Login()
        {
            // Username needs a non-space character, but a password made only of spaces passes this
            // check.
            if (string.IsNullOrWhiteSpace(Username) || string.IsNullOrEmpty(Password))
            {
                await Alert("Please enter your username and password.");
                return;
            }
            var userId = await RestService.LoginAsync(Username, Password);
            if (userId == null)
            {
                await Alert("Invalid username or password.");
                return;
            }
            // Both are set only after the server has returned an id.
            Token.UserId = userId;
            AppSettings.IsAuthenticated = true;
            await Navigation.PopAsync();
        }
    }
}
