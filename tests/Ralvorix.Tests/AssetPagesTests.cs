using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>hoverasset, EditTab, assets, det, uptime and totalreport over HTTP against the running site.</summary>
    public class AssetPagesTests
    {
        private static int NewAsset(string name, int assettype, DateTime lastseen)
        {
            Site.Sql("INSERT INTO tblAssets (AssetName, Domain, Username, Userdomain, IPAddress, Assettype, Lastseen) VALUES (@p0, 'CORP', 'hoveruser', 'CORP', '10.8.0.1', @p1, @p2)", name, assettype, lastseen);
            return Convert.ToInt32(Site.Scalar("SELECT MAX(AssetID) FROM tblAssets"));
        }

        private static void TurnedAway(string path)
        {
            var response = Site.Browser("nobody").GetAsync(path).Result;
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            Assert.Contains("noaccess.aspx", response.Headers.Location.ToString());
        }

        [Fact]
        public void HoverAssetShowsTheAssetItsUsersAndRelations()
        {
            Site.Grant("viewer", "WEBSITE_LOGON");
            Site.Sql("INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon48) VALUES (801, 'Hover type', 'hover48.png')");
            int location = NewAsset("HOVERLOC", 801, DateTime.Now);
            int asset = NewAsset("HOVERPC", 801, new DateTime(2024, 3, 5, 10, 30, 0));
            Site.Sql("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (@p0, @p1, 14)", location, asset);
            Site.Sql("INSERT INTO tblADusers (Username, Userdomain, Displayname) VALUES ('hoveruser', 'CORP', 'Hover User')");
            Site.Sql("INSERT INTO tblAssetUserRelations (AssetID, Username, Userdomain, Type) VALUES (@p0, 'hoveruser', 'CORP', 12)", asset);

            string hover = Site.Get(Site.Browser("viewer"), "hoverasset.aspx?AssetID=" + asset);
            Assert.Contains("images/hover48.png\" /></td><td><b>HOVERPC</b><br />Hover type", hover);
            Assert.Contains("<td>Last seen:</td><td>2024-03-05 10:30:00</td>", hover);
            Assert.Contains("<td>Last user:</td><td>Hover User (CORP\\hoveruser)</td>", hover);
            Assert.Contains("Placed on a location map", hover);
            Assert.Contains("<td>Relations:</td><td>HOVERLOC<br /></td>", hover);
            Assert.Contains("Hover User (CORP\\hoveruser)<br /></td>", hover);
            Assert.Contains("<td>Children:</td><td>1</td>", Site.Get(Site.Browser("viewer"), "hoverasset.aspx?AssetID=" + location));
            Assert.Contains("Asset not found.", Site.Get(Site.Browser("viewer"), "hoverasset.aspx?AssetID=999999"));
            TurnedAway("hoverasset.aspx?AssetID=" + asset);
        }

        private static HttpResponseMessage SaveTab(HttpClient browser, string tabId, string name, string extra = "")
        {
            string form = Site.Get(browser, "EditTab.aspx?TabID=" + tabId);
            var fields = new Dictionary<string, string>
            {
                { "__VIEWSTATE", Regex.Match(form, "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value },
                { "txtTabs", name }, { "txtTabID", tabId }, { "deletetab", extra == "delete" ? "1" : "" }
            };
            if (extra == "global") fields["isGlobal"] = "on";
            return browser.PostAsync("EditTab.aspx", new FormUrlEncodedContent(fields)).Result;
        }

        private static object Tab(string name, string column)
        {
            return Site.Scalar("SELECT " + column + " FROM tsysWebTabs WHERE Tabname = '" + name + "'");
        }

        [Fact]
        public void EditTabSavesTheUsersOwnTabsAndGlobalTabsForConfigurators()
        {
            Site.Grant("viewer", "WEBSITE_LOGON");
            var viewer = Site.Browser("viewer");
            Assert.Contains("action=\"EditTab.aspx\"", Site.Get(viewer, "EditTab.aspx"));
            Assert.DoesNotContain("isGlobal", Site.Get(viewer, "EditTab.aspx"));

            Assert.Equal(HttpStatusCode.OK, SaveTab(viewer, "", "Viewer tab", "global").StatusCode);
            Assert.Equal(0L, Convert.ToInt64(Tab("Viewer tab", "IsGlobal")));
            Assert.Equal("viewer", Tab("Viewer tab", "Username"));
            string tabId = Tab("Viewer tab", "TabID").ToString();
            Assert.Contains("value=\"Viewer tab\"", Site.Get(viewer, "EditTab.aspx?TabID=" + tabId));
            SaveTab(viewer, tabId, "Viewer tab renamed");
            Assert.NotNull(Tab("Viewer tab renamed", "TabID"));

            var admin = Site.Browser("admin");
            SaveTab(admin, "", "Global tab", "global");
            Assert.Equal(1L, Convert.ToInt64(Tab("Global tab", "IsGlobal")));
            string globalId = Tab("Global tab", "TabID").ToString();
            SaveTab(viewer, globalId, "Taken over");
            SaveTab(viewer, globalId, "", "delete");
            Assert.Null(Tab("Taken over", "TabID"));
            Assert.NotNull(Tab("Global tab", "TabID"));

            SaveTab(viewer, tabId, "", "delete");
            Assert.Null(Tab("Viewer tab renamed", "TabID"));
            SaveTab(admin, globalId, "", "delete");
            Assert.Null(Tab("Global tab", "TabID"));
        }

        [Fact]
        public void AssetsListsTypesStatesScanServersAndTheNumberOfAssets()
        {
            Site.Grant("viewer", "AssetBrowsing");
            Site.Sql("INSERT INTO tsysAssetTypes (AssetType, AssetTypename) VALUES (802, 'Browsed type')");
            Site.Sql("INSERT INTO tsysCustomAssetTypes (AssetType, AssetTypename) VALUES (1802, 'Custom browsed type')");
            Site.Sql("INSERT INTO tsysAssetStates (State, Statename) VALUES (80, 'Browsed state')");
            Site.Sql("INSERT INTO tsysASServers (Servername) VALUES ('BROWSESCAN1'), ('BROWSESCAN2')");

            string page = Site.Get(Site.Browser("viewer"), "assets.aspx");
            Assert.Contains("<span id=\"licensedAssets\">" + Site.Scalar("SELECT COUNT(*) FROM tblAssets") + "</span>", page);
            Assert.Contains("<li data-assettype=\"802\">Browsed type</li>", page);
            Assert.Contains("<li data-assettype=\"1802\">Custom browsed type</li>", page);
            Assert.Contains("<li data-state=\"80\">Browsed state</li>", page);
            Assert.Contains("<li>BROWSESCAN2</li>", page);
            Assert.DoesNotContain("masseditinfo", page);
            Assert.Contains("masseditinfo", Site.Get(Site.Browser("admin"), "assets.aspx"));
            Site.Sql("DELETE FROM tsysASServers WHERE Servername LIKE 'BROWSESCAN%'");
            TurnedAway("assets.aspx");
        }

        [Fact]
        public void DetShowsTheDetailsThatTheSubdetNames()
        {
            Site.Grant("viewer", "WEBSITE_LOGON");
            int asset = NewAsset("DETPC", 0, new DateTime(2024, 4, 1, 8, 0, 0));
            Site.Sql("INSERT INTO tblADusers (Username, Userdomain, Displayname, Disabled) VALUES ('detgone', 'CORP', 'Gone User', 1)");
            Site.Sql("INSERT INTO tblAssetUserRelations (AssetID, Username, Userdomain, Type) VALUES (@p0, 'detgone', 'CORP', 12), (@p0, 'detuser', 'CORP', 12)", asset);
            var viewer = Site.Browser("viewer");

            string general = Site.Get(viewer, "det.aspx?long=1&subdet=general&assetid=" + asset);
            Assert.Contains("<b>Name:</b>&nbsp;</td>\n                <td class=\"lijntje\">DETPC&nbsp;", general);
            Assert.Contains("<b>IP address:</b>", general);

            string users = Site.Get(viewer, "det.aspx?subdet=users&assetid=" + asset);
            Assert.Contains("<td valign=\"middle\" class=\"tblcell\">Displayname</td>", users);
            Assert.Matches("userdis.gif[^<]*/>\\s*</td>\\s*<td class=\"lef\">CORP&nbsp;</td>\\s*<td class=\"lef\">detgone&nbsp;", users);
            Assert.Matches("images/users.gif\" /></td>\\s*<td class=\"lef\">CORP&nbsp;</td>\\s*<td class=\"lef\">detuser&nbsp;", users);
            Assert.Contains("<td class=\"lef\">2024-04-01\n", Site.Get(viewer, "det.aspx?subdet=general&assetid=" + asset));

            Assert.DoesNotContain("class=\"lef\"", Site.Get(viewer, "det.aspx?subdet=users&assetid=999999"));
            Assert.Contains("Web50hwnosuch does not exist", Site.Get(viewer, "det.aspx?subdet=no-such&assetid=" + asset, HttpStatusCode.InternalServerError));
            TurnedAway("det.aspx?subdet=general&assetid=" + asset);
        }

        [Fact]
        public void UptimeMarksWhenTheAssetWasLastSeen()
        {
            Site.Grant("viewer", "WEBSITE_LOGON");
            Site.Grant("viewer", "nodes");
            int asset = NewAsset("UPTIMEPC", 0, new DateTime(2024, 2, 10, 12, 0, 0));

            string page = Site.Get(Site.Browser("viewer"), "uptime.aspx?AssetID=" + asset);
            Assert.Contains("Last seen 2024-02-10 12:00:00", page);
            Assert.Equal(29, Regex.Matches(page, "<tr style=\"height: 23px;\">").Count);
            Assert.Contains("<td>2024-02-10</td><td><div style=\"position: relative; width: 720px; height: 21px; background: #eee;\"><div class=\"seen\" style=\"position: absolute; left: 360px;", page);
            Assert.Contains("No uptime information", Site.Get(Site.Browser("viewer"), "uptime.aspx?AssetID=999999"));
            TurnedAway("uptime.aspx?AssetID=" + asset);
        }

        [Fact]
        public void TotalReportCountsTheAssetsOfEachType()
        {
            Site.Grant("viewer", "WEBSITE_LOGON");
            Site.Sql("INSERT INTO tsysAssetTypes (AssetType, AssetTypename) VALUES (803, 'Totalled type')");
            NewAsset("TOTAL1", 803, DateTime.Now);
            NewAsset("TOTAL2", 803, DateTime.Now);

            string report = Site.Get(Site.Browser("viewer"), "totalreport.aspx");
            Assert.Contains("<tr><td>Totalled type</td><td>2</td></tr>", report);
            Assert.Contains("<tr><td><b>Total</b></td><td><b>" + Site.Scalar("SELECT COUNT(*) FROM tblAssets") + "</b></td></tr>", report);
            TurnedAway("totalreport.aspx");
        }
    }
}
