// Stand-in for the board's framework (Microsoft.SPOT.Hardware): the button panel on the GPIO pins
// is the program's standard input, where a line holding a pin number presses that pin's button and
// holds it down until the next such line.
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
    /// A GPIO input that raises OnInterrupt on the edges its interrupt mode asks for.
    /// </summary>
    public class InterruptPort : Port
    {
        private static readonly List<InterruptPort> ports = new List<InterruptPort>();
        private static Thread panel;

        private readonly Cpu.Pin pin;
        private readonly InterruptMode interruptMode;

        public event GPIOInterruptEventHandler OnInterrupt;

        /// <summary>
        /// Arms the pin. The first port starts reading the button panel.
        /// </summary>
        public InterruptPort(Cpu.Pin pin, bool glitchFilter, ResistorMode resistorMode, InterruptMode interruptMode)
        {
            this.pin = pin;
            this.interruptMode = interruptMode;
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
        /// Reads standard input until it ends. A line holding a pin number lets go of the button
        /// held since the last such line, then presses the buttons made for that pin; any other
        /// line is passed over.
        /// </summary>
        private static void ReadPanel()
        {
            List<InterruptPort> held = new List<InterruptPort>();
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                int number;
                if (!int.TryParse(line.Trim(), out number))
                {
                    continue;
                }
                // A release lets the pulled-up line go high again.
                Raise(held, true);
                lock (ports)
                {
                    held = ports.FindAll(delegate(InterruptPort port) { return (int)port.pin == number; });
                }
                // A press pulls the pulled-up line low.
                Raise(held, false);
            }
        }

        /// <summary>
        /// Raises OnInterrupt on each port whose interrupt mode takes an edge to the new state.
        /// </summary>
        private static void Raise(List<InterruptPort> buttons, bool state)
        {
            TimeSpan sinceStart = DateTime.Now - Process.GetCurrentProcess().StartTime;
            InterruptMode edge = state ? InterruptMode.InterruptEdgeHigh : InterruptMode.InterruptEdgeLow;
            foreach (InterruptPort port in buttons)
            {
                GPIOInterruptEventHandler handler = port.OnInterrupt;
                if (handler != null && (port.interruptMode == edge || port.interruptMode == InterruptMode.InterruptEdgeBoth))
                {
                    handler(port.pin, state, sinceStart);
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
