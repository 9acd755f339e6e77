namespace Microsoft.SPOT.Hardware.FreescaleMXSDemo
{
    /// <summary>
    /// SPI Port mapping on the Freescale MXS Demo board.  All SPI ports are available
    /// on connectors. \n
    /// SPI_MOSI, SPI_MISO, SPI_SCLK, SPI_CS0
    /// </summary>
    public static class SPI_module
    {
        /// <summary>
        /// SPI Port 1: AN4303
        /// P2-6 => SPI1.MOSI
        /// P2-8 => SPI1.MISO
        /// P2-10 => SPI1.SCLK
        /// J3-10 => SPI1.SS_n
        /// </summary>
        public const global::Microsoft.SPOT.Hardware.SPI.SPI_module SPI1 = global::Microsoft.SPOT.Hardware.SPI.SPI_module.SPI1;
    }

    //
    // Summary:
    //     Specifies resistor modes for ports.
    public static class ResistorMode
    {
        //
        // Summary:
        //     Bias the port with a 100k resistor to Vdd (3.3V) when idle.
        public const global::Microsoft.SPOT.Hardware.Port.ResistorMode PullUp = global::Microsoft.SPOT.Hardware.Port.ResistorMode.PullUp;
        //
        // Summary:
        //     Disable bias resistors on the port.
        public const global::Microsoft.SPOT.Hardware.Port.ResistorMode Disabled = global::Microsoft.SPOT.Hardware.Port.ResistorMode.Disabled;
    }

    //
    // Summary:
    //     Specifies interrupt modes for ports.
    public static class InterruptMode
    {
        //
        // Summary:
        //     Interrupt the device when the signal has a falling edge.
        public const global::Microsoft.SPOT.Hardware.Port.InterruptMode InterruptEdgeLow = global::Microsoft.SPOT.Hardware.Port.InterruptMode.InterruptEdgeLow;
        //
        // Summary:
        //     Interrupt the device when the signal has a rising edge.
        public const global::Microsoft.SPOT.Hardware.Port.InterruptMode InterruptEdgeHigh = global::Microsoft.SPOT.Hardware.Port.InterruptMode.InterruptEdgeHigh;
        //
        // Summary:
        //     Interrupt the device when the signal has a falling edge, or a rising edge.
        public const global::Microsoft.SPOT.Hardware.Port.InterruptMode InterruptEdgeBoth = global::Microsoft.SPOT.Hardware.Port.InterruptMode.InterruptEdgeBoth;
        //
        // Summary:
        //     Interrupt the device when the line is at logic high (1).
        public const global::Microsoft.SPOT.Hardware.Port.InterruptMode InterruptEdgeLevelHigh = global::Microsoft.SPOT.Hardware.Port.InterruptMode.InterruptEdgeLevelHigh;
        //
        // Summary:
        //     Interrupt the device when the line is at logic low (0).
        public const global::Microsoft.SPOT.Hardware.Port.InterruptMode InterruptEdgeLevelLow = global::Microsoft.SPOT.Hardware.Port.InterruptMode.InterruptEdgeLevelLow;
        //
        // Summary:
        //     Specifies no interrupt mode (disables interrupts).
        public const global::Microsoft.SPOT.Hardware.Port.InterruptMode InterruptNone = global::Microsoft.SPOT.Hardware.Port.InterruptMode.InterruptNone;
    }

    //
    // Summary:
    //     Specifies serial ports
    public static class Serial
    {
        //
        // Summary:
        //     Serial Port 1: AN4303
        //     J4-12 => TXD1
        //     J4-10 => RXD1
        public const global::Microsoft.SPOT.Hardware.SerialPort.Serial COM1 = global::Microsoft.SPOT.Hardware.SerialPort.Serial.COM1;
        //
        // Summary:
        //     Serial Port 2
        //     J4-8 => TXD2
        //     J4-6 => RXD2
        public const global::Microsoft.SPOT.Hardware.SerialPort.Serial COM2 = global::Microsoft.SPOT.Hardware.SerialPort.Serial.COM2;
    }

    //
    // Summary:
    //     Specifies baud rates for a serial port.
    public static class BaudRate
    {
        //
        // Summary:
        //     19200 baud, normal mode.
        public const global::Microsoft.SPOT.Hardware.SerialPort.BaudRate Baud19200 = global::Microsoft.SPOT.Hardware.SerialPort.BaudRate.Baud19200;
        //
        // Summary:
        //     38400 baud, normal mode.
        public const global::Microsoft.SPOT.Hardware.SerialPort.BaudRate Baud38400 = global::Microsoft.SPOT.Hardware.SerialPort.BaudRate.Baud38400;
        //
        // Summary:
        //     57600 baud, normal mode.
        public const global::Microsoft.SPOT.Hardware.SerialPort.BaudRate Baud57600 = global::Microsoft.SPOT.Hardware.SerialPort.BaudRate.Baud57600;
        //
        // Summary:
        //     115200 baud, normal mode.
        public const global::Microsoft.SPOT.Hardware.SerialPort.BaudRate Baud115200 = global::Microsoft.SPOT.Hardware.SerialPort.BaudRate.Baud115200;
        //
        // Summary:
        //     230400 baud, normal mode.
        public const global::Microsoft.SPOT.Hardware.SerialPort.BaudRate Baud230400 = global::Microsoft.SPOT.Hardware.SerialPort.BaudRate.Baud230400;
    }
}
