/*
 * Offers two exclusive payment choices. On confirm it opens DonationPage2 for UnionBank, GcashPage
 * for Gcash, or an alert when neither is ticked.
 */
using System.Windows.Input;
using BridaTra.Views;
using Xamarin.Forms;

namespace BridaTra.ViewModels
{
    public class TempPageViewModel : ViewModelBase
    {
        public TempPageViewModel()
        {
            ConfirmCommand = new Command(async () =>
            {
                // UnionBank is tested first, although Choose lets only one box be ticked at a
                // time.
                if (UnionBank)
                    await Navigation.PushAsync(new DonationPage2());
                else if (Gcash)
                    await Navigation.PushAsync(new GcashPage());
                else
                    await Alert("Please choose a payment method.");
            });
        }

        /// <summary>The online-donation card.</summary>
        public bool UnionBank { get => Choice == nameof(UnionBank); set => Choose(value); }

        public bool Gcash { get => Choice == nameof(Gcash); set => Choose(value); }

        public ICommand ConfirmCommand { get; }
    }
}
