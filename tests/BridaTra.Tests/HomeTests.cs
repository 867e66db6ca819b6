/*
 * Checks the home screen and the radio player through AppSession and ServerFixture. The carousel
 * images and the stream come from the server whose URL is held in the BRIDATRA_SERVER_URL
 * environment variable. Player and loading events appear as "!" lines in the text each action
 * returns. Tests that point the variable elsewhere set it back to the fixture's URL, so later
 * sessions reach the server again.
 */
using System;
using System.Linq;
using BridaTra.ViewModels;
using BridaTra.Views;
using Xamarin.Forms;
using Xunit;

namespace BridaTra.Tests
{
    [Collection("app")]
    public class HomeTests
    {
        readonly ServerFixture server;

        public HomeTests(ServerFixture server) => this.server = server;

        [Fact]
        public void StartShowsHomeInNavigationPageWithServersCarousel()
        {
            var app = new AppSession();

            Assert.IsType<NavigationPage>(Application.Current.MainPage);
            // The three carousel images come from the fixture's server; with no reachable server
            // the carousel is empty instead.
            Assert.StartsWith("== HomePage\nimage: febclogo_white.png\n"
                + "carousel: morning_devotion.jpg, music_hour.jpg, evening_prayer.jpg\n"
                + "[1] button \"Play / Pause\"\n[2] button \"Donate\"\n[3] button \"Reset Password\"\n", app.Screen);
        }

        [Fact]
        public void EveryPageOpensWithItsViewModel()
        {
            new AppSession();
            var pages = new Page[]
            {
                new HomePage(), new LoginPage(), new SignupPage(), new ResetPasswordPage(), new TempPage(),
                new DonationPage2(), new HandshakePage(), new GcashPage()
            };

            // Each page's view model type name must be the page's type name plus "ViewModel". The
            // ?. turns a missing BindingContext into a failed comparison with null rather than an
            // exception.
            foreach (var page in pages)
                Assert.Equal(page.GetType().Name + "ViewModel", page.BindingContext?.GetType().Name);
        }

        [Fact]
        public void ScreenShowsEntriesPickersButtonsAndLinks()
        {
            var app = AppSession.OnSignupPage();

            Assert.Contains("[3] entry \"First Name *\": \n", app.Screen);
            Assert.Contains("[7] picker \"Country / Region *\":  (of 246)\n", app.Screen);
            Assert.Contains("[11] button \"Sign Up\"\n", app.Screen);
            Assert.Contains("[12] link \"Terms\"\n", app.Screen);
            Assert.DoesNotContain("State / Province", app.Screen);
        }

        [Fact]
        public void PlayStartsThenPausesAndBackStops()
        {
            var app = new AppSession();

            var played = app.Do("tap", "Play / Pause");
            // One tap opens a loading indicator, prepares the stream at the server's "stream"
            // path, starts playing and closes the indicator, in that order.
            Assert.Contains("! loading: Loading...\n! player: preparing " + server.Url + "stream\n! player: prepared\n! player: playing\n! loading: closed\n", played);
            Assert.Contains("! player: paused\n", app.Do("tap", "Play / Pause"));
            Assert.Contains("! player: playing\n", app.Do("tap", "Play / Pause"));

            var left = app.Run("back");
            Assert.Contains("! player: stopped\n", left);
            Assert.EndsWith("== (closed)\n", left);
        }

        [Fact]
        public void BackPausesASignedInListenerBeforeStopping()
        {
            var app = new AppSession();
            app.Do("tap", "Donate");
            app.SignUpAndIn("listener", "pw1");
            // The first back leaves the donation flow for home. The second, with the stream
            // playing, must log a pause before the stop.
            app.Run("back");
            app.Do("tap", "Play / Pause");

            Assert.Contains("! player: paused\n! player: stopped\n", app.Run("back"));
        }

        [Fact]
        public void PlayAfterTheStreamEndedPlaysItAgain()
        {
            var app = new AppSession();
            app.Do("tap", "Play / Pause");
            // Waits until the stream served by the fixture has ended, so the player reports
            // completed. The next tap then plays again rather than pausing.
            System.Threading.Thread.Sleep(1500);

            Assert.Contains("! player: completed\n! player: playing\n", app.Do("tap", "Play / Pause"));
        }

        [Fact]
        public void PlayAfterTheStreamFailedToOpenStartsItAnew()
        {
            // Two bad URLs: a local port from ServerFixture.FreePort, and the server's address
            // with its scheme stripped.
            var unreachable = $"http://127.0.0.1:{ServerFixture.FreePort()}/";
            var withoutScheme = server.Url.Substring("http://".Length);
            foreach (var broken in new[] { unreachable, withoutScheme })
            {
                Environment.SetEnvironmentVariable("BRIDATRA_SERVER_URL", broken);
                var app = new AppSession();
                app.Do("tap", "Play / Pause");
                // The variable is restored before the second tap. That tap then prepares and plays
                // the fixture's stream, so the player picks up the URL again when it retries.
                Environment.SetEnvironmentVariable("BRIDATRA_SERVER_URL", server.Url);

                Assert.Contains("! player: preparing " + server.Url + "stream\n! player: prepared\n! player: playing\n",
                    app.Do("tap", "Play / Pause"));
            }
        }

        [Fact]
        public void UnreachableServerLeavesCarouselEmptyAndNothingPlaying()
        {
            Environment.SetEnvironmentVariable("BRIDATRA_SERVER_URL", $"http://127.0.0.1:{ServerFixture.FreePort()}/");
            try
            {
                var app = new AppSession();
                Assert.Contains("! alert: Something went wrong", app.Screen);
                Assert.Contains("carousel: \n", app.Screen);

                var played = app.Do("tap", "Play / Pause");
                Assert.Contains("! loading: Loading...\n", played);
                // When the stream cannot open, the player reports an error and is released, and
                // the loading indicator still closes.
                Assert.Contains("! player: error\n! player: released\n! loading: closed\n", played);
                Assert.DoesNotContain("playing", played);
            }
            finally
            {
                // Restores the fixture's URL even if an assertion failed, so later tests in the
                // collection reach the server.
                Environment.SetEnvironmentVariable("BRIDATRA_SERVER_URL", server.Url);
            }
        }
    }
}
