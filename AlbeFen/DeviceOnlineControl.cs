/*
 * Keeps a process-wide map from a MAC string to the patient and data IDs of that device, reached
 * through a Lazy singleton, with all lookups and updates done under dataLock. Only addPatient
 * creates entries, so resetPatient and setLastDataID silently do nothing for an unknown MAC.
 */
using System;
using System.Collections.Generic;

namespace AlbeFen
{
    public class DeviceOnlineControl
    {
        private readonly object dataLock = new object();

        private static readonly Lazy<DeviceOnlineControl> _instance =
        new Lazy<DeviceOnlineControl>(() => new DeviceOnlineControl());

        private Dictionary<string, PatientInfo> DevicePatientList;

        public static DeviceOnlineControl Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// The constructor is public, so separate instances with their own maps can exist alongside
        /// Instance.
        /// </summary>
        public DeviceOnlineControl()
        {
            DevicePatientList = new Dictionary<string, PatientInfo>();
        }

        /// <summary>
        /// An existing MAC keeps its current entry; resetPatient is the way to replace it.
        /// </summary>
        public void addPatient(string mac, string pid, string did)
        {
            lock (dataLock)
            {
                if (!DevicePatientList.ContainsKey(mac))
                {
                    DevicePatientList.Add(mac, new PatientInfo(pid, did));
                }
            }
        }

        public void resetPatient(string mac, string pid, string did)
        {
            lock (dataLock)
            {
                if (DevicePatientList.ContainsKey(mac))
                {
                    DevicePatientList[mac] = new PatientInfo(pid, did);
                }
            }
        }

        public void setLastDataID(string mac, string did)
        {
            lock (dataLock)
            {
                if (DevicePatientList.ContainsKey(mac))
                {

                    DevicePatientList[mac].LastdataID = did;
                }
            }
        }

        public bool existMonitor(string mac)
        {
            lock (dataLock)
            {
                if (DevicePatientList.ContainsKey(mac))
                {

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown MAC, so callers check existMonitor first. The
        /// stored object itself is returned, so changes made through it show up in the map.
        /// </summary>
        public PatientInfo GetMonitor(string mac)
        {
            lock (dataLock)
            {
                return DevicePatientList[mac];
            }
        }

        public class PatientInfo
        {
            public string patientID = "";
            public string dataID = "";
            public string LastdataID = "";

            /// <summary>
            /// Only the parameterless constructor sets this.
            /// </summary>
            public DateTime datetime;

            public PatientInfo()
            {
                datetime = System.DateTime.Now;
            }
            public PatientInfo(string pid, string did)
            {
                patientID = pid;
                dataID = did;
            }

        }

    }
}
