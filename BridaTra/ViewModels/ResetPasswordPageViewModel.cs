/*
 * Sets a new password for the signed-in user once it has been entered twice alike.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using BridaTra.Helpers;

namespace BridaTra.ViewModels
{
    public class ResetPasswordPageViewModel : ViewModelBase
    {
        public ResetPasswordPageViewModel()
        {
            ResetCommand = ServerCommand(Reset);
        }

        public string NewPassword { get; set; }

        public string ConfirmPassword { get; set; }

        public ICommand ResetCommand { get; }

        async Task Reset()
        {
            // An empty or mismatched pair stops here without sending a request.
            if (string.IsNullOrEmpty(NewPassword) || NewPassword != ConfirmPassword)
            {
                await Alert("Please enter the same new password twice.");
                return;
            }
            // A refused request throws, so the success alert and the page pop are skipped and
            // ServerCommand shows the error.
            await RestService.ResetPasswordAsync(Token.UserId, NewPassword);
            await Alert("Your password has been reset.");
            await Navigation.PopAsync();
        }
    }
}
