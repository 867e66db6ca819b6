// The device's stand-in: it starts the app's main activity as Android would and shows the current
// page as text, with the app's dialogs, opened addresses and player states printed above it.
// Taps go to the numbered elements of the last screen printed.
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Android.OS;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Device
{
    public class Phone
    {
        static readonly TimeSpan IdleTimeout = TimeSpan.FromSeconds(30);

        FormsAppCompatActivity activity;
        readonly System.Collections.Generic.List<View> numbered = new System.Collections.Generic.List<View>();

        public bool Closed => activity?.IsFinishing == true;

        /// <summary>Launches the activity that the app marks as its main launcher; returns the first screen.</summary>
        public string Start() => Act(() =>
        {
            var main = typeof(BridaTra.Droid.MainActivity).Assembly.GetTypes()
                .First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            activity = (FormsAppCompatActivity)Activity.Launch(main);
        });

        /// <summary>Runs one command: type N text, pick N item, check N, tap N, back, photo [PATH].</summary>
        public string Run(string command)
        {
            var words = command.Trim().Split(' ', 3);
            View target = null;
            if (words.Length > 1 && int.TryParse(words[1], out var n))
                target = n >= 1 && n <= numbered.Count ? numbered[n - 1] : null;
            return Act(() =>
            {
                // What reached the app while it waited for this command, such as the player's end, runs first.
                Looper.MainLooper.RunUntilIdle(IdleTimeout);
                switch (words[0])
                {
                    case "back":
                        activity.OnBackPressed();
                        break;
                    case "photo":
                        var answered = words.Length > 1
                            ? activity.AnswerRequest(Result.Ok, new Intent { Data = Android.Net.Uri.FromFile(command.Trim().Substring(6)) })
                            : activity.AnswerRequest(Result.Canceled, null);
                        if (!answered)
                            Console.WriteLine("! nothing asked for a photo");
                        break;
                    case "type" when target is Entry entry:
                        entry.Text = words.Length > 2 ? words[2] : "";
                        break;
                    case "pick" when target is Picker picker && target.IsEnabled:
                        var index = picker.Items.IndexOf(words.Length > 2 ? words[2] : "");
                        if (index < 0)
                            Console.WriteLine("! no such item");
                        else
                            picker.SelectedIndex = index;
                        break;
                    case "check" when target is CheckBox box && target.IsEnabled:
                        box.IsChecked = !box.IsChecked;
                        break;
                    case "tap" when target is IButtonController button && target.IsEnabled:
                        button.SendClicked();
                        break;
                    case "tap" when Tap(target) is TapGestureRecognizer link:
                        link.SendTapped(target);
                        break;
                    default:
                        Console.WriteLine("! cannot do: " + command.Trim());
                        break;
                }
            });
        }

        /// <summary>Runs the action on the main looper until the app is idle, then prints what it showed.</summary>
        string Act(Action action)
        {
            var screenOut = Console.Out;
            var shown = new StringWriter();
            Console.SetOut(shown);
            try
            {
                action();
                Looper.MainLooper.RunUntilIdle(IdleTimeout);
            }
            finally
            {
                Console.SetOut(screenOut);
            }
            return shown + Screen();
        }

        /// <summary>The current page as text, its visible elements in tree order.</summary>
        public string Screen()
        {
            numbered.Clear();
            if (Closed)
                return "== (closed)\n";
            var page = activity.CurrentPage;
            var text = new StringBuilder("== " + page.GetType().Name + "\n");
            Print(page, text);
            return text.ToString();
        }

        void Print(Element element, StringBuilder text)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return;
            var line = Describe(element);
            if (line != null && element is View view && (view is Entry || view is Picker || view is CheckBox || view is Button
                || view is ImageButton || Tap(view) != null))
            {
                numbered.Add(view);
                line = $"[{numbered.Count}] {line}{(view.IsEnabled ? "" : " (disabled)")}";
            }
            if (line != null)
                text.Append(line).Append('\n');
            foreach (var child in ((IElementController)element).LogicalChildren)
                Print(child, text);
        }

        static string Describe(Element element)
        {
            var hint = (element.Parent as SfTextInputLayout)?.Hint;
            var tapped = Tap(element) != null;
            switch (element)
            {
                case Label label when tapped:
                    return $"link \"{label.Text}\"";
                case Label label:
                    return string.IsNullOrEmpty(label.Text) ? null : "label: " + label.Text;
                case Image image when tapped:
                    return $"link \"{Source(image.Source)}\"";
                case Image image:
                    return "image: " + Source(image.Source);
                case Entry entry:
                    var value = entry.IsPassword ? new string('*', entry.Text?.Length ?? 0) : entry.Text;
                    return $"entry \"{hint ?? entry.Placeholder}\": {value}";
                case Picker picker:
                    return $"picker \"{hint ?? picker.Title}\": {picker.SelectedItem} (of {picker.Items.Count})";
                case CheckBox box:
                    return "check: " + (box.IsChecked ? "on" : "off");
                case Button button:
                    return $"button \"{button.Text}\"";
                case ImageButton button:
                    return $"image-button \"{Source(button.Source)}\"";
                case ItemsView items:
                    var images = (items.ItemsSource ?? new object[0]).Cast<object>().Select(item => ItemImage(items.ItemTemplate, item));
                    return "carousel: " + string.Join(", ", images);
                default:
                    return null;
            }
        }

        /// <summary>The element's tap gesture, which makes it a link; null for none.</summary>
        static TapGestureRecognizer Tap(Element element) => (element as View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();

        static string ItemImage(DataTemplate template, object item)
        {
            var card = (Element)template.CreateContent();
            card.BindingContext = item;
            var image = card.Descendants().OfType<Image>().FirstOrDefault();
            return image == null ? "?" : Source(image.Source);
        }

        static string Source(ImageSource source) => source switch
        {
            FileImageSource file => file.File,
            UriImageSource uri => uri.Uri.ToString(),
            FontImageSource icon => "icon " + char.ConvertToUtf32(icon.Glyph, 0).ToString("X"),
            StreamImageSource => "picture",
            _ => "none"
        };
    }
}
