/*
 * Builds a donor-information form page in code and binds every control by name to a view model
 * that Prism auto-wires. InitializeComponent creates two outlined input styles, the header, notice
 * and title bars, an eight-row two-column form grid, the agreement rows and the proceed button.
 * CreateEntry and AddInputLayout wrap each input in an outlined layout placed in that grid.
 * Picking a country enables or disables the state picker.
 */
using System;
using BridaTra.Helpers;
using Prism.Mvvm;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;

namespace BridaTra.Views
{
    public partial class DonationPage2 : ContentPage
    {
        /// <summary>
        /// Kept as fields because the country handler reads this picker and sets the state picker.
        /// </summary>
        private Picker CountryPicker;
        private Picker StatePicker;
        private Entry Appartment;
        private Entry Zipcode;
        private Entry Mobile;
        private Entry Email;
        private CheckBox TermsCheckBox;

        public DonationPage2()
        {
            InitializeComponent();
        }

        /// <summary>The state picker is enabled only for a country with provinces.</summary>
        private void CountryPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null lookup disables the state picker; the cast gives null when the selected item
            // is not a string.
            StatePicker.IsEnabled = Locations.StatesOf(CountryPicker.SelectedItem as string) != null;
        }

        /// <summary>
        /// Builds the whole page in code; the mobile field's style takes its outline colors from the
        /// view model's ErrorColor, so only the mobile field changes color.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            Resources = resources;

            var entryStyle = new Style(typeof(SfTextInputLayout));
            entryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            entryStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(2) });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.InputViewPaddingProperty, Value = new Thickness(3) });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.ContainerTypeProperty, Value = ContainerType.Outlined });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.ContainerBackgroundColorProperty, Value = Color.Transparent });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.FocusedColorProperty, Value = Color.Black });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.UnfocusedColorProperty, Value = Color.Black });
            resources.Add("EntryStyle", entryStyle);

            var mobileEntryStyle = new Style(typeof(SfTextInputLayout));
            mobileEntryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            mobileEntryStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(3) });
            mobileEntryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.InputViewPaddingProperty, Value = new Thickness(3) });
            mobileEntryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.ContainerTypeProperty, Value = ContainerType.Outlined });
            mobileEntryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.ContainerBackgroundColorProperty, Value = Color.Transparent });
            mobileEntryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.FocusedColorProperty, Value = new Binding("ErrorColor") });
            mobileEntryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.UnfocusedColorProperty, Value = new Binding("ErrorColor") });
            resources.Add("EntryStyle1", mobileEntryStyle);

            SetValue(ViewModelLocator.AutowireViewModelProperty, true);

            var rootGrid = new Grid { BackgroundColor = Color.White };
            var mainStack = new StackLayout();

            // Header with logo and back button
            var headerGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                BackgroundColor = Color.White
            };
            headerGrid.Children.Add(new Image
            {
                Source = "febclogo_white.png",
                BackgroundColor = Color.DarkRed,
                HeightRequest = 80,
                WidthRequest = 130
            });
            var backButton = new ImageButton
            {
                Source = new FontImageSource
                {
                    FontFamily = (string)Application.Current.Resources["MaterialFontFamily"],
                    Glyph = "\uDB80\uDC4D",
                    Color = Color.White,
                    Size = 30
                },
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(10, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start
            };
            backButton.SetBinding(ImageButton.CommandProperty, "BackCommand");
            headerGrid.Children.Add(backButton);
            mainStack.Children.Add(headerGrid);

            // Progress notice
            var noticeGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Center,
                Padding = new Thickness(1, 1, 1, 1),
                Margin = new Thickness(0, 0, 0, 0),
                HeightRequest = 40
            };
            noticeGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            noticeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            noticeGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9, GridUnitType.Star) });
            var noticeImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                Source = ImageSource.FromUri(new Uri("https://imgs.search.brave.com/v1FFkK310yJW14qzUR-TZzCHb3GxsPsI242QgyVpYXo/rs:fit:474:225:1/g:ce/aHR0cHM6Ly90c2Uy/Lm1tLmJpbmcubmV0/L3RoP2lkPU9JUC42/N0sxQmlrR1pOOV9M/Q3BsR1FydTZRSGFI/YSZwaWQ9QXBp")),
                BackgroundColor = Color.White,
                Margin = new Thickness(5, 0, 0, 0),
                HeightRequest = 30
            };
            Grid.SetRow(noticeImage, 0);
            Grid.SetColumn(noticeImage, 0);
            noticeGrid.Children.Add(noticeImage);
            var noticeLabel = new Label
            {
                Text = "Your donation is on proccess, please fill up donor information below.",
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.Black,
                FontAttributes = FontAttributes.None,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(noticeLabel, 0);
            Grid.SetColumn(noticeLabel, 1);
            noticeGrid.Children.Add(noticeLabel);
            mainStack.Children.Add(noticeGrid);

            // Title bar
            var titleStack = new StackLayout
            {
                HeightRequest = 60,
                Padding = new Thickness(20, 0, 0, 0),
                BackgroundColor = Color.DarkGray
            };
            var titleGrid = new Grid();
            titleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(9, GridUnitType.Star) });
            var titleImage = new Image
            {
                Source = ImageSource.FromUri(new Uri("https://friconix.com/png/fi-ctluxx-exclamation-mark-rounded.png")),
                Margin = new Thickness(0, 2, 0, 2),
                BackgroundColor = Color.DarkGray,
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Aspect = Aspect.AspectFill
            };
            Grid.SetRow(titleImage, 0);
            Grid.SetColumn(titleImage, 0);
            titleGrid.Children.Add(titleImage);
            var titleLabel = new Label
            {
                Text = "PELTATRO Donor Information",
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 10, 10, 10),
                HorizontalTextAlignment = TextAlignment.Start,
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 1);
            titleGrid.Children.Add(titleLabel);
            titleStack.Children.Add(titleGrid);
            mainStack.Children.Add(titleStack);

            // Donor form
            var scrollView = new ScrollView();
            var formStack = new StackLayout { Margin = new Thickness(10, 0, 10, 0) };

            var formGrid = new Grid { RowSpacing = 0 };
            for (int i = 0; i < 8; i++)
            {
                formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            formGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            formGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

            var firstNameLayout = AddInputLayout(formGrid, CreateEntry("FirstName", Keyboard.Text), entryStyle, 0, 0, 1);
            firstNameLayout.Hint = "First Name";

            var lastNameLayout = AddInputLayout(formGrid, CreateEntry("LastName", Keyboard.Text), entryStyle, 0, 1, 1);
            lastNameLayout.Hint = "Last Name";

            CountryPicker = new Picker { TextColor = Color.Black };
            CountryPicker.SetBinding(Picker.SelectedItemProperty, "SelectedCountry");
            CountryPicker.SelectedIndexChanged += CountryPicker_SelectedIndexChanged;
            CountryPicker.ItemsSource = new[]
            {
                "Philippines", "Afghanistan", "Albania", "Algeria", "American Samoa", "Andorra", "Angola", "Anguilla",
                "Antarctica", "Antigua and Barbuda", "Argentina", "Armenia", "Aruba", "Australia", "Austria", "Azerbaijan",
                "Bahamas", "Bahrain", "Bangladesh", "Barbados", "Belarus", "Belgium", "Belize", "Benin", "Bermuda", "Bhutan",
                "Bolivia", "Bosnia and Herzegovina", "Botswana", "Bouvet Island", "Brazil", "British Indian Ocean Territory",
                "Brunei Darussalam", "Bulgaria", "Burkina Faso", "Burundi", "Cambodia", "Cameroon", "Canada", "Cape Verde",
                "Cayman Islands", "Central African Republic", "Chad", "Chile", "China", "Christmas Island",
                "Cocos (Keeling) Islands", "Colombia", "Comoros", "Democratic Republic of the Congo",
                "Republic of Congo", "Cook Islands", "Costa Rica", "Croatia (Hrvatska)", "Cuba", "Cyprus", "Czech Republic",
                "Denmark", "Djibouti", "Dominica", "Dominican Republic", "East Timor", "Ecuador", "Egypt", "El Salvador",
                "Equatorial Guinea", "Eritrea", "Estonia", "Ethiopia", "Falkland Islands (Malvinas)", "Faroe Islands", "Fiji",
                "Finland", "France", "France Metropolitan", "French Guiana", "French Polynesia", "French Southern Territories",
                "Gabon", "Gambia", "Georgia", "Germany", "Ghana", "Gibraltar", "Guernsey", "Greece", "Greenland", "Grenada",
                "Guadeloupe", "Guam", "Guatemala", "Guinea", "Guinea-Bissau", "Guyana", "Haiti", "Heard and Mc Donald Islands",
                "Honduras", "Hong Kong", "Hungary", "Iceland", "India", "Isle of Man", "Indonesia", "Iran (Islamic Republic of)",
                "Iraq", "Ireland", "Israel", "Italy", "Ivory Coast", "Jersey", "Jamaica", "Japan", "Jordan", "Kazakhstan",
                "Kenya", "Kiribati", "Korea, Democratic Peoples Republic of", "Korea, Republic of", "Kosovo", "Kuwait",
                "Kyrgyzstan", "Lao Peoples Democratic Republic", "Latvia", "Lebanon", "Lesotho", "Liberia",
                "Libyan Arab Jamahiriya", "Liechtenstein", "Lithuania", "Luxembourg", "Macau", "North Macedonia", "Madagascar",
                "Malawi", "Malaysia", "Maldives", "Mali", "Malta", "Marshall Islands", "Martinique", "Mauritania", "Mauritius",
                "Mayotte", "Mexico", "Micronesia Federated States of", "Moldova Republic of", "Monaco", "Mongolia", "Montenegro",
                "Montserrat", "Morocco", "Mozambique", "Myanmar", "Namibia", "Nauru", "Nepal", "Netherlands",
                "Netherlands Antilles", "New Caledonia", "New Zealand", "Nicaragua", "Niger", "Nigeria", "Niue",
                "Norfolk Island", "Northern Mariana Islands", "Norway", "Oman", "Pakistan", "Palau", "Palestine", "Panama",
                "Papua New Guinea", "Paraguay", "Peru", "Pitcairn", "Poland", "Portugal", "Puerto Rico", "Qatar",
                "Reunion", "Romania", "Russian Federation", "Rwanda", "Saint Kitts and Nevis", "Saint Lucia",
                "Saint Vincent and the Grenadines", "Samoa", "San Marino", "Sao Tome and Principe", "Saudi Arabia", "Senegal",
                "Serbia", "Seychelles", "Sierra Leone", "Singapore", "Slovakia", "Slovenia", "Solomon Islands", "Somalia",
                "South Africa", "South Georgia South Sandwich Islands", "South Sudan", "Spain", "Sri Lanka", "St. Helena",
                "St. Pierre and Miquelon", "Sudan", "Suriname", "Svalbard and Jan Mayen Islands", "Swaziland", "Sweden",
                "Switzerland", "Syrian Arab Republic", "Taiwan", "Tajikistan", "Tanzania United Republic of", "Thailand",
                "Togo", "Tokelau", "Tonga", "Trinidad and Tobago", "Tunisia", "Turkey", "Turkmenistan",
                "Turks and Caicos Islands", "Tuvalu", "Uganda", "Ukraine", "United Arab Emirates", "United Kingdom",
                "United States", "United States minor outlying islands", "Uruguay", "Uzbekistan", "Vanuatu",
                "Vatican City State", "Venezuela", "Vietnam", "Virgin Islands (British)", "Virgin Islands (U.S.)",
                "Wallis and Futuna Islands", "Western Sahara", "Yemen", "Zambia", "Zimbabwe"
            };
            var countryLayout = AddInputLayout(formGrid, CountryPicker, entryStyle, 1, 0, 2);
            countryLayout.Hint = "Country / Region";

            StatePicker = new Picker { TextColor = Color.Black };
            StatePicker.SetBinding(Picker.SelectedItemProperty, "SelectedState");
            StatePicker.SetBinding(Picker.ItemsSourceProperty, "States");
            var stateLayout = AddInputLayout(formGrid, StatePicker, entryStyle, 2, 0, 1);
            stateLayout.Hint = "State / Province";

            var cityLayout = AddInputLayout(formGrid, CreateEntry("SelectedCity", Keyboard.Text), entryStyle, 2, 1, 1);
            cityLayout.Hint = "City / Town";

            var houseLayout = AddInputLayout(formGrid, CreateEntry("HouseNo", Keyboard.Default), entryStyle, 3, 0, 2);
            houseLayout.Hint = "House no. and street name";

            Appartment = CreateEntry("Appartment", Keyboard.Default);
            var appartmentLayout = AddInputLayout(formGrid, Appartment, entryStyle, 4, 0, 2);
            appartmentLayout.Hint = "Appartment, suite, unit, etc.";

            Zipcode = CreateEntry("Zipcode", Keyboard.Numeric);
            var zipcodeLayout = AddInputLayout(formGrid, Zipcode, entryStyle, 5, 0, 1);
            zipcodeLayout.Hint = "Postal / ZIP";

            Mobile = CreateEntry("Mobile", Keyboard.Telephone);
            Mobile.MaxLength = 15;
            var mobileLayout = AddInputLayout(formGrid, Mobile, mobileEntryStyle, 5, 1, 1);
            mobileLayout.SetBinding(SfTextInputLayout.HintProperty, "ErrorMessage");

            Email = CreateEntry("Email", Keyboard.Email);
            var emailLayout = AddInputLayout(formGrid, Email, entryStyle, 6, 0, 2);
            emailLayout.Hint = "Email";

            var notesEntry = CreateEntry("DonorNote", Keyboard.Text);
            notesEntry.VerticalOptions = LayoutOptions.Start;
            notesEntry.HeightRequest = 50;
            var notesLayout = AddInputLayout(formGrid, notesEntry, entryStyle, 7, 0, 2);
            notesLayout.Hint = "Donor Notes";

            formStack.Children.Add(formGrid);

            // Privacy notice
            var privacyStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 20, 0, 0)
            };
            privacyStack.Children.Add(new Label
            {
                Text = "Your personal data will be used to proccess your order support, your experience through this website, and for other purposes described in our ",
                FontSize = 8,
                TextColor = Color.Black,
                HorizontalTextAlignment = TextAlignment.Start
            });
            var privacyLink = new Label
            {
                Margin = new Thickness(0, 0, 0, 0),
                TextColor = Color.DarkRed,
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Privacy Policy.",
                TextDecorations = TextDecorations.Underline,
                FontAttributes = FontAttributes.Bold,
                FontSize = 8
            };
            var privacyTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            privacyTap.SetBinding(TapGestureRecognizer.CommandProperty, "PrivacyCommand");
            privacyLink.GestureRecognizers.Add(privacyTap);
            privacyStack.Children.Add(privacyLink);
            formStack.Children.Add(privacyStack);

            // Terms agreement
            var termsStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start
            };
            TermsCheckBox = new CheckBox
            {
                HorizontalOptions = LayoutOptions.Start,
                Color = Color.DarkRed,
                BackgroundColor = Color.White,
                Margin = new Thickness(1),
                HeightRequest = 30
            };
            TermsCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsChecked");
            termsStack.Children.Add(TermsCheckBox);
            termsStack.Children.Add(new Label
            {
                Text = "I have read and agree to the website",
                FontSize = 9,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                TextColor = Color.Black,
                FontAttributes = FontAttributes.None,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center
            });
            var termsLink = new Label
            {
                Text = "terms and conditions.",
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0),
                FontSize = 9,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalOptions = LayoutOptions.Center
            };
            var termsTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            termsTap.SetBinding(TapGestureRecognizer.CommandProperty, "TermsCommand");
            termsLink.GestureRecognizers.Add(termsTap);
            termsStack.Children.Add(termsLink);
            formStack.Children.Add(termsStack);

            // Proceed button
            var proceedButton = new Button
            {
                Text = "Proceed",
                CornerRadius = 10,
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Button)),
                TextColor = Color.White,
                BackgroundColor = Color.DarkRed,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 10)
            };
            proceedButton.SetBinding(Button.CommandProperty, "DonationCommand");
            proceedButton.SetBinding(VisualElement.IsEnabledProperty, "IsProceedEnabled");
            formStack.Children.Add(proceedButton);

            scrollView.Content = formStack;
            mainStack.Children.Add(scrollView);
            rootGrid.Children.Add(mainStack);
            Content = rootGrid;
        }

        private static Entry CreateEntry(string path, Keyboard keyboard)
        {
            // The binding path resolves against the page's BindingContext, the auto-wired view
            // model.
            var entry = new Entry { TextColor = Color.Black, Keyboard = keyboard };
            // Entry text binds two-way by default, so typing updates the named property.
            entry.SetBinding(Entry.TextProperty, path);
            return entry;
        }

        /// <summary>
        /// Use columnSpan 2 to fill both equal-width columns of the form grid.
        /// </summary>
        private static SfTextInputLayout AddInputLayout(Grid grid, View inputView, Style style, int row, int column, int columnSpan)
        {
            var layout = new SfTextInputLayout { Style = style, InputView = inputView };
            Grid.SetRow(layout, row);
            Grid.SetColumn(layout, column);
            // For example, the country picker at row 1, column 0 with span 2 covers the whole row.
            Grid.SetColumnSpan(layout, columnSpan);
            grid.Children.Add(layout);
            return layout;
        }
    }
}
