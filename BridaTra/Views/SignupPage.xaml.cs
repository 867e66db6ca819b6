using System;
using System.Collections.Generic;
using System.Linq;
using BridaTra.Helpers;
using Xamarin.Forms;

namespace BridaTra.Views
{
    public partial class SignupPage : ContentPage
    {
        private readonly Dictionary<string, List<string>> countryStates = Locations.CountryStates;
        private readonly Dictionary<string, List<string>> provinceList = Locations.ProvinceList;

        private Entry Fname;
        private Entry Lname;
        private Picker CountryPicker;
        private Picker StatePicker;
        private Picker CityPicker;
        private Entry Username;
        private Entry Email;
        private Label AmpersandLabel;

        public SignupPage()
        {
            InitializeComponent();
        }

        private void OnFirstNameTextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps letters from any script plus whitespace, so "Mary Ann" survives while "J0hn!"
            // becomes "Jhn".
            string cleanedText = new string(e.NewTextValue
                .Where(c => Char.IsLetter(c) || Char.IsWhiteSpace(c))
                .ToArray());
            // Assigning raises this handler again, but the second pass strips nothing and the text
            // is unchanged, so the chain stops there.
            Fname.Text = cleanedText;
        }
        private void OnLastNameTextChanged(object sender, TextChangedEventArgs e)
        {
            string cleanedText = new string(e.NewTextValue
                .Where(c => Char.IsLetter(c) || Char.IsWhiteSpace(c))
                .ToArray());
            Lname.Text = cleanedText;
        }

        private void OnUsernameTextChanged(object sender, TextChangedEventArgs e)
        {
            // Drops every whitespace character anywhere in the value, including tabs and line
            // breaks, so " a b " becomes "ab".
            string cleanedText = new string(e.NewTextValue
                .Where(c => !Char.IsWhiteSpace(c))
                .ToArray());
            Username.Text = cleanedText;
        }
        private void OnEmailTextChanged(object sender, TextChangedEventArgs e)
        {
            string cleanedText = new string(e.NewTextValue
                .Where(c => !Char.IsWhiteSpace(c))
                .ToArray());
            Email.Text = cleanedText;
        }

        private void CountryPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Check if there is a selection in the CountryPicker
            string selectedCountry = CountryPicker.SelectedItem as string;
            if (selectedCountry != null)
            {
                // Retrieve the corresponding states
                if (countryStates.TryGetValue(selectedCountry, out List<string> states))
                {
                    // Set the retrieved states as the items source for the StatePicker
                    StatePicker.ItemsSource = states;
                    // The city picker stays as it is until a province is picked.
                    StatePicker.IsEnabled = true;
                }
                else
                {
                    // If no states found for the selected country, clear the StatePicker
                    StatePicker.ItemsSource = null;
                    StatePicker.IsEnabled = false; // Disable the StatePicker
                    CityPicker.IsEnabled = false;
                }
            }
            else
            {
                // If there's no selection in the CountryPicker, clear the StatePicker
                StatePicker.ItemsSource = null;
                StatePicker.IsEnabled = false; // Disable the StatePicker
                CityPicker.IsEnabled = false;
            }

            // Check if the selected country is not "Philippines"
            if (selectedCountry != "Philippines")
            {
                // Disable the StatePicker and CityPicker if the selected country is not "Philippines"
                StatePicker.IsEnabled = false;
                // Runs after the lookup and overrides its enabling, so only the exact,
                // case-sensitive "Philippines" leaves the province picker usable.
                CityPicker.IsEnabled = false;
            }

        }
        /// <summary>
        /// Reads StatePicker; no selection or an unknown province empties and disables the city
        /// picker.
        /// </summary>
        private void ProvincePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Check if there is a selection in the ProvincePicker
            if (StatePicker.SelectedItem is string selectedProvince)
            {
                // Retrieve the corresponding cities
                if (provinceList.TryGetValue(selectedProvince, out List<string> cities))
                {
                    // Set the retrieved cities as the items source for the CityPicker
                    CityPicker.ItemsSource = cities;
                    CityPicker.IsEnabled = true;
                }
                else
                {
                    // If no cities found for the selected province, clear the CityPicker
                    CityPicker.ItemsSource = null;
                    CityPicker.IsEnabled = false; // Disable the CityPicker
                }
            }
            else
            {
                // If there's no selection in the ProvincePicker, clear the CityPicker
                CityPicker.ItemsSource = null;
                CityPicker.IsEnabled = false; // Disable the CityPicker
            }
        }
    }
}
