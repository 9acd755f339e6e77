/*
 * Runs a button-and-display demo: at startup it paints a prompt on the LCD, tries to open COM1 at
 * 115200 baud, and attaches ten interrupt ports on pins 40 to 49 with pull-ups and falling-edge
 * interrupts. Each interrupt handler only sets its own static flag. The Run loop polls the flags
 * once per second, clears any that are set, and passes that button's pin number to RunLcdTest,
 * which draws a circle in a color chosen by the pin, and, if the port opened, to RunComTest, which
 * writes a matching sentence. The pin number is the only key the loop, RunLcdTest and RunComTest
 * share, so all three must use the same numbers.
 */
using System;
using System.Text;
using System.Threading;
using Microsoft.SPOT;
using Microsoft.SPOT.Hardware;

using Microsoft.SPOT.Presentation;
using Microsoft.SPOT.Presentation.Media;

namespace PrilaDex
{
    /// <summary>
    /// Holds the demo's entry point, the polling loop, the two per-button actions and the ten
    /// interrupt handlers.
    /// </summary>
    public class MXS
    {
        const int COM1 = (int)SerialPort.Serial.COM1;
        const int COM2 = (int)SerialPort.Serial.COM2;

        const int Baud115200 = (int)SerialPort.BaudRate.Baud115200;

        // port resistor states
        const int PullDown = (int)Port.ResistorMode.PullDown;
        const int PullUp = (int)Port.ResistorMode.PullUp;

        /// <summary>
        /// One flag per button: it is set to true by the matching interrupt handler and set back to
        /// false by the Run loop just before that press is handled. Several presses between two
        /// polls leave the flag true only once, so they produce one circle and one message.
        /// </summary>
        private static bool ipButton0Pressed = false;
        private static bool ipButton1Pressed = false;
        private static bool ipButton2Pressed = false;
        private static bool ipButton3Pressed = false;
        private static bool ipButton4Pressed = false;
        private static bool ipButton5Pressed = false;
        private static bool ipButton6Pressed = false;
        private static bool ipButton7Pressed = false;
        private static bool ipButton8Pressed = false;
        private static bool ipButton9Pressed = false;

        /// <summary>
        /// Run never returns, because its loop has no exit, so Main stays in Run for the life of
        /// the program.
        /// </summary>
        public static void Main()
        {
            MXS demoMXS = new MXS();
            demoMXS.Run();
        }

        public void Run()
        {
            UInt64 nCtr = 0;

            InterruptPort ipButton0;
            InterruptPort ipButton1;
            InterruptPort ipButton2;
            InterruptPort ipButton3;
            InterruptPort ipButton4;
            InterruptPort ipButton5;
            InterruptPort ipButton6;
            InterruptPort ipButton7;
            InterruptPort ipButton8;
            InterruptPort ipButton9;

            // The metrics give the display size, so the bitmap made from them covers the whole
            // screen at (0,0).
            ScreenMetrics screenMetrics = ScreenMetrics.GetMetrics();

            Bitmap bmp = new Bitmap(screenMetrics.Width, screenMetrics.Height);

            // The NinaB font is taken from the project's resources and is used only for the prompt
            // text.
            Font font1 = Resources.GetFont(Resources.FontResources.NinaB);

            // "Press any button below!" is painted on the LCD
            bmp.DrawText("Press any button below!", font1, Color.White, 20, 20);
            // Flush copies the bitmap to the display. Without it the prompt would exist only in
            // memory, and the same is true for each circle drawn later.
            bmp.Flush();

            // COM records the operation of the COM1 serial port 
            // of the MXS.
            SerialPort COM = null;

            Debug.Print("Setting the bitmap of the LCD to Width=" + screenMetrics.Width + " Height=" + screenMetrics.Height);

            // The try structure sets up the serial port
            try
            {
                Debug.Print("Setting up serial port");

                SerialPort.Configuration configuration = new SerialPort.Configuration(SerialPort.Serial.COM1, SerialPort.BaudRate.Baud115200, false);

                COM = new SerialPort(configuration);
            }

            // If the serial port cannot be set up, 
            // the catch structure is executed.
            catch (Exception err)
            {
                // If opening the port throws, COM stays null and the demo still runs with the LCD
                // only. Every later use of COM checks for null first.
                Debug.Print(err.Message);
                Debug.Print(err.StackTrace);
            }

            if (COM != null)
                Debug.Print("Serial port is writing/listening to " + COM.Config.Com + " at " + COM.Config.Speed);

            ////////////////////////////////////////////   Button 0
            Debug.Print("Setting up input buttons");
            // The false argument turns the glitch filter off. The pull-up holds the line high
            // while nothing drives it, so with InterruptEdgeLow the handler runs when the line
            // goes from high to low.
            ipButton0 = new InterruptPort((Cpu.Pin)41, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            // The handler only records the press, so all drawing and serial writing take place on
            // the loop thread, not in the interrupt callback.
            ipButton0.OnInterrupt += new GPIOInterruptEventHandler(ipButton0_OnInterrupt);

            ////////////////////////////////////////////   Button 1
            ipButton1 = new InterruptPort((Cpu.Pin)49, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            // Buttons do not map to pins in order: button 1 uses pin 49 and button 2 uses pin 48.
            // The pin given here must match the number the loop passes for the same button.
            ipButton1.OnInterrupt += new GPIOInterruptEventHandler(ipButton1_OnInterrupt);

            ////////////////////////////////////////////   Button 2
            ipButton2 = new InterruptPort((Cpu.Pin)48, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            ipButton2.OnInterrupt += new GPIOInterruptEventHandler(ipButton2_OnInterrupt);

            ////////////////////////////////////////////   Button 3
            ipButton3 = new InterruptPort((Cpu.Pin)43, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            ipButton3.OnInterrupt += new GPIOInterruptEventHandler(ipButton3_OnInterrupt);

            ////////////////////////////////////////////   Button 4
            ipButton4 = new InterruptPort((Cpu.Pin)40, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            ipButton4.OnInterrupt += new GPIOInterruptEventHandler(ipButton4_OnInterrupt);

            ////////////////////////////////////////////   Button 5
            ipButton5 = new InterruptPort((Cpu.Pin)42, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            ipButton5.OnInterrupt += new GPIOInterruptEventHandler(ipButton5_OnInterrupt);

            ////////////////////////////////////////////   Button 6
            ipButton6 = new InterruptPort((Cpu.Pin)44, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            ipButton6.OnInterrupt += new GPIOInterruptEventHandler(ipButton6_OnInterrupt);

            ////////////////////////////////////////////   Button 7
            ipButton7 = new InterruptPort((Cpu.Pin)45, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            ipButton7.OnInterrupt += new GPIOInterruptEventHandler(ipButton7_OnInterrupt);

            ////////////////////////////////////////////   Button 8
            ipButton8 = new InterruptPort((Cpu.Pin)46, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            ipButton8.OnInterrupt += new GPIOInterruptEventHandler(ipButton8_OnInterrupt);

            ////////////////////////////////////////////   Button 9
            ipButton9 = new InterruptPort((Cpu.Pin)47, false, Port.ResistorMode.PullUp, Port.InterruptMode.InterruptEdgeLow);
            ipButton9.OnInterrupt += new GPIOInterruptEventHandler(ipButton9_OnInterrupt);

            Debug.Print("Launching loop");

            // Each pass checks all ten flags in a fixed order, from button 0 to button 9. If
            // several buttons were pressed since the last pass, all of them are handled in this
            // one pass before the sleep.
            while (true)
            {
                // button0 - PORTA[17] / PTA1
                if (ipButton0Pressed == true)
                {
                    // The flag is cleared before the slow drawing and writing work starts. A press
                    // that arrives during that work sets the flag again and is handled on the next
                    // pass, not lost.
                    ipButton0Pressed = false;
                    // Example: a press on button 1 sets ipButton1Pressed, so pin 49 is passed here
                    // and a blue circle is drawn. RunComTest then writes "A blue circle is painted
                    // to the display.  " to the port.
                    RunLcdTest(bmp, 41);
                    // The null check skips serial output when the port failed to open in the try
                    // block above.
                    if (COM != null) RunComTest(COM, 41);
                }

                // button1 - PORTB[19] / PTB1
                if (ipButton1Pressed == true) 
                { 
                    ipButton1Pressed = false;
                    RunLcdTest(bmp, 49);
                    if (COM != null) RunComTest(COM, 49);
                }

                // button2 - PORTB[18] / PTB0
                if (ipButton2Pressed == true) 
                { 
                    ipButton2Pressed = false;
                    RunLcdTest(bmp, 48);
                    if (COM != null) RunComTest(COM, 48);
                }

                // button3 - PORTA[19] / PTA3
                if (ipButton3Pressed == true) 
                { 
                    ipButton3Pressed = false;
                    RunLcdTest(bmp, 43);
                    if (COM != null) RunComTest(COM, 43);
                }

                // button4 - PORTA[16] / PTA0
                if (ipButton4Pressed == true) 
                { 
                    ipButton4Pressed = false;
                    RunLcdTest(bmp, 40);
                    if (COM != null) RunComTest(COM, 40);
                }

                // button5 - PORTA[18] / PTA2
                if (ipButton5Pressed == true) 
                { 
                    ipButton5Pressed = false;
                    RunLcdTest(bmp, 42);
                    if (COM != null) RunComTest(COM, 42);
                }

                // button6 - PORTA[20] / PTA4
                if (ipButton6Pressed == true) 
                { 
                    ipButton6Pressed = false;
                    RunLcdTest(bmp, 44);
                    if (COM != null) RunComTest(COM, 44);
                }

                // button7 - PORTB[20] / PTB2
                if (ipButton7Pressed == true) 
                { 
                    ipButton7Pressed = false;
                    RunLcdTest(bmp, 45);
                    if (COM != null) RunComTest(COM, 45);
                }

                // button8 - PORTB[21] / PTB3
                if (ipButton8Pressed == true) 
                { 
                    ipButton8Pressed = false;
                    RunLcdTest(bmp, 46);
                    if (COM != null) RunComTest(COM, 46);
                }

                // button9 - PORTB[22] / PTB4
                if (ipButton9Pressed == true) 
                { 
                    ipButton9Pressed = false;
                    RunLcdTest(bmp, 47);
                    if (COM != null) RunComTest(COM, 47);
                }

                // Waits one second to run again
                System.Threading.Thread.Sleep(1000);
                nCtr++;
            }
        }

        /// <summary>
        /// Maps the pin number to a fixed sentence, encodes it as UTF-8 and writes the whole byte
        /// array from offset 0. A number with no case reaches default and writes nothing. An
        /// exception from Write is printed to debug output and not rethrown, so the Run loop goes
        /// on.
        /// </summary>
        public void RunComTest(SerialPort serialPort, int buttonPressed)
        {
            UTF8Encoding encoding = new UTF8Encoding();

            try
            {
                switch (buttonPressed)
                {
                    case 41:
                        // The string is encoded twice, once for the data and once for the length.
                        // Both give the same array length because the text is the same. Each
                        // sentence ends with two spaces, so messages sent one after another stay
                        // apart on a terminal without line breaks.
                        serialPort.Write(encoding.GetBytes("A white circle is painted to the display.  "), 0, encoding.GetBytes("A white circle is painted to the display.  ").Length);
                        break;
                    case 49:
                        serialPort.Write(encoding.GetBytes("A blue circle is painted to the display.  "), 0, encoding.GetBytes("A blue circle is painted to the display.  ").Length);
                        break;
                    case 48:
                        serialPort.Write(encoding.GetBytes("A light blue circle is painted to the display.  "), 0, encoding.GetBytes("A light blue circle is painted to the display.  ").Length);
                        break;
                    case 43:
                        serialPort.Write(encoding.GetBytes("A purple circle is painted to the display.  "), 0, encoding.GetBytes("A purple circle is painted to the display.  ").Length);
                        break;
                    case 40:
                        serialPort.Write(encoding.GetBytes("A grey circle is painted to the display.  "), 0, encoding.GetBytes("A grey circle is painted to the display.  ").Length);
                        break;
                    case 42:
                        serialPort.Write(encoding.GetBytes("A green circle is painted to the display.  "), 0, encoding.GetBytes("A green circle is painted to the display.  ").Length);
                        break;
                    case 44:
                        serialPort.Write(encoding.GetBytes("A yellow circle is painted to the display.  "), 0, encoding.GetBytes("A yellow circle is painted to the display.  ").Length);
                        break;
                    case 45:
                        serialPort.Write(encoding.GetBytes("A lime green circle is painted to the display.  "), 0, encoding.GetBytes("A lime green circle is painted to the display.  ").Length);
                        break;
                    case 46:
                        serialPort.Write(encoding.GetBytes("An orange circle is painted to the display.  "), 0, encoding.GetBytes("An orange circle is painted to the display.  ").Length);
                        break;
                    case 47:
                        serialPort.Write(encoding.GetBytes("A red circle is painted to the display.  "), 0, encoding.GetBytes("A red circle is painted to the display.  ").Length);
                        break;
                    default:
                        break;
                }
            }

            catch (Exception err)
            {
                Debug.Print(err.Message);
                Debug.Print(err.StackTrace);
            }
        }

        /// <summary>
        /// Picks a color from the pin number, then draws one circle of radius 20 at a random point
        /// and flushes it to the screen. Earlier circles and the prompt are never cleared, so the
        /// drawings pile up and new circles can cover the text.
        /// </summary>
        public void RunLcdTest(Bitmap bmp, int buttonPressed)
        {
            int x = 0;
            int y = 0;

            // Black is kept for any pin number with no case, so an unknown number still draws a
            // circle, in black.
            Color curColor = Color.Black;

            Debug.Print("Drawing on the LCD");

            try
            {
                switch (buttonPressed)
                {
                    case 41:
                        curColor = Color.White;
                        break;
                    case 49:
                        // ColorFromRGB takes red, green and blue values from 0 to 255, so (0, 0,
                        // 255) is full blue with no red or green.
                        curColor = ColorUtility.ColorFromRGB(0, 0, 255);
                        break;
                    case 48:
                        curColor = ColorUtility.ColorFromRGB(119, 204, 255);
                        break;
                    case 43:
                        curColor = ColorUtility.ColorFromRGB(255, 0, 255);
                        break;
                    case 40:
                        curColor = ColorUtility.ColorFromRGB(123, 119, 119);
                        break;
                    case 42:
                        curColor = ColorUtility.ColorFromRGB(0, 255, 0);
                        break;
                    case 44:
                        curColor = ColorUtility.ColorFromRGB(255, 207, 0);
                        break;
                    case 45:
                        curColor = ColorUtility.ColorFromRGB(170, 255, 119);
                        break;
                    case 46:
                        curColor = ColorUtility.ColorFromRGB(255, 127, 0);
                        break;
                    case 47:
                        curColor = ColorUtility.ColorFromRGB(255, 15, 0);
                        break;
                    default:
                        break;
                }

                // Random(n) returns a value from 0 to n-1, so the center always falls inside the
                // bitmap. A center within 20 pixels of an edge makes part of the circle fall off
                // the screen, where it is clipped.
                x = Microsoft.SPOT.Math.Random(bmp.Width);
                y = Microsoft.SPOT.Math.Random(bmp.Height);

                // The two 20 arguments are the x and y radii, which are equal, so the outline is a
                // circle about 41 pixels across, centered on (x, y).
                bmp.DrawEllipse(curColor, x, y, 20, 20);
                // Flush is needed again here. Without it the new circle would stay only in memory
                // and never reach the display.
                bmp.Flush();
            }

            catch (Exception err)
            {
                Debug.Print(err.Message);
                Debug.Print(err.StackTrace);
            }
        }
        #region Functions for Buttons

        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton0_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // The pin, state and time arguments are ignored: each handler is bound to one button,
            // so setting its own flag is all it needs to do.
            ipButton0Pressed = true;
        }

        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton1_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // Sets button 1's flag; on its next pass the loop clears it and handles pin 49.
            ipButton1Pressed = true;
        }

        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton2_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // Sets button 2's flag; on its next pass the loop clears it and handles pin 48.
            ipButton2Pressed = true;
        }

        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton3_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // Sets button 3's flag; on its next pass the loop clears it and handles pin 43.
            ipButton3Pressed = true;
        }

        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton4_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // Sets button 4's flag; on its next pass the loop clears it and handles pin 40.
            ipButton4Pressed = true;
        }

        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton5_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // Sets button 5's flag; on its next pass the loop clears it and handles pin 42.
            ipButton5Pressed = true;
        }

        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton6_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // Sets button 6's flag; on its next pass the loop clears it and handles pin 44.
            ipButton6Pressed = true;
        }

        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton7_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // Sets button 7's flag; on its next pass the loop clears it and handles pin 45.
            ipButton7Pressed = true;
        }
        
        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton8_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // Sets button 8's flag; on its next pass the loop clears it and handles pin 46.
            ipButton8Pressed = true;
        }

        // OnInterrupt runs when the switch is pressed, flagging the button as pressed
        private static void ipButton9_OnInterrupt (Cpu.Pin Pin, bool State, TimeSpan timeout)
        {
            // Sets button 9's flag; on its next pass the loop clears it and handles pin 47, the
            // red circle.
            ipButton9Pressed = true;
        }
        #endregion Functions for Buttons

    }
}
