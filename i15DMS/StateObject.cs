/*
 * Per-connection receive state shared by the socket callbacks: while Length is 0 the next chunk is
 * the length header, and after that chunks accumulate in BufferCompress.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace i15DMS
{
    public class StateObject
    {
        public const int BufferSize = 1024;
        public byte[] Buffer = new byte[BufferSize];
        public Socket WorkSocket;

        public MemoryStream BufferCompress = new MemoryStream();

        public int Received = 0;
        public int Length = 0;


        /// <summary>
        /// Closes the accumulated stream, so its bytes must be copied out first.
        /// </summary>
        public void Reset()
        {
            Array.Clear(Buffer, 0, BufferSize);
            BufferCompress.Close();
            BufferCompress = new MemoryStream();
            Received = 0;
            Length = 0;
        }
    }
}
