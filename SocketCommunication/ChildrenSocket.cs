/*
 * Wraps one accepted device connection and runs a receive loop on it. Each completed receive
 * copies the bytes out of the shared buffer, numbers them, raises the data event and starts the
 * next receive. A zero-length receive or an error closes the socket and raises the disconnect
 * event unless ForceExitFlag is set. Commands are sent asynchronously and their results are only
 * logged.
 */
using System;
using System.Net.Sockets;
using BRILALIN.Diagnosis;
namespace SocketCommunication
{
    /// <summary>
    /// 服务器端接受的一个连接(设备)
    /// </summary>
    public class ChildrenSocket : BaseSocket
    {
        /// <summary>
        /// ServerSocket sets strRemoteEndPoint and subscribes the events right after this.
        /// </summary>
        public ChildrenSocket(Socket accepted, int paraTimeout)
        {
            this.para_timeout = paraTimeout;
            this.m_socket = accepted;
            this.m_size = 1024 * 100;
            // One 100 KB buffer serves every receive on this connection.
            this.m_buff = new byte[m_size];
            this.rec_index = 0;
        }

        public void BeginReceive()
        {
            if (this.m_socket == null || !this.m_socket.Connected)
            {
                // Returns without raising the disconnect event, so a socket that is already closed
                // here ends the loop silently.
                return;
            }
            this.m_socket.BeginReceive(this.m_buff, 0, this.m_size, SocketFlags.None, new AsyncCallback(AsyncCallbackReceive), this);
        }

        private void AsyncCallbackReceive(IAsyncResult ar)
        {
            try
            {
                // A length of 0 means the device closed the connection.
                int length = this.m_socket.EndReceive(ar);
                if (length > 0)
                {
                    // The copy is needed because the next receive, started right after the event,
                    // writes into the same m_buff while handlers may still hold the data.
                    byte[] temData = new byte[length];
                    Buffer.BlockCopy(this.m_buff, 0, temData, 0, length);
                    lastBusyTicks = DateTime.Now.Ticks;
                    // rec_index is post-incremented, so the first chunk is numbered 0. TCP keeps
                    // no message boundaries, so a chunk can hold part of a frame or several
                    // frames.
                    DataInfo datainfo = new DataInfo(strRemoteEndPoint, temData, (this.rec_index++));
                    OnSoceketDataReceiveHandlerFire(datainfo);
                    BeginReceive();
                    return;
                }
                LogApp.Instance.logger.Debug("remote " + strRemoteEndPoint + " closed the connect");
            }
            catch (Exception ex)
            {
                // Also reached when ServerSocket closed this socket; ForceExitFlag is set then.
                if (!ForceExitFlag)
                {
                    LogApp.Instance.logger.Error("receive from " + strRemoteEndPoint + " error:" + ex.Message);
                }
            }
            CloseSelf();
            // ServerSocket raises its own disconnect event when it closed the connection.
            if (!ForceExitFlag)
            {
                this.loopCheck = false;
                OnSoceketDisConnectHandlerFire(this);
            }
        }

        /// <summary>
        /// 向设备发送命令
        /// </summary>
        public void BeginSendCMD(byte[] sendCmd)
        {
            try
            {
                // An exception from starting the send, such as on a closed socket, is logged and
                // not passed to the caller.
                this.m_socket.BeginSend(sendCmd, 0, sendCmd.Length, SocketFlags.None, new AsyncCallback(AsyncCallbackSend), this);
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error("send cmd to " + strRemoteEndPoint + " error:" + ex.Message);
            }
        }

        private void AsyncCallbackSend(IAsyncResult ar)
        {
            try
            {
                int sendNumber = this.m_socket.EndSend(ar);
                LogApp.Instance.logger.Debug("send cmd to " + strRemoteEndPoint + " length:" + sendNumber);
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error("send cmd to " + strRemoteEndPoint + " error:" + ex.Message);
            }
        }

        public void CloseSelf()
        {
            Close(m_socket);
        }
    }
}
