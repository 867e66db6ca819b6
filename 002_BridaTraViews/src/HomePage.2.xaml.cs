using BridaTra.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BridaTra.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : ContentPage
    {
        public HomePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds one carousel card. Nothing here sets a binding context, so the image binding only
        /// resolves once the card receives an item from its container's items source.
        /// </summary>
        private static Frame CreateMovieTemplate()
        {
            var image = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 400,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Binds by property name, so each item must expose ImageUrl; a missing or renamed
            // property leaves the image blank.
            image.SetBinding(Image.SourceProperty, "ImageUrl");

            var stack = new StackLayout();
            stack.Children.Add(image);

            return new Frame
            {
                CornerRadius = 30,
                Margin = new Thickness(20, 20, 20, 0),
                BackgroundColor = Color.Transparent,
                Content = stack
            };
        }
    }
}
