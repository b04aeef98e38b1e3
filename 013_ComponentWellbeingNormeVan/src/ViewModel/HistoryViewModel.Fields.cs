namespace Component.Wellbeing.NormeVan.ViewModel
{
    public partial class HistoryViewModel
    {
        private HistoryContentViewModel _historyContentViewModel;
    }
}
