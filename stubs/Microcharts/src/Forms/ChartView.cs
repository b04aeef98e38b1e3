// Stand-in for Microcharts.Forms' ChartView (the package is not served): a view that shows a chart.
// It draws the chart on a SkiaSharp raster canvas of its own size whenever the chart or the size changes.
using System.ComponentModel;
using SkiaSharp;
using Xamarin.Forms;

namespace Microcharts.Forms
{
    public class ChartView : View
    {
        public static readonly BindableProperty ChartProperty = BindableProperty.Create(nameof(Chart), typeof(Chart), typeof(ChartView), null,
            propertyChanged: OnChartChanged);

        public Chart Chart
        {
            get => (Chart)GetValue(ChartProperty);
            set => SetValue(ChartProperty, value);
        }

        /// <summary>
        /// The last drawing of the chart (null until the view has a size and a chart).
        /// </summary>
        public SKBitmap Bitmap { get; private set; }

        private static void OnChartChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (ChartView)bindable;
            if (oldValue is Chart oldChart)
            {
                oldChart.PropertyChanged -= view.OnChartPropertyChanged;
            }

            if (newValue is Chart newChart)
            {
                newChart.PropertyChanged += view.OnChartPropertyChanged;
            }

            view.Invalidate();
        }

        private void OnChartPropertyChanged(object sender, PropertyChangedEventArgs e) => Invalidate();

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            Invalidate();
        }

        private void Invalidate()
        {
            var width = (int)(Width > 0 ? Width : WidthRequest);
            var height = (int)(Height > 0 ? Height : HeightRequest);
            if (Chart == null || width <= 0 || height <= 0)
            {
                return;
            }

            var bitmap = new SKBitmap(width, height);
            using (var canvas = new SKCanvas(bitmap))
            {
                Chart.Draw(canvas, width, height);
            }

            Bitmap?.Dispose();
            Bitmap = bitmap;
        }
    }
}
