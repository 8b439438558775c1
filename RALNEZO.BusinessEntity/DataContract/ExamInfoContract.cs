/*
 * Holds one exam's details as a plain class with auto-properties and one public field. Its only
 * logic is in Start, which drops any sub-second part when a value is assigned.
 */
using System;


namespace RALNEZO.BusinessEntity.DataContract
{
    public class ExamInfoContract
    {

        public int ExamID
        {
            get;
            set;
        }


        public string Reason
        {
            get;
            set;
        }


        public string Style
        {
            get;
            set;
        }


        private DateTime? _start = null;
        public DateTime? Start
        {
            get
            {
                return _start;
            }
            set
            {
                if (value != null)
                {
                    DateTime originalValue = value.Value;
                    // Subtracting Ticks modulo TicksPerSecond (10,000,000 ticks) removes the
                    // fractional second. For example, 10:15:30.750 is stored as 10:15:30.000.
                    // AddTicks keeps the value's Kind, and a null value is stored unchanged.
                    _start = originalValue.AddTicks(-(originalValue.Ticks % TimeSpan.TicksPerSecond));
                }
                else
                {
                    _start = value;
                }
            }
        }


        public uint TimeLen
        {
            get;
            set;
        }


        public int? patID;


        public int DevNo
        {
            get;
            set;
        }


        public string DevName
        {
            get;
            set;
        }


        public uint? FHRAlarmLower
        {
            get;
            set;
        }


        public uint? FHRAlarmUpper
        {
            get;
            set;
        }


        public bool FHR1Exist
        {
            get;
            set;
        }


        public bool FHR2Exist
        {
            get;
            set;
        }

    }
}
