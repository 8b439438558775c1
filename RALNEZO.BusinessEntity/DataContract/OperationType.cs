namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 操作类型枚举
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// Default is -1, so the value 0 already means FindAll rather than "not set".
        /// </summary>
        Default = -1,//默认
        FindAll = 0, //查找全部
        FindOne = 1, //显示单个
        InsertOne = 2,//插入单个
        UpdateOne = 3,//更新单个类型
        UpdateMany = 4,//更新多个类型
        DeleteOne = 5//删除单个
    }
}
