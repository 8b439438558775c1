/*
 * Static helpers for the local network setup. GetNetInterface lists the IPv4 addresses of Ethernet
 * adapters with their MAC and a matching gateway. CreateGatawayByParas rewrites the Windows
 * routing table by feeding route commands to cmd.exe, checking each address with IsIPv4Address
 * first. The nested structs and enums carry interface, certificate and TLS settings.
 */
using NLogAPP;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;


namespace ZenteNia
{
    /// <summary>
    /// 开放给外部的接口API
    /// </summary>
    public class NetOperate
    {
        /// <summary>
        /// 获取本地IP4 IP的Mac地址及网关
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, List<NetworkPara>> GetNetInterface()
        {
            // The count runs across all adapters, so numbers go 1, 2, 3 over the whole result
            // rather than restarting for each adapter.
            int sequenceNumber = 1;
            Dictionary<string, List<NetworkPara>> dictIPs = new Dictionary<string, List<NetworkPara>>();
            try
            {
                foreach (NetworkInterface netCard in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Only adapters reporting the Ethernet type are listed; others, such as
                    // wireless or loopback, are skipped.
                    if (netCard.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    {
                        byte[] macBytes = netCard.GetPhysicalAddress().GetAddressBytes();
                        // The MAC as upper-case hex joined by dashes. This string is also the
                        // dictionary key, so one adapter's addresses share a list.
                        string strMac = string.Join("-", macBytes.Select(tt => tt.ToString("X2")));
                        var properties = netCard.GetIPProperties();
                        foreach (UnicastIPAddressInformation ip in properties.UnicastAddresses)
                        {
                            // One NetworkPara per IPv4 address, so an adapter with two addresses
                            // yields two entries.
                            if (ip.Address.AddressFamily == AddressFamily.InterNetwork)
                            {
                                NetworkPara networkPar = new NetworkPara();
                                networkPar.SequenceNumber = sequenceNumber;
                                sequenceNumber++;
                                networkPar.Name = netCard.Name;
                                networkPar.Description = netCard.Description;
                                networkPar.Mac = strMac;
                                networkPar.IP = ip.Address.ToString();
                                var gateways = properties.GatewayAddresses;
                                if (gateways.Count > 0)
                                {
                                    // A gateway is kept only if its first three octets equal those
                                    // of the address: an address a.b.c.d takes a gateway a.b.c.x.
                                    // If several match, the last one wins; if none match, Gateway
                                    // stays null.
                                    foreach (GatewayIPAddressInformation gateway in gateways)
                                    {
                                        string[] ips = networkPar.IP.Split('.');
                                        // StartsWith is only a first filter; the exact octet
                                        // comparison below decides.
                                        if (gateway.Address.ToString().StartsWith(ips[0]))
                                        {
                                            string[] gatewayParts = gateway.Address.ToString().Split('.');
                                            if (gatewayParts[0] == ips[0] && gatewayParts[1] == ips[1] && gatewayParts[2] == ips[2])
                                            {
                                                networkPar.Gateway = gateway.Address.ToString();
                                            }
                                        }
                                    }
                                }
                                if (dictIPs.ContainsKey(strMac))
                                {
                                    dictIPs[strMac].Add(networkPar);
                                }
                                else
                                {
                                    List<NetworkPara> networks = new List<NetworkPara>();
                                    networks.Add(networkPar);
                                    dictIPs.Add(strMac, networks);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // On an error, the entries gathered so far are returned.
                LogApp.Instance.logger.Error(err.Message);
            }
            return dictIPs;
        }

        /// <summary>
        /// 根据参数创建新的Gateway
        /// </summary>
        /// <param name="paraMainGateway"></param>
        /// <param name="paraOhterGateway"></param>
        public static void CreateGatawayByParas(string paraMainGateway, List<NetworkPara> paraOhterGateway)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = "cmd.exe";
                #region 配置执行属性，获取窗口的输入和输出,输出的保存在p.StandardOutput.ReadLine() 里面
                p.StartInfo.RedirectStandardOutput = true; //启用重定向输出
                p.StartInfo.RedirectStandardInput = true;  //启用重定向输入
                // Redirecting the standard streams requires UseShellExecute to be false.
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                //不以控制台以前的方式运行
                #endregion
                p.Start(); //启动cmd进程
               
                // This runs before any check, so the default route is removed even when
                // paraMainGateway is not a valid address, and then no default route is added back.
                p.StandardInput.WriteLine("route delete 0.0.0.0");
                #region 删除原有gateway,并加上默认gateway

                // -p makes the route persistent across restarts.
                string strCmd = "route -p add 0.0.0.0 mask 0.0.0.0 " + paraMainGateway;
                 
                // Only a strict dotted IPv4 string is put into the command line.
                if (IsIPv4Address(paraMainGateway))
                {
                    p.StandardInput.WriteLine(strCmd);
                }
                #endregion
                if (paraOhterGateway.Count > 0)
                {
                    #region
                    foreach (NetworkPara para in paraOhterGateway)
                    {
                        // Entries with a bad IP or gateway are skipped without a log entry.
                        if (!IsIPv4Address(para.IP) || !IsIPv4Address(para.Gateway))
                        {
                            continue;
                        }
                        string[] ips = para.IP.Split('.');
                        string strDest = ips[0] + "." + ips[1] + "." + ips[2] + ".0";
                        strCmd = "route -p add " + strDest + " mask 255.255.255.0 " + para.Gateway;
                        p.StandardInput.WriteLine(strCmd);
                    }
                    #endregion
                }
                // Closing the input ends cmd once it has run the commands; the output is then read
                // until it ends, and the loop stops after 5000 ms.
                p.StandardInput.Close();
                // The route results are not parsed; they only reach the console.
                string strRst = p.StandardOutput.ReadLine() + "\n";
                long dTimeEntering = Environment.TickCount;
                // The time limit is checked between reads, so a ReadLine that blocks is not cut
                // short.
                while (Environment.TickCount - dTimeEntering < 5000 && !p.StandardOutput.EndOfStream)
                {
                    try
                    {
                        Console.Write(strRst);
                        strRst += p.StandardOutput.ReadLine() + "\n";
                    }
                    catch { }
                }
                p.Close();
                p.Dispose();
            }
            catch (Exception err)
            {
                LogApp.Instance.logger.Error(err.Message);
            }
        }

        /// <summary>
        /// 是否为点分格式的IPv4地址
        /// </summary>
        private static bool IsIPv4Address(string value)
        {
            IPAddress address;
            return !string.IsNullOrEmpty(value)
                && IPAddress.TryParse(value, out address)
                && address.AddressFamily == AddressFamily.InterNetwork
                && address.ToString() == value;
        }

        /// <summary>
        /// 网卡及IP信息
        /// </summary>
        public struct NetworkPara
        {
            /// <summary>
            /// 网卡名称
            /// </summary>
            public string Name;
            /// <summary>
            /// MAC地址
            /// </summary>
            public string Mac;
            /// <summary>
            /// IP地址
            /// </summary>
            public string IP;
            /// <summary>
            /// 描述
            /// </summary>
            public string Description;
            /// <summary>
            /// 网关
            /// </summary>
            public string Gateway;
            /// <summary>
            /// 序号
            /// </summary>
            public int SequenceNumber;
        }

        /// <summary>
        /// 证书类型
        /// </summary>
        public enum CertificatesType
        {
            CA,//自己的CA
            Server,//Server端
            Client//Client端
        }

        /// <summary>
        /// 监听类型
        /// </summary>
        public enum ServerListenType
        {
            SingleIP,//单个IP监听
            ALLIP//0.0.0.0-所有IP监听
        }
        /// <summary>
        /// 证书信息
        /// </summary>
        public struct CertificateInfo
        {
            public string PathCertificate;
            public string PaswCertificate;
            public string ServerCertificateName;
            public CertificatesType CertificateType;
        }
        /// <summary>
        /// TLS配置
        /// </summary>
        public struct TLSParaConfig
        {
            /// <summary>
            /// 证书的信息
            /// </summary>
            public List<CertificateInfo> Certificates;

            /// <summary>
            /// TLS模式 默认为True - 为服务端
            /// </summary>
            public Boolean TLSServer;
            /// <summary>
            /// 页面定义的端口
            /// </summary>
            public int Port;
        }
    }
}
