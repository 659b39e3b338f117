/*
 * Builds the address wrapper that matches an IP's family. Blank text, unparsable text, null and
 * other families all yield null instead of an exception.
 */
using System.Net;
using System.Net.Sockets;

namespace Ralvorix.Core.IpAddresses
{
    public class IpAddressWrapperFactory
    {
        public static IIpAddressWrapper Build(string ip)
        {
            if (string.IsNullOrWhiteSpace(ip)) return null;

            IPAddress address;
            // The IpTools helpers rely on this null result to treat bad input as no address.
            if (!IPAddress.TryParse(ip, out address)) return null;

            return Build(address);
        }

        public static IIpAddressWrapper Build(IPAddress ip)
        {
            if (ip == null) return null;

            // Any family other than IPv4 and IPv6 falls through to null.
            switch (ip.AddressFamily)
            {
                case AddressFamily.InterNetwork:
                    return new Ipv4AddressWrapper(ip);

                case AddressFamily.InterNetworkV6:
                    return new Ipv6AddressWrapper(ip);
            }

            return null;
        }
    }
}
