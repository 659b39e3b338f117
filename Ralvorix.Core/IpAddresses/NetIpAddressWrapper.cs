/*
 * Base for the IPv4 and IPv6 wrappers. It holds a non-null IPAddress that subclasses read through
 * _internalIp, and forwards ToString to it. This null check runs before each subclass's family
 * check.
 */
using System;
using System.Net;

namespace Ralvorix.Core.IpAddresses
{
    abstract class NetIpAddressWrapper : IIpAddressWrapper
    {
        protected readonly IPAddress _internalIp;

        protected NetIpAddressWrapper(IPAddress ip)
        {
            if (ip == null) throw new ArgumentNullException("ip");
            _internalIp = ip;
        }

        public override string ToString()
        {
            return _internalIp.ToString();
        }

        public abstract long? ToNumeric();
        public abstract bool IsPrivate();
        public abstract bool IsLoopback();
        public abstract bool IsLinkLocal();
    }
}
