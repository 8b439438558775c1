/*
 * Provides the shared encryption and packet-framing helpers for a link. initKey is the entry point
 * for key material: it reads key sizes from the EncyptType name, fills the private RSA fields and
 * the server AES key, and MakePublicRSAKey then builds the public-key bytes that go to the remote
 * end. AES_Encrypt and AES_Decrypt share one RijndaelManaged instance and reconfigure it on every
 * call, so calls on one instance must not overlap. MakeResponseData frames a payload with a
 * header, an XOR-masked sequence number and length, and a trailing checksum. Most methods catch
 * every exception, log it through LogApp and return null, 0 or a fallback value instead of
 * throwing.
 */
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace ZenteNia
{
    /**
     * 理论：负责通讯的基本协议,网络还用原来的就可以了
     *       进入链路前先要协商通讯方式，通信方式决定加解密算法......
     * 备注：这里主要是加解密和组装、拆分数据包等基础方法，
     *       一次握手后的协议使用子类实现
     * */
    public class LinkBase
    {
        /// <summary>
        /// 当前收到的数据流包顺序，值大于1
        /// </summary>
        protected UInt32 LinkReceiveDataIndex = 0;

        /// <summary>
        /// 目前支持的加密方式
        /// </summary>
        protected List<EncyptType> SupportEncryptMethod = new List<EncyptType>();

        /// <summary>
        /// 当前的加密方式，协商后确定
        /// </summary>
        protected EncyptType CurrentEncryptMethod = EncyptType.NOTHING;

        public enum LinkType { SocketType, SSLType, TLSType };
        /// <summary>
        /// AES秘钥和初始化向量 16字节
        /// </summary>
        protected byte[] AES_Key_Client = null;
        protected byte[] AES_Key_DefaultMD5 = null;

        /// <summary>
        /// 发出的数据流顺序号，最小值为1
        /// </summary>
        public UInt32 LinkSendDataIndex = 1;

        /// <summary>
        /// RSA公钥,模数，1024位，ASN.1/DER编码的字节数组
        /// </summary>
        protected byte[] pub_Modulus = null;

        /// <summary>
        /// RSA公钥，指数, 3个字节数组
        /// </summary>
        public byte[] pub_Exponent = null;

        /// <summary>
        /// 本地AES原始数据
        /// </summary>
        protected byte[] AES_Key_Server = null;
        /// <summary>
        /// Holds the same key as AES_Key_Server, as text. GetAESkey emits only ASCII letters and
        /// digits, so the UTF-8 byte count equals the character count: 16 characters give a 16-byte
        /// key.
        /// </summary>
        protected string AES_Key_Server_str = "";

        /// <summary>
        /// 本地RSA原始数据
        /// </summary>
        private byte[] privatekey_D = null;
        private byte[] privatekey_DP = null;
        private byte[] privatekey_DQ = null;
        private byte[] privatekey_InverseQ = null;
        private byte[] privatekey_P = null;
        private byte[] privatekey_Q = null;
        public byte[] privatekey_Modulus = null;
        private byte[] privatekey_Exponent = null;

        /// <summary>
        /// RSA格式数据
        /// </summary>
        private RSACryptoServiceProvider rsa;

        /// <summary>
        /// AES加解密方式实例
        /// </summary>
        private ICryptoTransform AESEncrypt;
        private ICryptoTransform AESDecrypt;
        /// <summary>
        /// Shared by both AES methods. Each call overwrites Key, Mode, IV and Padding before
        /// creating its transform, so no setting carries over from an earlier call.
        /// </summary>
        private RijndaelManaged rDel;

        public enum EncyptType
        {
            /// <summary>
            /// The names are parsed by splitting on '_'. Field 1 gives the RSA bits and field 4 the
            /// AES bits, so renaming a value changes the derived key sizes. NOTHING has no such
            /// fields.
            /// </summary>
            NOTHING, AES_128_AES_CBC_128, AES_256_AES_CBC_256, RSA_1024_AES_CBC_128, RSA_1024_AES_CBC_256, RSA_2048_AES_CBC_128, RSA_2048_AES_CBC_256
        }; // 7种

        /// <summary>
        /// Registers four supported types. The RSA_2048 values are still handled by initKey even
        /// though they are not added here.
        /// </summary>
        public LinkBase()
        {
            rDel = new RijndaelManaged();
            SupportEncryptMethod.Add(EncyptType.AES_128_AES_CBC_128);
            SupportEncryptMethod.Add(EncyptType.AES_256_AES_CBC_256);
            SupportEncryptMethod.Add(EncyptType.RSA_1024_AES_CBC_128);
            SupportEncryptMethod.Add(EncyptType.RSA_1024_AES_CBC_256);
        }
        /// <summary>
        /// 初始化CreateRSAKey
        /// </summary>
        /// <param name="currentMethod"></param>
        protected void initKey(EncyptType currentMethod)
        {
            try
            {
                // For an RSA type, both an RSA pair and an AES key are made. For
                // RSA_1024_AES_CBC_256, that is a 1024-bit RSA pair and a 32-character AES key.
                if (currentMethod== EncyptType.RSA_1024_AES_CBC_128 || currentMethod == EncyptType.RSA_1024_AES_CBC_256 || currentMethod == EncyptType.RSA_2048_AES_CBC_128 || currentMethod == EncyptType.RSA_2048_AES_CBC_256)
                {
                    int keyl = GetRSAkeyLength(currentMethod.ToString());
                    CreateRSAKey(keyl);
                    CreateAESkey(currentMethod);
                }
                else if (currentMethod == EncyptType.AES_128_AES_CBC_128 || currentMethod == EncyptType.AES_256_AES_CBC_256)
                {
                    // AES-only types skip RSA generation. NOTHING matches neither branch, so no
                    // key is created.
                    CreateAESkey(currentMethod);
                }
            }
            catch (Exception e)
            {
                // Only the message is logged. Fields already set before the failure keep their new
                // values.
                LogApp.Instance.logger.Error(e.Message);
            }
        }

        /// <summary>
        /// 生成AES对称加密的密钥
        /// </summary>
        /// <param name="currentMethod"></param>
        private void CreateAESkey(EncyptType currentMethod)
        {
            try
            {
                int keyl = GetAESkeyLength(currentMethod.ToString());
                // The key is random text rather than raw bytes, and its UTF-8 form becomes the key
                // used by AES_Encrypt.
                AES_Key_Server_str = GetAESkey(keyl);
                AES_Key_Server = Encoding.UTF8.GetBytes(AES_Key_Server_str);
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
            }
        }
        /// <summary>
        /// 获取加密算法密钥长度
        /// </summary>
        /// <param name="currentMethod"></param>
        /// <returns></returns>
        private int GetRSAkeyLength(string currentMethod)
        {
            try
            {
                // Returns field 1 of the name. "RSA_1024_AES_CBC_128" splits into RSA, 1024, AES,
                // CBC, 128, giving 1024.
                return int.Parse(currentMethod.Split('_')[1]);
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                // A name with fewer fields, such as NOTHING, throws here and falls back to 1024.
                return 1024;
            }      //RSA_1024_AES_CBC_128
        }       
        /// <summary>
        /// 获取AES对称加密的密钥长度
        /// </summary>
        /// <param name="currentMethod"></param>
        /// <returns></returns>
        private int GetAESkeyLength(string currentMethod)
        {
            try
            {
                // Converts the bit count in field 4 to bytes. "AES_256_AES_CBC_256" gives 256 / 8
                // = 32, and any *_128 name gives 16.
                return int.Parse(currentMethod.Split('_')[4]) / 8;
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return 16;
            }        
        }
        /// <summary>
        /// 生成RSA公钥和私钥
        /// </summary>
        /// <param name="keyLength"></param>
        /// <param name="logRSACrypher"></param>
        private void CreateRSAKey(int keyLength, bool logRSACrypher = false)
        {
            try
            {
                // Generates a new key pair of keyLength bits and keeps the provider in the rsa
                // field.
                rsa = new RSACryptoServiceProvider(keyLength);//建立RSA对像，也就时候用这个对像来产生密钥对．
                ///产生密钥信息
                RSAParameters parameter = rsa.ExportParameters(true); //读取私钥（微软的key的格式跟其它人的略有不同）

                privatekey_D = parameter.D;
                privatekey_DP = parameter.DP;
                privatekey_DQ = parameter.DQ;
                privatekey_InverseQ = parameter.InverseQ;
                privatekey_P = parameter.P;
                privatekey_Q = parameter.Q;
                privatekey_Modulus = parameter.Modulus;
                privatekey_Exponent = parameter.Exponent;
                // When requested, the modulus and exponent are logged as comma-separated hex at
                // Error level.
                if (logRSACrypher)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Modulus ==  " + string.Join(",", privatekey_Modulus.Select(tt => tt.ToString("X2"))));
                    sb.AppendLine("Exponent ==  " + string.Join(",", privatekey_Exponent.Select(tt => tt.ToString("X2"))));
                    LogApp.Instance.logger.Error(sb.ToString());

                }
                //开始构建公钥的数据，用于发送到远端
                MakePublicRSAKey();
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
            }
        }

        /// <summary>
        /// 将公钥的Modulus,Exponent转化为有ASN.1/DER标准编码的数组，用于发到远端一端解析
        /// </summary>
        private void MakePublicRSAKey()
        {
            try
            {
                List<byte> Modulus = new List<byte>();
                // The same fixed prefix and suffix bytes are placed around the raw modulus
                // whatever its length.
                Modulus.AddRange(new byte[] { 0x30, 0x81, 0x89, 0x02, 0x81, 0x81, 0x00 }); // 前缀
                Modulus.AddRange(this.privatekey_Modulus);
                Modulus.AddRange(new byte[] { 0x02, 0x03, 0x01, 0x00, 0x01 });//后缀
                pub_Modulus = Modulus.ToArray();
                // Shares the exponent array with privatekey_Exponent rather than copying it.
                pub_Exponent = privatekey_Exponent;/// 
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
            }
        }
        ///<summary>
        ///加密数据包
        ///<summary>
        protected byte[] AES_Encrypt(string toEncrypt, string toAES_keystr)//使用AES进行加密的方法，要加密的数据，密钥，IV向量  
        {
            try
            {
                byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
                byte[] AES_keyArray = Encoding.UTF8.GetBytes(toAES_keystr);
                return AES_Encrypt(toEncryptArray, AES_keyArray);

            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return null;
            }
        }

        public byte[] AES_Encrypt(byte[] toEncryptArray, byte[] AES_keyArray)
        {
            try
            {
                // Setting a Key whose length is not a valid AES size throws. The call then logs
                // the error and returns null.
                rDel.Key = AES_keyArray;
                rDel.Mode = CipherMode.CBC;
                // The IV is a fresh all-zero block on each call, so encryption and decryption
                // match only when both sides use the same zero IV.
                rDel.IV = new byte[16];
                // With Zeros padding, the input is filled with zero bytes up to a multiple of 16.
                // A 20-byte input gives 32 bytes, and a 16-byte input stays 16. No extra block is
                // added.
                rDel.Padding = PaddingMode.Zeros;
                AESEncrypt = rDel.CreateEncryptor();
                return AESEncrypt.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return null;
            }
        }

        public byte[] AES_Decrypt(byte[] toEncryptArray, byte[] AES_keyArray)//使用AES进行解密的方法，加密的数据，密钥，IV向量  
        {
            try
            {
                rDel.Key = AES_keyArray;
                rDel.Mode = CipherMode.CBC;
                rDel.IV = new byte[16];
                rDel.Padding = PaddingMode.Zeros;
                AESDecrypt = rDel.CreateDecryptor();
                // With Zeros padding, the output keeps the zero fill, so a 20-byte plaintext
                // decrypts to 32 bytes. The original length must come from elsewhere.
                return AESDecrypt.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return null;
            }
        }
        public byte[] RSAEncrypt(string content, bool fOAEP = false)
        {
            try
            {
                // ASCII encoding turns any non-ASCII character into '?' before encryption.
                return RSAEncrypt(Encoding.ASCII.GetBytes(content), fOAEP);
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return null;
            }
        }
        /// <summary>
        /// RSA加密
        /// </summary>
        /// <param name="content"></param>
        /// <param name="fOAEP"></param>
        /// <returns></returns>
        public byte[] RSAEncrypt(byte[] content, bool fOAEP = false)
        {
            try
            {
                RSAParameters parameters = new RSAParameters();
                // The 1024-bit key generated by the constructor is replaced by ImportParameters.
                // Encryption uses this instance's own modulus and exponent, so CreateRSAKey must
                // have run, or the import fails and null is returned.
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024); //建立RSA对像，也就时候用这个对像来产生密钥对．
                parameters.Modulus = privatekey_Modulus;
                parameters.Exponent = pub_Exponent;//
                rsa.ImportParameters(parameters);
                // fOAEP false selects PKCS#1 v1.5 padding, and true selects OAEP. RSADecrypt must
                // be called with the same flag.
                return rsa.Encrypt(content, fOAEP);
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return null;
            }
        }

        /// <summary>
        /// RSA解密
        /// </summary>
        /// <param name="encryptData"></param>
        /// <param name="fOAEP"></param>
        /// <returns></returns>
        public byte[] RSADecrypt(byte[] encryptData, bool fOAEP = false)
        {
            try
            {
                RSAParameters parameters = new RSAParameters();
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024)) //建立RSA对像
                {
                    // Keeps the imported private key from being stored in a machine key container.
                    // The using block disposes the provider.
                    rsa.PersistKeyInCsp = false;
                    parameters.D = privatekey_D;
                    parameters.DP = privatekey_DP;
                    parameters.DQ = privatekey_DQ;
                    parameters.InverseQ = privatekey_InverseQ;
                    parameters.P = privatekey_P;
                    parameters.Q = privatekey_Q;
                    parameters.Modulus = privatekey_Modulus;
                    parameters.Exponent = privatekey_Exponent;
                    // Needs every private field filled by CreateRSAKey. Otherwise the import
                    // throws and null is returned.
                    rsa.ImportParameters(parameters);
                    return rsa.Decrypt(encryptData, fOAEP);
                }
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return null;
            }
        }

        /// <summary>
        /// 对待发送数据的加密异或 0xA5
        /// </summary>
        /// <param name="srcData"></param>
        /// <returns></returns>
        protected byte[] DataXor0xA5(byte[] srcData)
        {
            try
            {
                byte[] rtnData = new byte[srcData.Length];
                // XOR with 0xA5 undoes itself: masking twice returns the input, so the same method
                // both masks and unmasks. A null input throws inside, and null is returned.
                for (int i = 0; i < srcData.Length; i++)
                {
                    rtnData[i] = (byte)(srcData[i] ^ 0xA5);
                }
                return rtnData;
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return null;
            }
        }

        /// <summary>
        /// The single-byte form of the same mask. 0x00 becomes 0xA5, and 0xA5 becomes 0x00.
        /// </summary>
        protected byte DataXor0xA5(byte srcData)
        {
            return (byte)(srcData ^ 0xA5);
        }

        protected string GetAESkey(int length)
        {
            /// 65-90 大写字母
            /// 48-57 数字0-9
            /// 97-122 小写字母
            /// 
            StringBuilder rtnVal = new StringBuilder();
            try
            {
                using (RandomNumberGenerator random = RandomNumberGenerator.Create())   //随机数
                {
                    int highestAndLower;
                    for (int i = 0; i < length; i++)
                    {
                        // Draws 65..121. The upper bound is excluded, so 122 never appears.
                        highestAndLower = NextRandom(random, 65, 122);
                        // Values 91..96 fall between the upper- and lower-case letters, so each
                        // one is replaced by a digit. Every pass appends exactly one character,
                        // and the key length stays equal to length.
                        if (highestAndLower >= 91 && highestAndLower <= 96)
                        {
                            // Yields 0..8, appended as one digit character.
                            highestAndLower = NextRandom(random, 0, 9);
                            rtnVal.Append(highestAndLower);
                        }
                        else
                        {
                            rtnVal.Append((char)highestAndLower);
                        }
                    }
                }
                return rtnVal.ToString();/// 
            }
            catch (Exception)
            {
                rtnVal.Clear();
                for (int i = 0; i < length; i++)
                {
                    // If the secure generator fails, the key is rebuilt from System.Random digits
                    // 0..8, still length characters long.
                    rtnVal.Append(new Random().Next(0, 9));
                }
                return rtnVal.ToString();
            }
        }

        /// <summary>
        /// 取得 [minValue, maxValue) 范围内的安全随机数
        /// </summary>
        private static int NextRandom(RandomNumberGenerator random, int minValue, int maxValue)
        {
            // maxValue must exceed minValue. A range of 0 divides by zero below.
            uint range = (uint)(maxValue - minValue);
            // Rejection sampling keeps value % range uniform. For range 57, uint.MaxValue % 57 =
            // 24, so limit = 4294967271. That is an exact multiple of 57, and the 24 values above
            // it are redrawn.
            uint limit = uint.MaxValue - (uint.MaxValue % range);
            byte[] buffer = new byte[4];
            uint value;
            do
            {
                random.GetBytes(buffer);
                value = BitConverter.ToUInt32(buffer, 0);
            } while (value >= limit);
            return (int)(minValue + value % range);
        }

        /// <summary>
        ///  测试用，字符串，写入文件前可以做下MD5，这样硬盘上的文件格式就看不出端倪
        /// </summary>
        public string getMd5Hash(string input)
        {
            try
            {
                byte[] hashBytes;
                using (MD5 md5 = MD5.Create())
                    hashBytes = md5.ComputeHash(Encoding.ASCII.GetBytes(input));
                // The 16 hash bytes are written as upper-case hex pairs joined by ':', which gives
                // 47 characters. A null input throws and takes the fallback.
                return string.Join(":", hashBytes.Select(tt => tt.ToString("X2"))); // need using System.Linq,Format("x2")小写,X2大写
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return "0000000000000000000";
            }
        }
        /// <summary>
        /// 生成数据的checksum
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        protected byte Checksum(byte[] buff, int len)
        {
            try
            {
                // A null buffer returns 0. A len beyond the buffer throws and also returns 0.
                if (null == buff)
                {
                    return 0;
                }
                UInt32 u32Sum = 0;
                for (int i = 0; i < len; ++i)
                {
                    u32Sum += buff[i];
                }
                // Two's-complement negation of the sum, truncated to a byte, so the summed bytes
                // plus the checksum are 0 mod 256. For bytes 0x10 and 0x20, the sum is 0x30, the
                // checksum is 0xD0, and 0x30 + 0xD0 = 0x100.
                return (byte)((~u32Sum) + 1);
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 封装成网络数据包
        /// </summary>
        /// <param name="responseCMD"></param>
        /// <param name="unEncryptL"></param>
        /// <param name="srcData"></param>
        /// <returns></returns>
        public byte[] MakeResponseData(byte responseCMD, UInt16 unEncryptL, byte[] srcData)
        {
            try
            {
                List<byte> rtnData = new List<byte>();
                // 头2字节点
                rtnData.Add(0xF8);
                rtnData.Add(0x8F);
                // byte2，包类型
                rtnData.Add(responseCMD);
                // byte5-8，4字节包序，32bit，2^32，约42亿大小
                var listTmp = BitConverter.GetBytes(LinkSendDataIndex);
                // The sequence number is read, not advanced, and written in BitConverter's machine
                // byte order, masked with 0xA5.
                rtnData.AddRange(DataXor0xA5(listTmp));

                // byte9-10，加密前的数据包长度，16bit，2^16，64K
                listTmp = BitConverter.GetBytes(unEncryptL);
                rtnData.AddRange(DataXor0xA5(listTmp));
                // A null srcData throws here, and the method returns null.
                rtnData.AddRange(srcData);

                // byte3-4，包长度，从包头2个字符开始算的长度，到Check字段结束为止。16bit，2^16，64K
                rtnData.Add(0x00); // 留给一个字节的空字符，用于CheckSum插入使用
                // Count already includes the checksum placeholder, and 2 more covers the length
                // field inserted next. For a 16-byte payload: 2 + 1 + 4 + 2 + 16 + 1 = 26, plus 2
                // gives 28, the final array size. A packet over 65535 bytes wraps this UInt16.
                UInt16 packetLength = (UInt16)(rtnData.Count + 2);//package length                
                // Inserted after the command byte, so the layout is header, command, length,
                // masked sequence, masked data length, payload, checksum. The length is not
                // masked.
                rtnData.InsertRange(3, BitConverter.GetBytes(packetLength));
                // The checksum covers every byte, including the length. The placeholder 0x00 adds
                // nothing, so the sum equals the sum of the real bytes.
                byte checkByte = Checksum(rtnData.ToArray(), rtnData.Count);
                // Swaps the placeholder for the checksum, so the whole packet sums to 0 mod 256.
                rtnData.RemoveAt(rtnData.Count - 1);
                rtnData.Add(checkByte);
                return rtnData.ToArray();
            }
            catch (Exception e)
            {
                LogApp.Instance.logger.Error(e.Message);
                return null;
            }
        }
    }
}
