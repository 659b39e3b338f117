using System;
using System.Net;
using Xunit;

namespace Ralvorix.Tests
{
    public class ScanstatusTests
    {
        [Fact]
        public void ScanstatusShowsTheScanningServiceState()
        {
            Site.Grant("viewer", "WEBSITE_LOGON");
            Site.Sql("DELETE FROM tsysASServers");
            Site.Sql("DELETE FROM tsysScanQueue");
            Assert.Equal("", Site.Get(Site.Browser("viewer"), "scanstatus.aspx"));

            var viewer = Site.Browser("viewer");
            Site.Get(viewer, "browserupgrade.aspx");
            Assert.Contains("<span class=\"rred\" rel=\"0\">Scanserver unavailable</span>", Site.Get(viewer, "scanstatus.aspx"));

            Site.Sql("INSERT INTO tsysASServers (Servername, Version, Lastheartbeat) VALUES ('SCAN01', '6.0.9.5', @p0)", DateTime.Now);
            Assert.Contains("images/idle.png", Site.Get(viewer, "scanstatus.aspx"));

            Site.Sql("INSERT INTO tsysScanQueue (Target, Servername, Queued) VALUES ('PC1', 'SCAN01', @p0)", DateTime.Now);
            Site.Sql("INSERT INTO tsysScanQueue (Target, Servername, Queued) VALUES ('PC2', 'SCAN01', @p0)", DateTime.Now);
            Assert.Contains("Queued: 2", Site.Get(viewer, "scanstatus.aspx"));

            Site.Sql("UPDATE tsysScanQueue SET Started = @p0 WHERE Target = 'PC1'", DateTime.Now);
            Assert.Contains("Scan in progress", Site.Get(viewer, "scanstatus.aspx"));
        }
    }
}
