/*
 * Registers the settings and REST services, then shows HomePage inside a NavigationPage, which the
 * viewmodels' push and pop calls need. HomePage receives the registered settings object.
 */
using BridaTra.Services;
using BridaTra.Services.Base;
using BridaTra.Settings;
using BridaTra.Settings.Base;
using BridaTra.Views;
using Xamarin.Forms;

namespace BridaTra
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            DependencyService.Register<IAppSettings, AppSettings>();
            DependencyService.Register<IRestService, RestService>();
            MainPage = new NavigationPage(new HomePage { _iappSettings = DependencyService.Get<IAppSettings>() });
        }
    }
}
