using System;
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>GlobalActions.aspx over HTTP against the running site.</summary>
    public class GlobalActionsTests
    {
        private static readonly string WebRoot = Path.GetDirectoryName(Path.GetDirectoryName(Site.Database));

        private static JObject Json(string user, string query)
        {
            return JObject.Parse(Site.Get(Site.Browser(user), "GlobalActions.aspx?" + query));
        }

        [Fact]
        public void JsErrorIsAppendedToTheWebErrorLog()
        {
            Site.Get(Site.Browser("admin"), "GlobalActions.aspx?action=jserror&error=" + Uri.EscapeDataString("x is undefined at line 7"));
            string log = File.ReadAllText(Path.Combine(WebRoot, "App_Data", "web_errorlog.txt"));
            Assert.Contains("(JSError) x is undefined at line 7", log);
            Assert.Contains("User: admin", log);
        }

        [Fact]
        public void GetThumbnailFindsAssetAndUserPictures()
        {
            Directory.CreateDirectory(Path.Combine(WebRoot, "assetpictures"));
            File.WriteAllText(Path.Combine(WebRoot, "assetpictures", "41.jpg"), "");
            Site.Sql("INSERT INTO htblusers (name, username, userdomain, img) VALUES ('Ann', 'ann', 'RALVORIX', 'ann.png')");

            Assert.Equal("/assetpictures/41.jpg", (string)Json("admin", "action=getthumbnail&type=1&id=41")["Emsg"]);
            Assert.Equal("/Thumbnail.aspx?user=ann&domain=RALVORIX&size=20&file=ann.png", (string)Json("admin", "action=getthumbnail&type=2&size=20&upn=ann%40RALVORIX")["Emsg"]);
            Assert.True((bool)Json("admin", "action=getthumbnail&type=1&id=42")["Error"]);
        }

        [Fact]
        public void GetActionPutsTheAssetInTheCommand()
        {
            Site.Sql("INSERT INTO tblAssets (AssetName, Domain, IPAddress, Mac, Assettype) VALUES ('PC7', 'RALVORIX', '10.0.0.7', '00:11', 1)");
            var asset = Site.Scalar("SELECT MAX(AssetID) FROM tblAssets");
            Site.Sql("INSERT INTO tblAssetCustom (AssetID, Serialnumber, DNSName) VALUES (@p0, 'SN7', 'pc7.ralvorix.local')", asset);
            Site.Sql("INSERT INTO tsysactions (Action, Advanced) VALUES ('{actionpath}ping.exe {ipaddress} {assetname}.{domain} {serialnumber} #{assetid}', 0)");
            var basic = Site.Scalar("SELECT MAX(ActionID) FROM tsysactions");
            Site.Sql("INSERT INTO tsysactions (Action, Advanced) VALUES ('shutdown {dnsname}', 1)");
            Site.Grant("viewer", "BasicActions");

            var answer = Json("viewer", "action=getaction&methodid=1&actionid=" + basic + "&assetid=" + asset);
            Assert.False((bool)answer["Error"]);
            Assert.Equal(@"\\" + Environment.MachineName + @"\ralvorix$\actions\ping.exe 10.0.0.7 PC7.RALVORIX SN7 #" + asset, (string)answer["Emsg"]);
            Assert.Equal("You don't have permission to perform advanced actions.", (string)Json("viewer", "action=getaction&methodid=1&assetid=" + asset + "&actionid=" + ((int)basic + 1))["Emsg"]);
            Assert.Equal("Action not found.", (string)Json("admin", "action=getaction&methodid=1&actionid=9999&assetid=" + asset)["Emsg"]);
            Assert.Equal("Asset not found.", (string)Json("admin", "action=getaction&methodid=1&actionid=" + basic + "&assetid=9999")["Emsg"]);
        }

        [Fact]
        public void GetActionPutsTheUserInTheCommand()
        {
            Site.Sql("INSERT INTO tblADusers (Username, Userdomain, Name, Displayname, Email, OU) VALUES ('jdoe', 'RALVORIX', 'Doe, John', 'John Doe', 'jdoe@ralvorix.local', 'OU=Staff,DC=ralvorix,DC=local')");
            Site.Sql("INSERT INTO tsysuseractions (Action, Advanced) VALUES ('mailto:{email}?subject={displayname} ({dn})', 0)");
            var action = Site.Scalar("SELECT MAX(ActionID) FROM tsysuseractions");

            var answer = Json("admin", "action=getaction&methodid=2&actionid=" + action + "&userdomain=RALVORIX&username=jdoe");
            Assert.Equal(@"mailto:jdoe@ralvorix.local?subject=John Doe (CN=Doe\, John,OU=Staff,DC=ralvorix,DC=local)", (string)answer["Emsg"]);
            Assert.Equal("User not found.", (string)Json("admin", "action=getaction&methodid=2&actionid=" + action + "&userdomain=RALVORIX&username=nobody")["Emsg"]);
        }

        [Fact]
        public void ShortcutInfoShowsAgentsTheirShortcutsToo()
        {
            Site.Sql("INSERT INTO htblusers (name, username, userdomain) VALUES ('Agent', 'agent', 'RALVORIX')");
            Site.Sql("INSERT INTO htblagents (userid, active) SELECT MAX(userid), 1 FROM htblusers");

            string agent = Site.Get(Site.Browser("agent"), "GlobalActions.aspx?action=shortcutinfo");
            Assert.Contains("<b style=\"margin-left: 50px;\">", agent);
            Assert.Contains("Alt + A</td><td>Tickets assigned to me</td>", agent);
            Assert.Contains("Alt + I</td><td>Add an internal note *</td>", agent);
            string admin = Site.Get(Site.Browser("admin"), "GlobalActions.aspx?action=shortcutinfo");
            Assert.Contains("Alt + R</td><td>Reply to the ticket *</td>", admin);
            Assert.DoesNotContain("Alt + A", admin);
            Assert.EndsWith("</i>\r\n    </form>", admin.TrimEnd());
        }
    }
}
