/*
 * Shared base for the page viewmodels. It raises property-change events, resolves navigation,
 * settings and the REST service, tracks one exclusive choice among check boxes, and wraps server
 * work so failures become alerts. Navigation, AppSettings and RestService are looked up again on
 * each access, so nothing is cached across pages.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using BridaTra.Services.Base;
using BridaTra.Settings.Base;
using Xamarin.Forms;

namespace BridaTra.ViewModels
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ViewModelBase()
        {
            BackCommand = new Command(async () => await Navigation.PopAsync());
        }

        public ICommand BackCommand { get; }

        /// <summary>
        /// Uses whatever MainPage holds at call time; push and pop rely on App having made it a
        /// NavigationPage.
        /// </summary>
        protected static INavigation Navigation => Application.Current.MainPage.Navigation;

        protected static IAppSettings AppSettings => DependencyService.Get<IAppSettings>();

        protected static IRestService RestService => DependencyService.Get<IRestService>();

        /// <summary>The ticked one of a page's exclusive check boxes, by property name.</summary>
        protected string Choice { get; private set; }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            // Equals handles nulls; an unchanged value raises no event and returns false.
            if (Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(name);
            return true;
        }

        protected void OnPropertyChanged([CallerMemberName] string name = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        /// <summary>Ticking one choice unticks the others; every choice's binding is refreshed.</summary>
        protected void Choose(bool ticked, [CallerMemberName] string name = null)
        {
            if (ticked)
                Choice = name;
            else if (Choice == name)
                Choice = null;
            // An empty name tells bindings that every property changed, so all the choice boxes
            // rebind. Ticking Gcash while UnionBank is ticked sets Choice to "Gcash", and
            // UnionBank then reads false. Unticking a box that is not the current choice leaves
            // Choice as it is.
            OnPropertyChanged(string.Empty);
        }

        protected static Task Alert(string message) => UserDialogs.Instance.AlertAsync(message);

        protected static void Open(string url) => Device.OpenUri(new Uri(url));

        /// <summary>A command that runs work against the server and shows an alert when it fails.</summary>
        protected static Command ServerCommand(Func<Task> work) => new Command(async () =>
        {
            try
            {
                await work();
            }
            catch (Exception e)
            {
                // The exception is swallowed after the alert, so the rest of the work after the
                // failing step never runs.
                await Alert("Something went wrong: " + e.Message);
            }
        });
    }
}
