/*
 * Code-behind whose constructor builds the page from its compiled XAML markup.
 */
using BridaTra.ViewModels;
using Xamarin.Forms.Xaml;

namespace BridaTra.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HandshakePage
	{
		public HandshakePage()
		{
			InitializeComponent();
		}
	}
}
