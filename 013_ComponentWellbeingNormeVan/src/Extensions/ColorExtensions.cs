/*
 * Converts a System.Drawing colour to a SkiaSharp colour, keeping all four channels.
 */
using System.Drawing;
using SkiaSharp;

namespace Component.Wellbeing.NormeVan.Extensions
{
    public static class ColorExtensions
    {
        public static SKColor ToSKColor(this Color color)
        {
            return new SKColor(color.R, color.G, color.B, color.A);
        }
    }
}
