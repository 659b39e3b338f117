using System;
using System.Data;
using GARTATRO;

/// <summary>The scanning targets: the IP ranges and the domains to scan (ID, Target, Servername), with the scan server of each.</summary>
public class Scanning_ScanningMethods_ScanningTargets : NoViewStatePage
{
    public DataTable IPRanges = new DataTable();
    public DataTable Domains = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ScanningScanning);
        IPRanges = DB.ExecuteDataset("SELECT IprangeID AS ID, Ipstart + ' - ' + Ipend AS Target, Servername FROM tsysIPScanRanges ORDER BY Ipstart, Ipend");
        Domains = DB.ExecuteDataset("SELECT ActiveScanID AS ID, Domainname AS Target, Servername FROM tsysActiveScanDomains ORDER BY Domainname");
    }
}
