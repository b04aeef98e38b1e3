/*
 * Helpers for drawing one word per line and for lazily replacing or inserting chart entries by
 * position.
 */
using System.Collections.Generic;
using System.Linq;
using Microcharts;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.Extensions
{
    public static class CanvasExtensions
    {
        public static void DrawMultiLineText(this SKCanvas skCanvas, string text, float x, float y, SKPaint paint, float textMargin = 0f)
        {
            // Each space-separated word goes on its own line, textMargin apart; with the default
            // of 0, all words overlap.
            var splitText = text.Split(' ').ToList();

            for (var i = 0; i < splitText.Count; i++)
            {
                var splitTextLine = splitText[i];
                skCanvas.DrawText(splitTextLine, x, y + (textMargin * i), paint);
            }
        }

        public static IEnumerable<Entry> ReplaceGraphEntry<Entry>(this IEnumerable<Entry> enumerable, int index, Entry value)
        {
            return enumerable.Select((x, i) => index == i ? value : x);
        }

        public static IEnumerable<Entry> InsertGraphEntry<Entry>(this IEnumerable<Entry> enumerable, int index, Entry value)
        {
            // The new value lands before the element at index. An index equal to or past the count
            // matches no element, so nothing is inserted.
            return enumerable.SelectMany((x, i) => index == i ? new[] { value, x } : new[] { x });
        }
    }
}
