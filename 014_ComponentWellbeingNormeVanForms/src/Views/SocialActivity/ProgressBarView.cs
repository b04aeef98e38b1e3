using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Views.SocialActivity
{
    /// <summary>
    /// A two-part bar: the filled part as wide as ProgressBarStatus, the rest as wide as
    /// ProgressBarStatusInverse (binding context: ProgressBarViewModel).
    /// </summary>
    public class ProgressBarView : ContentView
    {
        public static readonly BindableProperty StatusProperty = BindableProperty.Create(nameof(Status), typeof(int), typeof(ProgressBarView), 0,
            propertyChanged: (b, o, n) => ((ProgressBarView)b)._grid.ColumnDefinitions[0].Width = new GridLength((int)n, GridUnitType.Star));

        public static readonly BindableProperty InverseStatusProperty = BindableProperty.Create(nameof(InverseStatus), typeof(int), typeof(ProgressBarView), 1,
            propertyChanged: (b, o, n) => ((ProgressBarView)b)._grid.ColumnDefinitions[1].Width = new GridLength((int)n, GridUnitType.Star));

        private readonly Grid _grid;

        public ProgressBarView()
        {
            _grid = new Grid { ColumnSpacing = 0, HeightRequest = 8 };
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0, GridUnitType.Star) });
            _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            var filled = new BoxView { AutomationId = "TA-SocialProgressBar" };
            filled.SetDynamicResource(BoxView.ColorProperty, "Wellbeing.SocialActivityColor");
            _grid.Children.Add(filled, 0, 0);

            var rest = new BoxView();
            rest.SetBinding(BoxView.ColorProperty, "PrimaryTextColor");
            _grid.Children.Add(rest, 1, 0);

            this.SetBinding(StatusProperty, "ProgressBarStatus");
            this.SetBinding(InverseStatusProperty, "ProgressBarStatusInverse");
            Content = _grid;
        }

        public int Status
        {
            get => (int)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }

        public int InverseStatus
        {
            get => (int)GetValue(InverseStatusProperty);
            set => SetValue(InverseStatusProperty, value);
        }
    }
}
