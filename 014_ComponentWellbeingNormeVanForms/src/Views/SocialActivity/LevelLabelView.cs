using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Views.SocialActivity
{
    /// <summary>
    /// The name of one social level under the progress bar, in bold while the current level is this one.
    /// </summary>
    public class LevelLabelView : ContentView
    {
        public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(LevelLabelView), null,
            propertyChanged: (b, o, n) => ((LevelLabelView)b).UpdateLabel());

        public static readonly BindableProperty TargetLevelProperty = BindableProperty.Create(nameof(TargetLevel), typeof(int), typeof(LevelLabelView), 0,
            propertyChanged: (b, o, n) => ((LevelLabelView)b).UpdateLabel());

        public static readonly BindableProperty CurrentLevelProperty = BindableProperty.Create(nameof(CurrentLevel), typeof(int), typeof(LevelLabelView), 0,
            propertyChanged: (b, o, n) => ((LevelLabelView)b).UpdateLabel());

        private readonly Label _label = new Label { HorizontalTextAlignment = TextAlignment.Center };

        public LevelLabelView()
        {
            _label.SetDynamicResource(StyleProperty, "ActivityTileBaseLabelStyle");
            Content = _label;
        }

        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        public int TargetLevel
        {
            get => (int)GetValue(TargetLevelProperty);
            set => SetValue(TargetLevelProperty, value);
        }

        public int CurrentLevel
        {
            get => (int)GetValue(CurrentLevelProperty);
            set => SetValue(CurrentLevelProperty, value);
        }

        private void UpdateLabel()
        {
            _label.Text = Label;
            _label.FontAttributes = CurrentLevel == TargetLevel ? FontAttributes.Bold : FontAttributes.None;
        }
    }
}
