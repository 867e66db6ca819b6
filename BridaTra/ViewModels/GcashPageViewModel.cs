/*
 * Adds nothing to ViewModelBase, so its page gets only BackCommand.
 */
namespace BridaTra.ViewModels
{
    public class GcashPageViewModel : ViewModelBase
    {
    }
}
