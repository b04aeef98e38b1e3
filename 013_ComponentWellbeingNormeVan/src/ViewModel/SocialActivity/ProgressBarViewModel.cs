/*
 * Holds a progress bar's current value, its complement against a maximum, and a text color loaded
 * from a color repository. Update sets the maximum before the value, so the inverse notification
 * reads the new maximum. Until Update is called, the maximum is 1.
 */
using System.Drawing;
using Component.Contracts;
using System.Threading.Tasks;
using Component.Wellbeing.NormeVan.Helper;

namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    public partial class ProgressBarViewModel : ViewModelBase
    {
        public ProgressBarViewModel(IUiThreadService uiThreadService, IColorRepository colorRepository)
            : base(uiThreadService)
        {
            _colorRepository = colorRepository;
            // With the maximum at 1, ProgressBarStatusInverse is 1 minus the status until Update
            // supplies a real maximum.
            _maxProgressBarValue = 1;
        }

        public override async Task Initialize()
        {
            _primaryTextColor = await _colorRepository.Retrieve(ColorKeys.PrimaryTextColor);
            await base.Initialize();
        }

        public int ProgressBarStatus
        {
            get
            {
                return _progressBarStatus;
            }
            set
            {
                SetValue(ref _progressBarStatus, value, nameof(ProgressBarStatus));

                // ProgressBarStatusInverse has no backing field and is derived from the status, so
                // its change notification is raised here on every set.
                OnPropertyChanged(nameof(ProgressBarStatusInverse));
            }
        }

        public int ProgressBarStatusInverse
        {
            get
            {
                // Example: maximum 10 and status 3 give 7. A status above the maximum gives a
                // negative result.
                return _maxProgressBarValue - _progressBarStatus;
            }
        }

        public Color PrimaryTextColor
        {
            get
            {
                return _primaryTextColor;
            }
            set
            {
                SetValue(ref _primaryTextColor, value, nameof(PrimaryTextColor));
            }
        }

        public void Update(int progress, int maxProgress)
        {
            // The maximum is assigned first because the ProgressBarStatus setter then raises the
            // inverse notification, which must compute against the new maximum.
            _maxProgressBarValue = maxProgress;
            ProgressBarStatus = progress;
        }
    }
}
