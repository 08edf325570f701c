/*
 * Asks for a baud rate and port name, opens that serial port, then echoes each received line to
 * the console without end.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace ConsoleApp1
{
    class Program
    {
        static SerialPort _serialPort;
        public static void Main()
        {
            Console.WriteLine("IF YOU ENTER WRONG PORT OR BAUD RATE, CONSOLE WON'T HANDLE EXCEPTION AND WILL CLOSE AFTER TIME");
            ConsoleColor foregroundcolor = ConsoleColor.Blue;
            ConsoleColor backgroundcolor = ConsoleColor.Black;
            Console.ForegroundColor = foregroundcolor;
            Console.BackgroundColor = backgroundcolor;
            Console.Write("BAUD RATE: ");
            // Non-numeric input makes int.Parse throw before any port is touched.
            int baudRate = int.Parse(Console.ReadLine());
            Console.Write("PORT NAME: ");
            string portName = Console.ReadLine();
            _serialPort = new SerialPort();
            _serialPort.PortName = portName;
            _serialPort.BaudRate = baudRate;
            _serialPort.Open();
            while(true)
            {
                // ReadLine blocks until a newline arrives, since the default read timeout is
                // infinite.
                Console.WriteLine(_serialPort.ReadLine());
                // Data arriving during this pause waits in the port's receive buffer.
                Thread.Sleep(200);
            }
        }
    }
}
