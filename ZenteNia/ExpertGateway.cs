/*
 * Gateway message model that adds these to PatientData: the command type, a list of GatewayStruct
 * items, packet fields keyed by number, the server endpoint, a packet ID and a send queue ID.
 */
using System;
using System.Collections.Generic;

namespace ZenteNia
{
    public class ExpertGateway : PatientData
    {
        public GatewayProtocol.EnumGatewayCMD GatewayExpertType { get; set; }
        public List<GatewayStruct> GatewayExpertData { get; set; }

        public ExpertGateway()
        {

        }

        /// <summary>
        /// The ushort is cast without a range check, so a number with no named member is kept as it
        /// is. The list exists only when initExpertData is true; otherwise it stays null, as it
        /// does with the parameterless constructor.
        /// </summary>
        public ExpertGateway(ushort enumGatewayCMD,bool initExpertData)
        {
            GatewayExpertType = (GatewayProtocol.EnumGatewayCMD)enumGatewayCMD;
            if (initExpertData)
            {
                GatewayExpertData = new List<GatewayStruct>();
            }
        }

        /// <summary>
        /// GatewayTranpont\GatewayDatapection 共用
        /// 存放网关场外协议不同字段对应的值
        /// </summary>
        public Dictionary<ushort, string> PacketFields
        {
            get;
            set;
        }

        public String GatewayServerIP { get; set; }

        public int GatewayServerPort { get; set; }

        public String PacketID { get; set; }

        public int FixSendQueueID { get; set; }
    }
}
