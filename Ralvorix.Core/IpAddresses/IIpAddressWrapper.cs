/*
 * Declares the address checks shared by the IPv4 and IPv6 wrappers.
 */
namespace Ralvorix.Core.IpAddresses
{
    public interface IIpAddressWrapper
    {
        long? ToNumeric();
        bool IsPrivate();
        bool IsLoopback();
        bool IsLinkLocal();
    }
}
