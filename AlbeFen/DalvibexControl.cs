/*
 * Builds request and response frames for a monitor link as byte arrays, one public method per
 * message. Each method lays down its innermost payload first and then wraps it by repeatedly
 * inserting at index 0 a length taken from the list's current Count and a two-byte tag, so every
 * length covers what is already inside it and none of the headers added later. Two zero bytes are
 * then appended as a checksum slot, and the array goes to pCRC.ConCRC with the count that excludes
 * them. The methods never call one another and keep no fields of their own besides pCRC, so they
 * can be called in any order; getByteHighLower and byteTobcd are inherited from DataBase.
 */
namespace AlbeFen
{
    /// <summary>
    /// 部分功能封装
    /// </summary>
    public class DalvibexControl : DataBase
    {
        /// <summary>
        /// 查询指定序列号开始的数据起始位置
        /// </summary>
        /// <param name="serail">序列号</param>
        /// <returns>起始位置标识</returns>
        public byte[] QuerySerailStartIndex(int serail)
        {
            // The frame is built from the inside out: the timestamp payload comes first, then each
            // header piece is inserted at index 0, so the piece that ends up first in the array is
            // the last one inserted.
            System.Collections.Generic.List<byte> builder = new System.Collections.Generic.List<byte>();

            // The year is split into its first and last two decimal digits, each sent as one BCD
            // byte. For example, 2024 gives byteTobcd(20) then byteTobcd(24). All fields come
            // from one reading of the clock; the last byte holds hundredths of a second.
            System.DateTime now = System.DateTime.Now;
            builder.Add(byteTobcd(int.Parse(now.Year.ToString().Substring(0, 2))));
            builder.Add(byteTobcd(int.Parse(now.Year.ToString().Substring(2, 2))));
            builder.Add(byteTobcd(now.Month));
            builder.Add(byteTobcd(now.Day));
            builder.Add(byteTobcd(now.Hour));
            builder.Add(byteTobcd(now.Minute));
            builder.Add(byteTobcd(now.Second));
            // Integer division truncates, so 987 ms becomes 98 and the value stays in the range 0
            // to 99.
            builder.Add(byteTobcd(now.Millisecond / 10));
            // Four zero bytes follow the timestamp, so the innermost payload is 12 bytes before
            // any header is added.
            builder.AddRange(new byte[4]);

            builder.InsertRange(0, new byte[2] { 1, 0 });
            // Count here is 14, the 12 payload bytes plus the {1, 0} pair just inserted, so this
            // length covers that pair but none of the outer headers.
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 2 });
            // The serial sits between two lengths: the length inserted just before it in code
            // leaves it out, and the one inserted next counts it.
            builder.InsertRange(0, getByteHighLower(serail));
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 });
            // The two zero bytes reserve the checksum slot; they are appended after all headers so
            // no length field counts them.
            builder.AddRange(new byte[2]);

            byte[] bytes = builder.ToArray();
            // ConCRC gets the array by reference together with the count of bytes before the
            // reserved slot, so it works over everything but the last two bytes.
            pCRC.ConCRC(ref bytes, bytes.Length - 2);

            return bytes;
        }

        /// <summary>
        /// 创建历史波形查询
        /// </summary>
        /// <param name="serail">设备ID</param>
        /// <param name="start">开始查询时间</param>
        /// <param name="end">结束查询时间</param>
        public byte[] makeQueryHistoryData(int serail, string start, string end)
        {
            System.Collections.Generic.List<byte> builder = new System.Collections.Generic.List<byte>();

            // Each time string is read as eight hex digits, two per byte, so "24061512" gives
            // 0x24, 0x06, 0x15, 0x12. Fewer than eight characters makes Substring throw, and a
            // character that is not a hex digit makes Convert.ToInt32 throw a FormatException.
            int tmp = System.Convert.ToInt32(start.Substring(0, 2), 16);
            builder.Add((byte)tmp);
            tmp = System.Convert.ToInt32(start.Substring(2, 2), 16);
            builder.Add((byte)tmp);
            tmp = System.Convert.ToInt32(start.Substring(4, 2), 16);
            builder.Add((byte)tmp);
            tmp = System.Convert.ToInt32(start.Substring(6, 2), 16);
            builder.Add((byte)tmp);

            tmp = System.Convert.ToInt32(end.Substring(0, 2), 16);
            builder.Add((byte)tmp);
            tmp = System.Convert.ToInt32(end.Substring(2, 2), 16);
            builder.Add((byte)tmp);
            tmp = System.Convert.ToInt32(end.Substring(4, 2), 16);
            builder.Add((byte)tmp);
            tmp = System.Convert.ToInt32(end.Substring(6, 2), 16);
            builder.Add((byte)tmp);
            
            // The payload is the 8 time bytes plus this pair, so the first length inserted next is
            // 10.
            builder.AddRange(new byte[2] { 0, 0x13 });

            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 5 });
            // As in QuerySerailStartIndex, the length inserted before the serial in code leaves it
            // out and the one inserted after it counts it.
            builder.InsertRange(0, getByteHighLower(serail));
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.AddRange(new byte[2]);

            byte[] bytes = builder.ToArray();
            pCRC.ConCRC(ref bytes, bytes.Length - 2);

            return bytes;
        }

        /// <summary>
        /// 查询序列号（顺序号/诊断数据)
        /// </summary>
        /// <param name="serail">.9.3.1 Interval Performance Monitoring - 0x0009A0</param>
        public byte[] makeQueryRecodeInMonitor(uint serail)
        {
            // Unlike the time-based queries, the serial is the first payload element, so the first
            // length covers the serial, the command tag and the two zero bytes together.
            System.Collections.Generic.List<byte> builder = new System.Collections.Generic.List<byte>();

            // The cast runs unchecked by default, so a uint above int.MaxValue becomes a negative
            // int before getByteHighLower receives it.
            builder.AddRange(getByteHighLower((int)serail));
            builder.AddRange(new byte[2] { 0, 0x0C }); // 命令标签 :查询序列号（顺序号/诊断数据) - 0000C0 
            builder.AddRange(new byte[2]); // 解码函数
            // No tag is inserted between this length and the next one, so two length fields end up
            // next to each other, the outer one counting the inner one as well.
            builder.InsertRange(0, getByteHighLower(builder.Count));

            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.AddRange(new byte[2]);

            byte[] bytes = builder.ToArray();
            pCRC.ConCRC(ref bytes, bytes.Length - 2);

            return bytes;
        }

        /// <summary>
        /// 从监护仪中获取MAC
        /// </summary>
        /// <param name="serail">设备ID0009A0 - Interval Performance Monitoring ID</param>
        public byte[] makeQueryMacSerailInMonitor(uint serail)
        {
            // Same layout as makeQueryRecodeInMonitor; only the command tag differs, 0x04 here
            // instead of 0x0C.
            System.Collections.Generic.List<byte> builder = new System.Collections.Generic.List<byte>();

            builder.AddRange(getByteHighLower((int)serail));
            builder.AddRange(new byte[2] { 0, 0x04 }); // 命令标签
            builder.AddRange(new byte[2]); // 解码函数
            builder.InsertRange(0, getByteHighLower(builder.Count));

            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.AddRange(new byte[2]);

            byte[] bytes = builder.ToArray();
            pCRC.ConCRC(ref bytes, bytes.Length - 2);

            return bytes;
        }
        /// <summary>
        /// 断开链接
        /// </summary>
        /// <param name="serail">设备ID0009A0 - Interval Performance Monitoring ID</param>
        public byte[] makeDischargeLink(uint serail)
        {
            // Same layout again, with command tag 0x03.
            System.Collections.Generic.List<byte> builder = new System.Collections.Generic.List<byte>();

            builder.AddRange(getByteHighLower((int)serail));
            builder.AddRange(new byte[2] { 0, 0x03 }); // 命令标签
            builder.AddRange(new byte[2]); // 解码函数
            builder.InsertRange(0, getByteHighLower(builder.Count));

            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.AddRange(new byte[2]);

            byte[] bytes = builder.ToArray();
            pCRC.ConCRC(ref bytes, bytes.Length - 2);

            return bytes;
        }
        /// <param name="serail">设备ID0009A0 - Interval Performance Monitoring ID</param>
        public byte[] makeDischarge(uint serail)
        {
            // Three tagged entries are built back to front, 0x095A first, then 0x095D, then
            // 0x095C, so in the finished array they appear as 0x095C, 0x095D, 0x095A, the same
            // tags and order that GetPatientSetBuff writes for first name, second name and Mrn.
            System.Collections.Generic.List<byte> builder = new System.Collections.Generic.List<byte>();

            builder.AddRange( new byte[2] { 0, 0x20 });// invoke handle
            // Two lengths are inserted in a row: the first is 2, the size of the two data bytes,
            // and the second is read from Count, so it also counts the first length. This mirrors
            // the explicit Length and Length + 2 pair used for the next two entries.
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 9, 0x5a });
            byte[] row = new byte[2] { 0, 0x20 };
            builder.InsertRange(0, row);
            // Inserted inner value first, so in the array row.Length + 2 = 4 comes before
            // row.Length = 2, giving the tag, length plus two, length, data pattern.
            builder.InsertRange(0, getByteHighLower(row.Length));
            builder.InsertRange(0, getByteHighLower(row.Length + 2));
            builder.InsertRange(0, new byte[2] { 9, 0x5D });
            byte[] col = new byte[]{ 0x67,0x2A ,0x5B,0x58,0x68,0x63 };
            // The six bytes are sent as given; their two length fields come out as 8 and 6.
            builder.InsertRange(0, col);
            builder.InsertRange(0, getByteHighLower(col.Length));
            builder.InsertRange(0, getByteHighLower(col.Length + 2));
            builder.InsertRange(0, new byte[2] { 9, 0x5C });
            // This length covers all three entries built so far but none of the headers that
            // follow.
            builder.InsertRange(0, getByteHighLower(builder.Count)); //length 
           

            builder.InsertRange(0, new byte[2] { 0, 3 }); //poll id
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 3 }); //binid
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 0x0A }); //顺序号
            // The id is inserted after the length above and before the length below, so the
            // inner length leaves it out and the outer one includes it.
            builder.InsertRange(0, getByteHighLower((int)serail)); //ID	0009A0 - Interval Performance Monitoring

            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 });//type
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 }); //SubType

            builder.AddRange(new byte[2]);

            byte[] bytes = builder.ToArray();
            pCRC.ConCRC(ref bytes, bytes.Length - 2);

            return bytes;
        }
        /// <summary>
        /// 获取020a响应
        /// </summary>
        /// <param name="serail">序列号</param>
        public byte[] make020AResponse(uint serail)
        {
            // Only two tag and length layers wrap this payload and there is no command tag: the
            // serial and six zero bytes form the payload, inside the {0, 3} layer and the outer
            // {0, 1} one.
            System.Collections.Generic.List<byte> builder = new System.Collections.Generic.List<byte>();
           
            builder.AddRange(getByteHighLower((int)serail)); // ID	0009A0 - Interval Performance Monitoring
            builder.AddRange(new byte[6]); // invoke handle
            // This length counts the serial plus the six zero bytes.
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 3 });// poll id
            builder.InsertRange(0, getByteHighLower(builder.Count));
            builder.InsertRange(0, new byte[2] { 0, 1 });
            builder.AddRange(new byte[2]);    //CRC 
            byte[] bytes = builder.ToArray();
            pCRC.ConCRC(ref bytes, bytes.Length - 2);

            return bytes;
        }
        /// <summary>
        /// 菲莉普床号数据组合
        /// </summary>
        public byte[] patientInfoSetBedLable(int serail, string labelStr)
        {
            byte[] tmp;
            System.Collections.Generic.List<byte> bytebuilder = new System.Collections.Generic.List<byte>();
            //床号标签
            byte[] bytelabelStr = System.Text.Encoding.BigEndianUnicode.GetBytes(labelStr);
            // The label is encoded as UTF-16 big-endian. An empty string gives only the two
            // trailing zero bytes and a length value of 2, and a null string makes GetBytes throw
            // ArgumentNullException.
            bytebuilder.AddRange(new byte[] { 0xe6, 0x7b });
            // The + 2 covers the two zero bytes appended after the text, so "A12" gives a
            // value of 8.
            bytebuilder.AddRange(getByteHighLower(bytelabelStr.Length + 2));
            bytebuilder.AddRange(bytelabelStr);
            bytebuilder.AddRange(new byte[2] { 0, 0 });

            //handle
            bytebuilder.AddRange(new byte[] { 0xe6, 0x79 });
            bytebuilder.AddRange(new byte[2] { 0, 0x0a });
            bytebuilder.AddRange(new byte[2] { 0, 3 });
            // The value 6 equals the number of tag bytes added next, which are the same three tags
            // that makeDischarge and GetPatientSetBuff use.
            bytebuilder.AddRange(new byte[2] { 0, 6 });
            bytebuilder.AddRange(new byte[] { 0x09, 0x5c, 0x09, 0x5d, 0x09, 0x5a });

            // From here the frame grows outward: each length is read from Count before its tag is
            // inserted in front of it, so a length covers everything built so far but not its own
            // tag.
            int tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, getByteHighLower(2));

            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, getByteHighLower(2));

            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, getByteHighLower(0x0a));

            // The id sits between two length fields. The length above leaves it out, while the
            // length below includes it.
            bytebuilder.InsertRange(0, getByteHighLower(serail));

            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, getByteHighLower(1));


            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, getByteHighLower(1));

            bytebuilder.AddRange(new byte[2] { 0, 0 });

            tmp = bytebuilder.ToArray();
            pCRC.ConCRC(ref tmp, tmp.Length - 2);
            return tmp;
        }

        /// <summary>
        /// 绑定床号时发送的数据：变量绑定请求
        /// </summary>
        public byte[] BedBinding(int serail)
        {
            System.Collections.Generic.List<byte> bytebuilder = new System.Collections.Generic.List<byte>();
            //绑定
            bytebuilder.AddRange(new byte[] { 0, 0xa1 });
            // The zero pair is inserted at index 0 after the 0x00A1 pair was added, so the payload
            // reads 00 00 00 A1 and the first length is 4.
            bytebuilder.InsertRange(0, new byte[2]);
            int tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, new byte[2] { 0, 8 });
            // The serial is inserted after the {0, 8} tag, so it sits outside the first length and
            // inside the second.
            bytebuilder.InsertRange(0, getByteHighLower(serail));

            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, new byte[2] { 0, 1 });

            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, new byte[2] { 0, 1 });


            bytebuilder.AddRange(new byte[2] { 0, 0 });

            byte[] tmp = bytebuilder.ToArray();
            pCRC.ConCRC(ref tmp, tmp.Length - 2);

            return tmp;
        }

        /// <summary>
        /// 刷新监护仪上的患者信息
        /// </summary>
        public byte[] GetPatientSetBuff(uint Serial, string firstName, string secondName, string Mrn)
        {
            // The three strings are UTF-16 big-endian, and a null argument makes GetBytes throw
            // before anything is built.
            byte[] bytesfirstNameStr = System.Text.Encoding.BigEndianUnicode.GetBytes(firstName);//fistname
            byte[] bytessecoundNameStr = System.Text.Encoding.BigEndianUnicode.GetBytes(secondName);//secname
            byte[] bytesMrnStr = System.Text.Encoding.BigEndianUnicode.GetBytes(Mrn);//id
            System.Collections.Generic.List<byte> bytebuilder = new System.Collections.Generic.List<byte>();

            // Each of the three entries is laid out as tag, text length + 2, text length, text;
            // for a first name "Li" that gives 0x095C, then 6, then 4, then the four text bytes.
            // An empty name gives 2 and 0 with no text bytes.
            bytebuilder.AddRange(new byte[] { 0x09, 0x5c });
            bytebuilder.AddRange(getByteHighLower(bytesfirstNameStr.Length + 2));
            bytebuilder.AddRange(getByteHighLower(bytesfirstNameStr.Length));
            bytebuilder.AddRange(bytesfirstNameStr);

            bytebuilder.AddRange(new byte[] { 0x09, 0x5d });
            bytebuilder.AddRange(getByteHighLower(bytessecoundNameStr.Length + 2));
            bytebuilder.AddRange(getByteHighLower(bytessecoundNameStr.Length));
            bytebuilder.AddRange(bytessecoundNameStr);

            bytebuilder.AddRange(new byte[] { 0x09, 0x5a });
            bytebuilder.AddRange(getByteHighLower(bytesMrnStr.Length + 2));
            bytebuilder.AddRange(getByteHighLower(bytesMrnStr.Length));
            bytebuilder.AddRange(bytesMrnStr);

            // No zero bytes follow the texts here, unlike the label in patientInfoSetBedLable, so
            // this first length is simply the total size of the three entries.
            int tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, getByteHighLower(0x03));

            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, getByteHighLower(0x03));

            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, new byte[2] { 0, 0x0a });

            // The cast from uint to int applies here too. The id is not counted by the length
            // above but is counted by the one below.
            bytebuilder.InsertRange(0, getByteHighLower((int)Serial));

            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, new byte[2] { 0, 1 });

            tmplength = bytebuilder.Count;
            bytebuilder.InsertRange(0, getByteHighLower(tmplength));
            bytebuilder.InsertRange(0, new byte[2] { 0, 1 });


            bytebuilder.AddRange(new byte[2] { 0, 0 });

            byte[] tmp = bytebuilder.ToArray();
            pCRC.ConCRC(ref tmp, tmp.Length - 2);

            return tmp;
        }

        #region 数据
        /// <summary>
        /// One checksum object per DalvibexControl instance, used by every builder method; the
        /// methods keep everything else in locals, so this field is the only state they share.
        /// </summary>
        private ZentevikCRC pCRC = new ZentevikCRC();		//CRC校验
        #endregion
    }
}
