using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 主从数据库契约类型
    /// </summary>
    public enum ContractType
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = -1,
        /// <summary>
        /// 菜单契约
        /// </summary>
        Menu = 0,
        /// <summary>
        /// 操作契约
        /// </summary>
        Operation = 1,
        /// <summary>
        /// 角色契约
        /// </summary>
        Role = 2,
        /// <summary>
        /// 配置标识集契约
        /// </summary>
        ConfigResult = 3,
        /// <summary>
        /// 树契约
        /// </summary>
        Tree = 4,
        /// <summary>
        /// 所有用户
        /// </summary>
        AllUser = 5,
    }
}
