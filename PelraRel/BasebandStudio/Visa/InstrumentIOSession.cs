using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace PelraRel.BasebandStudio.Visa
{
    /// <summary>
    /// SCPI session to an instrument over a raw socket. Commands are text lines ending in "\n";
    /// binary data travels as IEEE 488.2 definite-length blocks ("#" digit-count, length, bytes).
    /// </summary>
    public class InstrumentIOSession
    {
        private readonly string m_host;
        private readonly int m_port;
        private TcpClient m_client;
        private NetworkStream m_stream;
        private int m_timeoutInMs = 2000;

        internal InstrumentIOSession(string host, int port)
        {
            m_host = host;
            m_port = port;
        }

        public bool IsConnected
        {
            get { return m_client != null && m_client.Connected; }
        }

        public int TimeoutInMs
        {
            get { return m_timeoutInMs; }
            set
            {
                m_timeoutInMs = value;
                if (m_client != null)
                {
                    m_client.SendTimeout = value;
                    m_client.ReceiveTimeout = value;
                }
            }
        }

        public void Connect()
        {
            m_client = new TcpClient();
            m_client.Connect(m_host, m_port);
            m_client.NoDelay = true;
            m_stream = m_client.GetStream();
            TimeoutInMs = m_timeoutInMs;
        }

        public void Close()
        {
            if (m_client != null)
            {
                m_client.Close();
                m_client = null;
                m_stream = null;
            }
        }

        public void WriteLine(string command)
        {
            WriteText(command + "\n");
        }

        /// <summary>Reads one response line, without its line end.</summary>
        public string ReadLine()
        {
            MemoryStream line = new MemoryStream();
            int b;
            while ((b = ReadByte()) != '\n')
            {
                line.WriteByte((byte)b);
            }
            return Encoding.ASCII.GetString(line.ToArray()).TrimEnd('\r');
        }

        public string Query(string command)
        {
            WriteLine(command);
            return ReadLine();
        }

        /// <summary>Sends command followed by data as one block and the line end.</summary>
        public void WriteBlock(string command, byte[] data)
        {
            WriteManyBlocksStart(command, data, data.Length);
            WriteManyBlocksEnd();
        }

        /// <summary>
        /// Opens a block of totalLength bytes after command and sends its first part; the rest
        /// follows through WriteManyBlocks, and WriteManyBlocksEnd closes the command.
        /// </summary>
        public void WriteManyBlocksStart(string command, byte[] data, int totalLength)
        {
            string length = totalLength.ToString();
            WriteText(command + "#" + length.Length + length);
            m_stream.Write(data, 0, data.Length);
        }

        public void WriteManyBlocks(byte[] data)
        {
            m_stream.Write(data, 0, data.Length);
        }

        public void WriteManyBlocksEnd()
        {
            WriteText("\n");
        }

        /// <summary>Sends a query and reads its definite-length block answer.</summary>
        public void ReadIEEEBlock(string command, out byte[] data)
        {
            WriteLine(command);
            while (ReadByte() != '#')
            {
            }
            int digits = ReadByte() - '0';
            StringBuilder length = new StringBuilder();
            for (int i = 0; i < digits; i++)
            {
                length.Append((char)ReadByte());
            }
            data = new byte[int.Parse(length.ToString())];
            int read = 0;
            while (read < data.Length)
            {
                int n = m_stream.Read(data, read, data.Length - read);
                if (n == 0)
                    throw new IOException("Connection closed inside a block");
                read += n;
            }
            // the answer ends with the line end after the block
            ReadLine();
        }

        private void WriteText(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            m_stream.Write(bytes, 0, bytes.Length);
        }

        private int ReadByte()
        {
            int b = m_stream.ReadByte();
            if (b < 0)
                throw new IOException("Connection closed by the instrument");
            return b;
        }
    }
}
