using System.Collections;
using Component.Onboarding.Forms.Helper;
using Xamarin.Forms;

namespace Component.Onboarding.Forms.Controls
{
    /// <summary>
    /// One dot per onboarding page, the current one filled. It reads the pages and the current
    /// index from the inherited binding context (StackOfPagesToShow, CurrentContentView).
    /// </summary>
    public class PageIndicator : ContentView
    {
        public static readonly BindableProperty PagesProperty =
            BindableProperty.Create(nameof(Pages), typeof(IList), typeof(PageIndicator), null, propertyChanged: OnIndicatorChanged);

        public static readonly BindableProperty PositionProperty =
            BindableProperty.Create(nameof(Position), typeof(int), typeof(PageIndicator), 0, propertyChanged: OnIndicatorChanged);

        private readonly StackLayout _dots;

        public PageIndicator()
        {
            _dots = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Spacing = 6
            };
            Content = _dots;
            SetBinding(PagesProperty, new Binding("StackOfPagesToShow"));
            SetBinding(PositionProperty, new Binding("CurrentContentView"));
        }

        public IList Pages
        {
            get => (IList)GetValue(PagesProperty);
            set => SetValue(PagesProperty, value);
        }

        public int Position
        {
            get => (int)GetValue(PositionProperty);
            set => SetValue(PositionProperty, value);
        }

        private static void OnIndicatorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((PageIndicator)bindable).UpdateDots();
        }

        private void UpdateDots()
        {
            _dots.Children.Clear();
            var count = Pages?.Count ?? 0;
            for (var i = 0; i < count; i++)
            {
                _dots.Children.Add(new Label
                {
                    AutomationId = "TA-OnboardingPageIndicator" + (i + 1),
                    Text = i == Position ? OnboardingFontIcons.CircleFilled : OnboardingFontIcons.CircleEmpty
                });
            }
        }
    }
}
