// Stand-in for Microcharts' Orientation (the Microcharts package is not served).
namespace Microcharts
{
    public enum Orientation
    {
        Horizontal,
        Vertical
    }
}
