/*
 * Drives the app end to end against a separately started server process. ServerFixture launches
 * Server.dll on a loopback port, polls api/movies until it answers, then publishes the address
 * through BRIDATRA_SERVER_URL; xUnit shares one fixture across the "app" collection, with parallel
 * test runs turned off. AppSession drives a new Phone and keeps the last printed screen, so later
 * commands can look up element numbers in it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using BridaTra.Helpers;
using Device;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BridaTra.Tests
{
    /// <summary>The server replacement on a free loopback port, named by BRIDATRA_SERVER_URL.</summary>
    public sealed class ServerFixture : IDisposable
    {
        readonly Process server;
        readonly List<string> lines = new List<string>();

        public ServerFixture()
        {
            Url = $"http://127.0.0.1:{FreePort()}/";
            // The process runs from the test output folder, so Server.dll must be copied there
            // beside the tests.
            server = Process.Start(new ProcessStartInfo("dotnet", $"Server.dll --urls {Url}")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            // OutputDataReceived fires on another thread, so every access to lines takes the same
            // lock.
            server.OutputDataReceived += (s, e) => { lock (lines) lines.Add(e.Data); };
            server.BeginOutputReadLine();
            using var http = new HttpClient();
            // Up to 100 tries at 200 ms apart, about 20 seconds. If no try succeeds, the loop ends
            // quietly and the address is still published.
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    // Wait wraps any request failure in an AggregateException, which is why that
                    // is the type caught.
                    http.GetStringAsync(Url + "api/movies").Wait();
                    break;
                }
                catch (AggregateException)
                {
                    System.Threading.Thread.Sleep(200);
                }
            }
            // This is set only after the wait, so an app started afterwards reads an address that
            // is already answering.
            Environment.SetEnvironmentVariable("BRIDATRA_SERVER_URL", Url);
        }

        public string Url { get; }

        /// <summary>What the server has printed of the records it stored.</summary>
        public string Lines
        {
            get
            {
                // Gives the asynchronous reader time to collect lines the server printed just
                // before this call.
                System.Threading.Thread.Sleep(200);
                lock (lines) return string.Join("\n", lines);
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port. Stopping the listener releases that port so
            // the server can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            server.Kill();
            server.Dispose();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>The app started on the device as a user starts it, signed out; commands name elements by their text.</summary>
    public class AppSession
    {
        public AppSession()
        {
            // The token is static and outlives a test, so it is cleared before Start or a previous
            // sign-in would carry over.
            Token.UserId = null;
            Screen = Phone.Start();
        }

        public Phone Phone { get; } = new Phone();

        public string Screen { get; private set; }

        /// <summary>Runs a device command on the numbered element whose quoted text is given.</summary>
        public string Do(string verb, string element, string text = null) =>
            Run($"{verb} {Number($"\"{Regex.Escape(element)}\"")} {text}".Trim());

        /// <summary>Toggles the nth check box on the screen.</summary>
        public string Check(int nth) => Run("check " + Number("check: ", nth));

        public string Run(string command) => Screen = Phone.Run(command);

        string Number(string pattern, int nth = 1)
        {
            // Matches numbered screen lines, with an optional lowercase kind word. For example,
            // "[3] button \"Donate\"" with pattern "\"Donate\"" yields "3". The nth argument
            // counts from 1.
            var matches = Regex.Matches(Screen, $@"^\[(\d+)\] (?:[a-z-]+ )?{pattern}", RegexOptions.Multiline);
            Assert.True(matches.Count >= nth, $"no {pattern} on\n{Screen}");
            return matches[nth - 1].Groups[1].Value;
        }

        /// <summary>Donate while signed out opens sign-in, whose link opens sign-up.</summary>
        public static AppSession OnSignupPage()
        {
            var app = new AppSession();
            app.Do("tap", "Donate");
            app.Do("tap", "Sign up");
            return app;
        }

        /// <summary>Signs up from the sign-in page through the sign-up page, which pops back to sign-in.</summary>
        public string SignUp(string username, string password)
        {
            Do("tap", "Sign up");
            Do("type", "First Name *", "Ana");
            Do("type", "Last Name *", "Cruz");
            Do("type", "Username *", username);
            Do("type", "Email Address *", username + "@example.org");
            Do("type", "Password *", password);
            return Do("tap", "Sign Up");
        }

        public string SignIn(string username, string password)
        {
            Do("type", "Username", username);
            Do("type", "Password", password);
            return Do("tap", "Sign In");
        }

        public string SignUpAndIn(string username, string password)
        {
            SignUp(username, password);
            return SignIn(username, password);
        }
    }
}
