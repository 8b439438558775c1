using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 数据库操作结果类
    /// </summary>
    [DataContract]
    public class DBOperateResult
    {
        #region 构造方法
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DBOperateResult()
        {

        }
        #endregion
        #region 属性
        /// <summary>
        /// 数据库操作结果码
        /// </summary>
        [DataMember]
        public DBOperateResultCode DbOperateResultCode { get; set; }
        /// <summary>
        /// 数据库操作影响的记录数
        /// </summary>
        [DataMember]
        public int ReturnCount { get; set; }
        /// <summary>
        /// 数据库操作所返回的分配ID
        /// </summary>
        [DataMember]
        public List<int> DataAssignID { get; set; }
        #endregion
    }

    /// <summary>
    /// 数据库操作状态码
    /// </summary>
    [DataContract, Flags]
    public enum DBOperateResultCode
    {
        /// <summary>
        /// 有重复记录,返回 ReturnCount 为重复记录数量
        /// </summary>
        [EnumMember]
        HaveRepeatRecord = 0x0,
        /// <summary>
        /// 记录不存在
        /// </summary>
        [EnumMember]
        RecordNotExist = 0x1,
        
        /// <summary>
        /// 添加记录成功
        /// </summary>
        [EnumMember]
        AddOK = 0x2,
        /// <summary>
        /// 添加记录失败
        /// </summary>
        [EnumMember]
        AddErr = 0x3,


        /// <summary>
        /// 更新记录成功
        /// </summary>
        [EnumMember]
        UpdateOK = 0x4,
        /// <summary>
        /// 更新记录失败
        /// </summary>
        [EnumMember]
        UpdateErr = 0x5,


        /// <summary>
        /// 删除记录成功
        /// </summary>
        [EnumMember]
        DeleteOK = 0x6,
        /// <summary>
        /// 删除记录失败
        /// </summary>
        [EnumMember]
        DeleteErr = 0x7,
    }
    
}
