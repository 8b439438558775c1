/*
 * Turns one monitoring message into a dictionary of named text fields, and returns null when the
 * send format read at byte 24 is not 0x0D17. After checking that the total length in bytes 6 and
 * 7, plus 8, equals the buffer size, it walks a chain of attributes starting at byte 32. Each
 * attribute is a 16-bit type, then a 16-bit length, then data. Each switch case consumes one
 * attribute, then reads the next type so that the following pass knows which case to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using NLog;


namespace AlbeFen
{
    public class MonitorInfoDecoder : DataBase
    {
        public MonitorInfoDecoder() : base()
        {
            
        }
        /// <summary>
        /// Returns null for a different send format and an empty dictionary when the length check
        /// fails. Otherwise it returns whatever entries were collected before the chain ended or an
        /// unknown type was met. Entries added with Add throw ArgumentException if the same type
        /// appears twice, because the key would repeat.
        /// </summary>
        public Dictionary<string, string> decode(Byte[] messageBuffer)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            int offset = 24;
            int sendFormat = U16(messageBuffer, offset);
            //мониторинг
            if (0x0D17 != sendFormat)
            {
                return null;                
            }
            offset = 32;
            // The bytes are combined big-endian. For example, 0x00 and 0x5C give 92, so only a
            // 100-byte buffer is decoded.
            int totleLen = messageBuffer[6] * 256 + messageBuffer[7];
            if (totleLen + 8 == messageBuffer.Length)
            {
                ushort opType = (ushort)(messageBuffer[offset] * 256 + messageBuffer[offset + 1]);
                offset += 2;
                // Offset stays at 34 after this read, because every case expects offset to point
                // at the length field of its own attribute.
                UInt16 length = (ushort)(messageBuffer[offset] * 256 + messageBuffer[offset + 1]);
                int len = Convert.ToInt32(length);
                // Len is the length of the attribute about to be read, so the loop stops when that
                // attribute's data would reach or pass the end of the buffer.
                while ((offset + len < messageBuffer.Length))
                {
                    
                switch (opType)
                {
                    case 0xF100:
                        /* PLCommIPAssignmentTable */
                        offset += 2;//len
                        String mac = getMacString(messageBuffer, offset);
                        d.Add("MACAddress", mac);
                        offset += 6;
                        // ip
                        byte[] addressBytes = new byte[4];
                        Buffer.BlockCopy(messageBuffer, offset, addressBytes, 0, 4);
                        String ip = new IPAddress(addressBytes).ToString();
                        d.Add("IpAddress", ip);
                        offset += 4;
                        // submask
                        System.Buffer.BlockCopy(messageBuffer, offset, addressBytes, 0, 4);
                        String submask = new IPAddress(addressBytes).ToString();
                        d.Add("SubNetMask", submask);
                        offset += 4;
                        // Reading the next type and stepping past it leaves offset on the next
                        // length field, which is the state every case expects. Every other case
                        // ends the same way.
                        opType = (ushort)U16OrEnd(messageBuffer, offset);
                        offset += 2;
                        break;

                    case 0xF101:
                        /* PLCommActiveIPConfiguration */
                        int plLen = U16(messageBuffer, offset);
                        offset += 2;
                        // In a short configuration only the value at offset+8 is kept, as the
                        // client port. The offset then moves by the declared length.
                        if (plLen < 36)
                        {
                            U16(messageBuffer, offset);
                            U16(messageBuffer, offset + 2);
                            U16(messageBuffer, offset + 4);
                            U16(messageBuffer, offset + 6);
                            int port = U16(messageBuffer, offset + 8);
                            //client_port
                            d.Add("ClientPort", port + "");
                            offset += plLen;
                        }
                        else
                        {
                            // A long configuration is walked field by field for exactly 36 bytes,
                            // whatever plLen says, and nothing from it is stored.
                            U16(messageBuffer, offset);
                            offset += 2;
                            U16(messageBuffer, offset);
                            offset += 2;
                            U32(messageBuffer, offset);
                            offset += 4;
                            U16(messageBuffer, offset);
                            offset += 2;
                            offset += 2;
                            U32(messageBuffer, offset);
                            offset += 4;
                            U16(messageBuffer, offset);
                            offset += 2;
                            offset += 2;
                            U32(messageBuffer, offset);
                            offset += 4;
                            U16(messageBuffer, offset);
                            offset += 2;
                            offset += 2;
                            U32(messageBuffer, offset);
                            offset += 4;
                            U16(messageBuffer, offset);
                            offset += 2;
                            offset += 2;
                        }
                        opType = (ushort)U16OrEnd(messageBuffer, offset);
                        offset += 2;
                        break;


                    case 0xF135:
                        int strLength = U16(messageBuffer, offset);
                        offset += 2;
                        // StrLength counts bytes, so 20 bytes give 10 UTF-16 characters. Text
                        // after the first NUL, such as padding, is dropped.
                        String str = Encoding.BigEndianUnicode.GetString(messageBuffer, offset, strLength);
                        str = str.Split('\0').First();
                        d.Add("EquipmentLabel", str);//BigEndianUnicode
                        offset += strLength;
                        opType = (ushort)U16OrEnd(messageBuffer, offset);
                        offset += 2;
                        break;

                    case 0xF136:
                        int mdsLen = U16(messageBuffer, offset);
                        offset += 2;
                        // The bytes are copied out and the offset moves past them. This attribute
                        // adds no dictionary entry, and neither do F27C, 0920, 0937 and 0986.
                        byte[] mds = new byte[mdsLen];
                        System.Buffer.BlockCopy(messageBuffer, offset, mds, 0, mdsLen);
                        offset += mdsLen;
                        opType = (ushort)U16OrEnd(messageBuffer, offset);
                        offset += 2;
                        break;

                    case 0xF27C:
                        int systemModelLen = U16(messageBuffer, offset);
                        offset += 2;
                        byte[] systemModel = new byte[systemModelLen];
                        System.Buffer.BlockCopy(messageBuffer, offset,
                            systemModel, 0, systemModelLen);
                        offset += systemModelLen;
                        opType = (ushort)U16OrEnd(messageBuffer, offset);
                        offset += 2;
                        break;

                    case 0xF15A:
                        // Unlike the other attributes, this one has a 2-byte choice and then a
                        // 4-byte length, read through U32, before its data.
                        int anaDataProtoChoice = U16(messageBuffer, offset);
                        offset += 2;
                        int anaDataProtoLen = U32(messageBuffer, offset);
                        offset += 4;
                        offset += anaDataProtoLen;
                        opType = (ushort)U16OrEnd(messageBuffer, offset);
                        offset += 2;
                        break;

                    case 0x0920:
                        int remSapInitiateAssocLen = U16(messageBuffer, offset);
                        offset += 2;
                        byte[] mAddr = new byte[remSapInitiateAssocLen];
                        System.Buffer.BlockCopy(messageBuffer, offset, mAddr, 0, remSapInitiateAssocLen);
                        offset += remSapInitiateAssocLen;
                        opType = (ushort)U16OrEnd(messageBuffer, offset);
                        offset += 2;
                        break;

                    case 0x0937:
                        int omASOAssocLen = U16(messageBuffer, offset);
                        offset += 2;
                        byte[] omAddr = new byte[omASOAssocLen];
                        System.Buffer.BlockCopy(messageBuffer, offset, omAddr, 0, omASOAssocLen);
                        offset += omASOAssocLen;
                        opType = (ushort)U16OrEnd(messageBuffer, offset);
                        offset += 2;
                        break;

                    case 0x0986:
                        int blockLen = U16(messageBuffer, offset);
                        offset += 2;
                        byte[] block = new byte[blockLen];
                        System.Buffer.BlockCopy(messageBuffer, offset, block, 0, blockLen);
                        offset += blockLen;
                        opType = (ushort)U16OrEnd(messageBuffer, offset);
                        offset += 2;
                        break;

                    case 0x092D:
                        /* PollMdibDataReply */
                        U16(messageBuffer, offset);//length
                        offset += 2;
                        U16(messageBuffer, offset);//obj_handle
                        offset += 2;
                        U16(messageBuffer, offset);//rel_time_stamp
                        offset += 2;
                        String npsStr = "";
                        int attrId = 0;
                        int attrOid = 0;
                        int attrLen = 0;

                        // This inner loop reads attribute records until the buffer ends, so this
                        // case always consumes the rest of the message.
                        while (offset < messageBuffer.Length)
                        {
                            attrOid = U16(messageBuffer, offset);

                            offset += 2;
                            // Ids below 5 are keyed by attrId and attrLen joined as decimal text.
                            // For example, id 3 with length 12 gives "0x092d_segment312". The
                            // indexer overwrites rather than throws when a key repeats.
                            if (attrOid < 5)
                            {

                                attrId = U16(messageBuffer, offset);
                                offset += 2;
                                attrLen = U16(messageBuffer, offset);
                                offset += 2;
                                npsStr = Encoding.UTF8.GetString(messageBuffer, offset, attrLen);
                                d["0x092d_segment" + attrId + "" + attrLen] = npsStr;
                                offset += attrLen;
                            }
                            else if (attrOid == 0x0005)
                            {
                                attrId = U16(messageBuffer, offset);
                                offset += 2;
                                attrLen = U16(messageBuffer, offset);
                                offset += 2;
                                npsStr = Encoding.UTF8.GetString(messageBuffer, offset, attrLen);
                                d["0x092d_segment" + attrOid] = npsStr;
                                offset += attrLen;
                            }

                        }


                        break;

                    default:
                        // An unknown type, including the 0 that U16OrEnd gives at the end of the
                        // buffer, ends decoding and keeps the entries gathered so far.
                        return d;
                }
                // After case 0x092D the offset is at or past the end, so this gives 0 and the
                // outer loop ends.
                len = U16OrEnd(messageBuffer, offset);
            }
            }
            return d;
        }

        /// <summary>
        /// The 16-bit value at offset, or 0 where the message ends before it.
        /// </summary>
        private int U16OrEnd(byte[] messageBuffer, int offset)
        {
            // A result of 0 matches no case, so when the message is exhausted the decoder stops
            // through the default branch or through the loop check.
            return offset + 1 < messageBuffer.Length ? U16(messageBuffer, offset) : 0;
        }
    }
}
