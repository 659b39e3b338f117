using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;
using static Ralvorix.Tests.HelpdeskWidgetsTests;

namespace Ralvorix.Tests
{
    /// <summary>The report widgets of the dashboard (AllReports, Dashboard, onereport, chart), over HTTP against the running site.</summary>
    public class ReportWidgetsTests
    {
        private static void Report(string name, string title, string query)
        {
            Site.Sql("DELETE FROM tsysReports WHERE ReportName = @p0", name);
            Site.Sql("INSERT INTO tsysReports (ReportName, ReportTitle, ReportQuery) VALUES (@p0, @p1, @p2)", name, title, query);
        }

        [Fact]
        public void AllReportsListsTheStandardAndSavedReports()
        {
            Report("h10bsaved", "H10b saved report", "SELECT AssetName FROM tblAssets");
            var admin = Site.Browser("admin");
            string page = Post(admin, "Widgets/AllReports.aspx?TabControlID=1201", "height", "220");
            Assert.Contains("$('#WTitle1201', window.top.document).text('All reports');", page);
            Assert.Contains("height: 220px;", page);
            Assert.Contains("<a href=\"/Report/report.aspx?det=Web50getdevicebytype\">Assets of a type</a>", page);
            Assert.Contains("<a href=\"/Report/report.aspx?det=h10bsaved\">H10b saved report</a>", page);

            Post(admin, "Widgets/AllReports.aspx?TabControlID=1201", "height", "");
            Assert.Contains("height: 150px;", Site.Get(admin, "Widgets/AllReports.aspx?TabControlID=1201"));
            AssertTurnedAway("Widgets/AllReports.aspx?TabControlID=1201", "GoToReports");
        }

        [Fact]
        public void DashboardListsTheUsersOwnAndGlobalTabsAndTheReports()
        {
            Site.Sql("DELETE FROM tsysWebTabs WHERE Tabname LIKE 'h10b %'");
            Site.Sql("INSERT INTO tsysWebTabs (Tabname, Userdomain, Username, IsGlobal) VALUES ('h10b mine', 'RALVORIX', 'admin', 0), ('h10b global', 'RALVORIX', 'agent', 1), ('h10b theirs', 'RALVORIX', 'agent', 0)");
            object global = Site.Scalar("SELECT TabID FROM tsysWebTabs WHERE Tabname = 'h10b global'"), theirs = Site.Scalar("SELECT TabID FROM tsysWebTabs WHERE Tabname = 'h10b theirs'");
            var admin = Site.Browser("admin");

            Post(admin, "Widgets/Dashboard.aspx?TabControlID=1202", "SelectPage", global.ToString());
            string page = Site.Get(admin, "Widgets/Dashboard.aspx?TabControlID=1202");
            Assert.Contains(">h10b mine</a>", page);
            Assert.Contains("<a href=\"/default.aspx?TabID=" + global + "\" class=\"selected\">h10b global</a>", page);
            Assert.Contains("<option selected=\"selected\" value=\"" + global + "\">h10b global</option>", page);
            Assert.DoesNotContain("h10b theirs", page);
            Assert.Contains("<a href=\"/Report/report.aspx?det=Web50GetChassis\">Assets with a chassis type</a>", page);

            page = Post(admin, "Widgets/Dashboard.aspx?TabControlID=1202", "SelectPage", theirs.ToString());
            Assert.Contains("<a href=\"/default.aspx?TabID=" + global + "\">h10b global</a>", page);
            Assert.DoesNotContain("h10b theirs", page);
        }

        [Fact]
        public void OneReportReadsTheChosenReportsRowsFromReportJson()
        {
            Site.Sql("DELETE FROM tblAssets WHERE AssetName LIKE 'H10BONE%'");
            Site.Sql("INSERT INTO tblAssets (AssetName) VALUES ('H10BONE1'), ('H10BONE2'), ('H10BONE3')");
            Report("h10bone", "H10b one report", "SELECT AssetName FROM tblAssets WHERE AssetName LIKE 'H10BONE%' ORDER BY AssetName");
            var admin = Site.Browser("admin");

            Post(admin, "Widgets/onereport.aspx?TabControlID=1203", "report", "h10bone", "txtheight", "200", "txtTop", "2");
            string page = Site.Get(admin, "Widgets/onereport.aspx?TabControlID=1203");
            Assert.Contains("$('#WTitle1203', window.top.document).text(\"H10b one report\");", page);
            Assert.Contains("$(\"#reptablewrapper1203\").css(\"height\", 200);", page);
            string url = Regex.Match(page, "var url = \"([^\"]+)\"").Groups[1].Value;
            Assert.Equal("/ReportJson.aspx?det=h10bone&top=2&page=1", url);
            var rows = JObject.Parse(Post(admin, url));
            Assert.Equal("3", (string)rows["Emsg"]);
            Assert.Equal(new[] { "H10BONE1", "H10BONE2" }, rows["AddedRows"].Select(row => (string)row[0]));

            Assert.DoesNotContain("Getreport", Post(admin, "Widgets/onereport.aspx?TabControlID=1203", "report", "", "txtheight", "", "txtTop", ""));
            AssertTurnedAway("Widgets/onereport.aspx?TabControlID=1203", "PartialAdmin");
        }

        [Fact]
        public void ChartDrawsTheReportAsTheChosenChartType()
        {
            Site.Sql("DELETE FROM tblAssets WHERE Assettype IN (1204, 1205)");
            Site.Sql("DELETE FROM tsysAssetTypes WHERE AssetType IN (1204, 1205)");
            Site.Sql("INSERT INTO tsysAssetTypes (AssetType, AssetTypename) VALUES (1204, 'h10b Printer'), (1205, 'h10b Phone')");
            Site.Sql("INSERT INTO tblAssets (AssetName, Assettype) VALUES ('H10BP1', 1204), ('H10BP2', 1204), ('H10BF1', 1205)");
            Report("h10bchart", "H10b assets per type", "SELECT tsysAssetTypes.AssetTypename, COUNT(*) AS Total FROM tblAssets INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype"
                + " WHERE tblAssets.Assettype IN (1204, 1205) GROUP BY tsysAssetTypes.AssetTypename ORDER BY Total DESC");
            Site.Sql("DELETE FROM tsysWidgetStates WHERE TabControlID = 1204");
            var admin = Site.Browser("admin");
            Assert.Contains("<p class=\"rred\">Choose a report in the settings.</p>", Site.Get(admin, "Widgets/chart.aspx?TabControlID=1204"));

            Post(admin, "Widgets/chart.aspx?TabControlID=1204", "report", "h10bchart", "charttype", "bar", "txtshowtop", "5", "txtheight", "250", "chkdatatable", "on", "chkShowlegend", "on", "drplegendposition", "s");
            string page = Site.Get(admin, "Widgets/chart.aspx?TabControlID=1204");
            Assert.Contains("$.jqplot('chart1204', [[2, 1]], { seriesDefaults: { renderer: $.jqplot.BarRenderer, rendererOptions: { showDataLabels: true, varyBarColor: true } }, legend: { show: true, location: 's' },"
                + " axes: { xaxis: { renderer: $.jqplot.CategoryAxisRenderer, ticks: ['h10b Printer', 'h10b Phone'] } } });", page);
            Assert.Contains("<div id=\"chart1204\" style=\"height: 250px;\"></div>", page);
            Assert.Contains("<td>h10b Printer</td><td>2</td>", page);

            page = Post(admin, "Widgets/chart.aspx?TabControlID=1204", "report", "h10bchart", "charttype", "pie", "txtshowtop", "1", "txtheight", "", "drplegendposition", "e");
            Assert.Contains("$.jqplot('chart1204', [[['h10b Printer', 2]]], { seriesDefaults: { renderer: $.jqplot.PieRenderer, rendererOptions: { showDataLabels: true, varyBarColor: true } }, legend: { show: false, location: 'e' } });", page);
            Assert.Contains("<div id=\"chart1204\" style=\"height: 300px;\"></div>", page);
            Assert.DoesNotContain("tabledata", page);
            AssertTurnedAway("Widgets/chart.aspx?TabControlID=1204", "Reports%20or%20Agent%20Permissions");
        }
    }
}
