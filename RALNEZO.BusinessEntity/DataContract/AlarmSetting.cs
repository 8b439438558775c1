namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 报警设置类
    /// </summary>
    public class AlarmSetting
    {
        /// <summary>
        /// 开启
        /// </summary>
        public bool Enable { get; set; }
        /// <summary>
        /// 下限
        /// </summary>
        public float Lower { get; set; }
        /// <summary>
        /// 下限最大
        /// </summary>
        public float LowerMax;
        /// <summary>
        /// 下限最小
        /// </summary>
        public float LowerMin;
        /// <summary>
        /// 上限
        /// </summary>
        public float Upper { get; set; }
        /// <summary>
        /// 上限最大
        /// </summary>
        public float UpperMax;
        /// <summary>
        /// 上限最小
        /// </summary>
        public float UpperMin;
        /// <summary>
        /// 报警等级
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 报警等级最大
        /// </summary>
        public int LevelMax;
        /// <summary>
        /// 报警等级最小
        /// </summary>
        public int LevelMin;
        /// <summary>
        /// 持续时间
        /// </summary>
        public int Keep { get; set; }
        /// <summary>
        /// 持续时间最大
        /// </summary>
        public int KeepMax;
        /// <summary>
        /// 持续时间最小
        /// </summary>
        public int KeepMin;
        /// <summary>
        /// 报警名称
        /// </summary>
        public string AlarmName { get; set; }
        /// <summary>
        /// 报警类型
        /// </summary>
        public AlarmStyle Style { get; set; }
    }
}
