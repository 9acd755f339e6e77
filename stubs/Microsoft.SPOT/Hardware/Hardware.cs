// Stand-in for the board's framework (Microsoft.SPOT.Hardware): the button panel on the GPIO pins
// is the program's standard input, where a line holding a pin number presses that pin's button.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Microsoft.SPOT.Hardware
{
    public static class Cpu
    {
        /// <summary>
        /// A GPIO pin, by its number.
        /// </summary>
        public enum Pin
        {
        }
    }

    public class Port
    {
        public enum ResistorMode
        {
            Disabled = 0,
            PullDown = 1,
            PullUp = 2,
        }

        public enum InterruptMode
        {
            InterruptNone,
            InterruptEdgeLow,
            InterruptEdgeHigh,
            InterruptEdgeBoth,
            InterruptEdgeLevelHigh,
            InterruptEdgeLevelLow,
        }
    }

    public delegate void GPIOInterruptEventHandler(Cpu.Pin port, bool state, TimeSpan time);

    /// <summary>
    /// A GPIO input that raises OnInterrupt when its button is pressed.
    /// </summary>
    public class InterruptPort : Port
    {
        private static readonly List<InterruptPort> ports = new List<InterruptPort>();
        private static Thread panel;

        private readonly Cpu.Pin pin;

        public event GPIOInterruptEventHandler OnInterrupt;

        /// <summary>
        /// Arms the pin. The first port starts reading the button panel.
        /// </summary>
        public InterruptPort(Cpu.Pin pin, bool glitchFilter, ResistorMode resistorMode, InterruptMode interruptMode)
        {
            this.pin = pin;
            lock (ports)
            {
                ports.Add(this);
                if (panel == null)
                {
                    panel = new Thread(ReadPanel);
                    panel.IsBackground = true;
                    panel.Start();
                }
            }
        }

        /// <summary>
        /// Reads standard input until it ends. A line holding a pin number raises OnInterrupt on
        /// each port made for that pin; any other line is passed over.
        /// </summary>
        private static void ReadPanel()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                int number;
                if (!int.TryParse(line.Trim(), out number))
                {
                    continue;
                }
                List<InterruptPort> pressed;
                lock (ports)
                {
                    pressed = ports.FindAll(delegate(InterruptPort port) { return (int)port.pin == number; });
                }
                TimeSpan sinceStart = DateTime.Now - Process.GetCurrentProcess().StartTime;
                foreach (InterruptPort port in pressed)
                {
                    GPIOInterruptEventHandler handler = port.OnInterrupt;
                    if (handler != null)
                    {
                        // A press pulls the pulled-up line low.
                        handler(port.pin, false, sinceStart);
                    }
                }
            }
        }
    }

    public static class SPI
    {
        public enum SPI_module
        {
            SPI1,
        }
    }
}
