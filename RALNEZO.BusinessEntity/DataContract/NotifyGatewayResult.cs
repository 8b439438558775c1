using System;

namespace RALNEZO.BusinessEntity.DataContract
{
    /// <summary>
    /// 通知网关查询结果事件
    /// </summary>
    /// <param name="resultAddr">返回地址</param>
    /// <param name="PatientName">查询病人姓名</param>
    /// <param name="PatientID">查询病人ID</param>
    /// <param name="BedID">查询床位ID</param>
    /// <param name="reserveid">查询预约ID</param>
    public delegate void NotifyGatewayResult(Uri resultAddr, string PatientName, string PatientID, string BedID,string reserveid);

}
