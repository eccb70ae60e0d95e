/*
 * Drives a serial port for request/reply exchanges. Each send or probe closes and reopens the
 * port, writes bytes, then polls incoming data on the calling thread while pumping UI messages.
 * Polling stops at a terminator byte, a buffer limit, a closed port or when the timer set up by
 * StartRead expires. That System.Timers.Timer ends a read from a pool thread through
 * TimeoutHandler and EndRead, which clear the volatile m_Continue flag that every read loop
 * checks. m_ReadBuffer and m_ReadBytes are shared by Read, QueryDeviceAuto and the
 * terminator-based SendCommand. The discovery methods walk every port name and each speed in
 * m_Speeds.
 */
using System;
using System.IO.Ports;
using System.Timers;      // For Timers
using System.Windows.Forms; //  For doEvents

namespace Normevio
{
    // Low-level communication
    public class NormevioSerial
    {
        #region defines
        /// <summary>
        /// Default read window in milliseconds; StartRead also substitutes it for any non-positive
        /// timeout.
        /// </summary>
        public static int SERIAL_TIMEOUT=1000;// Port timeout
        public static int SERIAL_LONG_TIMEOUT=6000;
        #endregion

        private SerialPort m_Port; // Local serial port
        /// <summary>
        /// Baud rates tried in this order for each port by both discovery methods.
        /// </summary>
        private int[] m_Speeds = new int[5] { 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// Shared receive buffer. It starts at 256 bytes and is only ever doubled, by Read or
        /// SendCommand when full. QueryDeviceAuto returns this array itself, so callers must copy
        /// it before the next read.
        /// </summary>
        byte[] m_ReadBuffer = new byte[256]; // Read buffer
        /// <summary>
        /// Count of valid received bytes; StartRead resets it to zero.
        /// </summary>
        private int m_ReadBytes = 0; // Count of read bytes
        /// <summary>
        /// Cleared by EndRead, possibly on the timer's pool thread, while a read loop polls it;
        /// volatile keeps that change visible to the polling thread.
        /// </summary>
        private volatile bool m_Continue;
        /// <summary>
        /// Read window in milliseconds for ReadBuffer, SendCommand with an end byte, and
        /// StartStopComm.
        /// </summary>
        public int Timeout = SERIAL_TIMEOUT;

        public int BaudRate
        {
            get { return m_Port.BaudRate; }
            set { m_Port.BaudRate = value; }
        }

        public string PortName
        {
            get { return m_Port.PortName; }
            set { m_Port.PortName = value; }
        }

        public NormevioSerial()
        {
            m_Port = new SerialPort();
        }

        /// <summary>
        /// The port is only configured here; it is opened later by the send and probe methods.
        /// </summary>
        public NormevioSerial(string PortName, int baudRate)
        {
            m_Port = new SerialPort();
            m_Port.PortName = PortName;
            m_Port.BaudRate = baudRate;
            Timeout = SERIAL_TIMEOUT;
        }

        public string[] GetPortNames()
        {
            return SerialPort.GetPortNames();
        }

        #region private System.Timers.Timer m_Timer = new System.Timers.Timer();
        private System.Timers.Timer m_Timer = new System.Timers.Timer();

        /// <summary>
        /// Runs when the timer elapses. Comparing source with the current m_Timer lets a timer
        /// already replaced by a newer StartRead fire without ending the newer read; the lock
        /// serializes this with StartRead's swap.
        /// </summary>
        public void TimeoutHandler(object source, ElapsedEventArgs e)
        {
            lock (this)
                if (source == m_Timer) //not a late elapse of an earlier read's timer
                    EndRead();
        }
        #endregion

        #region protected void StartRead(int timeout)
        /// <summary>
        /// Opens a fixed read window. Arriving bytes do not extend it, so Read, for example, stops
        /// about 50 ms after it starts however much data is flowing.
        /// </summary>
        protected void StartRead(int timeout)
        {
            if (0 >= timeout) 
                timeout = SERIAL_TIMEOUT;
            lock (this)
            {
                m_Continue = true;
                m_ReadBytes = 0;
                m_Timer.Stop();
                m_Timer = new System.Timers.Timer();
                m_Timer.Interval = timeout;
                m_Timer.Start();
                m_Timer.Elapsed += new ElapsedEventHandler(TimeoutHandler);
            }
        }
        #endregion

        #region protected void EndRead()
        /// <summary>
        /// Called both from the timer thread and from loops that reach their terminator. Removing a
        /// new delegate works because delegates for the same target and method compare equal.
        /// </summary>
        protected void EndRead()
        {
            m_Continue = false;
            m_Timer.Elapsed -= new ElapsedEventHandler(TimeoutHandler);
            m_Timer.Stop();
        }
        #endregion

        #region protected int Read() - read readable bytes from com port
        /// <summary>
        /// Collects bytes for a 50 ms window from a port the caller has already opened, and returns
        /// the count. Example: with 300 incoming bytes, indexes 0–255 fill, then the buffer grows
        /// to 512 before index 256 is written.
        /// </summary>
        protected int Read()
        {
            StartRead(50);
            while (m_Continue)
            {
                // This loop blocks the calling thread until the timer clears m_Continue, so
                // pumping messages keeps the UI responsive.
                Application.DoEvents();

                if (m_Port.BytesToRead > 0)
                {
                    for (int i = 0; i < m_Port.BytesToRead; i++)
                    {
                        if (m_ReadBytes == m_ReadBuffer.Length)
                            Array.Resize(ref m_ReadBuffer, 2 * m_ReadBytes);
                        m_ReadBuffer[m_ReadBytes++] = (byte)m_Port.ReadByte();
                    }

                }
            }
            return m_ReadBytes;
        }
        #endregion

        #region protected bool Compare(byte[] query, byte[] answer) - compare response with command
        /// <summary>
        /// Precondition: both arrays hold at least len bytes. QueryDevice ensures this by first
        /// requiring the read count to equal the answer length.
        /// </summary>
        protected bool Compare(byte[] query, byte[] answer, int len)
        {
            for (int cnt = 0; cnt < len; cnt++)
            {
                if (query[cnt] != answer[cnt])
                    return false;
            }
            return true;
        }
        #endregion

        #region protected byte[] QueryDeviceAuto() - make a COM port test for NormevioSmartDevice
        /// <summary>
        /// Opens the port at its current name and speed, writes the fixed sequences, collects a 50
        /// ms reply and closes the port. The buffer's first byte is zeroed first, so a returned 0
        /// there means no reply or a reply starting with 0.
        /// </summary>
        protected byte[] QueryDeviceAuto()
        {
            byte[] query = { 0x02, 0x27, 0x2B, 0x66, 0x45, 0x43, 0x48, 0x3B, 0x31, 0x3F, 0x0A };
            byte[] answer = { 0x02, 0x29, 0x21, 0x4E, 0x47, 0x3B, 0x45, 0x43, 0x48, 0x3B, 0x34, 0x3F, 0x0A };

            byte[] cmdNoMoney = { 3, 4 };
            byte[] cmdEndCommunication = { 23 };
            m_ReadBuffer[0] = 0;
            if (m_Port.IsOpen) m_Port.Close();

            // Short timeouts keep each probe quick across the many port and speed combinations.
            m_Port.WriteTimeout = 70;
            m_Port.ReadTimeout = 100;
            try
            {
                m_Port.Open();
                m_Port.Write(query, 0, query.Length);
                m_Port.Write(answer, 0, answer.Length);
                m_Port.Write(cmdNoMoney, 0, cmdNoMoney.Length);
                m_Port.Write(cmdEndCommunication, 0, cmdEndCommunication.Length);
            }
            catch (Exception ex)
            {
                // On an open or write failure the buffer still starts with the zero written above,
                // which FindDeviceAuto treats as no device.
                if (m_Port.IsOpen) m_Port.Close();
                return m_ReadBuffer;
            }
            int i = Read();

            m_Port.Close();
            //Preproces
            if (i > 0)
            {
                if (0x04 == m_ReadBuffer[0]) {
                    return m_ReadBuffer;
                }
                if (0x02 == m_ReadBuffer[0]) {
                    return m_ReadBuffer;
                }
                // Every branch returns the same buffer; a first byte of 0x11 additionally calls
                // EndCommunication.
                if (0x11 == m_ReadBuffer[0])
                {
                    EndCommunication();
                    return m_ReadBuffer;
                }
            }
            return m_ReadBuffer;
        }
        #endregion
        
        #region protected bool QueryDevice(byte[] query, byte[] answer) - send query byte array, compare response with answer byte array
        /// <summary>
        /// True only when the reply from the 50 ms window has exactly answer's length and matches
        /// it byte for byte; extra or missing bytes fail. The port is closed again before
        /// returning.
        /// </summary>
        protected bool QueryDevice(byte[] query, byte[] answer)
        {
            if (m_Port.IsOpen) m_Port.Close();
            m_Port.ReadTimeout = 10;
            try
            {
                m_Port.Open();
                m_Port.Write(query, 0, query.Length);
            }
            catch
            {
                if (m_Port.IsOpen) m_Port.Close();
                return false;
            }

            int read = Read();
            m_Port.Close();

            if (read == answer.Length && Compare(answer, m_ReadBuffer, read))
                return true;

            return false;
        }
        #endregion

        #region public byte[] FindDeviceAuto(byte[] query, byte[] answer) - search for NormevioSmartDevice on all available COM ports and speeds
        /// <summary>
        /// Returns the first QueryDeviceAuto buffer whose first byte is nonzero. With no ports it
        /// returns the one-byte {0}; otherwise it returns the last probe's buffer.
        /// </summary>
        public byte[] FindDeviceAuto(byte[] query, byte[] answer)
        {

            byte[] response = new byte[1] { 0 };


            if (m_Port.IsOpen) m_Port.Close();

            string[] ports = SerialPort.GetPortNames();

            foreach (string port in ports)
            {
                m_Port.PortName = port;
                try
                {
                    // This open only tests that the port can be opened, and ports that throw are
                    // skipped; QueryDeviceAuto reopens the port at each speed.
                    m_Port.Open();
                }
                catch (Exception ex)
                {
                    if (m_Port.IsOpen) m_Port.Close();
                    continue;
                }

                foreach (int speed in m_Speeds)
                {
                    Application.DoEvents();

					m_Port.BaudRate = speed;

                    response = QueryDeviceAuto();
                    if (response[0] > 0)
                    {
                        return response;
                    }
                }
            }
            return response;
        }
        #endregion

        #region public bool FindDevice(byte[] query, byte[] answer) - search for device on all available COM ports and speeds
        /// <summary>
        /// Succeeds on the first port and speed whose reply exactly matches answer. The port is
        /// left closed but keeps that name and speed, so later sends reuse them.
        /// </summary>
        public bool FindDevice(byte[] query, byte[] answer)
        {
            if (m_Port.IsOpen) m_Port.Close();

            string[] ports = SerialPort.GetPortNames();

            foreach (string port in ports)
            {
                m_Port.PortName = port;
                try
                {
                    m_Port.Open();
                }
                catch (Exception ex)
                {
                    if (m_Port.IsOpen) m_Port.Close();
                    continue;
                }

                foreach (int speed in m_Speeds)
                {
                    Application.DoEvents();

                    m_Port.BaudRate = speed;

                    if (QueryDevice(query, answer))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
        #region public void ErrorReceivedHandler(object sender, SerialErrorReceivedEventArgs e)
        /// <summary>
        /// Closing the port makes the read loops that check IsOpen stop waiting.
        /// </summary>
        public void ErrorReceivedHandler(object sender, SerialErrorReceivedEventArgs e)
        {
            m_Port.Close();
        }
        #endregion

        #region public void Close()- close port
        public void Close()
        {
            if (m_Port.IsOpen) m_Port.Close();
        }

        #endregion
        #region public bool ClosePort()
        /// <summary>
        /// Same as Close, but reports true unconditionally.
        /// </summary>
        public bool ClosePort()
        {
            if (m_Port.IsOpen) m_Port.Close();
            return true;
        }
        #endregion
        #region public byte[] ReadBuffer() - read bytes from active COM port
        /// <summary>
        /// Sends nothing: it reads from a port left open by SendCommand(byte[]). It stops when the
        /// Timeout window ends, the port closes or 16384 bytes arrive, returns exactly the received
        /// bytes and leaves the port open.
        /// </summary>
        public byte[] ReadBuffer()
        {
            int n = 16384;
            byte[]  bufer = new byte[n];
            
			m_ReadBytes = 0;
            
			StartRead(Timeout);
            
			while (m_Continue)
            {
                Application.DoEvents();

                if (!m_Port.IsOpen)
                    break;

                if (m_Port.BytesToRead > 0)
                {
                    for (int i = 0; i < m_Port.BytesToRead; i++)
                    {
                        byte b = (byte)m_Port.ReadByte();
                        bufer[m_ReadBytes++] = b;
                        
						// Stopping at capacity keeps the write index at or below 16383.
						if (n <= m_ReadBytes)
                        {
                            EndRead();
                            m_Continue = false;
                            break;
                        }
                    }
                }
            }

            EndRead();
            byte[] meter_inf = new byte[m_ReadBytes];
            for (int i = 0; i < m_ReadBytes; i++)
            {
                meter_inf[i] = bufer[i];
            }
            return meter_inf;
        }
        #endregion

        #region public bool SendCommand(byte[] buffer)
        /// <summary>
        /// Writes buffer to a freshly opened port and leaves it open on success, so ReadBuffer can
        /// collect the reply. An empty buffer returns true without touching the port; open or write
        /// failures return false.
        /// </summary>
        public bool SendCommand(byte[] buffer)
        {
            if (buffer.Length == 0)
                return true;

            if (m_Port.IsOpen) m_Port.Close();
            // Removing before adding keeps exactly one ErrorReceivedHandler subscription however
            // often this runs.
            m_Port.ErrorReceived -= new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
            m_Port.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
            m_Port.ReadTimeout = 500;

            try
            {
                m_Port.Open();
            }
            catch (Exception ex)
            {
                return false;
            }

            try
            {
                m_Port.Write(buffer, 0, buffer.Length);
            }
            catch
            {
                m_Port.Close();
                return false;
            }

            return true;
        }
        #endregion
               #region public byte[] SendCommand(byte[] buffer, byte end_byte)
        /// <summary>
        /// Sends buffer and collects the reply until end_byte arrives, the Timeout window ends or
        /// the port closes. It then closes the port and returns a copy of the bytes. An empty
        /// buffer or any failure yields an empty array.
        /// </summary>
        public byte[] SendCommand(byte[] buffer, byte end_byte)
        {
            byte[] meter_inf = new byte[0];

			// Clears the first 256 bytes, the buffer's starting size, so stale bytes from earlier
			// reads do not linger there.
			for (int i=0; i<256; i++)
				m_ReadBuffer[i]=0;
            
			if (buffer.Length == 0)
                return meter_inf;

            if (m_Port.IsOpen) m_Port.Close();
            m_Port.ErrorReceived -= new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
            m_Port.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
            m_Port.ReadTimeout = 500;

            try
            {
                m_Port.Open();
            }
            catch (Exception ex)
            {
                return meter_inf;
            }

            try
            {
                m_Port.Write(buffer, 0, buffer.Length);
            }
            catch
            {
                m_Port.Close();
                return meter_inf;
            }

            StartRead(Timeout);
            while (m_Continue)
            {
                Application.DoEvents();

                if (!m_Port.IsOpen) break;

                if (m_Port.BytesToRead > 0)
                {
                    for (int i = 0; i < m_Port.BytesToRead; i++)
                    {
                        byte b = (byte)m_Port.ReadByte();
                        // Doubling makes room for replies longer than the current buffer, e.g. 256
                        // to 512.
                        if (m_ReadBytes == m_ReadBuffer.Length)
                            Array.Resize(ref m_ReadBuffer, 2 * m_ReadBytes);
                        m_ReadBuffer[m_ReadBytes++] = b;
                        // The terminator itself is stored with the reply before the read is ended.
                        if (b == end_byte)
                        {
                            EndRead();
                            m_Continue = false;
                        }
                    }
                }
            }
            EndRead();
            m_Port.Close();
            meter_inf = new byte[m_ReadBytes];
            for (int i = 0; i < m_ReadBytes; i++)
            {
                meter_inf[i] = m_ReadBuffer[i];
            }
            // A reply of at least 4 bytes starting with 0x02 is decrypted in place from index 4 up
            // to, but not including, m_ReadBytes - 3, leaving the last three bytes as received.
            // Example: a 20-byte reply decrypts indexes 4–16, and indexes 15 and 16 must equal the
            // encoded XOR of 4–14; otherwise an empty array is returned.
            if (NormevioProtocol.m_Encrypt == true)
            {
                if (m_ReadBytes > 3 && 0x02 == meter_inf[0])
                {
                    if (false == NormevioProtocol.EncryptDecrypt(meter_inf, 4, m_ReadBytes - 3, NormevioProtocol.g_default_enc_key, false))
                    {
                        meter_inf = new byte[0];
                    }
                }
            }
            return meter_inf;
        }
        #endregion

        #region private bool StartStopComm(byte start_stop)
        /// <summary>
        /// Writes the single byte start_stop and waits within the Timeout window for the first
        /// reply byte. Returns true only if that byte is 0x11, and false on no reply, any other
        /// byte, or an open or write failure.
        /// </summary>
        private bool StartStopComm(byte start_stop)
        {
            bool END = false;
            byte[] buf = new byte[1] { start_stop };
            if (m_Port.IsOpen) m_Port.Close();
            m_Port.ErrorReceived -= new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
            m_Port.ErrorReceived += new SerialErrorReceivedEventHandler(ErrorReceivedHandler);
            m_Port.ReadTimeout = 500;

            try
            {
                m_Port.Open();
            }
            catch (Exception ex)
            {
                return false;
            }
            try
            {
                m_Port.Write(buf, 0, 1);
            }
            catch
            {
                m_Port.Close();
                return false;
            }

            StartRead(Timeout);
            while (m_Continue)
            {
                Application.DoEvents();

                if (!m_Port.IsOpen) break;

                if (m_Port.BytesToRead > 0)
                {
                    byte ack = (byte)m_Port.ReadByte();
                    if (ack == 0x11)
                        END = true;
                    EndRead();
                    m_Continue = false;
                }
            }
            EndRead();
            m_Port.Close();
            return END;
        }
        #endregion

        #region public bool StartCommunication()
        public bool StartCommunication()
        {
            return true;
        }
        #endregion

        #region public bool EndCommunication()
        /// <summary>
        /// Returns true without port activity; QueryDeviceAuto calls it when a reply starts with
        /// 0x11.
        /// </summary>
        public bool EndCommunication()
        {
            return true;
        }
        #endregion

    }//end class
}//end namespace
