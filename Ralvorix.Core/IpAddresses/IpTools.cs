/*
 * Offers string-based address checks. Each parses its input through the factory and reads one
 * wrapper answer, falling back to null or false when the address can't be built.
 */
namespace Ralvorix.Core.IpAddresses
{
    public class IpTools
    {
        public static long? IPtoIPnumeric(string ipAddress)
        {
            return IpAddressWrapperFactory.Build(ipAddress)?.ToNumeric();
        }

        public static bool IsPublicIp(string ipAddress)
        {
            var ip = IpAddressWrapperFactory.Build(ipAddress);
            // Only IsPrivate is consulted here, not IsLoopback or IsLinkLocal.
            return ip != null && !ip.IsPrivate();
        }

        public static bool IsLoopBack(string ipAddress)
        {
            return IpAddressWrapperFactory.Build(ipAddress)?.IsLoopback() ?? false;
        }

        public static bool IsLinkLocal(string ipAddress)
        {
            return IpAddressWrapperFactory.Build(ipAddress)?.IsLinkLocal() ?? false;
        }
    }
}
