using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    #region 报警声音开关枚举类型 +ALARM_SOUND_Switch

    /// <summary>
    /// 报警声音开关
    /// </summary>
    public enum ALARM_SOUND_Switch
    {
        /// <summary>
        /// 报警声音关闭
        /// </summary>
        AlarmSoundOff = 0,
        /// <summary>
        /// 报警声音开启
        /// </summary>
        AlarmSoundOn = 1,
    }
    #endregion

    #region 报警暂停枚举类型 +ALARM_STATUS

    /// <summary>
    /// 报警暂停状态，如 静音时间 或 关闭报警  
    /// </summary>
    public enum ALARM_STATUS
    {
        /// <summary>
        /// 静音
        /// </summary>
        Silence,  
        /// <summary>
        /// 暂停1分钟
        /// </summary>
        PauseOneMin,
        /// <summary>
        /// 暂停2分钟
        /// </summary>
        PauseTwoMin,
        /// <summary>
        /// 暂停3分钟
        /// </summary>
        PauseThreeMin,
        /// <summary>
        /// 报警关闭
        /// </summary>
        Off,
    }
    #endregion

    #region 报警类型 -+AlarmStyle

    /// <summary>
    /// 报警类型，判断声音是否能够关闭  或者弹窗是否能关闭
    /// </summary>
    public enum AlarmStyle
    {
        /// <summary>
        /// 生理报警
        /// </summary>
        Physiological,
        /// <summary>
        /// 技术报警
        /// </summary>
        Technical
    }
    #endregion

}
