/*
 * Backs the sign-up form. Choosing a country shows or hides the province and city rows and shifts
 * the grid rows below them. Picking a photo stores its bytes for both the preview and the upload.
 * SignupCommand checks the required fields and posts a User, treating a null id as a taken
 * username, then returns to the previous page.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using BridaTra.Helpers;
using BridaTra.Models;
using BridaTra.Services.Base;
using Xamarin.Forms;

namespace BridaTra.ViewModels
{
    public class SignupPageViewModel : ViewModelBase
    {
        string selectedCountry;
        List<string> states;
        ImageSource pictureSource;
        /// <summary>
        /// Kept as bytes so the preview can open a fresh stream each time and the same bytes go
        /// into User.Picture.
        /// </summary>
        byte[] picture;

        public SignupPageViewModel()
        {
            SignupCommand = ServerCommand(Signup);
            PickPhotoCommand = new Command(async () => await PickPhoto());
            TermsCommand = new Command(() => Open(AppSettings.ServerUrl + "terms"));
            PolicyCommand = new Command(() => Open(AppSettings.ServerUrl + "privacy"));
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string SelectedGender { get; set; }
        public string SelectedAgeRange { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string Username { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }

        /// <summary>A country with provinces shows State / Province and City, and moves the rows below down one.</summary>
        public string SelectedCountry
        {
            get => selectedCountry;
            set
            {
                selectedCountry = value;
                // Unlike the donation form, a country without provinces leaves States null, and
                // that null is what hides the rows.
                States = Locations.StatesOf(value);
                // These properties are computed from States, so their bindings must be told to
                // refresh here.
                foreach (var name in new[] { nameof(IsStateAndCityVisible), nameof(UsernameRow), nameof(EmailRow), nameof(PasswordRow) })
                    OnPropertyChanged(name);
            }
        }

        public List<string> States { get => states; set => SetProperty(ref states, value); }
        public bool IsStateAndCityVisible => States != null;
        public int StateRow { get; } = 3;
        /// <summary>
        /// With provinces shown, the Username, Email and Password rows are 4, 5 and 6; with them
        /// hidden, the rows move up to 3, 4 and 5.
        /// </summary>
        public int UsernameRow => IsStateAndCityVisible ? StateRow + 1 : StateRow;
        public int EmailRow => UsernameRow + 1;
        public int PasswordRow => EmailRow + 1;
        public ImageSource PictureSource { get => pictureSource; set => SetProperty(ref pictureSource, value); }

        public ICommand SignupCommand { get; }
        public ICommand PickPhotoCommand { get; }
        public ICommand TermsCommand { get; }
        public ICommand PolicyCommand { get; }

        async Task PickPhoto()
        {
            // A cancelled pick gives null, which using accepts. The early return leaves the
            // earlier picture in place.
            using (var stream = await DependencyService.Get<IPhotoPickerService>().GetImageStreamAsync())
            {
                if (stream == null)
                    return;
                var memory = new MemoryStream();
                await stream.CopyToAsync(memory);
                picture = memory.ToArray();
            }
            // The factory builds a new stream from the bytes on each call, so the image can be
            // loaded more than once.
            PictureSource = ImageSource.FromStream(() => new MemoryStream(picture));
        }

        async Task Signup()
        {
            // When the province row is hidden, "-" fills its slot so it passes the blank check.
            // City, gender and age range are never required.
            var starred = new[] { FirstName, LastName, Username, Email, Password, IsStateAndCityVisible ? Province : "-" };
            if (starred.Any(string.IsNullOrWhiteSpace))
            {
                await Alert("Please fill in every field marked with *.");
                return;
            }
            var user = new User
            {
                FirstName = FirstName, LastName = LastName, Gender = SelectedGender, AgeRange = SelectedAgeRange,
                Country = SelectedCountry, Province = Province, City = City, Username = Username, Email = Email,
                Password = Password, Picture = picture
            };
            // CreateUserAsync gives null only for the server's Conflict reply.
            if (await RestService.CreateUserAsync(user) == null)
            {
                await Alert("That username is taken.");
                return;
            }
            await Alert("Your account has been created. Please sign in.");
            await Navigation.PopAsync();
        }
    }
}
