/*
 * Wraps an IPv6 address and answers the range checks from its sixteen bytes. It has no numeric
 * form.
 */
using System;
using System.Net;
using System.Net.Sockets;

namespace Ralvorix.Core.IpAddresses
{
    class Ipv6AddressWrapper : NetIpAddressWrapper
    {
        public Ipv6AddressWrapper(IPAddress ip) : base(ip)
        {
            if (ip.AddressFamily != AddressFamily.InterNetworkV6)
            {
                throw new ArgumentException("Address family is not ipv6", "ip");
            }
        }

        public override long? ToNumeric()
        {
            // IpTools.IPtoIPnumeric therefore returns null for any IPv6 address.
            return null;
        }

        public override bool IsPrivate()
        {
            var bytes = _internalIp.GetAddressBytes();
            // Clearing the low bit of the first byte lets both FC and FD match.
            return (bytes[0] & 0xfe) == 0xfc; //FC00-FDFF
        }

        public override bool IsLoopback()
        {
            var bytes = _internalIp.GetAddressBytes();
            // Only ::1 qualifies: the first fifteen bytes must be zero and the last must be 1.
            for (int i = 0; i < bytes.Length - 1; i++)
            {
                if (bytes[i] != 0) return false;
            }
            return bytes[bytes.Length-1] == 0x01;
        }

        public override bool IsLinkLocal()
        {
            var bytes = _internalIp.GetAddressBytes();
            // The 0xC0 mask keeps the top two bits of the second byte, which must be binary 10.
            return bytes[0] == 0xfe && (bytes[1] & 0xc0) == 0x80; //FE80-FEBF
        }
    }
}
