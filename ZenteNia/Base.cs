/*
 * Decodes a monitor's header into DeviceConfig and reshapes byte waveforms. headerSetting reads a
 * model byte from the frame. It takes the configuration byte either from the frame or from
 * ConfigList, indexed by that model byte. When that byte is non-zero it fills the device name,
 * then calls SetConfig and then SetConfigString; that order matters because the string is built
 * from the flags. PackWave keeps every second byte of a span, and RestoreWave spreads samples back
 * out and fills the gaps between them by averaging.
 */
using ZenteNia;
using System;
using System.Linq;
using System.Net.Sockets;
namespace ZenteNia
{
    public class Base : DeviceName
    {
        /// <summary>
        /// CMS-7S帧头+Data
        /// </summary>
        protected byte[] ConfigList;
        /// <summary>
        /// 设备名称数组
        /// </summary>
        protected string[] DevNameList;
        /// <summary>
        /// 解码后的配置
        /// </summary>
        protected DecodeConfig DeviceConfig;
        protected ObstetricDevInfo decodeData;
        /// <summary>
        /// 设备类型
        /// </summary>
        protected int HardDevID;
        public int ECGRate = 125;                               //存储到数据库中ECG波形的频率，默认为125
        public int RESPRate = 60;
        public int PlethRate = 60;
        /// <summary>
        /// 配置
        /// </summary>
        public byte nConfig;
        public Base()
        {
            // headerSetting indexes this array with the raw model byte; a byte beyond its end
            // throws, and the exception is only logged.
            DevNameList = GetDeviceNameList();
            DeviceConfig = new DecodeConfig();
        }
        /// <summary>
        /// 设置机型+配置信息
        /// </summary>
        /// <param name="srcBuffer"></param>
        /// <param name="MonitorTypeIndex"></param>
        /// <param name="configIndex"></param>
        protected void headerSetting(byte[] srcBuffer, int MonitorTypeIndex, int configIndex = -1)
        {
            try
            {
                #region

                Byte nDevice = srcBuffer[MonitorTypeIndex];
                // Only a positive configIndex reads the frame; the default -1, and also 0, fall
                // back to the ConfigList entry for the model.
                if (configIndex > 0)
                {
                    nConfig = srcBuffer[configIndex];
                }
                else
                {
                    nConfig = ConfigList[nDevice];
                }

                // A zero configuration leaves DeviceConfig as it was after the previous header,
                // name and flags included, although nConfig already holds the new value.
                if (nConfig > 0)
                {
                    DeviceConfig.DevName = DevNameList[nDevice];
                    SetConfig();
                    SetConfigString();
                }
                else
                {
                    NLogAPP.LogApp.Instance.logger.Info("Head package : Config invaild=" + nConfig);
                }
                #endregion
            }
            catch (Exception ex)
            {
                // An indexing failure is logged and swallowed, so the caller gets no sign that
                // DeviceConfig was not updated.
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }
        }
        //N800_V1.1内部模块Installed标志位 
        protected void SetConfig()
        {
            try
            {
                // Bits 0x20 and 0x80 are not read. For example, 0x15 sets FMAP, ECG and NIBP and
                // clears the other three flags.
                DeviceConfig.HaveFMAP = ((nConfig & 0x01) == 0x01);
                DeviceConfig.HaveFMIP = ((nConfig & 0x02) == 0x02);
                DeviceConfig.HaveECG = ((nConfig & 0x04) == 0x04);
                DeviceConfig.HaveSp02 = ((nConfig & 0x08) == 0x08);
                DeviceConfig.HaveNIBP = ((nConfig & 0x10) == 0x10);
                DeviceConfig.HaveFetalExtend = ((nConfig & 0x40) == 0x40);
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }
        }
        //N800_V1.1拼凑配置信息
        protected void SetConfigString()
        {
            // Builds one "+" prefixed tag per installed module, in bit order. For example, 0x0C
            // gives "+MECG+BrilaLinO2"; no flags give an empty string.
            string s = "";
            try
            {
                if (DeviceConfig.HaveFMAP)
                {
                    s += "+FM(AP)"; //1
                }
                if (DeviceConfig.HaveFMIP)
                {
                    s += "+FM(IP)";
                }
                if (DeviceConfig.HaveECG)
                {
                    s += "+MECG"; //4
                }
                if (DeviceConfig.HaveSp02)
                {
                    s += "+BrilaLinO2"; //8
                }

                if (DeviceConfig.HaveNIBP)
                {
                    s += "+NIBP"; //16
                }
                if (DeviceConfig.HaveFetalExtend)
                {
                    s += "+MHR(Fetal)";  //64
                }
                DeviceConfig.sConfig = s;
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }
        }
        /// <summary>
        /// 解析双字节的波形
        /// </summary>
        /// <param name="inputBuf"></param>
        /// <param name="from"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        protected byte[] PackWave(byte[] inputBuf, long from, long len)
        {
            // The result is always 1024 bytes. Only the first len/2 entries, rounded up, are
            // written and the rest stay zero; with len 6 it holds inputBuf[from], [from+2] and
            // [from+4]. A span past either array is logged and the partly filled buffer is
            // returned.
            byte[] outBuf = new byte[1024];
            try
            {
                long i = 0;
                for (i = 0; i < len; i = i + 2)
                {
                    outBuf[i / 2] = inputBuf[from + i];
                }
            }
            catch (Exception ex)
            {
                NLogAPP.LogApp.Instance.logger.Error(ex.Message);
            }
            return outBuf;
        }
        /// <summary>
        /// 数据偏移
        /// </summary>
        /// <param name="inputBuf"></param>
        /// <param name="from"></param>
        /// <param name="len"></param>
        protected byte[] RestoreWave(byte[] inputBuf, long from, long len)
        {
            byte[] outBuf = new byte[1024];
            long i = 0;
            // The first len-1 samples go to the even slots 0, 2, ..., 2(len-2).
            for (i = 0; i < len - 1; i++)
            {
                outBuf[i * 2] = inputBuf[from + i];
            }
            // The last sample lands in slot 2len-3, the odd slot just before 2(len-1); with len 3
            // that is slot 3.
            outBuf[(len - 1) * 2 - 1] = inputBuf[from + len - 1];
            // Odd slots below 2(len-2) become the mean of their two even neighbours, or 0xFF when
            // either neighbour is 0xFF. The sum is divided as an integer before Math.Round, so 10
            // and 15 give 12. There is no try block here, so a bad span throws to the caller.
            for (i = 1; i < (len - 2) * 2; i = i + 2)
            {
                if (outBuf[i - 1] == 0xff || outBuf[i + 1] == 0xff)
                {
                    outBuf[i] = 0xff;
                }
                else
                {
                    outBuf[i] = (byte)Math.Round((double)((outBuf[i - 1] + outBuf[i + 1]) / 2));
                }
            }
            return outBuf;
        }
    }
}
