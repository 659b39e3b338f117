/*
 * Wraps an IPv4 address and answers numeric and range questions from its four bytes.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Ralvorix.Core.IpAddresses
{
    class Ipv4AddressWrapper : NetIpAddressWrapper
    {
        public Ipv4AddressWrapper(IPAddress ip) : base(ip)
        {
            if (ip.AddressFamily != AddressFamily.InterNetwork)
            {
                throw new ArgumentException("Address family is not ipv4", "ip");
            }
        }

        public override long? ToNumeric()
        {
            var b = _internalIp.GetAddressBytes();
            long res = 0;
            for (int i = 0; i < 4; i++)
            {
                res *= 1000;
                res += b[i];
            }
            return res;
        }

        public override bool IsPrivate()
        {
            var bytes = _internalIp.GetAddressBytes();
            if (bytes[0] == 10) return true;
            if (bytes[0] == 192 && bytes[1] == 168) return true;
            if (bytes[0] == 172 && (bytes[1] & 0xf0) == 16) return true;
            return false;
        }

        public override bool IsLoopback()
        {
            var bytes = _internalIp.GetAddressBytes();
            return (bytes[0] == 127);
        }

        public override bool IsLinkLocal()
        {
            var bytes = _internalIp.GetAddressBytes();
            return (bytes[0] == 169 && bytes[1] == 254);
        }
    }
}
