using NLogAPP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlbeFen
{

    /// <summary>
    /// decode the number is 03 if port is 24005  ,monitor's feedback value
    /// </summary>
    public class DalvibexDecodeCarry : DataBase
    {
        /// <summary>
        /// 03 serail 0c,post data looks like server
        /// </summary>
        /// <param name="messageBuffer"> the data from monitor</param>
        /// <returns>empty dictionary, the (DeviceID) (Mac) (SrvPort) values are logged; null on error</returns>
        public Dictionary<string, string> decode03Of0C(byte[] messageBuffer)
        {

            // Returns an empty dictionary on success and on a failed length or CRC check alike;
            // the decoded fields only reach the log.
            Dictionary<string, string> dic_result = new Dictionary<string, string>();
            try
            {
                //Get the entire length.
                int length = messageBuffer[2] * 0x100 + messageBuffer[3] + 6;
                if (length == messageBuffer.Length)
                {
                    // Get crc check code.
                    int receivedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                    // Zero remove crc cheack code.
                    messageBuffer[length - 2] = 0;
                    messageBuffer[length - 1] = 0;
                    // Create a CRC calculator.
                    ZentevikCRC Crc = new ZentevikCRC();
                    Crc.ConCRC(ref messageBuffer, length - 2);
                    // Get the good CRC codes.
                    int computedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                    //compare CRC codes.
                    if (receivedCrc == computedCrc)
                    {
                        // The device list starts at offset 16 after a count and an extension flag.
                        // Each entry is 14 bytes: a 4-byte serial, a 6-byte MAC and a 4-byte port.
                        // A count larger than the packet throws, and the method returns null.
                        int offset = 16;
                        /*获得节点数 device count ,astricrx all the device */
                        int deviceCount = U16(messageBuffer, offset);
                        offset += 2;
                        /*获得扩展标志*/
                        int ExtendFlag = U16(messageBuffer, offset);
                        offset += 2;
                        for (int i = 0; i < deviceCount; i++)
                        {
                            /* Get the serial number.*/
                            string DeviceID = getSerailNumber(messageBuffer, offset);
                            offset += 4;
                            /*MAC 地址*/
                            string MacString = getMacString(messageBuffer, offset);
                            offset += 6;

                            string SrvPort = getSerailNumber(messageBuffer, offset);
                            offset += 4;
                            LogApp.Instance.logger.Info(SrvPort+"     "+MacString+"     "+DeviceID);

                        }
                        offset += 2;
                        int indexflag = offset;

                    }

                }
                return dic_result;

            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }



        /// <summary>
        /// 03 serail 04 is feedback message
        /// </summary>
        /// <param name="messageBuffer">the data from monitor</param>
        /// <returns>empty dictionary, the (currentdatatime) (DeviceID) (SrvIP) (SrvPort) values are logged; null on error</returns>
        public Dictionary<string, string> decode03Of04(byte[] messageBuffer)
        {

            Dictionary<string, string> dic_result = new Dictionary<string, string>();
            try
            {
                //Get the entire length.
                int length = messageBuffer[2] * 0x100 + messageBuffer[3] + 6;
                if (length == messageBuffer.Length)
                {
                    // Get crc check code.
                    int receivedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                    // Zero remove crc cheack code.
                    messageBuffer[length - 2] = 0;
                    messageBuffer[length - 1] = 0;
                    // Create a CRC calculator.
                    ZentevikCRC Crc = new ZentevikCRC();
                    Crc.ConCRC(ref messageBuffer, length - 2);
                    // Get the good CRC codes.
                    int computedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                    //compare CRC codes.
                    if (receivedCrc == computedCrc)
                    {
                        // getDateString advances offset past the date itself; the extra byte after
                        // it is skipped.
                        int offset = 16;
                        string currentDataTime = getDateString(messageBuffer, ref offset);
                        offset++;
                        /* Get the serial number.*/
                        string DeviceID = getSerailNumber(messageBuffer, offset);
                        offset += 4;
                        // Four bytes between the serial and the server IP are skipped unread.
                        offset += 4;
                        string SrvIp = getSerailNumber(messageBuffer, offset);
                        offset += 4;
                        string SrvPort = getSerailNumber(messageBuffer, offset);
                        offset += 4;
                        LogApp.Instance.logger.Info(currentDataTime + "     " + DeviceID + "     " + SrvIp + "     " + SrvPort);

                        int indexflag = offset + 2;

                    }

                }
                return dic_result;

            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }




        /// <summary>
        /// patient info message, three labels with their values
        /// </summary>
        /// <param name="messageBuffer">the data from monitor</param>
        /// <returns>dictionary about (serail) (cmd) and each label name with its value; null on error</returns>
        public Dictionary<string, string> decodePatientInfo(byte[] messageBuffer)
        {

            // Only the dictionary holds results here. Duplicate label codes within one packet
            // throw ArgumentException, and the method returns null.
            Dictionary<string, string> dic_result = new Dictionary<string, string>();
            try
            {
                //Get the entire length.
                int length = messageBuffer[2] * 0x100 + messageBuffer[3] + 6;
                if (length == messageBuffer.Length)
                {
                    // Get crc check code.
                    int receivedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                    // Zero remove crc cheack code.
                    messageBuffer[length - 2] = 0;
                    messageBuffer[length - 1] = 0;
                    // Create a CRC calculator.
                    ZentevikCRC Crc = new ZentevikCRC();
                    Crc.ConCRC(ref messageBuffer, length - 2);
                    // Get the good CRC codes.
                    int computedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                    //compare CRC codes.
                    if (receivedCrc == computedCrc)
                    {
                        int offset = 10;
                        // PreHospital area id
                        int PreHospital = getLengthFromBuff(10, messageBuffer);
                        dic_result.Add("serail", PreHospital.ToString());
                        offset += 2;
                        int cmd = getLengthFromBuff(offset, messageBuffer);
                        dic_result.Add("cmd", cmd.ToString());
                        // Each label is a 2-byte code, 4 skipped bytes, and a length-prefixed
                        // big-endian UTF-16 value. The offset after the value is taken from the
                        // length at the value's start.
                        offset+=10;
                        string labelName = getCodeNumber(messageBuffer, offset);
                        offset += 2;
                        offset += 4;
                        string labelvalue = Encoding.BigEndianUnicode.GetString(messageBuffer, offset, getLengthFromBuff(offset, messageBuffer));
                        offset += getLengthFromBuff(offset, messageBuffer);
                        dic_result.Add(labelName, labelvalue);


                        labelName = getCodeNumber(messageBuffer, offset);
                        offset += 2;
                        offset += 4;
                        labelvalue = Encoding.BigEndianUnicode.GetString(messageBuffer, offset, getLengthFromBuff(offset, messageBuffer));
                        offset += getLengthFromBuff(offset, messageBuffer);
                        dic_result.Add(labelName, labelvalue);


                        labelName = getCodeNumber(messageBuffer, offset);
                        offset += 2;
                        offset += 4;
                        labelvalue = Encoding.BigEndianUnicode.GetString(messageBuffer, offset, getLengthFromBuff(offset, messageBuffer));
                        offset += getLengthFromBuff(offset, messageBuffer);
                        dic_result.Add(labelName, labelvalue);
                        
                    }

                }
                return dic_result;

            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
                return null;
            }
        }



        /// <summary>
        /// Only logs the reply fields from offset 8, each a 16-bit value: serial, command, result
        /// and error. Nothing is returned.
        /// </summary>
        public void SetLableResult03_L08(byte[] messageBuffer)
        {
            try
            {
                //Get the entire length.
                int length = messageBuffer[2] * 0x100 + messageBuffer[3] + 6;
                if (length == messageBuffer.Length)
                {
                    // Get crc check code.
                    int receivedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                    // Zero remove crc cheack code.
                    messageBuffer[length - 2] = 0;
                    messageBuffer[length - 1] = 0;
                    // Create a CRC calculator.
                    ZentevikCRC Crc = new ZentevikCRC();
                    Crc.ConCRC(ref messageBuffer, length - 2);
                    // Get the good CRC codes.
                    int computedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                    //compare CRC codes.
                    if (receivedCrc == computedCrc)
                    {
                        int offset = 8;
                        int serail = U16(messageBuffer, offset);
                        offset += 2;
                        int cmd = U16(messageBuffer, offset);
                        offset += 2;
                        int resultcode = U16(messageBuffer, offset);
                        offset += 2;
                        int errorcode = U16(messageBuffer, offset);
                        LogApp.Instance.logger.Trace("serail=" + serail + " ,cmd=" + cmd + " ,errorcode=" + errorcode);
                    }

                }


            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Returns the monitor serial only when tag F001 sits at offset 22 and the fields after it
        /// end exactly at the packet length. The layout is 2 skipped bytes, 6-byte MAC, 4-byte
        /// serial and 20 trailing bytes, so offset must reach 56 on a 56-byte packet. Otherwise it
        /// returns "".
        /// </summary>
        public string NewPatientID(byte[] messageBuffer)
        {
            //Get the entire length.
            int length = messageBuffer[2] * 0x100 + messageBuffer[3] + 6;
            if (length == messageBuffer.Length)
            {
                // Get crc check code.
                int receivedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                // Zero remove crc cheack code.
                messageBuffer[length - 2] = 0;
                messageBuffer[length - 1] = 0;
                // Create a CRC calculator.
                ZentevikCRC Crc = new ZentevikCRC();
                Crc.ConCRC(ref messageBuffer, length - 2);
                // Get the good CRC codes.
                int computedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                //compare CRC codes.
                if (receivedCrc == computedCrc)
                {
                    int offset = 22;
                    string tagCode = getCodeNumber(messageBuffer, offset);
                    offset += 2;
                    if (tagCode == "F001")
                    {
                        offset += 2;
                        string mac = getMacString(messageBuffer, offset);
                        offset += 6;
                        string serail = getSerailNumber(messageBuffer, offset);
                        offset += 4;
                        offset += 20;
                        if (offset == length)
                        {
                            return serail;
                        }
                    }
                }

            }
            return "";
        }

        #region 
        /// <summary>
        /// binding result.
        /// </summary>
        /// <param name="messageBuffer"></param>
        /// <returns></returns>
        public Dictionary<string, string> PatientStartMonitorID(byte[] messageBuffer)
        {
            Dictionary<string, string> dic_result = new Dictionary<string, string>();

            //Get the entire length.
            int length = messageBuffer[2] * 0x100 + messageBuffer[3] + 6;
            if (length == messageBuffer.Length)
            {
                // Get crc check code.
                int receivedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                // Zero remove crc cheack code.
                messageBuffer[length - 2] = 0;
                messageBuffer[length - 1] = 0;
                // Create a CRC calculator.
                ZentevikCRC Crc = new ZentevikCRC();
                Crc.ConCRC(ref messageBuffer, length - 2);
                // Get the good CRC codes.
                int computedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                //compare CRC codes.
                if (receivedCrc == computedCrc)
                {
                    int offset = 18;
                    string datetime = getDateString(messageBuffer, ref offset);
                    offset++;
                    string patientNumber = "";
                    // The four bytes after the date are kept as 8 hex digits; for example, 00 00
                    // 01 2C gives "0000012C".
                    for (int i = offset; i < offset + 4; i++)
                    {
                        patientNumber += messageBuffer[i].ToString("X2");
                    }
                    offset += 4;
                    dic_result.Add("datetime", datetime);
                    dic_result.Add("patientNumber", patientNumber);
                    offset++;

                }

            }
            return dic_result;


        }
        #endregion

        /// <summary>
        /// The dictionary holds "serail", "cmd" and "errorcode" only when the length and CRC checks
        /// pass; otherwise it is empty. The result code is read but not stored.
        /// </summary>
        public Dictionary<string, int> SetLableResult03_L1a(byte[] messageBuffer)
        {
            Dictionary<string, int> dic_result = new Dictionary<string, int>();

            //Get the entire length.
            int length = messageBuffer[2] * 0x100 + messageBuffer[3] + 6;
            if (length == messageBuffer.Length)
            {
                // Get crc check code.
                int receivedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                // Zero remove crc cheack code.
                messageBuffer[length - 2] = 0;
                messageBuffer[length - 1] = 0;
                // Create a CRC calculator.
                ZentevikCRC Crc = new ZentevikCRC();
                Crc.ConCRC(ref messageBuffer, length - 2);
                // Get the good CRC codes.
                int computedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                //compare CRC codes.
                if (receivedCrc == computedCrc)
                {
                    int offset = 8;
                    dic_result.Add("serail", U16(messageBuffer, offset));
                    offset += 2;
                    dic_result.Add("cmd", U16(messageBuffer, offset));
                    offset += 2;
                    int resultcode = U16(messageBuffer, offset);
                    offset += 2;
                    dic_result.Add("errorcode", U16(messageBuffer, offset));
                }

            }
            return dic_result;
        }

        /// <summary>
        /// The fixed header at offset 8 is followed by up to three optional tags in order: E679,
        /// E678, E67B. Each 2-byte tag code is read whether it matches or not. The E67B value is
        /// cut at its first NUL, for example "BED1\0\0" gives "BED1".
        /// </summary>
        public Dictionary<string, string>  SetLableResult02(byte[] messageBuffer)
        {
            Dictionary<string, string> dic_result = new Dictionary<string, string>();
            //Get the entire length.
            int length = messageBuffer[2] * 0x100 + messageBuffer[3] + 6;
            if (length == messageBuffer.Length)
            {
                // Get crc check code.
                int receivedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                // Zero remove crc cheack code.
                messageBuffer[length - 2] = 0;
                messageBuffer[length - 1] = 0;
                // Create a CRC calculator.
                ZentevikCRC Crc = new ZentevikCRC();
                Crc.ConCRC(ref messageBuffer, length - 2);
                // Get the good CRC codes.
                int computedCrc = messageBuffer[length - 2] * 0x100 + messageBuffer[length - 1];
                //compare CRC codes.
                if (receivedCrc == computedCrc)
                {
                    int offset = 8;
                    int serail = U16(messageBuffer, offset);
                    dic_result.Add("serail", U16(messageBuffer, offset).ToString());
                    offset += 2;
                    int cmd = U16(messageBuffer, offset);
                    dic_result.Add("cmd", U16(messageBuffer, offset).ToString());
                    offset += 2;
                    int resultcode = U16(messageBuffer, offset);
                    dic_result.Add("SRCserail", U16(messageBuffer, offset).ToString());
                    offset += 2;
                    int errorcode = U16(messageBuffer, offset);
                    dic_result.Add("errorcode", U16(messageBuffer, offset).ToString());
                    // 18 bytes between the error code and the first tag are skipped.
                    offset = offset + 18;
                    string tagCode = getCodeNumber(messageBuffer, offset);
                    offset += 2;
                    int lableLen = 0;
                    string lableValue = "";
                    if (tagCode == "E679")
                    {
                        // 6 bytes are skipped before the three E679 values, which are stored as
                        // E6791, E6792 and E6793.
                        offset += 6; // logical serial
                        for (int i = 1; i < 4; i++)
                        {
                            dic_result.Add(tagCode+i.ToString(), U16(messageBuffer, offset).ToString());
                            offset += 2;
                        }
                    }
                    tagCode = getCodeNumber(messageBuffer, offset);
                    offset=offset+2;
                    if (tagCode == "E678")
                    {
                        lableLen = U16(messageBuffer, offset);
                        offset += 2;
                        offset += lableLen;
                    }
                    tagCode = getCodeNumber(messageBuffer, offset);
                    offset += 2;
                    if (tagCode == "E67B")
                    {
                        lableLen = U16(messageBuffer, offset);
                        offset += 2;
                        lableValue = Encoding.BigEndianUnicode.GetString(messageBuffer, offset, lableLen);
                        lableValue = lableValue.Split(new char[] { '\0' })[0];
                        dic_result.Add(tagCode, lableValue);
                    }

                }

            }
            return dic_result;
        }



    }


}
