/*
 * Backs the donation form. Choosing a country refills States, and ticking the terms box enables
 * Proceed. DonationCommand validates the mobile number, posts a Donor tagged with Token.UserId,
 * then opens HandshakePage. The command is built by ServerCommand, so a failed post shows an alert
 * and stops before the page change.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using BridaTra.Helpers;
using BridaTra.Models;
using BridaTra.Views;
using Xamarin.Forms;

namespace BridaTra.ViewModels
{
    public class DonationPage2ViewModel : ViewModelBase
    {
        string selectedCountry;
        List<string> states;
        bool isChecked;
        /// <summary>
        /// The mobile label doubles as the error display: it reads "Mobile" in black until
        /// validation fails.
        /// </summary>
        string errorMessage = "Mobile";
        Color errorColor = Color.Black;

        public DonationPage2ViewModel()
        {
            DonationCommand = ServerCommand(Donate);
            TermsCommand = new Command(() => Open(AppSettings.ServerUrl + "terms"));
            PrivacyCommand = new Command(() => Open(AppSettings.ServerUrl + "privacy"));
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string SelectedState { get; set; }
        public string SelectedCity { get; set; }
        public string HouseNo { get; set; }
        public string Appartment { get; set; }
        public string Zipcode { get; set; }
        public string Mobile { get; set; }
        public string Email { get; set; }
        public string DonorNote { get; set; }

        public string SelectedCountry
        {
            get => selectedCountry;
            set
            {
                selectedCountry = value;
                // An unknown country gives an empty list rather than null, so States is never null
                // after a country is set.
                States = Locations.StatesOf(value) ?? new List<string>();
            }
        }

        public List<string> States { get => states; set => SetProperty(ref states, value); }

        /// <summary>The terms box; the Proceed button is enabled only while it is ticked.</summary>
        public bool IsChecked
        {
            get => isChecked;
            set
            {
                SetProperty(ref isChecked, value);
                // IsProceedEnabled has no field or setter of its own, so its change must be raised
                // here by hand.
                OnPropertyChanged(nameof(IsProceedEnabled));
            }
        }

        public bool IsProceedEnabled => IsChecked;
        public string ErrorMessage { get => errorMessage; set => SetProperty(ref errorMessage, value); }
        public Color ErrorColor { get => errorColor; set => SetProperty(ref errorColor, value); }

        public ICommand DonationCommand { get; }
        public ICommand TermsCommand { get; }
        public ICommand PrivacyCommand { get; }

        async Task Donate()
        {
            // Accepts digits with an optional leading plus, 10 to 15 characters counting the plus.
            // "+639171234567" (13 characters) passes, "12345" fails on length, and "0917-123-4567"
            // fails on the dashes. A null Mobile fails the regex first, so Length is never read on
            // null.
            var valid = Regex.IsMatch(Mobile ?? "", @"^\+?[0-9]+$") && Mobile.Length >= 10 && Mobile.Length <= 15;
            ErrorMessage = valid ? "Mobile" : "Invalid mobile number";
            ErrorColor = valid ? Color.Black : Color.Red;
            if (!valid)
                return;
            // The returned id is not used; only a successful post matters here.
            await RestService.DonateAsync(new Donor
            {
                UserId = Token.UserId, FirstName = FirstName, LastName = LastName, Country = SelectedCountry,
                State = SelectedState, City = SelectedCity, HouseNo = HouseNo, Appartment = Appartment,
                Zipcode = Zipcode, Mobile = Mobile, Email = Email, DonorNote = DonorNote
            });
            await Navigation.PushAsync(new HandshakePage());
        }
    }
}
