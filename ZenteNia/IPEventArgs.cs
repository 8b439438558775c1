/*
 * Event data carrying one IP address string in InfoIP.
 */
using System;

namespace ZenteNia
{
    public class IPEventArgs : EventArgs
    {
        public string InfoIP;
        public IPEventArgs(String infoIP)
        {
            InfoIP = infoIP;
        }
    }
}
