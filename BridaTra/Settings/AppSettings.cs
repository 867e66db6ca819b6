using System;
using BridaTra.Settings.Base;
using Xamarin.Forms;

namespace BridaTra.Settings
{
    public class AppSettings : IAppSettings
    {
        public bool IsAuthenticated
        {
            // An absent key reads as false, so the app starts signed out.
            get => Application.Current.Properties.TryGetValue(nameof(IsAuthenticated), out var value) && (bool)value;
            set => Application.Current.Properties[nameof(IsAuthenticated)] = value;
        }

        /// <summary>The app's server, from BRIDATRA_SERVER_URL; always ends with a slash.</summary>
        public string ServerUrl => (Environment.GetEnvironmentVariable("BRIDATRA_SERVER_URL") ?? "http://localhost:5000/").TrimEnd('/') + "/";
    }
}
