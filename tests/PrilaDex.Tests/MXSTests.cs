/*
 * Tests the MXS program in two ways. BoardRun runs the built program in its own process, pressing
 * buttons through standard input and reading the serial text from standard output and the picture
 * from lcd.png. The other tests call RunComTest and RunLcdTest directly inside the test process,
 * so lcd.png lands in the test's working directory. For those direct calls, SendOverCom1 points
 * file descriptor 1 at a temporary file, and Count matches pixels by exact colour.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;
using SkiaSharp;
using Xunit;

namespace PrilaDex.Tests
{
    public class MXSTests
    {
        /// <summary>
        /// Each button's pin, the colour RunLcdTest paints for it and the sentence RunComTest sends.
        /// </summary>
        public static readonly object[][] Buttons =
        {
            new object[] { 41, 255, 255, 255, "A white circle is painted to the display.  " },
            new object[] { 49, 0, 0, 255, "A blue circle is painted to the display.  " },
            new object[] { 48, 119, 204, 255, "A light blue circle is painted to the display.  " },
            new object[] { 43, 255, 0, 255, "A purple circle is painted to the display.  " },
            new object[] { 40, 123, 119, 119, "A grey circle is painted to the display.  " },
            new object[] { 42, 0, 255, 0, "A green circle is painted to the display.  " },
            new object[] { 44, 255, 207, 0, "A yellow circle is painted to the display.  " },
            new object[] { 45, 170, 255, 119, "A lime green circle is painted to the display.  " },
            new object[] { 46, 255, 127, 0, "An orange circle is painted to the display.  " },
            new object[] { 47, 255, 15, 0, "A red circle is painted to the display.  " },
        };

        [Fact]
        public void StartShowsThePromptAndLaunchesTheLoop()
        {
            using (BoardRun board = new BoardRun())
            {
                board.WaitFor(delegate() { return board.DebugOutput.Contains("Launching loop"); }, "Launching loop");
                using (SKBitmap lcd = board.Lcd())
                {
                    Assert.Equal(320, lcd.Width);
                    Assert.Equal(240, lcd.Height);
                    // The region from (20,20) to (200,40) holds 3600 pixels; more than 20 white
                    // ones there shows that white text was drawn on the black screen.
                    Assert.True(Count(lcd, SKColors.White, 20, 20, 200, 40) > 20);
                }
            }
        }

        [Fact]
        public void PressedButtonsPaintTheirCirclesAndSendTheirSentences()
        {
            using (BoardRun board = new BoardRun())
            {
                board.WaitFor(delegate() { return board.DebugOutput.Contains("Launching loop"); }, "Launching loop");
                board.Press(47);
                // Serial keeps everything sent so far, so waiting for each sentence before the
                // next press keeps the three sentences in press order.
                board.WaitFor(delegate() { return board.Serial.Contains("red"); }, "the red sentence");
                board.Press(49);
                board.WaitFor(delegate() { return board.Serial.Contains("blue"); }, "the blue sentence");
                // Each press lets go of the button before it, after the loop handled that press.
                board.Press(41);
                board.WaitFor(delegate() { return board.Serial.Contains("white"); }, "the white sentence");

                // Exact equality also shows that nothing else was sent, such as a second sentence
                // when a button is let go.
                Assert.Equal("A red circle is painted to the display.  A blue circle is painted to the display.  A white circle is painted to the display.  ", board.Serial);
                using (SKBitmap lcd = board.Lcd())
                {
                    // The whole screen is searched, so this checks that the red circle from the
                    // first press is still drawn after later presses.
                    Assert.True(Count(lcd, new SKColor(255, 15, 0), 0, 0, 320, 240) > 0);
                    Assert.True(Count(lcd, new SKColor(0, 0, 255), 0, 0, 320, 240) > 0);
                    Assert.True(Count(lcd, SKColors.White, 20, 20, 200, 40) > 20);
                }
            }
        }

        [Theory]
        [MemberData(nameof(Buttons))]
        public void EachPinSendsItsSentenceAndPaintsItsColour(int pin, int r, int g, int b, string sentence)
        {
            Assert.Equal(sentence, SendOverCom1(pin));

            // Bitmap.Flush writes lcd.png into the current directory, which the next line then
            // decodes.
            new MXS().RunLcdTest(new Bitmap(320, 240), pin);
            using (SKBitmap lcd = SKBitmap.Decode("lcd.png"))
            {
                int painted = Count(lcd, new SKColor((byte)r, (byte)g, (byte)b), 0, 0, 320, 240);
                Assert.True(painted > 0);
                // Every pixel that is not black must be the button's colour. This holds because
                // circles are drawn without anti-aliasing, which leaves no blended edge pixels.
                Assert.Equal(320 * 240 - Count(lcd, SKColors.Black, 0, 0, 320, 240), painted);
            }
        }

        [Fact]
        public void APinWithNoButtonSendsNothing()
        {
            // Pin 99 is in no Buttons row, so no sentence is expected, not even an empty line.
            Assert.Equal("", SendOverCom1(99));
        }

        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int fd, int target);

        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>
        /// Runs RunComTest for the pin on a COM1 opened while standard output goes to a file, and
        /// returns what it sent.
        /// </summary>
        private static string SendOverCom1(int pin)
        {
            string path = Path.GetTempFileName();
            // Keeps a copy of the real standard output so it can be put back afterwards.
            int saved = dup(1);
            using (FileStream file = new FileStream(path, FileMode.Create))
            {
                // From here on, anything written to file descriptor 1 goes to the temporary file.
                dup2((int)file.SafeFileHandle.DangerousGetHandle(), 1);
                try
                {
                    // The port opens standard output when it is constructed, so it must be built
                    // while descriptor 1 is redirected.
                    SerialPort com1 = new SerialPort(new SerialPort.Configuration(SerialPort.Serial.COM1, SerialPort.BaudRate.Baud115200, false));
                    new MXS().RunComTest(com1, pin);
                }
                finally
                {
                    // Restoring inside the finally block means a failing RunComTest cannot leave
                    // the test run writing into the file.
                    dup2(saved, 1);
                    close(saved);
                }
            }
            // The file is read only after its stream is disposed, so everything written is on
            // disk.
            string sent = File.ReadAllText(path);
            File.Delete(path);
            return sent;
        }

        /// <summary>
        /// Counts pixels of exactly that colour in the half-open box where x runs from left to
        /// right - 1 and y from top to bottom - 1.
        /// </summary>
        private static int Count(SKBitmap lcd, SKColor colour, int left, int top, int right, int bottom)
        {
            int count = 0;
            for (int y = top; y < bottom; y++)
            {
                for (int x = left; x < right; x++)
                {
                    if (lcd.GetPixel(x, y) == colour)
                    {
                        count++;
                    }
                }
            }
            return count;
        }
    }
}
