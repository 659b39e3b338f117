using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using Xunit;
using static Ralvorix.Tests.HelpdeskWidgetsTests;

namespace Ralvorix.Tests
{
    /// <summary>The scanning credential and scanning target pages over HTTP, and CredentialMappingsController in a hosted application domain.</summary>
    public class ScanningTests
    {
        private static readonly string WebRoot = Path.GetDirectoryName(Path.GetDirectoryName(Site.Database));

        private static int Credential(string name, CredentialType type, string login = null)
        {
            Site.Sql("INSERT INTO tsysCredentials (Credname, Credtype, Username) VALUES (@p0, @p1, @p2)", name, (int)type, login);
            return Convert.ToInt32(Site.Scalar("SELECT MAX(CredID) FROM tsysCredentials"));
        }

        private static int IPRange(string start, string end)
        {
            Site.Sql("INSERT INTO tsysIPScanRanges (Ipstart, Ipend, Servername) VALUES (@p0, @p1, 'SCAN12')", start, end);
            return Convert.ToInt32(Site.Scalar("SELECT MAX(IprangeID) FROM tsysIPScanRanges"));
        }

        /// <summary>A browser with a session whose user has website access; viewer has no scanning rights.</summary>
        private static System.Net.Http.HttpClient Browser(string user)
        {
            Site.Grant("viewer", "WEBSITE_LOGON");
            var browser = Site.Browser(user);
            Site.Get(browser, "browserupgrade.aspx");
            return browser;
        }

        [Fact]
        public void CredentialsPageCountsTheMappingsOfEachCredential()
        {
            int credential = Credential("Scan12 admin", CredentialType.Windows);
            Site.Sql("INSERT INTO tsysDomainCredentials (DomainName, CredID) VALUES ('SCAN12DOM', @p0)", credential);
            Site.Sql("INSERT INTO tsysUniqueWindowsCredentials (AssetUnique, CredID) VALUES ('SCAN12PC', @p0)", credential);

            Assert.Contains("<tr><td>Scan12 admin</td><td><img src=\"/images/windows.png\" /> Windows</td><td>2</td></tr>", Site.Get(Browser("admin"), "Scanning/Credentials/default.aspx"));
            AssertTurnedAway("Scanning/Credentials/default.aspx", "ScanningScanning");
        }

        [Fact]
        public void CurrentCredentialsShowTheLoginOfEachCredentialInUse()
        {
            int snmp = Credential("Scan12 switches", CredentialType.SNMP, "");
            Site.Sql("INSERT INTO tsysUniqueIPCredentials (IPAddress, CredID) VALUES ('10.12.0.5', @p0)", snmp);
            int global = Credential("Scan12 global", CredentialType.SSH, "root");
            Site.Sql("UPDATE tsysCredentials SET IsGlobal = 1, Hasherror = 1 WHERE CredID = @p0", global);

            string page = Site.Get(Browser("admin"), "Scanning/Credentials/CurrentCredentials.aspx");
            Assert.Contains("10.12.0.5</td><td>Scan12 switches</td><td>SNMP</td><td><span style='color: rgb(255, 0, 0);'>no login assigned</span></td>", page);
            Assert.Contains("<td>Scan12 global</td><td>SSH</td><td>root</td>", page);
            Assert.Contains("cannot read the password of a credential in use", page);
        }

        [Fact]
        public void CredentialsMappingsPageListsAPageOfTheFoundMappings()
        {
            int credential = Credential("Scan12 mapped", CredentialType.VMware);
            foreach (var ip in new[] { "10.12.1.1", "10.12.1.2", "10.12.1.3" })
                Site.Sql("INSERT INTO tsysUniqueIPCredentials (IPAddress, CredID) VALUES (@p0, @p1)", ip, credential);
            Site.Sql("INSERT INTO tsysDomainCredentials (DomainName, CredID) VALUES ('SCAN12MAP', @p0)", credential);
            var admin = Browser("admin");

            string page = Site.Get(admin, "Scanning/Credentials/CredentialsMappings.aspx?mapping=Scan12+mapped&type=IPAddress&sort=2&order=desc&start=1&amount=1");
            Assert.Contains("<p>Mappings: 3</p>", page);
            Assert.Contains("<tr><td>IPAddress</td><td>10.12.1.2</td><td><img src=\"/images/vmware.png\" /> Scan12 mapped (VMware) </td></tr>", page);
            Assert.DoesNotContain("10.12.1.3", page);
            Assert.Contains("<p>Mappings: 4</p>", Site.Get(admin, "Scanning/Credentials/CredentialsMappings.aspx?mapping=Scan12+mapped&type=Printer"));
        }

        [Fact]
        public void CredentialMappingsControllerFiltersSortsAndPagesTheMappings()
        {
            var site = MappingsSite();
            Assert.Equal("4 IPAddress 10.13.0.5: Ssh; IPRange 10.13.1.1 - 10.13.1.9: Win, Ssh; WindowsComputer PC13: Ssh; WorkgroupOrDomain CORP13: Win",
                site.CredentialMappings("GetCachedCredentialMappings", 0, 10, 1, "asc", "", CredentialMappingType.All));
            Assert.Equal("3 WindowsComputer PC13: Ssh; IPRange 10.13.1.1 - 10.13.1.9: Win, Ssh",
                site.CredentialMappings("GetCachedCredentialMappings", 0, 2, 2, "desc", "Ssh", null));
            Assert.Equal("3 IPRange 10.13.1.1 - 10.13.1.9: Win, Ssh", site.CredentialMappings("GetCachedCredentialMappings", 2, 5, 3, "asc", "SSH", null));
            Assert.Equal("4 WorkgroupOrDomain CORP13: Win", site.CredentialMappings("GetCachedCredentialMappings", 1, 1, 4, "desc", "", null));
            Assert.Equal("1 IPRange 10.13.1.1 - 10.13.1.9: Win, Ssh", site.CredentialMappings("GetCachedCredentialMappings", 0, 10, 2, "asc", "", CredentialMappingType.IPRange));
        }

        [Fact]
        public void CredentialMappingsControllerKeepsItsCacheInStepWithTheTables()
        {
            var site = MappingsSite();
            int win = Convert.ToInt32(Site.Scalar("SELECT CredID FROM tsysCredentials WHERE Credname = 'Win'"));
            int ssh = win + 1;
            string range = Site.Scalar("SELECT MAX(IprangeID) FROM tsysIPScanRanges").ToString();
            Assert.Equal("IPAddress 10.13.0.5: Ssh; IPRange 10.13.1.1 - 10.13.1.9: Win, Ssh; WindowsComputer PC13: Ssh; WorkgroupOrDomain CORP13: Win",
                site.CredentialMappings("GetCachedCredentialMappings"));

            Site.Sql("INSERT INTO tsysUniqueIPCredentials (IPAddress, CredID, Priority) VALUES ('10.13.0.5', @p0, 1)", win);
            Assert.Contains("IPAddress 10.13.0.5: Ssh, Win;", site.CredentialMappings("UpdateMapping", CredentialMappingType.All, "10.13.0.5"));
            Site.Sql("DELETE FROM tsysUniqueIPCredentials WHERE CredID = @p0", ssh);
            Assert.Contains("IPAddress 10.13.0.5: Win;", site.CredentialMappings("RemoveCredential", "10.13.0.5", ssh));
            Site.Sql("DELETE FROM tsysUniqueWindowsCredentials");
            Assert.DoesNotContain("PC13", site.CredentialMappings("RemoveCredential", "PC13", ssh));
            Site.Sql("DELETE FROM tsysDomainCredentials");
            Assert.DoesNotContain("CORP13", site.CredentialMappings("RemoveMapping", "CORP13"));
            Site.Sql("UPDATE tsysCredentials SET Credname = 'Windows' WHERE CredID = @p0", win);
            Assert.Equal("IPAddress 10.13.0.5: Windows; IPRange 10.13.1.1 - 10.13.1.9: Windows, Ssh", site.CredentialMappings("UpdateMappingWithCredential", win));
            Assert.Equal("IPRange 10.13.1.1 - 10.13.1.9: Ssh", site.CredentialMappings("DeleteCredential", win));
            Assert.Equal("IPRange 10.13.1.1 - 10.13.1.9: ", site.CredentialMappings("RemoveCredential", range, ssh));
            Assert.Equal("IPRange 10.13.1.1 - 10.13.1.9: ", site.CredentialMappings("RemoveEmptyMappings"));
        }

        /// <summary>Empties the credential tables and maps two credentials to one target of each type; a site on them.</summary>
        private static InSite MappingsSite()
        {
            foreach (var table in new[] { "tsysCredentials", "tsysUniqueIPCredentials", "tsysIPScanRanges", "tsysIPRangeCredentials", "tsysUniqueWindowsCredentials", "tsysDomainCredentials" })
                Site.Sql("DELETE FROM " + table);
            int win = Credential("Win", CredentialType.Windows), ssh = Credential("Ssh", CredentialType.SSH), range = IPRange("10.13.1.1", "10.13.1.9");
            Site.Sql("INSERT INTO tsysIPRangeCredentials (IPrangeID, CredID, Priority) VALUES (@p0, @p1, 0), (@p0, @p2, 1)", range, win, ssh);
            Site.Sql("INSERT INTO tsysUniqueIPCredentials (IPAddress, CredID) VALUES ('10.13.0.5', @p0)", ssh);
            Site.Sql("INSERT INTO tsysUniqueWindowsCredentials (AssetUnique, CredID) VALUES ('PC13', @p0)", ssh);
            Site.Sql("INSERT INTO tsysDomainCredentials (DomainName, CredID) VALUES ('CORP13', @p0)", win);
            return InSite.Start(WebRoot);
        }

        [Fact]
        public void ShowOptionsShowsTheOptionsOfTheScanningTarget()
        {
            int range = IPRange("10.12.2.1", "10.12.2.99");
            Site.Sql("UPDATE tsysIPScanRanges SET DontPing = 1, SSHPort = 2212 WHERE IprangeID = @p0", range);
            Site.Sql("INSERT INTO tsysActiveScanDomains (Domainname) VALUES ('scan12.local')");
            var domain = Site.Scalar("SELECT MAX(ActiveScanID) FROM tsysActiveScanDomains");
            Site.Sql("INSERT INTO tsysActiveScanSites (ActiveScanID, Sitename) VALUES (@p0, 'Site12')", domain);
            Site.Sql("INSERT INTO tsysActiveScanOUs (ActiveScanID, OU) VALUES (@p0, 'OU=Scan12')", domain);
            var admin = Browser("admin");

            string options = Site.Get(admin, "Scanning/ScanningMethods/ShowOptions.aspx?type=IPrange&id=" + range);
            Assert.Contains("<input id=\"noping\" type=\"checkbox\" checked=\"checked\" disabled=\"disabled\"/>", options);
            Assert.Contains("<input id=\"nossh\" type=\"checkbox\" disabled=\"disabled\"/>", options);
            Assert.Contains("SSH Port: 2212</td>", options);
            string filters = Site.Get(admin, "Scanning/ScanningMethods/ShowOptions.aspx?type=ActiveScanning&id=" + domain);
            Assert.Contains("<td>OU=Scan12</td>", filters);
            Assert.Contains("<td>Site12</td>", filters);
            Assert.Contains("No Options Configured", Site.Get(admin, "Scanning/ScanningMethods/ShowOptions.aspx?type=Printer&id=" + range));
            AssertTurnedAway("Scanning/ScanningMethods/ShowOptions.aspx?type=IPrange&id=" + range, "ScanningScanning");
        }

        [Fact]
        public void SchedulePopupShowsTheScheduleOfTheScanningTarget()
        {
            int range = IPRange("10.12.3.1", "10.12.3.99");
            Site.Sql("INSERT INTO tsysScanSchedules (Scantype, TargetID, Day2, Day2time, Recurring, Minutes, Waittime) VALUES ('IPrange', @p0, 1, @p1, 1, 1, 45)", range, new DateTime(2000, 1, 1, 7, 15, 0));
            var admin = Browser("admin");

            string schedule = Site.Get(admin, "Scanning/ScanningMethods/IpRangeSchedule.aspx?type=IPrange&id=" + range);
            Assert.Contains("<td>Scheduled every tuesday at 07:15</td>", schedule);
            Assert.Contains("Runs every 45   Minutes", schedule);
            Assert.DoesNotContain("monday", schedule);
            Assert.Contains("No Schedule Information", Site.Get(admin, "Scanning/ScanningMethods/IpRangeSchedule.aspx?type=IPrange&id=" + (range + 1000)));
        }

        [Fact]
        public void ScanningTargetsListsTheIPRangesAndDomains()
        {
            int range = IPRange("10.12.4.1", "10.12.4.99");
            Site.Sql("INSERT INTO tsysActiveScanDomains (Domainname, Servername) VALUES ('targets12.local', 'SCAN12')");

            string page = Site.Get(Site.Browser("admin"), "Scanning/ScanningMethods/ScanningTargets.aspx");
            Assert.Contains("<tr><td>10.12.4.1 - 10.12.4.99</td><td>SCAN12</td><td><a href=\"ShowOptions.aspx?type=IPrange&amp;id=" + range + "\">", page);
            Assert.Contains("<tr><td>targets12.local</td><td>SCAN12</td>", page);
            AssertTurnedAway("Scanning/ScanningMethods/ScanningTargets.aspx", "ScanningScanning");
        }

        [Fact]
        public void WizardShowsTheServerAndTheSignedInUser()
        {
            string page = Site.Get(Site.Browser("admin"), "Wizard.aspx");
            Assert.Contains("<tr><td>Server:</td><td>" + Environment.MachineName + "</td></tr>", page);
            Assert.Contains("<tr><td>Signed in as:</td><td>RALVORIX\\admin</td></tr>", page);
            Assert.Contains("<input type=\"password\" name=\"passwordControlWin\" id=\"passwordControlWin\" />", page);
            Assert.Matches("value=\"\\d+\\.\\d+\\.\\d+\\.\\d+\" name=\"IPstart\"", page);
            AssertTurnedAway("Wizard.aspx", "Website%20access", Site.Browser("nobody"));
        }

        [Fact]
        public void ConfigureCustomActionsNamesTheHostToTrust()
        {
            string page = Site.Get(Site.Browser("admin"), "ConfigureCustomActions.aspx");
            Assert.Contains("<a href=\"/ExportFile.aspx?type=trustedSite\"><img src=\"/img/configureCustomActions/", page);
            Assert.Contains("<span class=\"ne\">127.0.0.1</span>", page);
            Assert.EndsWith("<img src=\"/img/configureCustomActions/IEcustomactions.jpg\" />\n", page);
            AssertTurnedAway("ConfigureCustomActions.aspx", "EditGroupConfiguration");
        }

        [Fact]
        public void FreewareShowsTheLicenseBox()
        {
            string page = Site.Get(Site.Browser("viewer"), "freeware.aspx");
            Assert.Contains("License required</td>", page);
            Assert.Contains("needs a Ralvorix license", page);
            Assert.Contains("<a href=\"http://www.vendor.example/purchase.aspx?s=t\" ><b>Learn more.</b></a></td>", page);
        }
    }

    public partial class InSite
    {
        /// <summary>
        /// Calls CredentialMappingsController.call(args) and describes the mappings that it gives back ("count type mapping: credentials; …"),
        /// or else all the cached mappings afterwards, by type and mapping.
        /// </summary>
        public string CredentialMappings(string call, params object[] args)
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);
            var result = typeof(CredentialMappingsController).GetMethods().Single(m => m.Name == call && m.GetParameters().Length == args.Length).Invoke(null, args);
            var page = result as Tuple<int, Dictionary<string, CredentialMapping>>;
            IEnumerable<CredentialMapping> mappings = page != null ? page.Item2.Values : CredentialMappingsController.GetCachedCredentialMappings().Values.OrderBy(m => m.Type).ThenBy(m => m.Mapping);
            return (page != null ? page.Item1 + " " : "") + string.Join("; ", mappings.Select(m => m.Type + " " + m.Mapping + ": " + string.Join(", ", m.Credentials.Select(c => c.Name))));
        }
    }
}
