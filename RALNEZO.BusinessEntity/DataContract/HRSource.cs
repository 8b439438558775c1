using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary> 
    /// 信号源枚举值 成人模块枚举
    /// </summary>
    public enum HRSource
    {
        /// <summary>
        /// 无效信号
        /// </summary>
        NullSignal = -1,
        /// <summary> 
        /// 关  模块关闭
        /// </summary>
        OFF = 0,
        /// <summary>
        /// ECG  
        /// </summary>
        ECG = 1,
        /// <summary>
        /// PR  
        /// </summary>
        PR = 2,
    }

}
