using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Resources
{
    public partial class ControlTemplates
    {
        /// <summary>
        /// ControlTemplates.xaml declares the 13 template keys; each is set here to the template its
        /// builder (the ControlTemplates.*.cs files) makes.
        /// </summary>
        private void AddTemplates()
        {
            this["ModerateMovementTemplate"] = new ControlTemplate(() => new ActivityTileTemplate().LoadDataTemplate());
            this["FastMovementTemplate"] = new ControlTemplate(() => new FastActivityTileTemplate().LoadDataTemplate());
            this["SocialActivityTemplate"] = new ControlTemplate(() => new SocialActivityTileTemplate().LoadDataTemplate());
            this["HearingActivityTemplate"] = new ControlTemplate(() => new HearingActivityTileTemplate().LoadDataTemplate());
            this["StepCounterTemplate"] = new ControlTemplate(() => new StepCounterTileTemplate().LoadDataTemplate());
            this["PhysicalHistoryChartLegend"] = new ControlTemplate(() => new PhysicalHistoryChartLegendTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
            this["SocialHistoryChartLegend"] = new ControlTemplate(() => new SocialHistoryChartLegendTemplate().LoadDataTemplate());
            this["HearingHistoryChartLegend"] = new ControlTemplate(CreateHearingActivityContent);
            this["StepCounterHistoryChartLegend"] = new ControlTemplate(() => new StepCounterHistoryChartLegendTemplate().LoadDataTemplate());
            this["SocialActivityMenuTileTemplate"] = new DataTemplate(() => new SocialMenuTileTemplate { parentValues = new object[] { this } }.LoadDataTemplate());
            this["HearingActivityMenuTileTemplate"] = CreateHearingActivityMenuTileTemplate();
            this["StepCounterMenuTileTemplate"] = new DataTemplate(() => new StepCounterMenuTileTemplate().LoadDataTemplate());
            this["MovementMenuTileTemplate"] = new DataTemplate(() => new MovementMenuTileTemplate().LoadDataTemplate());
        }

        private sealed partial class PhysicalHistoryChartLegendTemplate
        {
            /// <summary>
            /// The objects around the template, innermost first (the dictionary itself).
            /// </summary>
            internal object[] parentValues;
        }

        private sealed partial class SocialMenuTileTemplate
        {
            internal object[] parentValues;
        }
    }
}
