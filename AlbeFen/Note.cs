/*
 * Decodes a text annotation frame: after the base class decodes the monitoring block, the slice is
 * read as UTF-8 with NUL characters removed. Notes containing the text (0%) are neither flagged
 * nor appended to the output record. The same test appears in SetNoteCanUse and MakeBraletiaData,
 * so both must change together.
 */
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlbeFen
{
    public class Note : BasicData
    {
        public string NoteStr = "";
        public Note()
        {
        }

        public Note(byte[] messageBuffer, byte[] noteBuffer)
        {
            try
            {
                this.basicData(messageBuffer);
                if (DecodeResult)
                {
                    NoteStr = Encoding.UTF8.GetString(noteBuffer, 0, noteBuffer.Length);
                    // Every NUL is removed, not just trailing ones, so a slice holding A, B and
                    // two zero bytes becomes the two-character string AB.
                    NoteStr = NoteStr.Replace("\0", "");

                    DecodeResult = true;
                }
                else
                {
                    DecodeResult = false;
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
                DecodeResult = false;
            }
        }

        public override void SetNoteCanUse()
        {
            try
            {
                //如果标注为压线标注，而且标注有效 0%（压线率），则不要显示
                if (!this.NoteStr.Contains("(0%)"))
                {
                    BRALETIAData[6] = (byte)(BRALETIAData[6] | 0x02); //标注有效
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }

        /// <summary>
        /// 开始拼装transShare数据
        /// </summary>
        public override void MakeBraletiaData()
        {
            try
            {
                base.MakeBraletiaData();
                //如果标注为压线标注，而且标注有效 0%（压线率），则不要显示
                if (!this.NoteStr.Contains("(0%)"))
                {
                    // The note bytes go after whatever base.MakeBraletiaData wrote, so the base
                    // call has to run first.
                    byte[] byt = getDestNote(deviceID, this.NoteStr);
                    BRALETIAData.AddRange(byt);
                }

            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.ToString());
            }
        }
    }
}
