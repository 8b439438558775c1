/*
 * Receives compressed payloads over TCP and hands each complete one to
 * CommonFun.DecompressTarBinary on a thread-pool thread. StartListening runs a blocking accept
 * loop that posts one BeginAccept at a time and waits on AllDone, which AcceptCallback sets as
 * soon as a connection arrives. Each accepted socket gets its own StateObject and a chain of
 * ReadCallback calls that re-arm BeginReceive after every chunk. Accepted sockets are also tracked
 * in _socketList, which AcceptCallback and IsReadSocket share under a lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace i15DMS
{
    public class AsynchronousSocketListener
    {
        /// <summary>
        /// Set by AcceptCallback, or by ReadCallback on error, to release the WaitOne in
        /// StartListening so the next accept can be posted.
        /// </summary>
        public static ManualResetEvent AllDone = new ManualResetEvent(false);

        private static Socket _listener;

        private static readonly List<Socket> _socketList = new List<Socket>();

        public static void StartListening()
        {
            // Binds to every IPv4 interface on port 8000 and queues up to 200 pending connections.
            var localEndPoint = new IPEndPoint(IPAddress.Any, 8000);
            _listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            _listener.Bind(localEndPoint);
            _listener.Listen(200);

            // Each pass drops finished sockets and resets AllDone before posting the accept, so an
            // earlier signal cannot skip the wait.
            while (true)
            {
                IsReadSocket();
                AllDone.Reset();

                try
                {
                    _listener.BeginAccept(AcceptCallback, _listener);
                }
                catch
                {
                    // BeginAccept throws once the listener is closed, for example by
                    // StopListening, which ends the loop and lets StartListening return.
                    break;
                }
                AllDone.WaitOne();
            }
        }

        public static void AcceptCallback(IAsyncResult ar)
        {
            // Set first so the accept loop can post the next BeginAccept while this connection is
            // still being set up.
            AllDone.Set();

            try
            {
                Socket listener = (Socket)ar.AsyncState;
                Socket handler = listener.EndAccept(ar);

                var state = new StateObject();
                state.WorkSocket = handler;
                handler.BeginReceive(state.Buffer, 0, StateObject.BufferSize, 0,
                    ReadCallback, state);
                lock (_socketList)
                {
                    _socketList.Add(handler);
                }
            }
            catch { }
        }

        /// <summary>
        /// The first chunk is read as an ASCII decimal length and answered with START. Later chunks
        /// are appended to BufferCompress, each answered with CONTINUE, and when Received equals
        /// Length the payload is handed off and SUCCESS follows. For example, a header "2500"
        /// followed by chunks of 1024, 1024 and 452 bytes gives three CONTINUE replies and then
        /// SUCCESS.
        /// </summary>
        public static void ReadCallback(IAsyncResult ar)
        {
            try
            {
                var isComplete = false;

                //获取上下文信息
                StateObject state = (StateObject)ar.AsyncState;
                Socket handler = state.WorkSocket;

                //加这一句目的是为了把剩下的数据取尽
                int read = handler.EndReceive(ar);

                // Data was read from the client socket.
                if (read > 0)
                {
                    if (state.Length == 0)
                    {
                        state.Length = int.Parse(Encoding.ASCII.GetString(state.Buffer, 0, read));
                        Send(handler, "START");
                    }
                    else if (state.Received < state.Length)
                    {
                        state.BufferCompress.Write(state.Buffer, 0, read);
                        state.Received += read;

                        if (state.Received == state.Length)
                        {
                            isComplete = true;
                        }

                        Send(handler, "CONTINUE");
                    }

                    if (isComplete)
                    {
                        try
                        {
                            // Copied to a fresh stream because state.Reset closes BufferCompress
                            // right after; CopyStream leaves tempStream at its end, and
                            // DecompressTarBinary rewinds it.
                            var tempStream = new MemoryStream();
                            CommonFun.CopyStream(state.BufferCompress, tempStream);

                            // Decompression runs off the socket thread and its exceptions are
                            // swallowed there, so a bad payload does not hold back the SUCCESS
                            // reply.
                            ThreadPool.QueueUserWorkItem(deal =>
                            {
                                try
                                {
                                    CommonFun.DecompressTarBinary(tempStream, Enum_Source.i15);
                                }
                                catch { }
                            });

                            // Returns the state to header mode so the same connection can send
                            // another length-prefixed payload.
                            state.Reset();

                            Send(handler, "SUCCESS");
                        }
                        catch { }
                    }

                    // Re-arming after every non-empty read keeps the callback chain alive; a
                    // zero-byte read means the peer closed and ends it.
                    handler.BeginReceive(state.Buffer, 0, StateObject.BufferSize, 0,
                    ReadCallback, state);
                }
                else
                {
                    handler.Close();
                }
            }
            catch (Exception ex)
            {
                CommonFun.GetInnerException(ex);
                ((StateObject)ar.AsyncState).WorkSocket.Close();
                AllDone.Set();
            }
        }

        private static void Send(Socket handler, String data)
        {
            // Convert the string data to byte data using ASCII encoding.
            byte[] byteData = Encoding.ASCII.GetBytes(data);

            // Send the data to the remote device.
            handler.Send(byteData);
        }

        /// <summary>
        /// Scans from newest to oldest so RemoveAt never shifts an unvisited index. Poll waits up
        /// to 100 microseconds and is true when the socket has data, was closed or was reset; such
        /// sockets are dropped. Returns false after a normal scan, and true after clearing the
        /// whole list when Poll throws.
        /// </summary>
        public static bool IsReadSocket()
        {
            lock (_socketList)
            {
                try
                {
                    for (int i = _socketList.Count - 1; i >= 0; i--)
                    {
                        if (!_socketList[i].Poll(100, SelectMode.SelectRead))
                        {
                            continue;
                        }

                        _socketList.RemoveAt(i);
                    }

                    return false;
                }
                catch
                {
                    if (_socketList != null)
                    {
                        _socketList.Clear();
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Closing the listener makes the pending accept complete with an error and the next
        /// BeginAccept throw, which ends the loop in StartListening.
        /// </summary>
        public static void StopListening()
        {
            _listener.Close();
        }

     
    }
}
