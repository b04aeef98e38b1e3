/*
 * Drives a two-part progress bar. ProgressBarStatus is the filled share, and
 * ProgressBarStatusInverse is the remainder up to a maximum that starts at 1 and is replaced on
 * each Update. The text color is read once from the branding service at construction.
 */
using System.Drawing;
using Component.Contracts;

namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    public partial class ProgressBarViewModel : ViewModelBase
    {
        private Color _primaryTextColor;
        private int _progressBarStatus;
        private int _maxProgressBarValue;

        public ProgressBarViewModel(IUiThreadService uiThreadService, IBrandingService brandingService) : base(uiThreadService)
        {
            _primaryTextColor = brandingService.GetBrandColors().PrimaryTextColor;
            _maxProgressBarValue = 1;
        }

        public int ProgressBarStatus
        {
            get => _progressBarStatus;
            set
            {
                SetValue(ref _progressBarStatus, value);
                // The inverse has no setter of its own, so its change notice is raised here every
                // time the status is assigned.
                OnPropertyChanged(nameof(ProgressBarStatusInverse));
            }
        }

        public int ProgressBarStatusInverse => _maxProgressBarValue - _progressBarStatus;

        public Color PrimaryTextColor
        {
            get => _primaryTextColor;
            set => SetValue(ref _primaryTextColor, value);
        }

        public void Update(int progress, int maxProgress)
        {
            // The maximum is stored before the status is assigned, so the inverse notice raised by
            // that assignment already reflects the new maximum. For example, Update(3, 4) gives
            // status 3 and inverse 1.
            _maxProgressBarValue = maxProgress;

            ProgressBarStatus = progress;
        }
    }
}
