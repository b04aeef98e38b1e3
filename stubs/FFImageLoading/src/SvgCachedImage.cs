// Stand-in for FFImageLoading.Svg.Forms' SvgCachedImage (the package is not served): a plain image view
// that keeps its Source (an SVG resource path) and size like any Forms image; it does not rasterise SVG.
using Xamarin.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : Image
    {
    }
}
