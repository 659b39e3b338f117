using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Web.UI.WebControls;
using Ralvorix.Core.IpAddresses;

namespace GARTATRO.WS
{
    /// <summary>The setup wizard: what the web server knows of itself and its network, to propose what to scan first.</summary>
    public static class Wizard
    {
        public static void Load(object sender, EventArgs e, ref string ServerName, ref string DNSDomainName, ref string NetbiosName, ref bool IsDomain, ref string Currentuser, TextBox IPstart, TextBox IPend, Label lblDomain, CheckBox ScanIP, CheckBox ScanDom)
        {
            ServerName = Environment.MachineName;
            DNSDomainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            if (DNSDomainName == "(none)") DNSDomainName = ""; // Linux's answer for a computer in no domain
            NetbiosName = Environment.UserDomainName;
            IsDomain = !string.IsNullOrEmpty(DNSDomainName);
            var user = User.Current();
            Currentuser = user.UserDomain + "\\" + user.UserName;
            lblDomain.Text = DNSDomainName;
            ScanDom.Checked = ScanDom.Enabled = IsDomain;
            ScanIP.Checked = true;

            // The server's own network: from the first address after its network address to the last before its broadcast address.
            var address = NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork && !IpTools.IsLoopBack(a.Address.ToString()) && !IpTools.IsLinkLocal(a.Address.ToString()));
            if (address == null) return;
            byte[] ip = address.Address.GetAddressBytes(), mask = address.IPv4Mask.GetAddressBytes(), start = new byte[4], end = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                start[i] = (byte)(ip[i] & mask[i]);
                end[i] = (byte)(ip[i] | ~mask[i]);
            }
            start[3]++;
            end[3]--;
            IPstart.Text = string.Join(".", start);
            IPend.Text = string.Join(".", end);
        }
    }
}
