/*
 * Client side of a packet handshake that agrees AES keys with a server over a Socket and then
 * encrypts and decrypts application data with them. InitTSLClient sends a hello naming
 * RSA_1024_AES_CBC_256 and then reads four replies in turn, each taken whole by ReceivePacket and
 * checked by CheckData. Besides checking, CheckData stores keys from the replies into inherited
 * fields. Between the replies the client sends its random AES key encrypted with the server's RSA
 * key, and then the server's AES key encrypted under itself. Only after the last reply passes is
 * the link reported up through LinkStateFire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using NLog;
using NLogAPP;
using static ZenteNia.LinkBase;

namespace ZenteNia
{
    /// <summary>
    /// ==========>>>>>客户端数据分析处理
    /// </summary>
    public class ClientLinkCarry : DataLinkCarry
    {
        /// <summary>
        /// The caller's queues and client address are kept for the link-state event and for data
        /// handling. The AESCryper text is stored as UTF-8 bytes in AES_Key_DefaultMD5.
        /// </summary>
        public ClientLinkCarry(ref DataCarry<List<byte>> encryptQueue, 
            ref DataCarry<List<byte>> decryptQueue,string clientIp, string AESCryper)
        {
            try
            {
                EncryptQueue = encryptQueue; //连接数据
                DecryptQueue = decryptQueue;//解密数据队列

                ClientIp = clientIp;

                AES_Key_DefaultMD5 = Encoding.UTF8.GetBytes(AESCryper);
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// 第一层数据加密
        /// </summary>
        /// <param name="byteData"></param>
        /// <returns></returns>
        public byte[] AES_Encrypt(byte[] byteData)
        {
            try
            {
                // The plaintext length is taken before encryption and sent as the original-length
                // field, so the receiver can trim the padded ciphertext. The ushort cast wraps
                // above 65535; for example 70000 becomes 4464.
                ushort packetL = (ushort)byteData.Length;
                // Outgoing application data uses the key the server supplied during the handshake.
                var sendData = AES_Encrypt(byteData, AES_Key_Server);
                return MakeResponseData(ConstLink.Cmd_AppData, packetL, sendData);
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 解密数据
        /// </summary>
        /// <param name="unEncryptL">原始数据 未加密数据长度</param>
        /// <param name="encryptData">加密数据</param>
        /// <returns></returns>
        public override byte[] DecodeReceiveData(ushort unEncryptL, byte[] encryptData)
        {
            // Incoming data is decrypted with the client's own key and cut to unEncryptL bytes.
            return DecryptData(encryptData, unEncryptL, true, AES_Key_Client);
        }


        /// <summary>
        /// Returns true only when all four replies pass CheckData in order. Any closed connection,
        /// failed check or exception gives false, and in those cases LinkStateFire is not called.
        /// </summary>
        public bool InitTSLClient(Socket sender)
        {
            try
            {
                byte[] clierntPacket = null;
                string originalData = GetAESkey(32);
                // ReceivePacket writes a whole packet into this buffer. A packet longer than 3000
                // bytes makes Receive throw, and the catch returns false.
                int bufferSize = 3000;
                byte[] buffer = new byte[bufferSize];
                bool resFlag = false;
                // The send and receive counters go up by one for every packet sent or accepted,
                // starting from 1 for the hello.
                LinkSendDataIndex = 1;

                CurrentEncryptMethod = EncyptType.RSA_1024_AES_CBC_256;
                // The hello carries one payload byte, the chosen encryption type passed through
                // DataXor0xA5, with an original length of 1.
                var helloPacket = MakeResponseData(ConstLink.Cmd_SayHello, 1, new byte[] { DataXor0xA5((byte)CurrentEncryptMethod) });
                Thread.Sleep(100);
                sender.Send(helloPacket);

                LinkSendDataIndex++;

                int lRead = ReceivePacket(sender, buffer);
                if (lRead > 0)
                {
                    byte[] copyBuffer = new byte[lRead];
                    Buffer.BlockCopy(buffer, 0, copyBuffer, 0, lRead);
                    if (CheckData(lRead, copyBuffer))
                    {
                        LinkReceiveDataIndex++;
                        lRead = ReceivePacket(sender, buffer);
                        if (lRead > 0)
                        {
                            byte[] publicKey = new byte[lRead];
                            Buffer.BlockCopy(buffer, 0, publicKey, 0, lRead);
                            if (CheckData(lRead, publicKey))
                            {
                                LinkReceiveDataIndex++;
                                // The client key is set only after the Cmd_RSACipher reply has
                                // filled pub_Exponent and privatekey_Modulus, and before the
                                // server's Cmd_AESCipher reply, whose decryption in CheckData
                                // needs it.
                                AES_Key_Client = Encoding.UTF8.GetBytes(originalData);
                                var aeskeyRSA = RSAEncrypt(AES_Key_Client, false);
                                // The length field gives the plain key length, not the length of
                                // the RSA output.
                                clierntPacket = MakeResponseData(ConstLink.Cmd_AESCipher, (ushort)AES_Key_Client.Length, aeskeyRSA);

                                if (clierntPacket != null && clierntPacket.Length > 0)
                                {
                                    sender.Send(clierntPacket);
                                    LinkSendDataIndex++;

                                    clierntPacket = null;
                                    lRead = ReceivePacket(sender, buffer);//说已经连接上了,可以发送连接数据
                                    if (lRead > 0)
                                    {
                                        byte[] tmpBuffer = new byte[lRead];
                                        Buffer.BlockCopy(buffer, 0, tmpBuffer, 0, lRead);
                                        if (CheckData(lRead, tmpBuffer))
                                        {
                                            LinkReceiveDataIndex++;
                                            // The server's key, encrypted under itself, is sent
                                            // back as Cmd_HelloDone.
                                            var tmpByte = AES_Encrypt(AES_Key_Server, AES_Key_Server);
                                            clierntPacket = MakeResponseData(ConstLink.Cmd_HelloDone, (ushort)AES_Key_Server.Length, tmpByte);

                                            if (clierntPacket != null && clierntPacket.Length > 0)
                                            {
                                                sender.Send(clierntPacket);
                                                LinkSendDataIndex++;
                                                lRead = ReceivePacket(sender, buffer);//说已经连接上了,可以发送连接数据
                                                if (lRead > 0)
                                                {
                                                    byte[] theByte = new byte[lRead];
                                                    Buffer.BlockCopy(buffer, 0, theByte, 0, lRead);
                                                    if (CheckData(lRead, theByte))
                                                    {
                                                        LinkReceiveDataIndex++;
                                                        resFlag = true;
                                                        // The link is reported up only here, after the
                                                        // fourth reply passes.
                                                        LinkStateFire(ClientIp, ref DecryptQueue, true);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return resFlag;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Info(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads one whole packet: its first 5 bytes end with the packet length, then the rest follows.
        /// </summary>
        private int ReceivePacket(Socket sender, byte[] buffer)
        {
            // First reads the 5-byte header. Once 5 bytes have arrived, lengthPacket becomes the
            // ushort at bytes 3 and 4, the total packet length including the header, and reading
            // goes on until that many bytes are in the buffer. A total of 40, for example, reads
            // 35 more bytes. A Receive result of 0 or less returns 0.
            int lRead = 0;
            int lengthPacket = 5;
            while (lRead < lengthPacket)
            {
                int count = sender.Receive(buffer, lRead, lengthPacket - lRead, SocketFlags.None);
                if (count <= 0)
                    return 0;
                lRead += count;
                // The first phase never asks for more than the remaining header bytes, so lRead
                // reaches exactly 5 once, and the length is read only then.
                if (lRead == 5)
                    lengthPacket = BitConverter.ToUInt16(buffer, 3);
            }
            return lRead;
        }

        /// <summary>
        /// Layout used here: command at byte 2, index at bytes 5 to 8, original length at bytes 9
        /// and 10 (both passed through DataXor0xA5), and the payload from byte 11. Returns true
        /// only for a well-formed reply of a handled command; Cmd_AppData and unknown commands give
        /// false.
        /// </summary>
        private bool CheckData(int lengthPacket, byte[] DataPacket)
        {
            bool resFlag = false;
            try
            {
                //获取原始数据长度并解混淆
                byte[] unEncryptL = new byte[2];
                Buffer.BlockCopy(DataPacket, 9, unEncryptL, 0, 2);
                unEncryptL = DataXor0xA5(unEncryptL);
                ushort packLength = BitConverter.ToUInt16(unEncryptL, 0);
                // 数据包长度
                int DataPacketLength = lengthPacket - 12;
                //获得有效数据
                byte[] bPacket = new byte[DataPacketLength];
                Buffer.BlockCopy(DataPacket, 11, bPacket, 0, DataPacketLength);

                //获得时间因子
                byte[] factor = new byte[4];
                Buffer.BlockCopy(DataPacket, 5, factor, 0, 4);
                factor = DataXor0xA5(factor);
                var linkPacketIndex = BitConverter.ToUInt32(factor, 0);
                switch (DataPacket[2])
                {
                    case ConstLink.Cmd_AnswerHello:
                        byte serverRSAType = DataPacket[11];
                        serverRSAType = DataXor0xA5(serverRSAType);
                        // The server may answer with either the 128-bit or the 256-bit AES variant
                        // of RSA-1024.
                        if ((EncyptType)serverRSAType == EncyptType.RSA_1024_AES_CBC_128 || (EncyptType)serverRSAType == EncyptType.RSA_1024_AES_CBC_256)
                            resFlag = true;
                        break;
                    case ConstLink.Cmd_RSACipher:
                        //public key
                        List<byte> listDataPacket = new List<byte>();
                        listDataPacket.AddRange(DataXor0xA5(bPacket));
                        //固定参数由套接字告知
                        listDataPacket.RemoveRange(0, 7);
                        listDataPacket.RemoveRange(listDataPacket.Count - 5, 5);
                        // The public exponent is fixed at 65537, which is 01 00 01 in big-endian
                        // bytes.
                        pub_Exponent = new byte[] { 1, 0, 1 };
                        privatekey_Modulus = listDataPacket.ToArray();
                        resFlag = true;
                        break;
                    case ConstLink.Cmd_AESCipher:
                        // The server key is decrypted with the client key and cut to the original
                        // length from bytes 9 and 10.
                        AES_Key_Server = new byte[packLength];
                        Buffer.BlockCopy(AES_Decrypt(bPacket, AES_Key_Client), 0, AES_Key_Server, 0, packLength);
                        resFlag = true;
                        break;
                    case ConstLink.Cmd_HelloDone:
                        //检验服务器加密由AES_Key_Server 解密后应该为AES_Key_Client
                        var tmpByte = AES_Decrypt(bPacket, AES_Key_Client);
                        byte[] whole = new byte[packLength];
                        Buffer.BlockCopy(tmpByte, 0, whole, 0, packLength);
                        var echoedKey = Encoding.UTF8.GetString(whole);
                        var clientKey = Encoding.UTF8.GetString(AES_Key_Client);
                        if (echoedKey == clientKey)
                        {
                            LinkStateSuccess = true;
                            resFlag = true;
                        }
                        break;
                    case ConstLink.Cmd_AppData:
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // A packet too short for the offsets above throws here, is logged at Info level,
                // and gives false.
                LogApp.Instance.logger.Info(ex.Message);
            }
            return resFlag;
        }


    }

}
