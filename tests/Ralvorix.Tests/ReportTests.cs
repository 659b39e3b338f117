using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The report page, ReportJson and the report editor, over HTTP against the running site.</summary>
    public class ReportTests
    {
        public ReportTests()
        {
            Site.Sql("DELETE FROM tblAssets WHERE Assettype = 909");
            Site.Sql("DELETE FROM tsysAssetTypes WHERE AssetType = 909");
            Site.Sql("INSERT INTO tsysAssetTypes (AssetType, AssetTypename) VALUES (909, 'Report test type')");
            Site.Sql("INSERT INTO tblAssets (AssetName, Assettype, IPAddress) VALUES ('RPT-B', 909, '10.9.0.2'), ('RPT-A', 909, '10.9.0.1')");
        }

        /// <summary>Posts the page's form back (its hidden fields, then the fields given as name, value, …).</summary>
        private static HttpResponseMessage Post(HttpClient browser, string path, params string[] fields)
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Site.Get(browser, path), "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                form[input.Groups[1].Value] = WebUtility.HtmlDecode(input.Groups[2].Value);
            }
            for (int i = 0; i < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
            return browser.PostAsync(path, new FormUrlEncodedContent(form)).Result;
        }

        private static string Body(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ReportPageShowsAStandardReportWithItsRows()
        {
            Site.Grant("viewer", "ViewReports");
            var viewer = Site.Browser("viewer");
            string page = Site.Get(viewer, "reporttest.aspx?det=Web50getdevicebytype&title=All+test+items&@devicetype=909");
            Assert.Contains("<h2>All test items</h2>", page);
            Assert.Contains("<th>AssetName</th><th>AssetTypename</th>", page);
            Assert.Contains("<span id=\"licensedAssets\">" + Site.Scalar("SELECT COUNT(*) FROM tblAssets") + "</span>", page);
            Assert.DoesNotContain("Edit report", page);

            string url = Regex.Match(page, @"loadReport\(document.getElementById\('report'\), '([^']+)'\)").Groups[1].Value;
            Assert.Equal("/ReportJson.aspx?det=Web50getdevicebytype&@devicetype=909", url);
            var rows = JObject.Parse(Site.Get(viewer, url));
            Assert.Equal("2", (string)rows["Emsg"]);
            Assert.Equal("RPT-A", (string)rows["AddedRows"][0][1]);
            Assert.Equal("Report test type", (string)rows["AddedRows"][1][2]);

            Assert.Contains("<h2>Assets of a type</h2>", Site.Get(viewer, "Report/report.aspx?det=Web50getdevicebytype&@devicetype=909"));
            Assert.Contains("The report nope does not exist.", Site.Get(viewer, "reporttest.aspx?det=nope"));
            var keys = viewer.GetAsync("reporttest.aspx?det=web50scannedlicensekeys").Result;
            Assert.Equal("/noaccess.aspx?failed=1&permissions=EditLicense", keys.Headers.Location.OriginalString);
            Site.Sql("DELETE FROM tsysWebUserRights WHERE Username = 'viewer' AND Permission = 'ViewReports'");
        }

        [Fact]
        public void ReportJsonPagesAndFiltersTheRows()
        {
            var admin = Site.Browser("admin");
            var second = JObject.Parse(Site.Get(admin, "ReportJson.aspx?det=Web50getdevicebytype&@devicetype=909&top=1&page=2"));
            Assert.False((bool)second["Error"]);
            Assert.Equal("2", (string)second["Emsg"]);
            Assert.Equal("RPT-B", (string)second["AddedRows"].Single()[1]);
            Assert.Contains("<input type=\"text\" class=\"filtercol\" id=\"IPAddress\" value=\"\" />", (string)second["fixedhead"]);

            var filtered = admin.PostAsync("ReportJson.aspx?det=Web50getdevicebytype&@devicetype=909",
                new FormUrlEncodedContent(new Dictionary<string, string> { { "IPAddress", "9.0.2" } })).Result;
            var rows = JObject.Parse(Body(filtered));
            Assert.Equal("1", (string)rows["Emsg"]);
            Assert.Equal("RPT-B", (string)rows["AddedRows"].Single()[1]);

            var unknown = JObject.Parse(Site.Get(admin, "ReportJson.aspx?det=nope&top=10&page=1"));
            Assert.True((bool)unknown["Error"]);
            Assert.Equal("The report nope does not exist.", (string)unknown["Emsg"]);
        }

        [Fact]
        public void StandardReportsFindAssetsByChassisManufacturerAndLicenseKey()
        {
            Site.Sql("DELETE FROM tsysChassisTypes WHERE ChassisType = 909");
            Site.Sql("INSERT INTO tsysChassisTypes (ChassisType, Chassis) VALUES (909, 'Test chassis')");
            object first = Site.Scalar("SELECT MIN(AssetID) FROM tblAssets WHERE Assettype = 909");
            Site.Sql("DELETE FROM tblAssetCustom WHERE AssetID = @p0", first);
            Site.Sql("INSERT INTO tblAssetCustom (AssetID, Manufacturer, ChassisType) VALUES (@p0, 'Test maker 909', 909)", first);
            Site.Sql("INSERT INTO tblSerialnumber (AssetID, Product, ProductKey) VALUES (@p0, 'Test product 909', 'KEY-909')", first);
            var admin = Site.Browser("admin");

            Func<string, JToken> rows = query => JObject.Parse(Site.Get(admin, "ReportJson.aspx?" + query))["AddedRows"];
            Assert.Equal(new[] { "RPT-B", "Test chassis" }, rows("det=Web50GetChassis&@chassis=909").Single().Skip(1).Take(2).Select(cell => (string)cell));
            Assert.Contains(rows("det=Web50GetChassis&@chassis=0"), row => (string)row[1] == "RPT-A" && (string)row[2] == "Not scanned");
            Assert.Equal("RPT-B", (string)rows("det=web50getbymanufacturer&@manufacturer=Test+maker+909").Single()[1]);
            Assert.Contains(rows("det=web50getbymanufacturer&@manufacturer="), row => (string)row[1] == "RPT-A");
            Assert.Contains(rows("det=web50scannedlicensekeys"), row => (string)row[1] == "RPT-B" && (string)row[3] == "KEY-909");
        }

        [Fact]
        public void ReportEditorExecutesTheSqlAndShowsItsErrors()
        {
            var admin = Site.Browser("admin");
            const string path = "editreport.aspx?det=Web50getdevicebytype&@devicetype=909";
            string page = Site.Get(admin, path);
            Assert.Contains("value=\"Assets of a type\"", page);
            Assert.Contains(">SELECT tblAssets.AssetID, tblAssets.AssetName", page);
            Assert.Contains("<a href=\"/reporttest.aspx?det=Web50getdevicebytype&amp;@devicetype=909\">", page);

            string run = Body(Post(admin, path, "QueryBuilder1$Execute", "Execute",
                "QueryBuilder1$SQLEditor1", "SELECT AssetName, IPAddress FROM tblAssets WHERE Assettype = @devicetype ORDER BY AssetName"));
            Assert.Contains("\"Emsg\":\"2\",\"AddedRows\":[[\"RPT-A\",\"10.9.0.1\"],[\"RPT-B\",\"10.9.0.2\"]]", run);
            Assert.Contains("<div class=\"qb-table\">tblAssets</div>", run);

            string error = Body(Post(admin, path, "QueryBuilder1$Execute", "Execute", "QueryBuilder1$SQLEditor1", "SELECT AssetName FROM tblNope"));
            Assert.Matches(@"<div id=""QueryBuilder1_statbar"">\s*no such table: tblNope", error);

            var nobody = Site.Browser("nobody").GetAsync(path).Result;
            Assert.Equal("/noaccess.aspx?failed=1&permissions=Ralvorix%20administrator", nobody.Headers.Location.OriginalString);
        }

        [Fact]
        public void ReportEditorSavesReportsButNotStandardOnes()
        {
            var admin = Site.Browser("admin");
            Site.Sql("DELETE FROM tsysReports WHERE ReportName IN ('web50repTestreport9', 'web50repTestreport92')");
            string refused = Body(Post(admin, "editreport.aspx?det=Web50getdevicebytype&@devicetype=909", "QueryBuilder1$Save", "Save",
                "QueryBuilder1$SQLEditor1", "SELECT AssetName FROM tblAssets"));
            Assert.Contains("alert(\"A standard report cannot be changed: save a copy with Save As.\");", refused);
            Assert.Equal(DBNull.Value, Site.Scalar("SELECT ReportQuery FROM tsysReports WHERE ReportName = 'Web50getdevicebytype'"));

            var copy = Post(admin, "editreport.aspx?det=Web50getdevicebytype&@devicetype=909", "QueryBuilder1$SaveAs", "Save As",
                "reporttitle", "Test report 9", "QueryBuilder1$SQLEditor1", "SELECT AssetName FROM tblAssets WHERE Assettype = @devicetype");
            Assert.Equal("/editreport.aspx?det=web50repTestreport9", copy.Headers.Location.OriginalString);

            string saved = Body(Post(admin, "editreport.aspx?det=web50repTestreport9&@devicetype=909", "QueryBuilder1$Save", "Save",
                "reporttitle", "Test report nine", "QueryBuilder1$SQLEditor1", "SELECT AssetName, IPAddress FROM tblAssets WHERE Assettype = @devicetype"));
            Assert.Contains("alert(\"The report has been saved.\");", saved);
            Assert.Contains("<span id=\"lastsavedby\">RALVORIX\\admin</span>", saved);
            Assert.Equal("SELECT AssetName, IPAddress FROM tblAssets WHERE Assettype = @devicetype",
                Site.Scalar("SELECT ReportQuery FROM tsysReports WHERE ReportName = 'web50repTestreport9' AND ReportTitle = 'Test report nine'"));

            string report = Site.Get(admin, "reporttest.aspx?det=web50repTestreport9&@devicetype=909");
            Assert.Contains("<h2>Test report nine</h2>", report);
            Assert.Contains("editreport.aspx?det=web50repTestreport9&amp;@devicetype=909\">Edit report</a>", report);
            Assert.Equal("2", (string)JObject.Parse(Site.Get(admin, "ReportJson.aspx?det=web50repTestreport9&@devicetype=909"))["Emsg"]);

            // a title of the same letters and digits makes a new report, not a change of the other one
            var second = Post(admin, "editreport.aspx?det=Web50getdevicebytype&@devicetype=909", "QueryBuilder1$SaveAs", "Save As",
                "reporttitle", "Test report, 9", "QueryBuilder1$SQLEditor1", "SELECT AssetName FROM tblAssets");
            Assert.Equal("/editreport.aspx?det=web50repTestreport92", second.Headers.Location.OriginalString);
            Assert.Equal("Test report nine", Site.Scalar("SELECT ReportTitle FROM tsysReports WHERE ReportName = 'web50repTestreport9'"));
        }
    }
}
