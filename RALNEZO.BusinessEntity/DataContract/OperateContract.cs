using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 模块聚合操作客户端同步类
    /// </summary>
    [DataContract]
    public class OperateContract
    {
        /// <summary>
        /// 当前操作用户
        /// </summary>
        [DataMember]
        public UserIdentity UserInfo { get; set; }
        /// <summary>
        /// 病人病例号
        /// </summary>
        [DataMember]
        public int DBKey { get; set; }
        /// <summary>
        /// 表示模块或书签
        /// </summary>
        [DataMember]
        public OperModel OPerModel { get; set; }
        /// <summary>
        /// 实时数据或历史数据
        /// </summary>
        [DataMember]
        public bool IsRealTime { get; set; }
    }
    /// <summary>
    /// 请求模块聚合操作传输类
    /// </summary>
    [DataContract]
    public class OPeration
    {
        /// <summary>
        /// 请求模块聚合
        /// </summary>
        [DataMember]
        public OperModel perModel { get; set; }
    }
    /// <summary>
    /// 请求模块聚合的返回传输类
    /// </summary>
    [DataContract]
    public class OPerationResult
    {
        /// <summary>
        /// 读写类型
        /// </summary>
        [DataMember]
        public BlockType BlockType { get; set; }
        /// <summary>
        /// 模块聚合类型
        /// </summary>
        [DataMember]
        public OperModel OperModel { get; set; }
        /// <summary>
        /// 请求需要被屏蔽的用户
        /// </summary>
        [DataMember]
        public Dictionary<string /*用户唯一标识*/, List<OperModel> /*用户请求模块聚合*/> BlockUser { get; set; }

    }
}
