namespace Normevio
{
    public class NormevioProtocol
    {
        public int m_CmdCreatedCount;
        /// <summary>
        /// Frame sequence byte, shared by all instances. It is raised before each frame and wraps
        /// from 0xA0 back to 0x20, so the first frame carries 0x21.
        /// </summary>
        public static byte NBL = 0x20;
        public static byte CMD_GET= (byte)'f';
        public static byte CMD_SET = (byte)'N';
        public static byte CMD_NEW = CMD_SET;

        /// <summary>
        /// The serial SendCommand decrypts answers with the same key.
        /// </summary>
        public static uint g_default_enc_key = 0x46796FE;//  Initial encryption key
        public static bool m_NewCmd = true;
        public static bool m_Encrypt = false;

        public NormevioProtocol()
        {
        }

        /// <summary>
        /// 32-bit left rotation for bits 1..31; for example, LeftRotate(1, 0x80000001) is
        /// 0x00000003.
        /// </summary>
        private static uint LeftRotate(int bits, uint word)
        {
            return (((word << bits) & 0xFFFFFFFF) | (word >> (32 - bits)));
        }

        /// <summary>
        /// Frame control bytes. An encryption step whose result would be one of these leaves the
        /// byte unchanged instead.
        /// </summary>
        private static bool isControlCharacter(byte ch)
        {
            switch (ch)
            {
                case 0x00:
                case 0x02:
                case 0x04:
                case 0x05:
                case 0x0A:
                case 0x11:
                case 0x16:
                case 0x18:
                case 0x19:
                    return true;
            }
            return false;
        }


        /// <summary>
        /// length is an end index, not a count: bytes start..length-1 are processed. Encrypting
        /// writes two check characters at length and length+1, so the buffer needs two spare bytes
        /// there. Decrypting expects them as the last two bytes before length and returns false
        /// when they do not match.
        /// </summary>
        public static bool EncryptDecrypt(byte[] str, int start, int length, uint p, bool encrypt)
        {
            uint p0;//  The original block to be encrypted
            int i = 0;
            byte c1 = 0;//  The 3th bits counter
            byte d = 0;//  The result of every state
            uint g = ~p;//  The second part of the key re-initialization
            
            if (length == 0)
            {
                return true;
            }
            if ( !encrypt )	//  If you decrypt the first part of the key is the initial g, 
            {						//  after each iteration we present the current state 
                g = p;				//  of the two values ​​and after the cycle back
                p = ~p;				//  argument was feedback
            }
            else
            {
                length += 2;
            }
            byte acc = 0;
            for (i = start; i < length; i++)//  The first block one pass, 
            {	
                if (encrypt && i < length-2)	//  Here we calculate the XOR
                    acc ^= str[i];				//  for all data bytes  

                if (31 == c1)							//  After each 32 reported 
                {
                    if (encrypt)
                        p = LeftRotate(3, p);		//  of the first half of the key for +3 bits of
                    else							//  After the three left-side rotations
                        g = LeftRotate(3, g);
                    c1 = 0;
                }

                p0 = str[i];							//  Source value											
                // Decryption swaps the two key halves, their masks and their rotations, so each
                // byte meets the same pair of key bytes it met when encrypted.
                d = (byte)(p & (!encrypt ? 0x7e : 0xff));	//  After the initial part of the second half of the key find result
                p = LeftRotate(!encrypt ? 2 : 1, p);			//  The second half of the key the source of rotation
                str[i] = (byte)(str[i] ^ d);				//  XOR with the original key For each block 	
                if (isControlCharacter(str[i]))
                    str[i] = (byte)p0;

                p0 = str[i];							//  The second block passes one cycle and 
                d = (byte)(g & (!encrypt ? 0xff : 0x7e));		//  We repeat the same game with the second part of the key
                g = LeftRotate(!encrypt ? 1 : 2, g);
                str[i] = (byte)(str[i] ^ d);					//  XOR with the original key
                if (isControlCharacter(str[i]))
                    str[i] = (byte)p0;
                
                c1++;
                if (encrypt && i == length - 3)
                {
                    // After the last data byte, the XOR of the plain data is stored as two
                    // characters (0xA7 gives 0x3A 0x37). The loop then encrypts these two as well.
                    str[i + 1] = (byte)((acc >> 4) | 0x30);
                    str[i + 2] = (byte)((acc & 0x0F) | 0x30);
                }
                if (!encrypt && i < length - 2)	//  Here we calculate the XOR
                    acc ^= str[i];				//  for all data bytes

            } // next i

            if (!encrypt)
            {
                byte[] buf = new byte[2 * sizeof(byte)];
                buf[0] = (byte)((acc >> 4) | 0x30);
                buf[1] = (byte)((acc & 0x0F) | 0x30);
                if (str[length - 2] != buf[0] || str[length - 1] != buf[1])
                {
                    return false;
                }
            }
            return true;
        }

        public ushort CalculateCS(byte[] buffer, int start, int end)
        {
            ushort crc = 0;
            for (int cnt = start; cnt <= end; cnt++)
            {
                crc ^= buffer[cnt];
            }
            return crc;
        }

        /// <summary>
        /// Characters outside ASCII become '?'.
        /// </summary>
        public static byte[] StrToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// Only the command text, without framing, checksum or encryption.
        /// </summary>
        public byte[] CreateCommand(byte CMD_Code, string data)
        {
            string strCmd = "";
            if (m_NewCmd)
            {
                strCmd += 'N';
                if (CMD_GET == CMD_Code)
                    strCmd += 'G'; 
                else                
                    strCmd += 'S'; 
                strCmd += ';';
            }
            else
            {
                strCmd += (char)CMD_Code;
            }
            strCmd += data;
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(strCmd);
        }

        /// <summary>
        /// Frame: 0x02, length byte, sequence byte, command, data, [two check characters], two
        /// checksum characters, 0x0A. Example with m_NewCmd, no encryption and 3 data bytes: 12
        /// bytes in all, length byte 35+3+2 = 40, "NG;" or "NS;" at 3..5, data at 6..8, checksum at
        /// 9..10 and 0x0A at 11.
        /// </summary>
        public byte[] CreateCommand(byte CMD_Code, byte[] data)
        {
            byte[] cmd = new byte[(data.Length + (m_Encrypt ? 9 : 7))];
            //NEW COMMAND
            if (m_NewCmd)
            {
                int w = 9;
                if (m_Encrypt)
                    w += 2;
                cmd = new byte[data.Length + w];
            } //END
 
            NBL++;
            if (NBL > 0x9F) NBL = 0x20;


            cmd[0] = 0x02;
            cmd[1] = (byte)(35 + data.Length);
            //NEW COMMAND
            if (m_NewCmd)
                cmd[1] += 2;
            if (m_Encrypt)
                cmd[1] += 2;
            //END
            cmd[2] = NBL;
            int i = 3;
            //NEW_COMMAND
            if (m_NewCmd)
            {
                cmd[i] = CMD_NEW; i++;
                cmd[i] = (byte)'S';
                if (CMD_GET == CMD_Code)
                    cmd[i] = (byte)'G';
                i++;
                cmd[i] = (byte)';'; i++;
            }
            else
            {
                cmd[i] = CMD_Code; i++;
            }
            //END
            for (int cnt = 0; cnt < data.Length; cnt++)
            {
                cmd[(i + cnt)] = data[cnt];
            }
            i += data.Length;
            if (m_Encrypt)
            {
                if (data.Length != 0)
                {
                    // Encryption starts at index 4, after the first command byte, and covers the
                    // rest of the command and the data.
                    EncryptDecrypt(cmd, 4, i, g_default_enc_key, true);
                    i += 2;
               }
            }
            // The XOR runs from the length byte through index i, which is still 0 at this point.
            ushort cs = this.CalculateCS(cmd, 1, i);
            // Each nibble is added to 0x30: cs 0x5C gives 0x35 0x3C. cs never exceeds 0xFF because
            // it only XORs bytes.
            byte hb = (byte)((cs >> 4) | 0x30);
            byte lb = (byte)((cs & 0x0F) | 0x30);
            cmd[i++] = hb;
            cmd[i++] = lb;
            cmd[i++] = 0x0A;
            m_CmdCreatedCount++;
            return cmd;
        }

        public string GetStringResponseData(byte[] data)
        {
            string response = System.Text.Encoding.ASCII.GetString(data);
            return response;
        }

        /// <summary>
        /// Each 0x02 starts a frame. Its length byte minus 35 is the number of characters taken,
        /// starting three bytes after the length byte. The count is clipped to the data, and a
        /// length byte below 35 yields an empty string.
        /// </summary>
        public string[] GetStringsResponseData(byte[] data)
        {
            System.Collections.ArrayList strings = new System.Collections.ArrayList();
            for (int cnt1 = 0; cnt1 < data.Length; cnt1++)
            {
                if (0x02 == data[cnt1] && cnt1 + 1 < data.Length)
                {
                    string str = "";
                    cnt1++;
                    int len = data[cnt1] - 35;
                    if ((len + 3) > data.Length) 
                        len = data.Length - 3;
                    cnt1 += 3;
                    for (int cnt2 = 0; cnt2 < len; cnt2++)
                    {
                        if (cnt1 >= data.Length) 
                            break;
                        str += (char)data[cnt1++];
                    }
                    strings.Add(str);
                }
            }
            return (string[])strings.ToArray(typeof(string));
        }

        /// <summary>
        /// An answer that starts with 0x06 and is longer than 4 bytes gives bytes 3 and 4 as two
        /// characters. Anything else gives "".
        /// </summary>
        public string GetStringResponseAck(byte[] data)
        {
            string str = "";
            if (data.Length > 4)
            {
                if (0x06 == data[0])
                {
                    str += (char)data[3];
                    str += (char)data[4];
                }
            }
            return str;
        }
    }
}
