/*
 * Plain data holders: CTGDataPre carries six Int16 sample buffers with events, safety limits and
 * hospital text, ListDataPre and PartDataPre carry record lists with patient and hospital text,
 * and HisInfo carries a flag with path, time and name strings. SettingConfig is the only class
 * here marked as a data contract. Each constructor creates its collections empty, so callers can
 * Add without null checks. Object members such as MaterInfor stay null until a caller assigns
 * them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    public class CTGDataPre
    {
        public List<Int16> Fhr1Buf;
        public List<Int16> Fhr2Buf;
        public List<Int16> UaBuf;
        public List<Int16> AfmBuf;
        public List<Int16> EcgBuf;
        public List<Int16> BrilalinO2Buf;
        public List<EventContract> EventList;
        public uint SafeTopLimit;
        public uint SafeLowLimit;
        /// <summary>
        /// BuffCount is a separate field, and nothing in this class derives it from the buffer
        /// lengths, so it holds only what a caller writes into it.
        /// </summary>
        public int BuffCount;
        public MaterInfo MaterInfor;
        public string HospitalName;
        public string HospitalAddr;
        public string HospitalTele;
        public BaseConfigContract BaseConfig;
        public SettingConfig settingConfig;

        /// <summary>
        /// Only the six buffers and EventList are created here; MaterInfor, BaseConfig,
        /// settingConfig and the three hospital strings start null.
        /// </summary>
        public CTGDataPre()
        {
            Fhr1Buf = new List<short>();
            Fhr2Buf = new List<short>();
            UaBuf = new List<short>();
            AfmBuf = new List<short>();
            EcgBuf = new List<short>();
            BrilalinO2Buf = new List<short>();
            EventList = new List<EventContract>();
        }
    }

    public class ListDataPre
    {
        public List<NIBP> NIBPList;
        public List<EventContract> EventCollect;
        public List<MVSTrend> MVSTrend;
        public List<LaborInfoContract> LaborInfoList;
        public MaterInfo MaterInfor;
        public string HospitalInfo;
        public string HospitalContract;

        /// <summary>
        /// Only the four lists are created; MaterInfor and both hospital strings start null.
        /// </summary>
        public ListDataPre()
        {
            NIBPList = new List<NIBP>();
            EventCollect = new List<EventContract>();
            MVSTrend = new List<MVSTrend>();
            LaborInfoList = new List<LaborInfoContract>();
        }
    }

    public class PartDataPre
    {
        public List<PartogramInfoContract> PartDatas;
        public MaterInfo MaterInfor;
        public string HospitalInfo;
        public string HospitalContract;

        public PartDataPre()
        {
            PartDatas = new List<PartogramInfoContract>();
        }
    }

    public class HisInfo
    {
        public bool Hisflag;
        public string Pathstr;
        public string ReserveID;
        public string Timestr;

        #region add new for Macro
        public string MatNamestr;
        public string MatNumstr;
        #endregion

        /// <summary>
        /// Every string except ReserveID starts empty rather than null; ReserveID stays null until
        /// it is set.
        /// </summary>
        public HisInfo()
        {
            Hisflag = false;
            Timestr = "";
            Pathstr = "";
            #region add new for Macro
            this.MatNamestr = "";
            this.MatNumstr = "";
            #endregion
        }
    }

    [DataContract]
    public class SettingConfig
    {
        [DataMember]
        public int WaveSpeed;
        [DataMember]
        public int Shift;
        [DataMember]
        public int backPaper;
        [DataMember]
        public int isAbsTimePrt;
        [DataMember]
        public bool isSolid;
        [DataMember]
        public int nibpUnit;
        [DataMember]
        public int tempUnit;
        [DataMember]
        public bool MhrConfig;
        [DataMember]
        public bool MSpo2Config;
        [DataMember]
        public bool ifShowSafeRec;
        [DataMember]
        public int GUI_COLOR;
        [DataMember]
        public string formate;
        [DataMember]
        public bool ifShowLabSimple;
        [DataMember]
        public bool ifShowDelLable;
        [DataMember]
        public bool ifShowRESP;
        /// <summary>
        /// The initializer value 2 applies only when the object is built with new.
        /// DataContractSerializer skips constructors and field initializers, so a payload without
        /// AfmMode yields 0.
        /// </summary>
        [DataMember]
        public int AfmMode=2;
        [DataMember]
        public bool ifShowFmCount;
    }

}
