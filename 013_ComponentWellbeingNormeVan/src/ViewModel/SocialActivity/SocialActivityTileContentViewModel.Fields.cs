namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    public partial class SocialActivityTileContentViewModel
    {
        private int _level;
        private ProgressBarViewModel _progressBarViewModel;
    }
}
