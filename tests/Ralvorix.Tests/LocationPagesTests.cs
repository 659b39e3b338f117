using System;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The asset pages (location, PrintPreview, Map with AssetActions, QuickSearch, goto, events) over HTTP.</summary>
    public class LocationPagesTests
    {
        /// <summary>Names that the search-like actions must find once, also when the tests run again on the same database.</summary>
        private static readonly string Run = Guid.NewGuid().ToString("N").Substring(0, 8);

        /// <summary>A new asset of asset type 7001 (a PC) or 7002 (a location); its AssetID.</summary>
        private static int Asset(string name, int type, string userdomain = null, string username = null)
        {
            Site.Sql("DELETE FROM tsysAssetTypes WHERE AssetType IN (7001, 7002)");
            Site.Sql("INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon16, AssetTypeIcon48) VALUES (7001, 'PC', 'pc16.png', 'pc48.png'), (7002, 'Location', 'loc16.png', 'loc48.png')");
            Site.Sql("INSERT INTO tblAssets (AssetName, Assettype, Userdomain, Username, IPAddress, Description) VALUES (@p0, @p1, @p2, @p3, '10.7.0.1', 'Second floor')", name, type, userdomain, username);
            return Convert.ToInt32(Site.Scalar("SELECT MAX(AssetID) FROM tblAssets"));
        }

        private static void Place(int location, int asset, int x, int y)
        {
            Site.Sql("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, posX, posY) VALUES (@p0, @p1, 14, @p2, @p3)", location, asset, x, y);
        }

        [Fact]
        public void LocationShowsThePlacedAssets()
        {
            int floor = Asset("H7-Floor-L", 7002);
            Place(floor, Asset("H7-PC-L1", 7001), 120, 45);
            Place(floor, Asset("H7-PC-L2", 7001), -1, -1);

            string page = Site.Get(Site.Browser("admin"), "location.aspx?AssetID=" + floor);
            Assert.Contains("<title>Location - H7-Floor-L</title>", page);
            Assert.Contains("style=\"position: absolute; left: 120px; top: 45px;\"><img src=\"/images/pc16.png\"", page);
            Assert.Contains(">H7-PC-L1</a>", page);
            Assert.DoesNotContain("H7-PC-L2", page);
            Assert.Contains("Asset not found.", Site.Get(Site.Browser("admin"), "location.aspx?AssetID=987654"));
        }

        [Fact]
        public void PrintPreviewShowsPinsWithTheirUsers()
        {
            Site.Sql("INSERT INTO tblADusers (Username, Userdomain, Displayname) VALUES ('h7ann', 'RALVORIX', 'Ann H7'), ('h7bob', 'RALVORIX', '')");
            int floor = Asset("H7-Floor-P", 7002);
            int pc = Asset("H7-PC-P", 7001, "RALVORIX", "h7bob");
            Place(floor, pc, 30, 60);
            Site.Sql("INSERT INTO tblAssetUserRelations (AssetID, Userdomain, Username, Type) VALUES (@p0, 'RALVORIX', 'h7ann', 12)", pc);
            var admin = Site.Browser("admin");

            string page = Site.Get(admin, "PrintPreview.aspx?type=location&rid=0&AssetID=" + floor);
            Assert.Contains("Location - H7-Floor-P", page);
            Assert.Contains("style=\"position: absolute; left: 30px; top: 60px;\"", page);
            Assert.Contains("title=\"H7-PC-P\"><img src=\"/images/pc16.png\"", page);
            // the names stand in script strings, where "\\" is one backslash
            Assert.Contains("<div class=\"lastlogon\"", page);
            Assert.Contains("rel=\"u||RALVORIX||h7bob\">RALVORIX\\\\h7bob</a>", page);
            Assert.Contains("rel=\"u||RALVORIX||h7ann\">Ann H7</a>", page);
            Assert.Contains("/images/floormap.png", page);
            // its lookup in the SQL Server tables fails here (none runs), and says so in the error log
            Assert.Contains("PrintPreview: asset " + floor, System.IO.File.ReadAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Site.Database), "web_errorlog.txt")));

            string basic = Site.Get(admin, "PrintPreview.aspx?type=location&basic=1&AssetID=" + floor);
            Assert.Contains("title=\"H7-PC-P\"", basic);
            Assert.DoesNotContain("h7ann", basic);
            Assert.Equal("", Site.Get(admin, "PrintPreview.aspx?AssetID=" + floor));
        }

        [Fact]
        public void MapPlacesMovesAndDeletesAssets()
        {
            int floor = Asset("H7-Floor-M" + Run, 7002);
            Place(floor, Asset("H7-PC-M1", 7001), 10, 20);
            int printer = Asset("H7-PC-M2" + Run, 7001);
            var admin = Site.Browser("admin");

            string page = Site.Get(admin, "Map.aspx?AssetID=" + floor);
            Assert.Contains("<title>H7-Floor-M" + Run + "</title>", page);
            Assert.Equal(page.IndexOf("<title"), page.LastIndexOf("<title"));
            Assert.Contains("style=\"position: absolute; left: 10px; top: 20px;\" class=\"ui-draggable ui-widget-content draggable stippel assetpin\"", page);
            Assert.Contains("if(obj.AddedRows[i][0] == '" + floor + "') {err = 'Assets cannot be placed on itself.';", page);
            Assert.Contains("<a id=\"savemap\" href=\"#\">Save map</a>", page);
            Assert.Contains("daasset[0] = '" + printer + "';", Site.Get(admin, "Map.aspx?AssetID=" + floor + "&aid=" + printer));

            var own = JObject.Parse(Post(admin, "AssetActions.aspx?action=getassets", "q=H7-Floor-M" + Run));
            Assert.Equal(floor.ToString(), (string)own["AddedRows"][0][0]);
            var found = JObject.Parse(Post(admin, "AssetActions.aspx?action=getassets", "q=H7-PC-M2" + Run));
            Assert.Equal(new[] { printer.ToString(), "H7-PC-M2" + Run, "pc16.png" }, found["AddedRows"][0].ToObject<string[]>());

            var relation = Site.Scalar("SELECT RelationID FROM tblAssetRelations WHERE ParentAssetID = " + floor);
            Post(admin, "AssetActions.aspx?action=savemap&assetid=" + floor, "assetname=H7-Floor-M&description=Hall&add=" + printer + "|300|140&move=" + relation + "|55|66&remove=");
            Assert.Equal("55,66", Site.Scalar("SELECT posX || ',' || posY FROM tblAssetRelations WHERE RelationID = " + relation));
            Assert.Equal("300,140", Site.Scalar("SELECT posX || ',' || posY FROM tblAssetRelations WHERE Type = 14 AND ParentAssetID = " + floor + " AND ChildAssetID = " + printer));

            Post(admin, "AssetActions.aspx?action=deletemap&assetid=" + floor, "");
            Assert.Equal(0, Convert.ToInt32(Site.Scalar("SELECT COUNT(*) FROM tblAssetRelations WHERE ParentAssetID = " + floor)));

            Assert.Contains("Missing asset ID.", Site.Get(admin, "Map.aspx?AssetID=987654"));
            var nobody = Site.Browser("nobody").GetAsync("Map.aspx?AssetID=" + floor).Result;
            Assert.Equal("/noaccess.aspx?failed=1&permissions=AllowView", nobody.Headers.Location.OriginalString);
        }

        [Fact]
        public void MapSavesANewLocation()
        {
            int pc = Asset("H7-PC-N1", 7001), printer = Asset("H7-PC-N2", 7001);
            var admin = Site.Browser("admin");
            Assert.Contains("Map.aspx?AssetID=' + obj.Emsg;", Site.Get(admin, "Map.aspx?new=1"));

            var picture = new MultipartFormDataContent { { new ByteArrayContent(new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 }), "picture", "floor.jpg" } };
            Assert.Contains("window.parent.mapuploaded();", admin.PostAsync("AssetActions.aspx?action=uploadmap&assetid=-4242", picture).Result.Content.ReadAsStringAsync().Result);
            string floor = (string)JObject.Parse(Post(admin, "AssetActions.aspx?action=savemap&assetid=-4242",
                "assetname=HQ-Floor4&description=Fourth+floor&add=" + pc + "|30|40;" + printer + "|50|60&move=&remove="))["Emsg"];

            string map = Site.Get(admin, "Map.aspx?AssetID=" + floor);
            Assert.Contains("HQ-Floor4</h1>", map);
            Assert.Matches("left: 30px; top: 40px;\" class=\"[^\"]*assetpin\" data-relation=\"\\d+\" title=\"H7-PC-N1\"", map);
            Assert.Matches("left: 50px; top: 60px;\" class=\"[^\"]*assetpin\" data-relation=\"\\d+\" title=\"H7-PC-N2\"", map);
            Assert.Contains("/assetpictures/" + floor + ".jpg?ddd=", map);
            string location = Site.Get(admin, "location.aspx?AssetID=" + floor);
            Assert.Contains("<title>Location - HQ-Floor4</title>", location);
            Assert.Contains("left: 30px; top: 40px;\"><img src=\"/images/pc16.png\" width=\"16\" height=\"16\" alt=\"\" /> <a href=\"/asset.aspx?AssetID=" + pc + "\">H7-PC-N1</a>", location);
            Assert.Contains("left: 50px; top: 60px;\"><img src=\"/images/pc16.png\" width=\"16\" height=\"16\" alt=\"\" /> <a href=\"/asset.aspx?AssetID=" + printer + "\">H7-PC-N2</a>", location);
            Assert.Contains("<img src=\"/assetpictures/" + floor + ".jpg\"", location);
        }

        private static string Post(HttpClient browser, string path, string form)
        {
            var answer = browser.PostAsync(path, new StringContent(form, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void QuickSearchListsHitsAndGoesToASingleOne()
        {
            string name = "H7qs" + Run;
            Asset(name + "-Alpha", 7001);
            int beta = Asset(name + "-Beta", 7001);
            var admin = Site.Browser("admin");

            string list = Site.Get(admin, "QuickSearch.aspx?q=" + name.ToLower());
            Assert.Contains("2\n                    items found", list);
            Assert.Contains("<a href=\"goto.aspx?s=" + beta + "&amp;t=1&amp;l=" + name + "-Beta\" class=\"clicklink\"> <b>" + name + "</b>-Beta</a>", list);
            Assert.Contains("<img src=\"/images/pc16.png\"", list);

            var one = admin.GetAsync("QuickSearch.aspx?q=" + name + "-b").Result;
            Assert.Equal(HttpStatusCode.Found, one.StatusCode);
            Assert.Equal("/goto.aspx?s=" + beta + "&t=1&l=" + name + "-Beta", one.Headers.Location.OriginalString);
            Assert.Contains("0\n                    items found", Site.Get(admin, "QuickSearch.aspx?q="));
        }

        [Fact]
        public void GotoSendsTheBrowserToTheHit()
        {
            int pc = Asset("H7-PC-G", 7001);
            Site.Sql("INSERT INTO tblADusers (Username, Userdomain, Displayname) VALUES ('h7carl', 'RALVORIX', 'Carl H7')");
            var admin = Site.Browser("admin");

            Assert.Equal("/asset.aspx?AssetID=" + pc, admin.GetAsync("goto.aspx?s=" + pc + "&t=1&l=H7-PC-G").Result.Headers.Location.OriginalString);
            Assert.Equal("/user.aspx?username=h7carl&userdomain=RALVORIX", admin.GetAsync("goto.aspx?s=RALVORIX%5Ch7carl&t=4&l=Carl").Result.Headers.Location.OriginalString);
            Assert.Contains("&quot;Gone&quot; was not found.", Site.Get(admin, "goto.aspx?s=987654&t=1&l=Gone"));
        }

        [Fact]
        public void EventsPagesTheAssetsEventsByDay()
        {
            int pc = Asset("H7-PC-E", 7001);
            for (int i = 0; i < 21; i++)
            {
                Site.Sql("INSERT INTO tblNtlog (AssetID, Logfile, Eventtype, Eventcode, Sourcename, Username, Message, TimeGenerated) VALUES (@p0, 'System', 2, 7036, 'Service Control Manager', '', 'Service stopped.', @p1)",
                    pc, new DateTime(2024, 5, 2, 12, 0, 0).AddMinutes(-i));
            }
            Site.Sql("INSERT INTO tblNtlog (AssetID, Logfile, Eventtype, Eventcode, Sourcename, Username, Message, TimeGenerated) VALUES (@p0, 'Application', 1, 1000, 'Microsoft-Windows-Winlogon', 'RALVORIX\\ann', @p1, @p2)",
                pc, "Logon failed\r\nfor <ann>", new DateTime(2024, 5, 1, 9, 30, 0));
            var admin = Site.Browser("admin");

            string first = Site.Get(admin, "events.aspx?AssetID=" + pc);
            Assert.Contains("Showing Event <strong>1</strong> to <strong>20</strong> Previous -  <a href=\"events.aspx?AssetID=" + pc + "&amp;source=%&amp;start=20\">Next</a>", first);
            Assert.Contains("<option selected=\"selected\" value=\"All sources\">All sources</option>", first);
            Assert.Contains("<strong>2024-05-02</strong>", first);
            Assert.Contains("images/evwarningsm.png", first);
            Assert.Contains("<a href=\"http://www.eventid.net/display.asp?eventid=7036&amp;source=Service+Control+Manager\" target=\"_blank\" >Eventid.net</a>", first);
            Assert.DoesNotContain("2024-05-01", first);

            string second = Site.Get(admin, "events.aspx?AssetID=" + pc + "&start=20");
            Assert.Contains("<a href=\"events.aspx?AssetID=" + pc + "&amp;source=%&amp;start=0\">Previous</a> - Next", second);
            Assert.Contains("<strong>2024-05-01</strong>", second);
            Assert.Contains("<img src=\"/images/everrorsm.png", second);
            Assert.Contains("<strong>Winlogon</strong> Event 1000 <strong>Application</strong>", second);
            Assert.Contains("<td>Logon failed<br />for &lt;ann&gt;</td>", second);
            Assert.Contains("<a href=\"http://www.google.com/search?q=event+1000+Microsoft-Windows-Winlogon\"", second);

            string winlogon = Site.Get(admin, "events.aspx?AssetID=" + pc + "&source=Microsoft-Windows-Winlogon");
            Assert.Contains("<option selected=\"selected\" value=\"Microsoft-Windows-Winlogon\">", winlogon);
            Assert.Contains("to <strong>1</strong>", winlogon);

            var nobody = Site.Browser("nobody").GetAsync("events.aspx?AssetID=" + pc).Result;
            Assert.Equal("/noaccess.aspx?failed=1&permissions=EventsSearch", nobody.Headers.Location.OriginalString);
        }
    }
}
