using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Ralvorix.Tests
{
    /// <summary>The start pages, sign-in and rights, over HTTP against the running site.</summary>
    public class SiteTests
    {
        [Fact]
        public void ErrorPageAnswers500()
        {
            string body = Site.Get(Site.Browser("admin"), "500.aspx", HttpStatusCode.InternalServerError);
            Assert.Contains("500 Internal error", body);
        }

        [Fact]
        public void SignInAndWebsiteAccessDecideWhoGetsAPage()
        {
            Site.Grant("viewer", "WEBSITE_LOGON");
            var anonymous = new HttpClient { BaseAddress = new Uri(Site.Url) };
            Assert.Equal(HttpStatusCode.Unauthorized, anonymous.GetAsync("browserupgrade.aspx").Result.StatusCode);

            var nobody = Site.Browser("nobody").GetAsync("browserupgrade.aspx").Result;
            Assert.Equal(HttpStatusCode.Found, nobody.StatusCode);
            Assert.Equal("/noaccess.aspx?failed=1&permissions=Website%20access", nobody.Headers.Location.OriginalString);

            Assert.Contains("data-browser=\"2\"", Site.Get(Site.Browser("viewer"), "browserupgrade.aspx"));
        }

        [Fact]
        public void ScheduleActionsKeepsTheScheduleInTheSession()
        {
            string body = Site.Get(Site.Browser("nobody"), "deployment/ScheduleActions.aspx?scheduleTime=2026-12-24%2010:00&offset=%3C60%3E");
            Assert.Contains("<span id=\"scheduleDate\">2026-12-24 10:00</span>", body);
            Assert.Contains("<span id=\"scheduleOffset\">&lt;60&gt;</span>", body);
        }

        [Fact]
        public void UpgradeInProgressShowsSchemaAndReadiness()
        {
            Site.Sql("DELETE FROM tsysASServers");
            Site.Sql("UPDATE tsysconfig SET ServerCurrentlyUpdating = 'SCAN01'");
            var admin = Site.Browser("admin");

            string page = Site.Get(admin, "UpgradeInProgress.aspx");
            Assert.Contains("<span id=\"schema\">140</span>", page);
            Assert.Contains("<span id=\"server\">SCAN01</span>", page);
            Assert.Contains("<span id=\"schema\">140</span>", Site.Get(admin, "UpgradeInProgress.aspx?action=schema"));

            Assert.Equal("True,False,140,SCAN01", Site.Get(admin, "UpgradeInProgress.aspx?action=checkready").Trim());
            Site.Sql("INSERT INTO tsysASServers (Servername, Version, Lastheartbeat) VALUES ('SCAN01', '6.0.9.5', @p0)", DateTime.Now);
            Assert.Equal("True,True,140,SCAN01", Site.Get(admin, "UpgradeInProgress.aspx?action=checkready").Trim());

            Assert.Equal("", Site.Get(admin, "UpgradeInProgress.aspx?action=unknown").Trim());
        }

        [Fact]
        public void UpgradeInProgressFailsWithoutDatabase()
        {
            File.Move(Site.Database, Site.Database + ".away");
            try
            {
                Site.Get(Site.Browser("admin"), "UpgradeInProgress.aspx", HttpStatusCode.InternalServerError);
            }
            finally
            {
                File.Move(Site.Database + ".away", Site.Database);
            }
        }

        [Fact]
        public void UpgradeShowsWhichVersionsAreBehind()
        {
            string servers = Uri.EscapeDataString("[{\"ServerName\":\"SCAN01\",\"Version\":\"6.0.9.5\"},{\"ServerName\":\"SCAN02\",\"Version\":\"6.1.0.0\"}]");
            string page = Site.Get(Site.Browser("admin"), "Upgrade.aspx?action=upgrade&w=6.0.9.5&nw=6.1.0.0&ns=6.1.0.0&s=" + servers);

            int website = page.IndexOf("images/nok.png"), scan01 = page.IndexOf("SCAN01"), scan02 = page.IndexOf("SCAN02");
            Assert.True(website >= 0 && website < scan01 && scan01 < scan02, page);
            Assert.Contains("images/nok.png\"/></td>\n            <td>SCAN01", page.Replace("\r\n", "\n"));
            Assert.Contains("images/ok.png\"/></td>\n                    <td>SCAN02", page.Replace("\r\n", "\n"));

            Assert.Equal("", Site.Get(Site.Browser("admin"), "Upgrade.aspx?action=unknown").Trim());
        }

        [Fact]
        public void LastUpdateCheckStampsAndAsksTheUpdateServer()
        {
            string asked = null;
            var server = new HttpListener();
            server.Prefixes.Add(Environment.GetEnvironmentVariable("RALVORIX_UPDATE_SERVER") ?? "http://127.0.0.1:8482/");
            server.Start();
            try
            {
                var answer = Task.Run(() =>
                {
                    var context = server.GetContext();
                    asked = context.Request.Url.Query;
                    using (var writer = new StreamWriter(context.Response.OutputStream)) writer.Write("6.1.0.0");
                });
                Site.Sql("UPDATE tsysconfig SET LastUpdateCheck = NULL");
                Site.Get(Site.Browser("admin"), "Upgrade.aspx?action=lastupdatecheck");
                answer.Wait(5000);
            }
            finally
            {
                server.Close();
            }
            Assert.Equal("?product=Savio", asked);
            Assert.IsType<DateTime>(Site.Scalar("SELECT LastUpdateCheck FROM tsysconfig"));
            Assert.Equal("6.1.0.0", Site.Scalar("SELECT Version FROM tsysUpdates WHERE Item = 'Savio'"));
        }
    }
}
