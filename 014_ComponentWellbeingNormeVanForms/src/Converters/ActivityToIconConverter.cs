/*
 * Maps an Activity value to an icon string for bindings: only Cycling yields a glyph, the other
 * known activities yield null, and unlisted values throw.
 */
using System;
using System.Globalization;
using Component.Wellbeing.Contracts.Models;
using Xamarin.Forms;

namespace Component.Wellbeing.NormeVan.Forms.Converters
{
    public class ActivityToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxes the bound value, so a null value fails here before any case is checked.
            switch ((Activity)value)
            {
                case Activity.Standing:
                    break;
                case Activity.Walking:
                    break;
                case Activity.Running:
                    break;
                case Activity.Cycling:
                    return "\uE999";
                default:
                    throw new ArgumentOutOfRangeException(nameof(value), value, null);
            }

            // Reached only by Standing, Walking and Running, which get no icon.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
