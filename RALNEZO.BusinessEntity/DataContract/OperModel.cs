using System.Runtime.Serialization;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 模块聚合类型枚举
    /// </summary>
    [DataContract]
    public enum OperModel
    {
        /// <summary>
        /// 基本信息模块的操作
        /// </summary>
        [EnumMember]
        MaterInfo = 0,

        /// <summary>
        /// CHANGE BED (换床按钮操作)
        /// </summary>
        [EnumMember]
        ChangeBed = 1,

        /// <summary>
        /// CLEAR DATA (清除数据 按钮操作)
        /// </summary>
        [EnumMember]
        ClearData = 2,

        /// <summary>
        /// The step run before ClearData.
        /// </summary>
        [EnumMember]
        ClearDataBef = 3,

        /// <summary>
        /// The step run after ClearData.
        /// </summary>
        [EnumMember]
        ClearDataAft = 4,

        /// <summary>
        /// DIAGNOSE (诊断报告书签时候的操作)
        /// </summary>
        [EnumMember]
        Diagnose = 5,

        /// <summary>
        /// PARTOGRAM （产程图书签时候的操作）
        /// </summary>
        [EnumMember]
        Partogram = 6,

        /// <summary>
        /// PRINT (打印)
        /// </summary>
        [EnumMember]
        Print = 7,

        /// <summary>
        /// Transfer of a patient or record.
        /// </summary>
        [EnumMember]
        Transfer = 8,

        /// <summary>
        /// SAVE DATA(保存)
        /// </summary>
        [EnumMember]
        SaveData = 9,

        /// <summary>
        /// The step run before SaveData.
        /// </summary>
        [EnumMember]
        SaveDataBef = 10,

        /// <summary>
        /// Data download from the device.
        /// </summary>
        [EnumMember]
        Download = 11,

        /// <summary>
        /// The His members act on history patients, records and traces. Update, delete, assign and
        /// load are separate operation models, so each can be blocked on its own.
        /// </summary>
        [EnumMember]
        HisPatUpdate = 12,

        [EnumMember]
        HisPatDelete = 13,

        [EnumMember]
        HisRecDelete = 14,

        [EnumMember]
        HisRecAssign = 15,

        [EnumMember]
        HisRecLoad = 16,

        [EnumMember]
        HisTrcAssign = 17,

        [EnumMember]
        HisTrcLoad = 18,

        [EnumMember]
        HisTrcDelete = 19,

        /// <summary>
        /// Login operation. The values must stay fixed because clients exchange them as numbers.
        /// </summary>
        [EnumMember]
        LogIn = 20,

        /// <summary>
        /// AddNote (添加备注功能)
        /// </summary>
        [EnumMember]
        AddNote = 21,

        /// <summary>
        /// EditNote ( 编辑备注功能)
        /// </summary>
        [EnumMember]
        EditNote = 22,

        /// <summary>
        /// DeleteNotes (删除备注功能)
        /// </summary>
        [EnumMember]
        DeleteNote = 23,
    }
}
