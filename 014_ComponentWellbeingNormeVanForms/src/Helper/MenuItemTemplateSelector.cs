using System;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.ViewModel.Menu;
using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Helper
{
    /// <summary>
    /// Picks the main menu tile template by the tile's menu type.
    /// </summary>
    public class MenuItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate StepCounterTemplate { get; set; }

        public DataTemplate MovementTemplate { get; set; }

        public DataTemplate HearingTemplate { get; set; }

        public DataTemplate SocialTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            switch (((MenuTileViewModel)item).MenuType)
            {
                case MenuTileType.StepCounter:
                    return StepCounterTemplate;
                case MenuTileType.Movement:
                    return MovementTemplate;
                case MenuTileType.HearingActivity:
                    return HearingTemplate;
                case MenuTileType.SocialActivity:
                    return SocialTemplate;
                default:
                    throw new ArgumentOutOfRangeException(nameof(item));
            }
        }
    }
}
