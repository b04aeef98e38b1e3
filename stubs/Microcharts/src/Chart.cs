// Stand-in for Microcharts' Chart (the Microcharts package is not served): the base of every chart;
// Draw clears the canvas it is given with the background colour and lets the chart draw its content.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using SkiaSharp;

namespace Microcharts
{
    public abstract class Chart : INotifyPropertyChanged
    {
        private IEnumerable<Entry> _entries;
        private float? _minValue;
        private float? _maxValue;

        public event PropertyChangedEventHandler PropertyChanged;

        public IEnumerable<Entry> Entries
        {
            get => _entries;
            set
            {
                _entries = value;
                OnPropertyChanged();
            }
        }

        public float Margin { get; set; } = 20;

        public float LabelTextSize { get; set; } = 16;

        public SKColor BackgroundColor { get; set; } = SKColors.White;

        public bool IsAnimated { get; set; } = true;

        /// <summary>
        /// How far the drawing has come, from 0 (every value at the origin) to 1 (every value at its place).
        /// Without an animation running the chart is drawn complete.
        /// </summary>
        public float AnimationProgress { get; set; } = 1f;

        /// <summary>
        /// The lowest value of the scale: the value set, or else the lowest entry (0 at most).
        /// </summary>
        public float MinValue
        {
            get => _minValue ?? Math.Min(0, Entries?.Any() == true ? Entries.Min(e => e.Value) : 0);
            set => _minValue = value;
        }

        /// <summary>
        /// The highest value of the scale: the value set, or else the highest entry (0 at least).
        /// </summary>
        public float MaxValue
        {
            get => _maxValue ?? Math.Max(0, Entries?.Any() == true ? Entries.Max(e => e.Value) : 0);
            set => _maxValue = value;
        }

        public void Draw(SKCanvas canvas, int width, int height)
        {
            canvas.Clear(BackgroundColor);
            DrawContent(canvas, width, height);
        }

        public abstract void DrawContent(SKCanvas canvas, int width, int height);

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
