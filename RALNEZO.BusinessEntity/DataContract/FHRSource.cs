using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary> 
    /// 信号源枚举值 胎心专用检测模块枚举
    /// </summary>
    public enum FHRSource
    {
        /// <summary>
        /// 无效
        /// </summary>
        NullSignal = -1,//没有信号
        /// <summary> 
        /// 关  模块关闭
        /// </summary>
        OFF = 0,
        /// <summary>
        /// US2  
        /// </summary>
        US2 = 1,
        /// <summary>
        /// DECG  
        /// </summary>
        DECG = 2,
        /// <summary>
        /// MECG  
        /// </summary>
        MECG = 3,
        /// <summary>
        /// FSPO2  
        /// </summary>
        FSPO2 = 4,
        /// <summary>
        /// US1
        /// </summary>
        US1 = 5,

    }
}
