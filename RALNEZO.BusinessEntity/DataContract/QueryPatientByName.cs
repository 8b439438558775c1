namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 委托类型  用于触发病人名字查询
    /// </summary>
    public delegate void QueryPatientByName(string QueryUserName, string PatientName);
}
