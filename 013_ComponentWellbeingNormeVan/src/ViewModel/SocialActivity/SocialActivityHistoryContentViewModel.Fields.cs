using Component.Contracts;
using Color = System.Drawing.Color;

namespace Component.Wellbeing.NormeVan.ViewModel.SocialActivity
{
    public partial class SocialActivityHistoryContentViewModel
    {
        private int _socialActivityLevel;
        private int _maxLevel;
        private readonly IDeviceInformationService _deviceInformationService;
        private Color _socialActivityColor;
    }
}
