/*
 * Drives the app as a user would through AppSession, naming fields and buttons by their shown text
 * or hint. It checks the printed screen, whose first line names the current page, with alerts
 * printed above it as "! alert:" lines. The injected ServerFixture's lines show whether a sign-up
 * or a password change reached the stub server. Each test signs up its own username, because the
 * server answers Conflict to a username it already holds.
 */
using System.IO;
using System.Linq;
using BridaTra.ViewModels;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xunit;

namespace BridaTra.Tests
{
    [Collection("app")]
    public class AccountTests
    {
        readonly ServerFixture server;

        public AccountTests(ServerFixture server) => this.server = server;

        [Fact]
        public void SignedOutDonateSignsUpAndInThenReachesTheOpenedPage()
        {
            var app = new AppSession();
            Assert.StartsWith("== LoginPage\n", app.Do("tap", "Donate"));

            app.SignUpAndIn("ana", "pw1");

            Assert.StartsWith("== TempPage\n", app.Screen);
            Assert.Contains("user ", server.Lines);
            // Matches the server's "user N: Username, First Last" line, which shows that the
            // sign-up carried the typed names.
            Assert.Contains(": ana, Ana Cruz", server.Lines);
        }

        [Fact]
        public void RefusedSignInAndTakenUsernameShowAlerts()
        {
            var app = new AppSession();
            app.Do("tap", "Donate");
            app.SignUp("ben", "pw1");

            // A wrong password gets Unauthorized and a second "ben" gets Conflict from the server.
            // Each shows as an alert above the page the app stayed on.
            Assert.StartsWith("! alert: Invalid username or password.\n== LoginPage\n", app.SignIn("ben", "wrong"));
            Assert.StartsWith("! alert: That username is taken.\n== SignupPage\n", app.SignUp("ben", "pw2"));
        }

        [Fact]
        public void MissingStarredFieldSendsNothing()
        {
            var app = AppSession.OnSignupPage();
            app.Do("type", "First Name *", "Ana");
            app.Do("type", "Last Name *", "Cruz");
            app.Do("type", "Username *", "nomail");
            app.Do("type", "Password *", "pw");
            Assert.StartsWith("! alert: Please fill in every field marked with *.\n== SignupPage\n", app.Do("tap", "Sign Up"));

            app.Do("type", "Email Address *", "nomail@example.org");
            app.Do("pick", "Country / Region *", "Philippines");
            // Picking Philippines adds the starred State / Province picker, which is still empty,
            // so this tap is refused as well.
            Assert.StartsWith("! alert: Please fill in every field marked with *.\n== SignupPage\n", app.Do("tap", "Sign Up"));
            // "nomail" was both the username and the email, so its absence shows that no user
            // record reached the server.
            Assert.DoesNotContain("nomail", server.Lines);
        }

        [Fact]
        public void CountryShowsProvincesWhoseCitiesFillCityAndRowsMove()
        {
            var app = AppSession.OnSignupPage();
            var rows = new[] { "State / Province *", "City", "Username *", "Email Address *", "Password *" };
            // Before a country is picked, the province and city layouts sit in row 3 along with
            // Username. A country with provinces pushes Username, Email and Password down one row
            // each.
            Assert.Equal(new[] { 3, 3, 3, 4, 5 }, Rows(rows));

            app.Do("pick", "Country / Region *", "Philippines");
            // The empty selection prints as nothing between the two spaces. 83 is the number of
            // items the province picker holds for Philippines.
            Assert.Contains("picker \"State / Province *\":  (of 83)", app.Screen);
            Assert.Equal(new[] { 3, 3, 4, 5, 6 }, Rows(rows));

            app.Do("pick", "State / Province *", "Cebu");
            Assert.Contains("picker \"City\":  (of 9)", app.Screen);
            app.Do("pick", "City", "Mandaue");

            app.Do("pick", "Country / Region *", "Japan");
            Assert.DoesNotContain("State / Province", app.Screen);
            Assert.Equal(new[] { 3, 3, 3, 4, 5 }, Rows(rows));
        }

        static int[] Rows(string[] hints)
        {
            // Descendants includes hidden layouts, so a hidden row still reports its number.
            // Single throws unless exactly one layout carries each hint.
            var layouts = ((NavigationPage)Application.Current.MainPage).CurrentPage.Descendants().OfType<SfTextInputLayout>().ToList();
            return hints.Select(hint => Grid.GetRow(layouts.Single(l => l.Hint == hint))).ToArray();
        }

        [Fact]
        public void NameFilterKeepsLettersAndUsernameFilterDropsSpaces()
        {
            var app = AppSession.OnSignupPage();

            // Name fields keep letters and spaces but drop digits and marks, so "J0hn!" becomes
            // "Jhn". Username and email drop spaces, so " a b " becomes "ab".
            Assert.Contains("entry \"First Name *\": Mary Ann\n", app.Do("type", "First Name *", "Mary Ann2!"));
            Assert.Contains("entry \"Last Name *\": Jhn\n", app.Do("type", "Last Name *", "J0hn!"));
            Assert.Contains("entry \"Username *\": ab\n", app.Do("type", "Username *", " a b "));
            Assert.Contains("entry \"Email Address *\": a@b.ph\n", app.Do("type", "Email Address *", "a@ b.ph"));
        }

        [Fact]
        public void PickedPhotoReachesThePictureAndACancelKeepsIt()
        {
            var photo = Path.GetTempFileName();
            File.WriteAllBytes(photo, new byte[] { 1, 2, 3 });
            var app = AppSession.OnSignupPage();
            var viewModel = (SignupPageViewModel)((NavigationPage)Application.Current.MainPage).CurrentPage.BindingContext;

            app.Run("photo");
            Assert.Null(viewModel.PictureSource);
            // With no picture set, the image link prints as "none". Once a stream is set, it
            // prints as "picture", which the later tap uses.
            app.Do("tap", "none");
            app.Run("photo " + photo);
            var picture = (StreamImageSource)viewModel.PictureSource;
            Assert.Equal(3, picture.Stream(default).Result.Length);

            app.Do("tap", "picture");
            app.Run("photo");
            Assert.Same(picture, viewModel.PictureSource);
        }

        [Fact]
        public void ResetPasswordThenSignInWithTheNewOne()
        {
            var app = new AppSession();
            app.Do("tap", "Donate");
            app.SignUpAndIn("carla", "old");
            app.Run("back");
            app.Do("tap", "Reset Password");
            app.Do("type", "New Password", "new");
            app.Do("type", "Confirm Password", "other");
            // Mismatched passwords are refused inside the app, so no password change reaches the
            // server.
            Assert.StartsWith("! alert: Please enter the same new password twice.\n== ResetPasswordPage\n", app.Do("tap", "Confirm"));
            Assert.DoesNotContain("password changed", server.Lines);

            app.Do("type", "Confirm Password", "new");
            Assert.StartsWith("! alert: Your password has been reset.\n== HomePage\n", app.Do("tap", "Confirm"));

            var again = new AppSession();
            again.Do("tap", "Donate");
            // A fresh session signs in with the new password, which shows that the server kept the
            // change.
            Assert.StartsWith("== TempPage\n", again.SignIn("carla", "new"));
        }
    }
}
