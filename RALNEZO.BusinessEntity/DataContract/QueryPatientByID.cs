namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 委托类型  用于触发病人ID查询
    /// </summary>
    public delegate void QueryPatientByID(string QueryUserName, string PatientID);
}
