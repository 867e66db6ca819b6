/*
 * Builds the signup form in code, binding its fields and buttons to an auto-wired view model,
 * which also sets the grid rows of the lower fields.
 */
namespace BridaTra.Views {
    using Prism.Mvvm;
    using Syncfusion.XForms.TextInputLayout;
    using Xamarin.Forms;


    public partial class SignupPage : ContentPage {

        private void InitializeComponent() {
            var entryStyle = new Style(typeof(SfTextInputLayout));
            entryStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(5, 0, 0, 0) });
            entryStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(0) });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.InputViewPaddingProperty, Value = new Thickness(5) });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.ContainerTypeProperty, Value = ContainerType.None });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.ContainerBackgroundColorProperty, Value = Color.Transparent });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.FocusedColorProperty, Value = Color.White });
            entryStyle.Setters.Add(new Setter { Property = SfTextInputLayout.UnfocusedColorProperty, Value = Color.White });
            var resourceDictionary = new ResourceDictionary();
            resourceDictionary.Add("EntryStyle", entryStyle);
            this.SetValue(ViewModelLocator.AutowireViewModelProperty, true);
            this.Resources = resourceDictionary;

            var mainGrid = new Grid();
            mainGrid.SetValue(Grid.RowSpacingProperty, 0.0);
            var backgroundImage = new Image();
            backgroundImage.SetValue(Image.SourceProperty, ImageSource.FromFile("febcbg.jpg"));
            backgroundImage.SetValue(Image.AspectProperty, Aspect.AspectFill);
            mainGrid.Children.Add(backgroundImage);

            var pageStackLayout = new StackLayout();

            var headerGrid = new Grid();
            headerGrid.SetValue(View.MarginProperty, new Thickness(0, 20, 0, 0));
            headerGrid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            headerGrid.SetValue(View.VerticalOptionsProperty, LayoutOptions.Start);
            var backButton = new ImageButton();
            var backIcon = new FontImageSource {
                FontFamily = (string)Application.Current.Resources["MaterialFontFamily"],
                Glyph = "\uDB80\uDC4D",
                Color = Color.White,
                Size = 30
            };
            backButton.SetValue(ImageButton.SourceProperty, backIcon);
            backButton.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
            backButton.SetValue(View.MarginProperty, new Thickness(10, 0, 0, 0));
            backButton.SetBinding(ImageButton.CommandProperty, new Binding("BackCommand"));
            backButton.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
            headerGrid.Children.Add(backButton);
            var heading = new Label();
            heading.SetValue(Label.TextProperty, "Sign up");
            heading.SetValue(Label.FontSizeProperty, Device.GetNamedSize(NamedSize.Large, typeof(Label)));
            heading.SetValue(Label.TextColorProperty, Color.White);
            heading.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
            heading.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
            heading.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            heading.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            headerGrid.Children.Add(heading);
            pageStackLayout.Children.Add(headerGrid);

            var scrollView = new ScrollView();
            var stackLayout = new StackLayout();
            stackLayout.SetValue(View.MarginProperty, new Thickness(20, 20, 20, 10));
            var grid = new Grid();
            grid.SetValue(Grid.RowSpacingProperty, 0.0);
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

            var pictureFrame = new Frame();
            pictureFrame.SetValue(Grid.RowProperty, 0);
            pictureFrame.SetValue(Grid.ColumnProperty, 0);
            pictureFrame.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0));
            pictureFrame.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
            pictureFrame.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
            pictureFrame.SetValue(Frame.CornerRadiusProperty, 50F);
            pictureFrame.SetValue(Xamarin.Forms.Layout.IsClippedToBoundsProperty, true);
            pictureFrame.SetValue(VisualElement.HeightRequestProperty, 100.0);
            pictureFrame.SetValue(VisualElement.WidthRequestProperty, 100.0);
            pictureFrame.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
            var profileImage = new Image();
            profileImage.SetBinding(Image.SourceProperty, new Binding("PictureSource"));
            profileImage.SetValue(Image.AspectProperty, Aspect.AspectFill);
            var pickPhotoTap = new TapGestureRecognizer();
            pickPhotoTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("PickPhotoCommand"));
            pickPhotoTap.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
            profileImage.GestureRecognizers.Add(pickPhotoTap);
            pictureFrame.SetValue(ContentView.ContentProperty, profileImage);
            grid.Children.Add(pictureFrame);

            var firstNameStackLayout = new StackLayout();
            firstNameStackLayout.SetValue(Grid.RowProperty, 0);
            firstNameStackLayout.SetValue(Grid.ColumnProperty, 1);
            firstNameStackLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            var firstNameLayout = new SfTextInputLayout();
            firstNameLayout.SetValue(SfTextInputLayout.HintProperty, "First Name *");
            firstNameLayout.Style = entryStyle;
            var firstNameEntry = new Entry();
            firstNameEntry.SetBinding(Entry.TextProperty, new Binding("FirstName"));
            firstNameEntry.SetValue(InputView.KeyboardProperty, Keyboard.Text);
            firstNameEntry.SetValue(Entry.TextColorProperty, Color.White);
            firstNameEntry.TextChanged += OnFirstNameTextChanged;
            firstNameLayout.SetValue(SfTextInputLayout.InputViewProperty, firstNameEntry);
            firstNameStackLayout.Children.Add(firstNameLayout);
            var lastNameLayout = new SfTextInputLayout();
            lastNameLayout.SetValue(SfTextInputLayout.HintProperty, "Last Name *");
            lastNameLayout.Style = entryStyle;
            var lastNameEntry = new Entry();
            lastNameEntry.SetBinding(Entry.TextProperty, new Binding("LastName"));
            lastNameEntry.SetValue(InputView.KeyboardProperty, Keyboard.Text);
            lastNameEntry.SetValue(Entry.TextColorProperty, Color.White);
            lastNameEntry.TextChanged += OnLastNameTextChanged;
            lastNameLayout.SetValue(SfTextInputLayout.InputViewProperty, lastNameEntry);
            firstNameStackLayout.Children.Add(lastNameLayout);
            grid.Children.Add(firstNameStackLayout);

            var genderLayout = new SfTextInputLayout();
            genderLayout.SetValue(Grid.RowProperty, 1);
            genderLayout.SetValue(Grid.ColumnProperty, 0);
            genderLayout.SetValue(SfTextInputLayout.HintProperty, "Gender");
            genderLayout.Style = entryStyle;
            var genderPicker = new Picker();
            genderPicker.SetValue(Picker.TextColorProperty, Color.White);
            genderPicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedGender"));
            genderPicker.SetValue(Picker.ItemsSourceProperty, new string[] {
                "Male",
                "Female",
                "Not Specified"
            });
            genderLayout.SetValue(SfTextInputLayout.InputViewProperty, genderPicker);
            grid.Children.Add(genderLayout);

            var ageLayout = new SfTextInputLayout();
            ageLayout.SetValue(Grid.RowProperty, 1);
            ageLayout.SetValue(Grid.ColumnProperty, 1);
            ageLayout.SetValue(SfTextInputLayout.HintProperty, "Age");
            ageLayout.Style = entryStyle;
            var ageRangePicker = new Picker();
            ageRangePicker.SetValue(Picker.TextColorProperty, Color.White);
            ageRangePicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedAgeRange"));
            ageRangePicker.SetValue(Picker.ItemsSourceProperty, new string[] {
                "17 and below",
                "18-24",
                "25-34",
                "35-44",
                "45-54",
                "55-64",
                "65 and above"
            });
            ageLayout.SetValue(SfTextInputLayout.InputViewProperty, ageRangePicker);
            grid.Children.Add(ageLayout);

            var countryLayout = new SfTextInputLayout();
            countryLayout.SetValue(Grid.RowProperty, 2);
            countryLayout.SetValue(Grid.ColumnSpanProperty, 2);
            countryLayout.SetValue(SfTextInputLayout.HintProperty, "Country / Region *");
            countryLayout.Style = entryStyle;
            var countryPicker = new Picker();
            countryPicker.SetBinding(Picker.SelectedItemProperty, new Binding("SelectedCountry"));
            countryPicker.SetValue(Picker.TextColorProperty, Color.White);
            countryPicker.SelectedIndexChanged += CountryPicker_SelectedIndexChanged;
            countryPicker.SetValue(Picker.ItemsSourceProperty, new string[] {
                "Philippines",
                "Afghanistan",
                "Albania",
                "Algeria",
                "American Samoa",
                "Andorra",
                "Angola",
                "Anguilla",
                "Antarctica",
                "Antigua and Barbuda",
                "Argentina",
                "Armenia",
                "Aruba",
                "Australia",
                "Austria",
                "Azerbaijan",
                "Bahamas",
                "Bahrain",
                "Bangladesh",
                "Barbados",
                "Belarus",
                "Belgium",
                "Belize",
                "Benin",
                "Bermuda",
                "Bhutan",
                "Bolivia",
                "Bosnia and Herzegovina",
                "Botswana",
                "Bouvet Island",
                "Brazil",
                "British Indian Ocean Territory",
                "Brunei Darussalam",
                "Bulgaria",
                "Burkina Faso",
                "Burundi",
                "Cambodia",
                "Cameroon",
                "Canada",
                "Cape Verde",
                "Cayman Islands",
                "Central African Republic",
                "Chad",
                "Chile",
                "China",
                "Christmas Island",
                "Cocos (Keeling) Islands",
                "Colombia",
                "Comoros",
                "Democratic Republic of the Congo",
                "Republic of Congo",
                "Cook Islands",
                "Costa Rica",
                "Croatia (Hrvatska)",
                "Cuba",
                "Cyprus",
                "Czech Republic",
                "Denmark",
                "Djibouti",
                "Dominica",
                "Dominican Republic",
                "East Timor",
                "Ecuador",
                "Egypt",
                "El Salvador",
                "Equatorial Guinea",
                "Eritrea",
                "Estonia",
                "Ethiopia",
                "Falkland Islands (Malvinas)",
                "Faroe Islands",
                "Fiji",
                "Finland",
                "France",
                "France Metropolitan",
                "French Guiana",
                "French Polynesia",
                "French Southern Territories",
                "Gabon",
                "Gambia",
                "Georgia",
                "Germany",
                "Ghana",
                "Gibraltar",
                "Guernsey",
                "Greece",
                "Greenland",
                "Grenada",
                "Guadeloupe",
                "Guam",
                "Guatemala",
                "Guinea",
                "Guinea-Bissau",
                "Guyana",
                "Haiti",
                "Heard and Mc Donald Islands",
                "Honduras",
                "Hong Kong",
                "Hungary",
                "Iceland",
                "India",
                "Isle of Man",
                "Indonesia",
                "Iran (Islamic Republic of)",
                "Iraq",
                "Ireland",
                "Israel",
                "Italy",
                "Ivory Coast",
                "Jersey",
                "Jamaica",
                "Japan",
                "Jordan",
                "Kazakhstan",
                "Kenya",
                "Kiribati",
                "Korea, Democratic Peoples Republic of",
                "Korea, Republic of",
                "Kosovo",
                "Kuwait",
                "Kyrgyzstan",
                "Lao Peoples Democratic Republic",
                "Latvia",
                "Lebanon",
                "Lesotho",
                "Liberia",
                "Libyan Arab Jamahiriya",
                "Liechtenstein",
                "Lithuania",
                "Luxembourg",
                "Macau",
                "North Macedonia",
                "Madagascar",
                "Malawi",
                "Malaysia",
                "Maldives",
                "Mali",
                "Malta",
                "Marshall Islands",
                "Martinique",
                "Mauritania",
                "Mauritius",
                "Mayotte",
                "Mexico",
                "Micronesia Federated States of",
                "Moldova Republic of",
                "Monaco",
                "Mongolia",
                "Montenegro",
                "Montserrat",
                "Morocco",
                "Mozambique",
                "Myanmar",
                "Namibia",
                "Nauru",
                "Nepal",
                "Netherlands",
                "Netherlands Antilles",
                "New Caledonia",
                "New Zealand",
                "Nicaragua",
                "Niger",
                "Nigeria",
                "Niue",
                "Norfolk Island",
                "Northern Mariana Islands",
                "Norway",
                "Oman",
                "Pakistan",
                "Palau",
                "Palestine",
                "Panama",
                "Papua New Guinea",
                "Paraguay",
                "Peru",
                "Pitcairn",
                "Poland",
                "Portugal",
                "Puerto Rico",
                "Qatar",
                "Reunion",
                "Romania",
                "Russian Federation",
                "Rwanda",
                "Saint Kitts and Nevis",
                "Saint Lucia",
                "Saint Vincent and the Grenadines",
                "Samoa",
                "San Marino",
                "Sao Tome and Principe",
                "Saudi Arabia",
                "Senegal",
                "Serbia",
                "Seychelles",
                "Sierra Leone",
                "Singapore",
                "Slovakia",
                "Slovenia",
                "Solomon Islands",
                "Somalia",
                "South Africa",
                "South Georgia South Sandwich Islands",
                "South Sudan",
                "Spain",
                "Sri Lanka",
                "St. Helena",
                "St. Pierre and Miquelon",
                "Sudan",
                "Suriname",
                "Svalbard and Jan Mayen Islands",
                "Swaziland",
                "Sweden",
                "Switzerland",
                "Syrian Arab Republic",
                "Taiwan",
                "Tajikistan",
                "Tanzania United Republic of",
                "Thailand",
                "Togo",
                "Tokelau",
                "Tonga",
                "Trinidad and Tobago",
                "Tunisia",
                "Turkey",
                "Turkmenistan",
                "Turks and Caicos Islands",
                "Tuvalu",
                "Uganda",
                "Ukraine",
                "United Arab Emirates",
                "United Kingdom",
                "United States",
                "United States minor outlying islands",
                "Uruguay",
                "Uzbekistan",
                "Vanuatu",
                "Vatican City State",
                "Venezuela",
                "Vietnam",
                "Virgin Islands (British)",
                "Virgin Islands (U.S.)",
                "Wallis and Futuna Islands",
                "Western Sahara",
                "Yemen",
                "Zambia",
                "Zimbabwe"
            });
            countryLayout.SetValue(SfTextInputLayout.InputViewProperty, countryPicker);
            grid.Children.Add(countryLayout);

            var stateLayout = new SfTextInputLayout();
            stateLayout.SetBinding(Grid.RowProperty, new Binding("StateRow"));
            stateLayout.SetValue(Grid.ColumnProperty, 0);
            stateLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStateAndCityVisible"));
            stateLayout.SetValue(SfTextInputLayout.HintProperty, "State / Province *");
            stateLayout.Style = entryStyle;
            var provincePicker = new Picker();
            provincePicker.SetBinding(Picker.SelectedItemProperty, new Binding("Province"));
            provincePicker.SetBinding(Picker.ItemsSourceProperty, new Binding("States"));
            provincePicker.SetValue(Picker.TextColorProperty, Color.White);
            provincePicker.SelectedIndexChanged += ProvincePicker_SelectedIndexChanged;
            stateLayout.SetValue(SfTextInputLayout.InputViewProperty, provincePicker);
            grid.Children.Add(stateLayout);

            var cityLayout = new SfTextInputLayout();
            cityLayout.SetBinding(Grid.RowProperty, new Binding("StateRow"));
            cityLayout.SetValue(Grid.ColumnProperty, 1);
            cityLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStateAndCityVisible"));
            cityLayout.SetValue(SfTextInputLayout.HintProperty, "City");
            cityLayout.Style = entryStyle;
            var cityPicker = new Picker();
            cityPicker.SetBinding(Picker.SelectedItemProperty, new Binding("City"));
            cityPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("States"));
            cityPicker.SetValue(Picker.TextColorProperty, Color.White);
            cityLayout.SetValue(SfTextInputLayout.InputViewProperty, cityPicker);
            grid.Children.Add(cityLayout);

            var usernameLayout = new SfTextInputLayout();
            usernameLayout.SetBinding(Grid.RowProperty, new Binding("UsernameRow"));
            usernameLayout.SetValue(Grid.ColumnSpanProperty, 2);
            usernameLayout.SetValue(SfTextInputLayout.HintProperty, "Username *");
            usernameLayout.Style = entryStyle;
            var usernameEntry = new Entry();
            usernameEntry.SetBinding(Entry.TextProperty, new Binding("Username"));
            usernameEntry.SetValue(Entry.TextColorProperty, Color.White);
            usernameEntry.TextChanged += OnUsernameTextChanged;
            usernameLayout.SetValue(SfTextInputLayout.InputViewProperty, usernameEntry);
            grid.Children.Add(usernameLayout);

            var emailLayout = new SfTextInputLayout();
            emailLayout.SetBinding(Grid.RowProperty, new Binding("EmailRow"));
            emailLayout.SetValue(Grid.ColumnSpanProperty, 2);
            emailLayout.SetValue(SfTextInputLayout.HintProperty, "Email Address *");
            emailLayout.Style = entryStyle;
            var emailEntry = new Entry();
            emailEntry.SetBinding(Entry.TextProperty, new Binding("Email"));
            emailEntry.SetValue(Entry.TextColorProperty, Color.White);
            emailEntry.TextChanged += OnEmailTextChanged;
            emailLayout.SetValue(SfTextInputLayout.InputViewProperty, emailEntry);
            grid.Children.Add(emailLayout);

            var passwordLayout = new SfTextInputLayout();
            passwordLayout.SetBinding(Grid.RowProperty, new Binding("PasswordRow"));
            passwordLayout.SetValue(SfTextInputLayout.EnablePasswordVisibilityToggleProperty, true);
            passwordLayout.SetValue(Grid.ColumnSpanProperty, 2);
            passwordLayout.SetValue(SfTextInputLayout.HintProperty, "Password *");
            passwordLayout.Style = entryStyle;
            var passwordEntry = new Entry();
            passwordEntry.SetBinding(Entry.TextProperty, new Binding("Password"));
            passwordEntry.SetValue(Entry.TextColorProperty, Color.White);
            passwordEntry.SetValue(Entry.IsPasswordProperty, true);
            passwordLayout.SetValue(SfTextInputLayout.InputViewProperty, passwordEntry);
            grid.Children.Add(passwordLayout);
            stackLayout.Children.Add(grid);

            var signUpButton = new Button();
            signUpButton.SetValue(Button.TextProperty, "Sign Up");
            signUpButton.SetBinding(Button.CommandProperty, new Binding("SignupCommand"));
            signUpButton.SetValue(Button.CornerRadiusProperty, 10);
            signUpButton.SetValue(Button.FontAttributesProperty, FontAttributes.Bold);
            signUpButton.SetValue(Button.FontSizeProperty, Device.GetNamedSize(NamedSize.Large, typeof(Button)));
            signUpButton.SetValue(View.MarginProperty, new Thickness(20, 20, 20, 0));
            signUpButton.SetValue(Button.TextColorProperty, Color.Black);
            signUpButton.SetValue(VisualElement.BackgroundColorProperty, Color.White);
            signUpButton.SetValue(View.HorizontalOptionsProperty, LayoutOptions.FillAndExpand);
            stackLayout.Children.Add(signUpButton);

            var termsPolicyStatement = new Label();
            termsPolicyStatement.SetValue(Label.TextProperty, "By signing up, you agree to our");
            termsPolicyStatement.SetValue(View.MarginProperty, new Thickness(0, 15, 0, 0));
            termsPolicyStatement.SetValue(Label.TextColorProperty, Color.White);
            termsPolicyStatement.SetValue(Label.FontSizeProperty, Device.GetNamedSize(NamedSize.Large, typeof(Label)));
            termsPolicyStatement.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
            termsPolicyStatement.SetValue(Label.HorizontalTextAlignmentProperty, TextAlignment.Center);
            stackLayout.Children.Add(termsPolicyStatement);

            var linksStackLayout = new StackLayout();
            linksStackLayout.SetValue(StackLayout.OrientationProperty, StackOrientation.Horizontal);
            linksStackLayout.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
            var termsLabel = new Label();
            termsLabel.SetValue(Label.TextProperty, "Terms");
            termsLabel.SetValue(Label.TextColorProperty, Color.White);
            termsLabel.SetValue(Label.TextDecorationsProperty, TextDecorations.Underline);
            termsLabel.SetValue(Label.FontSizeProperty, Device.GetNamedSize(NamedSize.Large, typeof(Label)));
            termsLabel.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
            var termsTap = new TapGestureRecognizer();
            termsTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("TermsCommand"));
            termsTap.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
            termsLabel.GestureRecognizers.Add(termsTap);
            linksStackLayout.Children.Add(termsLabel);
            var ampersandLabel = new Label();
            ampersandLabel.SetValue(Label.TextProperty, "&");
            ampersandLabel.SetValue(Label.TextColorProperty, Color.White);
            ampersandLabel.SetValue(Label.FontSizeProperty, Device.GetNamedSize(NamedSize.Large, typeof(Label)));
            linksStackLayout.Children.Add(ampersandLabel);
            var policyLabel = new Label();
            policyLabel.SetValue(Label.TextProperty, "Privacy Policy");
            policyLabel.SetValue(Label.TextColorProperty, Color.White);
            policyLabel.SetValue(Label.TextDecorationsProperty, TextDecorations.Underline);
            policyLabel.SetValue(Label.FontSizeProperty, Device.GetNamedSize(NamedSize.Large, typeof(Label)));
            policyLabel.SetValue(Label.FontAttributesProperty, FontAttributes.Bold);
            var policyTap = new TapGestureRecognizer();
            policyTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("PolicyCommand"));
            policyTap.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 1);
            policyLabel.GestureRecognizers.Add(policyTap);
            linksStackLayout.Children.Add(policyLabel);
            stackLayout.Children.Add(linksStackLayout);

            scrollView.Content = stackLayout;
            pageStackLayout.Children.Add(scrollView);
            mainGrid.Children.Add(pageStackLayout);

            Fname = firstNameEntry;
            Lname = lastNameEntry;
            CountryPicker = countryPicker;
            StatePicker = provincePicker;
            CityPicker = cityPicker;
            Username = usernameEntry;
            Email = emailEntry;
            AmpersandLabel = ampersandLabel;

            this.Content = mainGrid;
        }
    }
}
