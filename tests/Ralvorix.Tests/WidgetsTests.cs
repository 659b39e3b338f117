using System;
using System.Net;
using System.Net.Http;
using Xunit;
using static Ralvorix.Tests.HelpdeskWidgetsTests;

namespace Ralvorix.Tests
{
    /// <summary>The dashboard widgets (~/Widgets/) and noaccess.aspx, over HTTP against the running site.</summary>
    public class WidgetsTests
    {
        [Fact]
        public void ActiveAgentsListsTheTeamsAgentsWithASession()
        {
            Site.Sql("INSERT INTO htblusers (name, username, userdomain, img) SELECT 'Agent', 'agent', 'RALVORIX', '' WHERE NOT EXISTS (SELECT 1 FROM htblusers WHERE username = 'agent' AND userdomain = 'RALVORIX')");
            Site.Sql("INSERT INTO htblusers (name, username, userdomain, img) VALUES ('Aaron Active', 'ádmin', 'RALVORIX', 'aaron.png'), ('Otto Offline', 'h10offline', 'RALVORIX', '')");
            Site.Sql("INSERT INTO htblagents (userid, active) SELECT userid, 1 FROM htblusers WHERE userdomain = 'RALVORIX' AND username IN ('agent', 'ádmin', 'h10offline') AND userid NOT IN (SELECT userid FROM htblagents)");
            Site.Sql("INSERT INTO htblteams (name) VALUES ('H10 team')");
            Site.Sql("INSERT INTO htblagentteam (agentid, teamid) SELECT a.agentid, t.teamid FROM htblagents a, htblusers u, htblteams t WHERE u.userid = a.userid AND u.username IN ('agent', 'ádmin', 'h10offline') AND t.name = 'H10 team'");
            Site.Get(Site.Browser("admin"), "browserupgrade.aspx");

            string widget = Site.Get(Site.Browser("agent"), "Widgets/ActiveAgents.aspx?TabControlID=31");
            int aaron = widget.IndexOf(">Aaron Active</a>"), agent = widget.IndexOf("username=agent&amp;userdomain=RALVORIX");
            Assert.True(aaron > 0 && agent > aaron, widget);
            Assert.Contains("Thumbnail.aspx?user=admin&amp;domain=RALVORIX&amp;size=20&amp;file=aaron.png\"", widget);
            Assert.Contains("href=\"/user.aspx?username=admin&amp;userdomain=RALVORIX\"", widget);
            Assert.DoesNotContain("Otto Offline", widget);
            Assert.Contains("<input id=\"agentsearch31\"", widget);
            Assert.Contains("$('#WTitle31', window.top.document).text('Active agents');", widget);

            AssertTurnedAway("Widgets/ActiveAgents.aspx?TabControlID=31", "Agent%20Permissions");
            Assert.Contains("<strong id=\"permissions\">Agent Permissions</strong>", Site.Get(Site.Browser("viewer"), "noaccess.aspx?failed=1&permissions=Agent%20Permissions"));
        }

        [Fact]
        public void AssetOverviewCountsTheAssetsOfEachType()
        {
            Site.Sql("INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10) VALUES (9101, 'H10 Switch', 'switch10.png')");
            Site.Sql("INSERT INTO tblAssets (AssetName, Assettype) VALUES ('SW1', 9101), ('SW2', 9101)");

            string widget = Site.Get(Site.Browser("admin"), "Widgets/AssetOverview.aspx");
            Assert.Contains("images/switch10.png", widget);
            Assert.Contains("<a href=\"/Report/report.aspx?det=Web50getdevicebytype&amp;title=All+H10+Switch+items&amp;@devicetype=9101\">H10 Switch</a></td>\r\n                <td align=\"right\" width=\"50\" >2</td>", widget);
            Assert.Contains("Configuration/AssetMapping/", widget);

            AssertTurnedAway("Widgets/AssetOverview.aspx", "GoToReports");
        }

        [Fact]
        public void ChassisOverviewCountsTheAssetsOfEachChassis()
        {
            Site.Sql("INSERT INTO tsysChassisTypes (ChassisType, Chassis, image) VALUES (9102, 'H10 Tower', 'tower.png')");
            Site.Sql("INSERT INTO tblAssets (AssetName) VALUES ('H10TOWER1'), ('H10TOWER2'), ('H10BARE')");
            Site.Sql("INSERT INTO tblAssetCustom (AssetID, ChassisType) SELECT AssetID, 9102 FROM tblAssets WHERE AssetName LIKE 'H10TOWER%'");

            string widget = Site.Get(Site.Browser("admin"), "Widgets/ChassisOverview.aspx");
            Assert.Contains("images/tower.png\" width=\"10\" height=\"10\" />\r\n                <a href=\"/Report/report.aspx?det=Web50GetChassis&amp;@chassis=9102&amp;title=Computers with chassis H10+Tower\">H10 Tower</a>\r\n                : <b>2</b>", widget);
            Assert.Contains("<a href=\"/Report/report.aspx?det=Web50GetChassis&amp;@chassis=0&amp;title=Computers with chassis not scanned\">Not scanned</a>", widget);

            AssertTurnedAway("Widgets/ChassisOverview.aspx", "Asset%20management");
        }

        [Fact]
        public void ManufacturerOverviewCountsTheAssetsOfEachVendor()
        {
            Site.Sql("INSERT INTO tblAssets (AssetName) VALUES ('H10HP1'), ('H10HP2'), ('H10NOVENDOR')");
            Site.Sql("INSERT INTO tblAssetCustom (AssetID, Manufacturer) SELECT AssetID, 'H10 Packard' FROM tblAssets WHERE AssetName LIKE 'H10HP%'");
            Site.Sql("INSERT INTO tblAssetCustom (AssetID, Manufacturer) SELECT AssetID, '' FROM tblAssets WHERE AssetName = 'H10NOVENDOR'");

            string widget = Site.Get(Site.Browser("admin"), "Widgets/ManufacturerOverview.aspx");
            Assert.Contains("det=web50getbymanufacturer&amp;title=Assets from H10+Packard&amp;@manufacturer=H10+Packard\">H10 Packard</a></td>\r\n                <td align=\"right\" width=\"50\" >2</td>", widget);
            Assert.Contains("&amp;@manufacturer=\">Unknown</a>", widget);

            AssertTurnedAway("Widgets/ManufacturerOverview.aspx", "PartialAdmin");
        }

        [Fact]
        public void LastUsersShowsWhoWasLastSeenOnWhichAsset()
        {
            var seen = DateTime.Now.AddYears(1);
            Site.Sql("INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10) VALUES (9103, 'H10 Laptop', 'laptop10.png')");
            Site.Sql("INSERT INTO tblADusers (Username, Userdomain, Displayname) VALUES ('h10lara', 'RALVORIX', 'Lara Last')");
            Site.Sql("INSERT INTO tblAssets (AssetName, Assettype, Username, Userdomain, Lastseen) VALUES ('H10LAPTOP', 9103, 'h10lara', 'RALVORIX', @p0)", seen);
            object assetId = Site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'H10LAPTOP'");

            string widget = Site.Get(Site.Browser("admin"), "Widgets/LastUsers.aspx?TabControlID=32");
            Assert.Contains("<a href=\"/User.aspx?username=h10lara&userdomain=RALVORIX\" class=\"popup\" rel=\"u||RALVORIX||h10lara\" style=\"color: #0084B4;\">Lara Last</a>", widget);
            Assert.Contains(seen.ToString("HH:mm:ss"), widget);
            Assert.Contains("images/laptop10.png", widget);
            Assert.Contains("href=\"/Asset.aspx?AssetID=" + assetId + "\">H10LAPTOP</a>", widget);
            Assert.Contains("setTimeout(function () { window.location.reload(); }, 30000);", widget);

            AssertTurnedAway("Widgets/LastUsers.aspx?TabControlID=32", "PartialAdmin");
        }

        [Fact]
        public void ScanStatusWidgetShowsServerDatabaseAndQueue()
        {
            Site.Sql("DELETE FROM tsysASServers");
            Site.Sql("DELETE FROM tsysScanQueue");
            Site.Sql("INSERT INTO tsysScanQueue (Target, Servername, Queued, Started) VALUES ('H10PC1', 'SCAN01', @p0, @p0)", DateTime.Now);
            Site.Sql("INSERT INTO tsysScanQueue (Target, Servername, Queued) VALUES ('H10PC2', 'SCAN01', @p0)", DateTime.Now);

            string widget = Site.Get(Site.Browser("admin"), "Widgets/scanstatus.aspx?TabControlID=33");
            Assert.Contains("Scanserver unavailable", widget);
            Assert.Contains("MB in total", widget);
            Assert.Contains("<div class=\"diskblue\" style=\"width: 0%;\">", widget);
            Assert.Contains("<td>H10PC1</td><td>SCAN01</td><td>Scanning</td>", widget);
            Assert.Contains("<td>H10PC2</td><td>SCAN01</td><td>Queued</td>", widget);

            Site.Sql("INSERT INTO tsysASServers (Servername, Version, Lastheartbeat) VALUES ('SCAN01', '6.0.9.5', @p0)", DateTime.Now);
            Assert.Contains("Scanserver running", Site.Get(Site.Browser("admin"), "Widgets/scanstatus.aspx?TabControlID=33"));

            AssertTurnedAway("Widgets/scanstatus.aspx?TabControlID=33", "Edit%20IT");
        }

        [Fact]
        public void SecurityAdvisoryWritesAValidFeedScriptOfTheSavedCount()
        {
            var admin = Site.Browser("admin");
            Site.Sql("DELETE FROM tsysWidgetStates WHERE TabControlID = 34");
            Site.Sql("INSERT INTO tsysWidgetStates (TabControlID, Userdomain, Username, State) VALUES (34, 'RALVORIX', 'admin', '<state><feedcount></feedcount></state>')");
            string widget = Site.Get(admin, "Widgets/securityadvisory.aspx?TabControlID=34");
            Assert.Contains("<div id=\"RSSfeed34\">", widget);
            Assert.Contains("%20limit%2010&format=json", widget);
            Assert.Contains("$('#WTitle34', window.top.document).text(widgettitle);", widget);
            Assert.Contains("$(\"#RSSfeed34\", window.top.document).append(html);", widget);

            Site.Sql("UPDATE tsysWidgetStates SET State = '<state><feedcount>3</feedcount></state>' WHERE TabControlID = 34");
            widget = Site.Get(admin, "Widgets/securityadvisory.aspx?TabControlID=34");
            Assert.Contains("%20limit%203&format=json", widget);
            Assert.Contains("if (cnt > 3) {", widget);
        }
    }
}
