/*
 * Decodes a status block through basicData and, only if that succeeds, a second buffer holding a
 * hex date, the current data ID and a list of further IDs. Any exception sets DecodeResult to
 * false and is logged.
 */
using System;
using System.Collections.Generic;
using NLogAPP;

namespace AlbeFen
{
    public class DataIDCounter:BasicData
    {

        public string DateTimeNow = "";
        public string CurrentDataID = "";

        public List<string> DataIDList = new List<string>();
        public int alarmState = -1;

        public DataIDCounter()
        {
        }
        public DataIDCounter(byte[] messageBuffer, byte[] DataIDByte)
        {

            try
            {
                basicData(messageBuffer);
                if (DecodeResult)
                {
                    int index = 0;
                    // Layout: 7 date bytes, 1 skipped byte, a 4-byte current ID, 2 skipped bytes,
                    // then a big-endian byte count.
                    DateTimeNow = getDateString(DataIDByte, ref index);
                    index += 1;//pass Daignosis
                    CurrentDataID = getSerailNumber(DataIDByte, index);
                    index += 4;
                    index += 2;//pass DeviceID
                    Int32 count = U16(DataIDByte, index);
                    index += 2;

                    // count is in bytes and each ID takes four, so a count of 8 yields two IDs; a
                    // count of 5 also reads two IDs, eight bytes in all.
                    Int32 k = 0;
                    string id = "";
                    while (k < count)
                    {
                        id = getSerailNumber(DataIDByte, index);
                        k += 4;
                        DataIDList.Add(id);
                        index += 4;
                    }

                    DecodeResult = true;
                }
                else
                    DecodeResult = false;
            }
            catch (Exception o)
            {
                DecodeResult = false;
                LogApp.Instance.logger.Error(o.ToString());
            }
        }


        public override void MakeBraletiaData()
        {

            try
            {
                // Adds only exception logging around the base packet build.
                base.MakeBraletiaData();
                return;
            }
            catch (Exception o)
            {
                LogApp.Instance.logger.Error(o.ToString());
                return;
            }
        }
    }
}
