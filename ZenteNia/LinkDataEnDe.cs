/*
 * Builds the server's handshake replies as [cmd, payload] arrays and decides, per command, whether
 * a payload is encrypted. AnswerHello and RSACipher go out in clear; every other command is
 * AES-encrypted with the client's key before framing.
 */
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ZenteNia
{
    public class LinkDataEnDe : LinkBase
    {
        public byte[] EncryptData(byte[] sourceData, EncyptType currentMethod, byte cmd)
        {
            // These two are sent before the client key exists, so they cannot be AES-encrypted.
            if (cmd == ConstLink.Cmd_AnswerHello || cmd == ConstLink.Cmd_RSACipher)
            {
                return sourceData;
            }

            if (cmd == ConstLink.Cmd_AESCipher || cmd == ConstLink.Cmd_HelloDone)
            {
                sourceData = AES_Encrypt(sourceData, AES_Key_Client);
            }
            else
            {
                sourceData = AES_Encrypt(sourceData, AES_Key_Client);
            }

            return sourceData;
        }

        /// <summary>
        /// The modulus bytes go through DataXor0xA5 before sending and follow the RSACipher code.
        /// </summary>
        protected byte[] SendRSAPublicKey()
        {
            List<byte> cmdList = new List<byte>();
            var bs = DataXor0xA5(pub_Modulus);
            cmdList.Add(ConstLink.Cmd_RSACipher);
            cmdList.AddRange(bs);
            return cmdList.ToArray();
        }

        /// <summary>
        /// The server key is sent raw here; EncryptData later encrypts it with the client key.
        /// </summary>
        protected byte[] SendServerAESKey()
        {
            List<byte> cmdList = new List<byte>() { ConstLink.Cmd_AESCipher };

            cmdList.AddRange(AES_Key_Server);
            return cmdList.ToArray();
        }
        protected byte[] SendClientKeyByClientkey()
        {
            List<byte> cmdList = new List<byte>() { ConstLink.Cmd_HelloDone };
            cmdList.AddRange(AES_Key_Client);
            return cmdList.ToArray();
        }


        /// <summary>
        /// Returns null here; DataLinkCarry overrides it to decrypt with the server key.
        /// </summary>
        public virtual byte[] DecodeReceiveData(UInt16 unEncryptL, byte[] encryptData)
        {
            return null;
        }

    }
}
