using System;
using System.Runtime.Serialization;

namespace DAL.Models
{
    /// <summary>
    /// 自动记忆的输入条目（评估标签）
    /// </summary>
    [Serializable]
    [DataContract]
    public class autoremember
    {
    }
}
