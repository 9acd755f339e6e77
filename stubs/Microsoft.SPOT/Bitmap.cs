// Stand-in for the board's framework (Microsoft.SPOT): a Bitmap is an off-screen SkiaSharp picture,
// and the LCD is the file lcd.png in the working directory, rewritten at each Flush.
using System.IO;
using Microsoft.SPOT.Presentation.Media;
using SkiaSharp;

namespace Microsoft.SPOT
{
    /// <summary>
    /// An off-screen picture that Flush shows on the LCD.
    /// </summary>
    public class Bitmap
    {
        private const string LcdFile = "lcd.png";

        private readonly SKBitmap picture;
        private readonly SKCanvas canvas;

        /// <summary>
        /// Makes a picture of the given size, black at first.
        /// </summary>
        public Bitmap(int width, int height)
        {
            picture = new SKBitmap(width, height);
            canvas = new SKCanvas(picture);
            canvas.Clear(SKColors.Black);
        }

        public int Width
        {
            get { return picture.Width; }
        }

        public int Height
        {
            get { return picture.Height; }
        }

        /// <summary>
        /// Draws the text in the colour with its top-left corner at (x, y).
        /// </summary>
        public void DrawText(string text, Font font, Color color, int x, int y)
        {
            using (SKPaint paint = new SKPaint())
            {
                paint.Color = ToSkia(color);
                canvas.DrawText(text, x, y - font.Face.Metrics.Ascent, font.Face, paint);
            }
        }

        /// <summary>
        /// Draws the one-pixel outline of the ellipse centred on (x, y), without anti-aliasing.
        /// </summary>
        public void DrawEllipse(Color color, int x, int y, int xRadius, int yRadius)
        {
            using (SKPaint paint = new SKPaint())
            {
                paint.Color = ToSkia(color);
                paint.Style = SKPaintStyle.Stroke;
                paint.StrokeWidth = 0;
                paint.IsAntialias = false;
                canvas.DrawOval(x, y, xRadius, yRadius, paint);
            }
        }

        /// <summary>
        /// Shows the picture on the LCD: writes it whole as lcd.png, replacing the last one at once.
        /// </summary>
        public void Flush()
        {
            canvas.Flush();
            using (SKData png = picture.Encode(SKEncodedImageFormat.Png, 100))
            {
                File.WriteAllBytes(LcdFile + ".part", png.ToArray());
            }
            File.Move(LcdFile + ".part", LcdFile, true);
        }

        private static SKColor ToSkia(Color color)
        {
            uint rgb = (uint)color;
            return new SKColor((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb);
        }
    }
}
