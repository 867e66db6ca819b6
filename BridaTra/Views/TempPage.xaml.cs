/*
 * A Xamarin.Forms page with no logic of its own; its content comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BridaTra.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TempPage : ContentPage
    {
        public TempPage()
        {
            // Builds the XAML-declared content; elements from the markup are unset before this
            // call.
            InitializeComponent();
        }
    }
}
