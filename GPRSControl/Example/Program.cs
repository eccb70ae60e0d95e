/*
 * Builds one protocol frame from a command line, sends it over the serial port named in an INI
 * file, and prints the frame, the raw answer and its decoded strings. The exit code is 2 for wrong
 * usage or missing port settings, 1 when no answer comes back, and 0 otherwise.
 */
using System;
using System.IO;
using Normevio;

namespace GPRSControl.Example
{
    // Sends one command to the printer on the port named in an INI file and prints its answer:
    //   Example.exe <file.ini> <command text> [encrypt]
    // The INI file holds the port:   [Port]  Name=COM1  BaudRate=115200
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("Usage: Example.exe <file.ini> <command text> [encrypt]");
                return 2;
            }

            IniFile ini = new IniFile(Path.GetFullPath(args[0]));
            string port = ini.IniReadValue("Port", "Name");
            int baud_rate;
            // An empty Name, or a BaudRate that is not a whole number, stops here before any port
            // is touched.
            if (port.Length == 0 || !int.TryParse(ini.IniReadValue("Port", "BaudRate"), out baud_rate))
            {
                Console.WriteLine("No [Port] Name and BaudRate in " + args[0]);
                return 2;
            }

            // The static m_Encrypt is set before the protocol object is made and the frame is
            // built; only an exact third argument "encrypt" turns it on.
            NormevioProtocol.m_Encrypt = args.Length > 2 && args[2] == "encrypt";
            NormevioProtocol protocol = new NormevioProtocol();
            byte[] frame = protocol.CreateCommand(NormevioProtocol.CMD_GET, NormevioProtocol.StrToByteArray(args[1]));
            // BitConverter prints the bytes as hex pairs joined by dashes, such as 0A-1B.
            Console.WriteLine("Sent:     " + BitConverter.ToString(frame));

            NormevioSerial serial = new NormevioSerial(port, baud_rate);
            byte[] answer = serial.SendCommand(frame, 0x0A);
            // An empty answer is the only failure checked here; any non-empty reply is decoded.
            if (answer.Length == 0)
            {
                Console.WriteLine("No answer: " + port + " cannot be opened or nothing came back");
                return 1;
            }
            Console.WriteLine("Received: " + BitConverter.ToString(answer));
            foreach (string data in protocol.GetStringsResponseData(answer))
                Console.WriteLine("Answer:   " + data);
            return 0;
        }
    }
}
