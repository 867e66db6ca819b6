/*
 * Drives the donation flow through AppSession: Donate, sign-up and sign-in, the choice of giving
 * (TempPage), donor information (DonationPage2), payment methods (HandshakePage) and the GCash
 * page. Assertions read the screen text each action returns, the view model bound to the top page,
 * and the lines the ServerFixture recorded, so a test checks both what is shown and what reached
 * the server.
 */
using BridaTra.ViewModels;
using Xamarin.Forms;
using Xunit;

namespace BridaTra.Tests
{
    /// <summary>
    /// xUnit does not run tests in one collection in parallel, which matters because they share
    /// Application.Current and the fixture's server.
    /// </summary>
    [Collection("app")]
    public class DonationTests
    {
        readonly ServerFixture server;

        public DonationTests(ServerFixture server) => this.server = server;

        /// <summary>Signed in from Donate, so the app is on the choice of giving.</summary>
        static AppSession OnTempPage(string username)
        {
            var app = new AppSession();
            app.Do("tap", "Donate");
            app.SignUpAndIn(username, "pw");
            return app;
        }

        static AppSession OnDonorInformation(string username)
        {
            var app = OnTempPage(username);
            app.Check(1);
            app.Do("tap", "Confirm");
            return app;
        }

        [Fact]
        public void WrongMobileIsMarkedAndRightOneStoresTheDonationThenOpensPaymentMethods()
        {
            var app = OnDonorInformation("dina");
            Assert.StartsWith("== DonationPage2\n", app.Screen);
            // The view model is taken from the top of the navigation stack so its error fields can
            // be checked beside the screen text.
            var viewModel = (DonationPage2ViewModel)((NavigationPage)Application.Current.MainPage).CurrentPage.BindingContext;
            app.Do("type", "First Name", "Dina");
            app.Do("type", "Mobile", "12345");
            app.Check(1);

            // A rejected number relabels the Mobile entry "Invalid mobile number" and keeps the
            // typed value, so later typing targets that new label.
            Assert.Contains("entry \"Invalid mobile number\": 12345\n", app.Do("tap", "Proceed"));
            Assert.Equal(Color.Red, viewModel.ErrorColor);
            app.Do("type", "Invalid mobile number", "0917-123-4567");
            Assert.Contains("entry \"Invalid mobile number\"", app.Do("tap", "Proceed"));
            // Neither rejected number sent anything to the server.
            Assert.DoesNotContain("Dina", server.Lines);

            app.Do("type", "Invalid mobile number", "+639171234567");
            Assert.StartsWith("== HandshakePage\n", app.Do("tap", "Proceed"));
            // Once a number is accepted, the label goes back to "Mobile" in black.
            Assert.Equal(("Mobile", Color.Black), (viewModel.ErrorMessage, viewModel.ErrorColor));
            Assert.Matches(@"donation \d+: user \d+, Dina , mobile \+639171234567", server.Lines);
        }

        [Fact]
        public void ChoiceOfGivingIsExclusiveNeedsOneAndGcashOpensItsPage()
        {
            var app = OnTempPage("ed");
            // With nothing checked, Confirm only alerts and the app stays on TempPage.
            Assert.StartsWith("! alert: Please choose a payment method.\n== TempPage\n", app.Do("tap", "Confirm"));

            app.Check(1);
            // Checking the second choice turns the first one off, so the choices are exclusive.
            Assert.Contains("[2] check: off\n[3] image-button \"DonateOL.jpg\"\n[4] check: on\n", app.Check(2));
            Assert.StartsWith("== GcashPage\n", app.Do("tap", "Confirm"));
            // Tapping this icon on GcashPage returns to TempPage.
            Assert.StartsWith("== TempPage\n", app.Do("tap", "icon F004D"));
        }

        [Fact]
        public void PaymentMethodOpensTheBanksSiteOrGcashAndNeedsOne()
        {
            var app = OnDonorInformation("fe");
            app.Do("type", "Mobile", "09171234567");
            app.Check(1);
            app.Do("tap", "Proceed");
            Assert.StartsWith("! alert: Please choose a payment method.\n== HandshakePage\n", app.Do("tap", "Confirm"));

            // Choices are checked one after another without unchecking, so each Confirm acts on
            // the latest: 3 and 1 open a bank's site while staying on HandshakePage, and 2 opens
            // GcashPage.
            app.Check(3);
            Assert.StartsWith("! open: https://www.bpi.com.ph/\n== HandshakePage\n", app.Do("tap", "Confirm"));
            app.Check(1);
            Assert.StartsWith("! open: https://www.unionbankph.com/\n", app.Do("tap", "Confirm"));
            app.Check(2);
            Assert.StartsWith("== GcashPage\n", app.Do("tap", "Confirm"));
        }

        [Fact]
        public void StatesFollowCountryProceedFollowsTermsAndLinksOpenTheirPages()
        {
            var app = OnDonorInformation("gil");
            // Proceed stays disabled until the first checkbox is ticked.
            Assert.Contains("[16] button \"Proceed\" (disabled)\n", app.Screen);
            Assert.Contains("[16] button \"Proceed\"\n", app.Check(1));

            // The state list follows the chosen country: 83 entries for one country, and none with
            // the picker disabled for another.
            Assert.Contains("picker \"State / Province\":  (of 83)\n", app.Do("pick", "Country / Region", "Philippines"));
            Assert.Contains("picker \"State / Province\":  (of 0) (disabled)\n", app.Do("pick", "Country / Region", "Japan"));

            Assert.StartsWith($"! open: {server.Url}privacy\n", app.Do("tap", "Privacy Policy."));
            Assert.StartsWith($"! open: {server.Url}terms\n", app.Do("tap", "terms and conditions."));
        }
    }
}
