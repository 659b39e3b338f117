using System;
using System.IO;
using System.Web.Hosting;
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

        [Fact]
        public void ConversionTurnsHelpdeskImageLinksIntoKnowledgebaseAttachments()
        {
            Site.Sql("INSERT INTO htblfiles (uid, bithash, uploaded) VALUES ('f0a1', 'AB12', @p0)", DateTime.Now);
            var file = Site.Scalar("SELECT MAX(fileid) FROM htblfiles");
            string link = "<img src=\"/helpdesk/HelpdeskActions.aspx?action=getattachement&amp;fileuid=f0a1&amp;nid=7\" alt=\"screen.png\" />";
            Site.Sql("INSERT INTO htblknowledgebase (message) VALUES (@p0)", "<p>See " + link + "<img src=\"logo.png\" /></p>");
            var kb = Site.Scalar("SELECT MAX(kbid) FROM htblknowledgebase");
            Site.Sql("INSERT INTO htblknowledgebaseLang (kbid, language, message) VALUES (@p0, 'nl', @p1)", kb, "<p>Zie " + link + "</p>");
            string unknown = "<img src=\"/helpdesk/HelpdeskActions.aspx?action=getattachement&amp;fileuid=gone&amp;nid=7\" />";
            Site.Sql("INSERT INTO htblknowledgebase (message) VALUES (@p0)", unknown);

            var site = InSite.Start(WebRoot);
            site.HelpdeskTicketsToKnowledgebaseConversion();

            string image = "<img src=\"cid:" + file + "." + file + "@screen.png\" alt=\"screen.png\" />";
            Assert.Equal("<p>See " + image + "<img src=\"logo.png\" /></p>", Site.Scalar("SELECT message FROM htblknowledgebase WHERE kbid = " + kb));
            Assert.Equal("<p>Zie " + image + "</p>", Site.Scalar("SELECT message FROM htblknowledgebaseLang WHERE kbid = " + kb));
            Assert.Contains("[KBID]:" + kb + " -  Fail on FileUID, img source: logo.png", File.ReadAllText(site.Root + "App_Data/troubleshootLog.txt"));
            Assert.Equal(unknown, Site.Scalar("SELECT message FROM htblknowledgebase WHERE kbid = " + kb + " + 1"));
            Assert.Equal("image/png", Site.Scalar("SELECT mediatype FROM htblknowledgebaseattachments WHERE kbid = " + kb + " AND fileid = " + file + " AND filename = 'screen.png'"));
        }
    }

    /// <summary>
    /// Runs a job of the website in an application domain that ASP.NET hosts on a copy of the site's
    /// Web.config and bin/ (so the running site is not restarted), with the site's App_Data.
    /// </summary>
    public partial class InSite : MarshalByRefObject
    {
        public static InSite Start(string webRoot)
        {
            string root = Path.Combine(Path.GetDirectoryName(webRoot), "insite");
            Directory.CreateDirectory(Path.Combine(root, "bin"));
            File.Copy(Path.Combine(webRoot, "Web.config"), Path.Combine(root, "Web.config"), true);
            foreach (var dll in Directory.GetFiles(Path.Combine(webRoot, "bin"), "*.dll")) File.Copy(dll, Path.Combine(root, "bin", Path.GetFileName(dll)), true);
            File.Copy(typeof(InSite).Assembly.Location, Path.Combine(root, "bin", "Ralvorix.Tests.dll"), true);
            var site = (InSite)ApplicationHost.CreateApplicationHost(typeof(InSite), "/", root);
            site.dataDirectory = Path.Combine(webRoot, "App_Data");
            return site;
        }

        private string dataDirectory;

        public string Root { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        public void HelpdeskTicketsToKnowledgebaseConversion()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);
            GARTATRO.WS.GlobalActions.HelpdeskTicketsToKnowledgebaseConversion();
        }
    }
}
