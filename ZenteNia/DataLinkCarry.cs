/*
 * Server side of a framed, encrypted link. NetDataProc drains raw bytes from EncryptQueue into a
 * reassembly buffer, cuts out frames, checks checksum and sequence, and hands each frame to the
 * private DecryptData dispatcher. That dispatcher follows the handshake: SayHello picks the cipher
 * mode, AESCipher receives the client's AES key and returns the server key, HelloDone checks the
 * server key and marks the link up. After that, AppData payloads are decrypted into DecryptQueue.
 * Replies go out as [cmd, payload] through InnerDecyptDataHandler. Framing, checksum and timeout
 * failures go through LinkStateHandler with state false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using NLogAPP;
using System.Threading;


namespace ZenteNia
{
    public class DataLinkCarry : LinkDataEnDe
    {
        /// <summary>
        /// Raised with false on framing, checksum, resync or timeout failure, and with the
        /// HelloDone result; the decrypt queue is passed by ref.
        /// </summary>
        public delegate void LinkStateDelegate(string ipInfo, ref DataCarry<List<byte>> queue, bool state);//方法的结构怎样，这个委托的结构就怎样
        public event LinkStateDelegate LinkStateHandler;
        public void LinkStateFire(string ipInfo, ref DataCarry<List<byte>> queue, bool state)
        {
            if (LinkStateHandler != null)
                LinkStateHandler(ipInfo, ref queue, state);
        }
        /// <summary>
        /// Subscribers receive each outgoing message as a byte array whose first byte is the
        /// command code.
        /// </summary>
        public delegate void InnerDecyptDataDelegate(string ipinfo, byte[] data);//方法的结构怎样，这个委托的结构就怎样
        public event InnerDecyptDataDelegate InnerDecyptDataHandler;

        private byte[] tempCypher = null;
        private byte[] LengthB = null;
        private int lengthPacket;
        private byte[] DataPacket;
        private byte checkB_calculate;
        private byte[] indexNumber;
        private UInt32 currentIndex;
        /// <summary>
        /// Environment.TickCount of the last decoded frame; 0 means none yet, so the idle timeout
        /// cannot fire before the first frame.
        /// </summary>
        private long LastDecodeClk = 0;

        /// <summary>
        /// Hex text of bytes skipped while searching for a frame header; it is logged once a header
        /// is found.
        /// </summary>
        string RemoveBytes = "";
        byte checkb_source = 0xff;
        public bool LinkStateSuccess = false;
        /// <summary>
        /// Idle limit in TickCount milliseconds, so 6000 is six seconds without a decoded frame.
        /// </summary>
        long SecondsTicks = 6000;
        /// <summary>
        /// Reassembly buffer kept between NetDataProc calls, so a frame split across reads is
        /// finished on a later call.
        /// </summary>
        List<byte> CipherTextList = new List<byte>();
        protected DataCarry<List<byte>> EncryptQueue = null;
        protected DataCarry<List<byte>> DecryptQueue = null;
        protected string ClientIp = "";


        public DataLinkCarry()
        {
        }

        public DataLinkCarry(ref DataCarry<List<byte>> encryptQueue, ref DataCarry<List<byte>> decryptQueue, string clientIp,string AESCryper)
        {
            try
            {
                this.EncryptQueue = encryptQueue;
                this.DecryptQueue = decryptQueue;
                ClientIp = clientIp;

                // The UTF-8 bytes of this string are the key used to decrypt the client's AES key
                // in the AES-only modes. Any exception is logged and the object stays partly set.
                AES_Key_DefaultMD5 = System.Text.Encoding.UTF8.GetBytes(AESCryper);

                LastDecodeClk = 0;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Call repeatedly. Frame layout as read here: bytes 0-1 header F8 8F, byte 2 command,
        /// bytes 3-4 total length, bytes 5-8 sequence index (passed through DataXor0xA5), bytes
        /// 9-10 plaintext length, then the cipher payload, then a last checksum byte.
        /// </summary>
        public void NetDataProc()
        {
            try
            {
                // Incoming bytes are copied and cleared under the queue's own lock, so the
                // producer can keep appending while frames are parsed outside it.
                if (EncryptQueue != null && EncryptQueue.CacheNetData != null && EncryptQueue.CacheNetData.Count > 1)
                {
                    lock (EncryptQueue.GetLock())
                    {
                        CipherTextList.AddRange(EncryptQueue.CacheNetData.ToArray());
                        EncryptQueue.CacheNetData.Clear();
                        EncryptQueue.CacheNetData.TrimExcess();
                    }
                }

                // At least 10 bytes are needed before the length at 3-4 and the index at 5-8 can
                // be read.
                while (CipherTextList.Count > 9)
                {

                    if (CipherTextList[0] == 0xF8 && CipherTextList[1] == 0x8F)
                    {
                        if (RemoveBytes != "")
                        {
                            LogApp.Instance.logger.Error("For Find Head Remove Error Bytes:" + RemoveBytes);
                            RemoveBytes = "";
                        }

                        // The length is read with BitConverter's byte order. It counts the whole
                        // frame, header and checksum included.
                        LengthB = (CipherTextList.GetRange(3, 2)).ToArray();
                        lengthPacket = BitConverter.ToUInt16(LengthB, 0);
                        // Below 12 no payload fits (11 header bytes plus checksum), so the buffer
                        // is discarded and the link reported failed.
                        if (lengthPacket < 12)
                        {
                            CipherTextList.Clear();
                            if (LinkStateHandler != null) LinkStateHandler(ClientIp, ref DecryptQueue, false); //error
                            break;
                        }
                        // A partial frame stays in the buffer and the loop ends until more bytes
                        // arrive.
                        if (CipherTextList.Count < lengthPacket)
                        {
                            Thread.Sleep(1);
                            break;
                        }

                        DataPacket = (CipherTextList.GetRange(0, lengthPacket)).ToArray();
                        checkb_source = DataPacket[lengthPacket - 1];
                        // The checksum byte is zeroed in the copy before Checksum runs over the
                        // full length, so the sender must compute it the same way.
                        DataPacket[lengthPacket - 1] = 0;
                        checkB_calculate = Checksum(DataPacket, lengthPacket);
                        if (checkb_source == checkB_calculate)
                        {
                            // The index is read before RemoveRange, because afterwards position 5
                            // would belong to the next frame.
                            indexNumber = CipherTextList.GetRange(5, 4).ToArray();
                            CipherTextList.RemoveRange(0, lengthPacket);
                            indexNumber = DataXor0xA5(indexNumber);
                            currentIndex = BitConverter.ToUInt32(indexNumber, 0);
                            // Only the next index advances LinkReceiveDataIndex. A lower index, or
                            // one 10 or more ahead, is logged and the loop stops, with that frame
                            // already removed. A gap of 2 to 9 is still decrypted but the stored
                            // index stays. Example: stored 5, received 8 decrypts and the stored
                            // index stays 5; received 15 is abandoned.
                            if (LinkReceiveDataIndex + 1 == currentIndex)
                            {
                                LinkReceiveDataIndex = currentIndex;
                            }
                            else if (currentIndex < LinkReceiveDataIndex || currentIndex - LinkReceiveDataIndex >= 10)
                            {
                                NLogAPP.LogApp.Instance.logger.Error($"***Abandon Packet,currentIndex={currentIndex},LinkReceiveDataIndex={LinkReceiveDataIndex}");
                                break;
                            }

                            DecryptData(lengthPacket, DataPacket);
                            LastDecodeClk = Environment.TickCount;
                        }
                        else
                        {
                            NLogAPP.LogApp.Instance.logger.Error("Calculate Checksum Error");
                            CipherTextList.Clear();
                            if (LinkStateHandler != null) LinkStateHandler(ClientIp, ref DecryptQueue, false); //error
                            break;
                        }
                    }
                    else
                    {
                        // Bytes are dropped one at a time until a header lines up. Each one adds
                        // three characters, so the link is dropped after 342 discarded bytes, and
                        // only if a handler is attached.
                        RemoveBytes += " " + CipherTextList[0].ToString("X2");
                        CipherTextList.RemoveAt(0);
                        if (RemoveBytes.Length > 1024 && LinkStateHandler != null)
                        {
                            CipherTextList.Clear();
                            LinkStateHandler(ClientIp, ref DecryptQueue, false); //error
                            NLogAPP.LogApp.Instance.logger.Error(ClientIp + $" ***Abandon Link,forbid,need support SSL");
                            break;
                        }
                    }
                }


                // Drops the link when no frame has decoded for longer than SecondsTicks since the
                // last success.
                if (LastDecodeClk != 0 && Environment.TickCount - LastDecodeClk > SecondsTicks && LinkStateHandler != null)
                {
                    CipherTextList.Clear();
                    LinkStateHandler(ClientIp, ref DecryptQueue, false); //error
                    NLogAPP.LogApp.Instance.logger.Error(ClientIp + $" ***Abandon Link,forbid,no data received");
                }
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
        }


        /// <summary>
        /// The payload runs from byte 11 to the byte before the checksum. For a 40-byte frame that
        /// is 28 cipher bytes, while bytes 9-10 give the plaintext length used to trim padding.
        /// </summary>
        private void DecryptData(int lengthPacket, byte[] DataPacket)
        {
            try
            {
                byte[] unEncryptLB = new byte[2];
                Buffer.BlockCopy(DataPacket, 9, unEncryptLB, 0, 2);
                unEncryptLB = DataXor0xA5(unEncryptLB);

                UInt16 unEncryptL = BitConverter.ToUInt16(unEncryptLB, 0);
                int ncryptL = lengthPacket - 12;
                byte[] encryptData = new byte[ncryptL];
                Buffer.BlockCopy(DataPacket, 11, encryptData, 0, ncryptL);
                // Dispatches on the command byte; any other code is logged, and Cmd_RSACipher is
                // accepted with no action.
                switch (DataPacket[2])
                {
                    case ConstLink.Cmd_SayHello:
                        {
                            bool findEncyptMethod = false;

                            // The requested mode is read from the raw payload, not decrypted. The
                            // reply echoes it re-encoded when it is supported, otherwise an
                            // encoded 0, and the key setup follows only on a match.
                            byte encyptMethod = DataPacket[11];
                            encyptMethod = DataXor0xA5(encyptMethod);
                            if (SupportEncryptMethod.Contains((EncyptType)encyptMethod))
                            {
                                CurrentEncryptMethod = (EncyptType)encyptMethod;
                                encyptMethod = DataXor0xA5(encyptMethod);
                                findEncyptMethod = true;
                            }
                            else
                            {
                                encyptMethod = DataXor0xA5((byte)0);
                            }

                            UploadDataForSend(new byte[] { ConstLink.Cmd_AnswerHello, encyptMethod });//send encrypt answer

                            if (findEncyptMethod)
                            {
                                initKey(CurrentEncryptMethod);

                                // RSA modes also send the server's public modulus so the client
                                // can encrypt its AES key for this side.
                                if (CurrentEncryptMethod == EncyptType.RSA_1024_AES_CBC_128 || CurrentEncryptMethod == EncyptType.RSA_1024_AES_CBC_256 || CurrentEncryptMethod == EncyptType.RSA_2048_AES_CBC_128 || CurrentEncryptMethod == EncyptType.RSA_2048_AES_CBC_256)
                                {
                                    UploadDataForSend(SendRSAPublicKey());
                                }
                            }
                        }
                        break;
                    case ConstLink.Cmd_AESCipher:
                        {
                            // AES-only modes decrypt the client key with the key from the
                            // constructor, and RSA modes with the RSA private side. The server key
                            // is sent in either case, even in a mode that leaves AES_Key_Client
                            // unchanged.
                            if (CurrentEncryptMethod == EncyptType.AES_128_AES_CBC_128 || CurrentEncryptMethod == EncyptType.AES_256_AES_CBC_256)
                            {
                                AES_Key_Client = DecryptData(encryptData, unEncryptL, true, AES_Key_DefaultMD5);
                            }
                            else if (CurrentEncryptMethod == EncyptType.RSA_1024_AES_CBC_128 || CurrentEncryptMethod == EncyptType.RSA_1024_AES_CBC_256 || CurrentEncryptMethod == EncyptType.RSA_2048_AES_CBC_128 || CurrentEncryptMethod == EncyptType.RSA_2048_AES_CBC_256)
                            {
                                AES_Key_Client = DecryptData(encryptData, unEncryptL, false);
                            }

                            Thread.Sleep(10);
                            UploadDataForSend(SendServerAESKey());
                        }
                        break;
                    case ConstLink.Cmd_HelloDone:
                        {
                            // The client proves it holds the server key by sending the server key
                            // text encrypted with it; only an exact string match completes the
                            // handshake.
                            byte[] serKeyText = DecryptData(encryptData, unEncryptL, true, AES_Key_Server);
                            if (System.Text.Encoding.UTF8.GetString(serKeyText) == AES_Key_Server_str)
                            {
                                Thread.Sleep(50);
                                UploadDataForSend(SendClientKeyByClientkey());
                                // The client key is echoed back under HelloDone before success is
                                // reported to LinkStateHandler.
                                LinkStateSuccess = true;
                                LinkStateFire(ClientIp, ref DecryptQueue, LinkStateSuccess);
                            }
                            else
                            {
                                LinkStateFire(ClientIp, ref DecryptQueue, false);
                            }
                        }
                        break;
                    case ConstLink.Cmd_AppData:
                        {
                            byte[] buff = DecodeReceiveData(unEncryptL, encryptData);
                            if (buff != null)
                            {
                                // On source port 5520, decrypted buffers that start with the frame
                                // header bytes are dropped instead of queued.
                                if (DecryptQueue.SoucePort == 5520 && buff.Length > 1 && buff[0] == 0xF8 && buff[1] == 0x8F)
                                {
                                    break;
                                }
                                // Appended under the queue lock and signalled so the consumer
                                // wakes for new application data.
                                lock (DecryptQueue.GetLock())
                                {
                                    DecryptQueue.CacheNetData.AddRange(buff);
                                    DecryptQueue.SetSignal();
                                }
                            }
                            else
                            {
                                string ser_Buff = buff == null ? "null" : string.Join(",", buff.Select(tt => tt.ToString("X2")));
                                LogApp.Instance.logger.Error("data decode Error :" + ser_Buff);
                            }
                        }
                        break;
                    case ConstLink.Cmd_RSACipher:
                        {

                        }
                        break;
                    default:
                        NLogAPP.LogApp.Instance.logger.Error("Cmd Error :" + ConstLink.Cmd_Invalid.ToString());
                        break;

                }

            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Application data from the client is encrypted with the server's AES key, the key this
        /// side sent during AESCipher.
        /// </summary>
        public override byte[] DecodeReceiveData(ushort unEncryptL, byte[] encryptData)
        {
            return DecryptData(encryptData, unEncryptL, true, AES_Key_Server);
        }


        /// <summary>
        /// With no subscriber, outgoing messages are silently dropped; handler exceptions are
        /// logged, not rethrown.
        /// </summary>
        private void UploadDataForSend(byte[] BuffData)
        {
            try
            {
                if (InnerDecyptDataHandler != null)
                    InnerDecyptDataHandler(ClientIp, BuffData);

            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Decrypts the whole buffer, then keeps only the first unEnL bytes to drop cipher padding.
        /// Example: 5 plaintext bytes in one 16-byte AES block come back as 5 bytes. Any failure,
        /// including plaintext shorter than unEnL, returns null.
        /// </summary>
        protected byte[] DecryptData(byte[] srcData, ushort unEnL, bool aes, byte[] keyArray = null)
        {
            byte[] DncryptData = new byte[unEnL];
            try
            {

                if (aes)
                {
                    srcData = AES_Decrypt(srcData, keyArray);
                }
                else
                {
                    srcData = RSADecrypt(srcData, false);
                }
                Buffer.BlockCopy(srcData, 0, DncryptData, 0, unEnL);
                return DncryptData;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
            finally
            {
                srcData = null;
            }

        }

        /// <summary>
        /// Builds an outgoing frame. Null or empty input gives null, and so does any exception,
        /// which is logged.
        /// </summary>
        public byte[] EncryptData(byte[] srcData, bool appData = false)
        {
            try
            {
                if (srcData == null || srcData.Length == 0) return null;
                byte cmd;
                if (appData == false)
                {

                    // Handshake messages arrive as [cmd, payload...], so the first byte is split
                    // off as the command and only the rest is encrypted.
                    List<byte> bList = new List<byte>();
                    bList.AddRange(srcData);
                    cmd = bList[0];
                    bList.RemoveAt(0);
                    srcData = bList.ToArray();

                    // The plaintext length is taken before encryption so the receiver can trim
                    // padding after decrypting.
                    ushort unEncryptL = (ushort)srcData.Length;
                    srcData = EncryptData(srcData, CurrentEncryptMethod, cmd);
                    return MakeResponseData(cmd, unEncryptL, srcData);
                }
                else
                {
                    ushort unEncryptL = (ushort)srcData.Length;
                    srcData = EncryptData(srcData, CurrentEncryptMethod, ConstLink.Cmd_AppData);
                    return MakeResponseData(ConstLink.Cmd_AppData, unEncryptL, srcData);
                }

            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
            return null;
        }
    }
}
