using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using SkiaSharp;
using Xunit;

namespace PrilaDex.Tests
{
    /// <summary>
    /// Runs the built program in a folder of its own, with its input, serial terminal and debug
    /// output on pipes, and stops it when disposed.
    /// </summary>
    internal sealed class BoardRun : IDisposable
    {
        public readonly string Folder = Directory.CreateTempSubdirectory("priladex").FullName;
        private readonly Process process;
        private readonly StringBuilder serial = new StringBuilder();
        private readonly StringBuilder debug = new StringBuilder();

        public BoardRun()
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            start.ArgumentList.Add(typeof(MXS).Assembly.Location);
            start.WorkingDirectory = Folder;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            process = Process.Start(start);
            process.ErrorDataReceived += delegate(object sender, DataReceivedEventArgs e) { lock (debug) { debug.AppendLine(e.Data); } };
            process.BeginErrorReadLine();
            Thread reader = new Thread(delegate()
            {
                int c;
                while ((c = process.StandardOutput.Read()) >= 0)
                {
                    lock (serial) { serial.Append((char)c); }
                }
            });
            reader.IsBackground = true;
            reader.Start();
        }

        public string Serial
        {
            get { lock (serial) { return serial.ToString(); } }
        }

        public string DebugOutput
        {
            get { lock (debug) { return debug.ToString(); } }
        }

        /// <summary>
        /// Presses the button on the pin, as a user types its number.
        /// </summary>
        public void Press(int pin)
        {
            process.StandardInput.WriteLine(pin);
            process.StandardInput.Flush();
        }

        /// <summary>
        /// Waits up to 15 seconds for the condition, and fails the test if it never holds.
        /// </summary>
        public void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(15), "Timed out waiting for " + what + "; debug output:\n" + DebugOutput);
                Thread.Sleep(50);
            }
        }

        public SKBitmap Lcd()
        {
            return SKBitmap.Decode(Path.Combine(Folder, "lcd.png"));
        }

        public void Dispose()
        {
            process.Kill(true);
            process.WaitForExit();
            Directory.Delete(Folder, true);
        }
    }
}
