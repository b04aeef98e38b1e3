/*
 * One entry of NavigationService's stack, holding a view model fixed at construction and the args
 * it was reached with, which may be null.
 */
namespace Foundation.Core.Ui.Navigation
{
    public class NavigationItem<TViewModel>
    {
        public TViewModel ViewModel { get; private set; }

        public BaseNavigationArgs NavigationArg { get; set; }

        public NavigationItem(TViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public override string ToString()
        {
            return "ViewModel: " + ViewModel + " NavigationArg: " + NavigationArg;
        }
    }
}
