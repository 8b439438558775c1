using System;

namespace ZenteNia
{
    /// <summary>
    /// Patient record sent by a monitor.
    /// </summary>
    public class DecodePatInfo
    {
        public string PatID { get; set; }
        public string PatName { get; set; }
        public int PatType { get; set; }
        public int PatSex { get; set; }
        public int Age { get; set; }
        /// <summary>
        /// Gestation week and day.
        /// </summary>
        public int GesWeek { get; set; }
        public int GesDay { get; set; }
        public float PatStature { get; set; }
        public float PatWeight { get; set; }
        public int patBloodType { get; set; }
        public DateTime PatBirthday { get; set; }
        public DateTime PatHospitalTimeIn { get; set; }
    }
}
