/*
 * Builds the home page in code as a single white vertical stack: a logo header, a carousel filled
 * from the view model's Movies collection, then three buttons whose commands bind by property name
 * to the auto-wired view model.
 */
using BridaTra.ViewModels;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BridaTra.Views
{
    public partial class HomePage : ContentPage
    {
        /// <summary>
        /// Builds the page in code: the logo header, the carousel of Movies and the page's buttons;
        /// the view model is auto-wired by naming convention.
        /// </summary>
        private void InitializeComponent()
        {
            this.SetValue(ViewModelLocator.AutowireViewModelProperty, true);

            var pageStackLayout = new StackLayout { BackgroundColor = Color.White };
            pageStackLayout.Children.Add(new Image
            {
                Source = "febclogo_white.png",
                BackgroundColor = Color.DarkRed,
                HeightRequest = 80
            });

            var carousel = new CarouselView { ItemTemplate = new DataTemplate(CreateMovieTemplate) };
            carousel.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Movies"));
            pageStackLayout.Children.Add(carousel);

            pageStackLayout.Children.Add(CreateButton("Play / Pause", "PlayCommand"));
            pageStackLayout.Children.Add(CreateButton("Donate", "DonateCommand"));
            pageStackLayout.Children.Add(CreateButton("Reset Password", "ResetPasswordCommand"));

            this.Content = pageStackLayout;
        }

        private static Button CreateButton(string text, string command)
        {
            var button = new Button
            {
                Text = text,
                CornerRadius = 10,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.White,
                BackgroundColor = Color.DarkRed,
                Margin = new Thickness(20, 5, 20, 0)
            };
            // The path is resolved against the button's binding context, which it inherits from
            // the page's view model.
            button.SetBinding(Button.CommandProperty, new Binding(command));
            return button;
        }

        /// <summary>
        /// The DataTemplate calls this for each carousel item, so ImageUrl binds to that item
        /// rather than to the view model.
        /// </summary>
        private static Frame CreateMovieTemplate()
        {
            var image = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 400,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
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
