using System;
using System.Globalization;

namespace ZenteNia
{
    /// <summary>
    /// Model-name table and text and date helpers for the decoders.
    /// </summary>
    public class DeviceName : DataCheck
    {
        /// <summary>
        /// Model names indexed by the model byte of a frame. The names are not part of this code:
        /// the table is a placeholder of 256 blank entries, so that any byte indexes it.
        /// </summary>
        public string[] GetDeviceNameList()
        {
            string[] names = new string[256];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = string.Empty;
            }
            return names;
        }

        /// <summary>
        /// Reads len ASCII digits as yyyyMMdd (or yyyyMMddHHmmss); anything else gives DateTime.MinValue.
        /// </summary>
        protected DateTime ASCIIToDatetTime(byte[] recvDataBuf, int start, int len = 8)
        {
            DateTime value;
            string text = ASCIIToString(recvDataBuf, start, len, false);
            if (DateTime.TryParseExact(text, new[] { "yyyyMMdd", "yyyyMMddHHmmss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
            {
                return value;
            }
            return DateTime.MinValue;
        }
    }
}
