using Component.Wellbeing.NormeVan.Forms.Resources;
using Component.Wellbeing.NormeVan.Helper;
using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Views
{
    /// <summary>
    /// A dashboard tile. Its binding context is a TileViewModel; the tile template, chosen by the
    /// tile type, shows that view model's TileContentViewModel.
    /// </summary>
    public class TileView : ContentView
    {
        public TileView()
        {
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(new ControlTemplates());
            Resources = resources;

            var tile = new TemplatedView();
            tile.SetBinding(BindingContextProperty, "TileContentViewModel");
            tile.Triggers.Add(CreateTemplateTrigger(TileType.ModerateMovement, "ModerateMovementTemplate"));
            tile.Triggers.Add(CreateTemplateTrigger(TileType.FastMovement, "FastMovementTemplate"));
            tile.Triggers.Add(CreateTemplateTrigger(TileType.SocialActivity, "SocialActivityTemplate"));
            tile.Triggers.Add(CreateTemplateTrigger(TileType.HearingActivity, "HearingActivityTemplate"));
            tile.Triggers.Add(CreateTemplateTrigger(TileType.StepCounter, "StepCounterTemplate"));
            Content = tile;
        }

        private DataTrigger CreateTemplateTrigger(TileType tileType, string templateKey)
        {
            return new DataTrigger(typeof(TemplatedView))
            {
                Binding = new Binding("TileType"),
                Value = tileType,
                Setters =
                {
                    new Setter { Property = TemplatedView.ControlTemplateProperty, Value = Resources[templateKey] }
                }
            };
        }
    }
}
