using Component.Contracts;
using Color = System.Drawing.Color;

namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    public partial class ProgressBarViewModel
    {
        private readonly IColorRepository _colorRepository;
        private Color _primaryTextColor;
        private int _progressBarStatus;
        private int _maxProgressBarValue;
    }
}
