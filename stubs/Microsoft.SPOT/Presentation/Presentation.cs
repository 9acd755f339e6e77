// Stand-in for the board's framework (Microsoft.SPOT.Presentation): the screen is the board's
// 320 x 240 LCD, and a colour is a 0xRRGGBB value.
namespace Microsoft.SPOT.Presentation
{
    /// <summary>
    /// The size of the board's LCD.
    /// </summary>
    public class ScreenMetrics
    {
        public readonly int Width = 320;
        public readonly int Height = 240;

        public static ScreenMetrics GetMetrics()
        {
            return new ScreenMetrics();
        }
    }
}

namespace Microsoft.SPOT.Presentation.Media
{
    /// <summary>
    /// A colour as 0xRRGGBB.
    /// </summary>
    public enum Color : uint
    {
        Black = 0x000000,
        White = 0xFFFFFF,
    }

    public static class ColorUtility
    {
        /// <summary>
        /// Makes the colour of the given red, green and blue.
        /// </summary>
        public static Color ColorFromRGB(byte r, byte g, byte b)
        {
            return (Color)(((uint)r << 16) | ((uint)g << 8) | b);
        }
    }
}
