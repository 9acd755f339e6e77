// Stand-in for the board's framework (Microsoft.SPOT.Hardware): the serial terminal on the board's
// serial port is the program's standard output.
using System;
using System.IO;

namespace Microsoft.SPOT.Hardware
{
    /// <summary>
    /// A serial port whose written bytes go, as they are, to standard output.
    /// </summary>
    public class SerialPort
    {
        public enum Serial
        {
            COM1 = 1,
            COM2 = 2,
        }

        public enum BaudRate
        {
            Baud19200 = 19200,
            Baud38400 = 38400,
            Baud57600 = 57600,
            Baud115200 = 115200,
            Baud230400 = 230400,
        }

        /// <summary>
        /// Which port to open and at what speed.
        /// </summary>
        public class Configuration
        {
            public readonly Serial Com;
            public readonly BaudRate Speed;

            public Configuration(Serial com, BaudRate speed, bool flowControl)
            {
                Com = com;
                Speed = speed;
            }
        }

        private readonly Stream terminal = Console.OpenStandardOutput();

        public readonly Configuration Config;

        public SerialPort(Configuration config)
        {
            Config = config;
        }

        /// <summary>
        /// Sends count bytes of the buffer from offset, flushed at once.
        /// </summary>
        public void Write(byte[] buffer, int offset, int count)
        {
            terminal.Write(buffer, offset, count);
            terminal.Flush();
        }
    }
}
