/*
 * Shared enums: MessageOfGateWay numbers gateway outcomes from 1 upward, and USRole tells Server
 * (1) from Client (2). GateWayCarry sends ReceiveSuccess and the rule's role with each batch.
 */
namespace ZenteNia
{
    public class CommonMessage
    {
        public enum MessageOfGateWay
        {
            ParasNull = 1,
            ConnectFail,
            TransacFail,
            SendSuccess,
            ReceiveSuccess,
            Other,
        }
        public enum USRole
        {
            /// <summary>
            /// 服务端
            /// </summary>
            Server=1,
            /// <summary>
            /// 客户端
            /// </summary>
            Client
        }
    }
}
