/*
 * Two PatientData subclasses. One wraps a payload of any type in cmsData. The other holds a nested
 * dictionary of strings keyed by two ints, created empty, plus a logical device ID, a DecodeConfig
 * and an online time.
 */
using System;
using System.Collections.Generic;

namespace ZenteNia
{
    public class ObstetricDevInfoMNew<T>:PatientData
    {
        public ObstetricDevInfoMNew()
        {
           
        }
        public T cmsData { get; set; }
    }
    public class ObstetricDevInfoMOLD : PatientData
    {
        public Dictionary<int, Dictionary<int, string>> Cms_Real { get; set; }

        public ObstetricDevInfoMOLD()
        {
            Cms_Real = new Dictionary<int, Dictionary<int, string>>();
        }

        public int LogicDeviceid { get; set; }

        public DecodeConfig ModelConfig { get; set; }

        public DateTime OnlineTime { get; set; }
    }
}
