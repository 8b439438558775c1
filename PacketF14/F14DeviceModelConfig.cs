/*
 * Builds a DecodeConfig from the model configuration units, attaches it to a fresh
 * ObstetricDevInfo14, then turns its module flags into the joined module string. The loop reads
 * type-length-data units and skips each by its length, so units it does not know are logged and
 * passed over. Any exception ends decoding and is logged without being passed on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZenteNia;
using NLogAPP;

namespace PacketF14
{
    /// <summary>
    /// Decodes the model configuration: 0x80 model name (ASCII), then one unit per module whose
    /// first byte is 0x01 when it is installed: 0x81 FMAP, 0x82 FMIP, 0x83 ECG, 0x84 SpO2, 0x85
    /// NIBP, 0x86 fetal extension. ModelstrConfig lists the installed modules joined with "+".
    /// </summary>
    public class F14DeviceModelConfig : FTSDataF14
    {
        public F14DeviceModelConfig(CommonEnumConst.CMDType cmdType)
        {
            CurrentCMDType = cmdType;
        }
        public override void InitReult(byte[] tempb_decode, int index)
        {
            try
            {
                DataF14 = new ObstetricDevInfo14(CurrentCMDType);
                DecodeConfig config = new DecodeConfig();
                // Attached before the loop, so if a unit throws, decodeConfig still holds the
                // fields read so far while ModelstrConfig and sConfig stay unset.
                DataF14.decodeConfig = config;
                while (index < tempb_decode.Length)
                {
                    int type = getUint16(tempb_decode, index);
                    index += 2;
                    int unitLength = getUint16(tempb_decode, index);
                    index += 2;
                    if (type == 0x80)//机型
                    {
                        // Trailing NULs and spaces are trimmed, so a name of padding only becomes
                        // an empty string; a unit length past the end of the buffer makes
                        // GetString throw.
                        config.DevName = Encoding.ASCII.GetString(tempb_decode, index, unitLength).TrimEnd('\0', ' ');
                    }
                    else if (type == 0x81)
                    {
                        // Only the first data byte is read; any further bytes of the unit are
                        // skipped with the rest of it.
                        config.HaveFMAP = BooleanValue(tempb_decode[index]);
                    }
                    else if (type == 0x82)
                    {
                        config.HaveFMIP = BooleanValue(tempb_decode[index]);
                    }
                    else if (type == 0x83)
                    {
                        config.HaveECG = BooleanValue(tempb_decode[index]);
                    }
                    else if (type == 0x84)
                    {
                        config.HaveSp02 = BooleanValue(tempb_decode[index]);
                    }
                    else if (type == 0x85)
                    {
                        config.HaveNIBP = BooleanValue(tempb_decode[index]);
                    }
                    else if (type == 0x86)
                    {
                        config.HaveFetalExtend = BooleanValue(tempb_decode[index]);
                    }
                    else
                    {
                        LogApp.Instance.logger.Info(ClientIP + " ***  ModelConfig type=unknow");
                    }
                    index += unitLength;	// 移动内存地址指针，跳出此数据单元
                }
                // The order is fixed here, not taken from the packet: with FMAP and ECG installed
                // the result is "FMAP+ECG", and with no module it is an empty string.
                List<string> modules = new List<string>();
                if (config.HaveFMAP) modules.Add("FMAP");
                if (config.HaveFMIP) modules.Add("FMIP");
                if (config.HaveECG) modules.Add("ECG");
                if (config.HaveSp02) modules.Add("SpO2");
                if (config.HaveNIBP) modules.Add("NIBP");
                if (config.HaveFetalExtend) modules.Add("FetalExtend");
                DataF14.ModelstrConfig = string.Join("+", modules);
                config.sConfig = DataF14.ModelstrConfig;
            }
            catch (Exception ex)
            {
                LogApp.Instance.logger.Error(ex.ToString());
            }
        }
    }
}
