/*
 * Checks NormevioProtocol framing in the new and old command styles, with and without encryption,
 * and its parsing of multi-frame data answers and of acks. It also checks IniFile reads and
 * writes, and runs the Example program against a serial loopback script. Tests change the static
 * style flags, and Dispose puts them back to new style without encryption, which the other tests
 * assume.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Normevio;
using Xunit;

namespace Normevio.Tests
{
    // NormevioProtocol keeps its style in static fields, so these tests run one after another.
    public class GPRSControlTests : IDisposable
    {
        public void Dispose()
        {
            NormevioProtocol.m_NewCmd = true;
            NormevioProtocol.m_Encrypt = false;
        }

        /// <summary>
        /// Rebuilds the two checksum bytes the frame should carry. It XORs bytes 1 up to end and
        /// returns the high nibble (half 0) or the low nibble, each ORed with 0x30. For example, an
        /// XOR of 0x5A gives 0x35 and 0x3A.
        /// </summary>
        static byte Checksum(byte[] frame, int end, int half)
        {
            int cs = 0;
            // Starting at 1 leaves the 0x02 start byte out of the checksum.
            for (int i = 1; i < end; i++)
                cs ^= frame[i];
            return (byte)((half == 0 ? cs >> 4 : cs & 0x0F) | 0x30);
        }

        [Fact]
        public void NewStyleFrameCarriesGetOrSetWithChecksum()
        {
            NormevioProtocol protocol = new NormevioProtocol();
            byte[] frame = protocol.CreateCommand(NormevioProtocol.CMD_GET, NormevioProtocol.StrToByteArray("ECH;1"));

            Assert.Equal(14, frame.Length);
            // The expected length byte is 35 + 5 + 2 here for five data bytes. The old style
            // expects 35 + 5.
            Assert.Equal(new byte[] { 0x02, 35 + 5 + 2 }, new[] { frame[0], frame[1] });
            Assert.Equal("NG;ECH;1", Encoding.ASCII.GetString(frame, 3, 8));
            Assert.Equal(new[] { Checksum(frame, 11, 0), Checksum(frame, 11, 1), (byte)0x0A }, new[] { frame[11], frame[12], frame[13] });
            byte set = protocol.CreateCommand(NormevioProtocol.CMD_SET, NormevioProtocol.StrToByteArray("x"))[4];
            Assert.Equal((byte)'S', set);
            // The string overload returns the bare command text with no start, length, checksum or
            // end bytes.
            Assert.Equal("NS;i0;HELLO", Encoding.ASCII.GetString(protocol.CreateCommand(NormevioProtocol.CMD_SET, "i0;HELLO")));
        }

        [Fact]
        public void OldStyleFrameCarriesTheCommandCode()
        {
            NormevioProtocol.m_NewCmd = false;
            NormevioProtocol protocol = new NormevioProtocol();
            byte[] frame = protocol.CreateCommand(NormevioProtocol.CMD_GET, NormevioProtocol.StrToByteArray("ECH;1"));

            Assert.Equal(12, frame.Length);
            Assert.Equal(35 + 5, frame[1]);
            Assert.Equal("fECH;1", Encoding.ASCII.GetString(frame, 3, 6));
            Assert.Equal(new[] { Checksum(frame, 9, 0), Checksum(frame, 9, 1), (byte)0x0A }, new[] { frame[9], frame[10], frame[11] });
            Assert.Equal("fECH;1", Encoding.ASCII.GetString(protocol.CreateCommand(NormevioProtocol.CMD_GET, "ECH;1")));

            NormevioProtocol.m_Encrypt = true;
            byte[] encrypted = protocol.CreateCommand(NormevioProtocol.CMD_GET, NormevioProtocol.StrToByteArray("ECH;1"));
            Assert.Equal(14, encrypted.Length);
            // EncryptDecrypt decrypts in place between offset 4 and three bytes before the end,
            // and returns whether the result checks out. Afterwards the plain command text reads
            // from offset 3 as in the unencrypted frame.
            Assert.True(NormevioProtocol.EncryptDecrypt(encrypted, 4, encrypted.Length - 3, NormevioProtocol.g_default_enc_key, false));
            Assert.Equal("fECH;1", Encoding.ASCII.GetString(encrypted, 3, 6));
        }

        [Fact]
        public void EncryptedFrameDecryptsBackAndRejectsATamperedOne()
        {
            NormevioProtocol.m_Encrypt = true;
            byte[] frame = new NormevioProtocol().CreateCommand(NormevioProtocol.CMD_SET, NormevioProtocol.StrToByteArray("i0;HELLO"));
            Assert.Equal(8 + 11, frame.Length);
            Assert.DoesNotContain("HELLO", Encoding.ASCII.GetString(frame));
            byte[] tampered = (byte[])frame.Clone();
            // Flipping one bit inside the encrypted span must make decryption report failure.
            tampered[8] ^= 0x40;

            Assert.True(NormevioProtocol.EncryptDecrypt(frame, 4, frame.Length - 3, NormevioProtocol.g_default_enc_key, false));
            Assert.Equal("S;i0;HELLO", Encoding.ASCII.GetString(frame, 4, 10));
            Assert.False(NormevioProtocol.EncryptDecrypt(tampered, 4, tampered.Length - 3, NormevioProtocol.g_default_enc_key, false));
        }

        [Fact]
        public void DataAnswersAreSplitIntoFramesAndAcksGiveTheirCode()
        {
            NormevioProtocol protocol = new NormevioProtocol();
            byte[] answer = { 0x02, 0x29, 0x21, 0x4E, 0x47, 0x3B, 0x45, 0x43, 0x48, 0x3B, 0x34, 0x3F, 0x0A,
                              0x02, 0x26, 0x22, 0x4E, 0x47, 0x3B, 0x31, 0x34, 0x3D, 0x0A };

            // Each frame in the answer becomes one string. The shortened copies show that a frame
            // cut before its end still yields what it holds, and a frame with too little data
            // yields nothing.
            Assert.Equal(new[] { "G;ECH;", "G;1" }, protocol.GetStringsResponseData(answer));
            Assert.Equal(new[] { "G;ECH;", "G" }, protocol.GetStringsResponseData(answer.Take(18).ToArray()));
            Assert.Equal(new[] { "G;ECH;" }, protocol.GetStringsResponseData(answer.Take(14).ToArray()));
            // A lone ack byte answers an empty string. An ack followed by a framed text answers
            // that text, and a leading 0x15 answers empty.
            Assert.Equal("", protocol.GetStringResponseAck(new byte[] { 0x06 }));
            Assert.Equal("OK", protocol.GetStringResponseAck(new byte[] { 0x06, 0x25, 0x20, (byte)'O', (byte)'K', 0x0A }));
            Assert.Equal("", protocol.GetStringResponseAck(new byte[] { 0x15, 0x25, 0x20, (byte)'O', (byte)'K' }));
        }

        [Fact]
        public void IniFileWritesAndReadsValues()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "; port\n[Port]\nName = COM1\n\n[Other]\nName=X\n");
            IniFile ini = new IniFile(path);

            ini.IniWriteValue("port", "BaudRate", "9600");
            // Section and key names match regardless of case, so this overwrites Name in [Port],
            // and port and PORT reach the same section.
            ini.IniWriteValue("Port", "name", "COM3");
            // Writing to an absent section creates it.
            ini.IniWriteValue("Printer", "Model", "FP-1");

            Assert.Equal("COM3", ini.IniReadValue("Port", "Name"));
            Assert.Equal("9600", ini.IniReadValue("PORT", "BaudRate"));
            Assert.Equal("X", ini.IniReadValue("Other", "Name"));
            Assert.Equal("FP-1", ini.IniReadValue("Printer", "Model"));
            Assert.Equal("", ini.IniReadValue("Other", "BaudRate"));
            // Missing keys and missing files both read as an empty string.
            Assert.Equal("", new IniFile(path + ".missing").IniReadValue("Port", "Name"));
            File.Delete(path);
        }

        static string RunExample(string args, out int exit_code)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory, root = dir;
            // Walks up from the test output folder until it finds Normevio.sln, to locate the
            // loopback script.
            while (!File.Exists(Path.Combine(root, "Normevio.sln")))
                root = Path.GetDirectoryName(root);
            string port = Path.Combine(Path.GetTempPath(), "ttyNormevio" + Guid.NewGuid().ToString("N"));
            string ini = port + ".ini";
            // The INI gives Example.exe the loopback's port path as its serial port name.
            File.WriteAllText(ini, "[Port]\nName=" + port + "\nBaudRate=115200\n");

            ProcessStartInfo start = new ProcessStartInfo("bash", string.Format("\"{0}\" \"{1}\" mono \"{2}\" \"{3}\" {4}",
                Path.Combine(root, "stubs", "serial", "loopback.sh"), port, Path.Combine(dir, "Example.exe"), ini, args));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            Process run = Process.Start(start);
            // All of standard output is read before WaitForExit, so a full pipe cannot stall the
            // child process.
            string output = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            File.Delete(ini);
            exit_code = run.ExitCode;
            return output;
        }

        [Fact]
        public void ExampleSendsAnEncryptedCommandOverTheLoopbackAndParsesTheAnswer()
        {
            int exit_code;
            string output = RunExample("\"ECH;1\" encrypt", out exit_code);

            Assert.Equal(0, exit_code);
            Assert.Contains("Answer:   G;ECH;1", output);
            // Only the text before Received: is checked, and it must not show that byte run once
            // encryption is on.
            Assert.DoesNotContain("45-43-48", output.Substring(0, output.IndexOf("Received:")));

            // an answer longer than 256 bytes before its end byte
            output = RunExample("\"ECH;" + new string('A', 300) + "\"", out exit_code);
            Assert.Equal(0, exit_code);
            string[] lines = output.Split('\n');
            // The loopback echoes what was sent, so the Sent and Received lines must match even
            // when the answer runs past 256 bytes.
            Assert.Equal(lines[0].Substring("Sent:     ".Length), lines[1].Substring("Received: ".Length));
            Assert.Contains("Answer:   G;ECH;AAA", output);
        }
    }
}
