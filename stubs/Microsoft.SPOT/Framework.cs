// Stand-in for the board's framework (Microsoft.SPOT): the debugger's output is standard error,
// the random source is .NET's, and a font resource becomes the machine's default typeface.
using System;
using System.Resources;
using SkiaSharp;

namespace Microsoft.SPOT
{
    /// <summary>
    /// The debugger's output channel.
    /// </summary>
    public static class Debug
    {
        /// <summary>
        /// Writes the text as one line on standard error.
        /// </summary>
        public static void Print(string text)
        {
            Console.Error.WriteLine(text);
        }
    }

    /// <summary>
    /// The board's maths helpers.
    /// </summary>
    public static class Math
    {
        private static readonly System.Random generator = new System.Random();

        /// <summary>
        /// Returns a random whole number from 0 to max - 1.
        /// </summary>
        public static int Random(int max)
        {
            return generator.Next(max);
        }
    }

    /// <summary>
    /// A font that text is drawn with. The board's font format can't be read here, so every font
    /// draws with the machine's default typeface at about NinaB's height.
    /// </summary>
    public class Font
    {
        internal readonly SKFont Face = new SKFont(SKTypeface.Default, 14);
    }

    /// <summary>
    /// Reads the program's resources.
    /// </summary>
    public static class ResourceUtility
    {
        /// <summary>
        /// Returns the entry of the manager named as the enum value. The binary entries are font
        /// files, so their bytes come back as a Font.
        /// </summary>
        public static object GetObject(ResourceManager manager, Enum id)
        {
            object value = manager.GetObject(id.ToString());
            if (value is byte[])
            {
                return new Font();
            }
            return value;
        }
    }
}
