namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    /// A view model that is told when it is navigated to and away from.
    /// </summary>
    public interface INavigateable
    {
        void NavigatedTo(BaseNavigationArgs args);

        void NavigateFrom(BaseNavigationArgs args);
    }
}
