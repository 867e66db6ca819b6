/*
 * Lets the user pick one of four payment options, kept exclusive through the shared Choice, and
 * acts on the pick when it is confirmed. Gcash opens GcashPage, a bank opens that bank's website,
 * and no pick brings an alert.
 */
using System.Collections.Generic;
using System.Windows.Input;
using BridaTra.Views;
using Xamarin.Forms;

namespace BridaTra.ViewModels
{
    public class HandshakePageViewModel : ViewModelBase
    {
        /// <summary>
        /// Keys come from nameof and match the names Choose stores in Choice, so bankSites[Choice]
        /// finds each bank. Gcash has no entry, but its branch runs first, so it never reaches the
        /// lookup.
        /// </summary>
        static readonly Dictionary<string, string> bankSites = new Dictionary<string, string>
        {
            [nameof(UnionBank)] = "https://www.unionbankph.com/",
            [nameof(BPI)] = "https://www.bpi.com.ph/",
            [nameof(Maya)] = "https://www.maya.ph/"
        };

        public HandshakePageViewModel()
        {
            ConfirmCommand = new Command(async () =>
            {
                if (Gcash)
                    await Navigation.PushAsync(new GcashPage());
                else if (Choice != null)
                    Open(bankSites[Choice]);
                else
                    await Alert("Please choose a payment method.");
            });
        }

        public bool UnionBank { get => Choice == nameof(UnionBank); set => Choose(value); }

        public bool Gcash { get => Choice == nameof(Gcash); set => Choose(value); }

        public bool BPI { get => Choice == nameof(BPI); set => Choose(value); }

        public bool Maya { get => Choice == nameof(Maya); set => Choose(value); }

        public ICommand ConfirmCommand { get; }
    }
}
