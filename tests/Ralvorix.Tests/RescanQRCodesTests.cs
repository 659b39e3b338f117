using System;
using System.Net;
using QRCoder;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>rescan.aspx, QRCodes.aspx and WebrolesChanges.aspx over HTTP against the running site.</summary>
    public class RescanQRCodesTests
    {
        private static object AddAsset(string name)
        {
            Site.Sql("DELETE FROM tblAssets WHERE AssetName = @p0", name);
            Site.Sql("INSERT INTO tblAssets (AssetName, Scanserver) VALUES (@p0, 'SCAN09')", name);
            return Site.Scalar("SELECT MAX(AssetID) FROM tblAssets");
        }

        [Fact]
        public void RescanQueuesTheAssetForTheScanningService()
        {
            var asset = AddAsset("RESCAN-9");
            Site.Sql("DELETE FROM tsysScanQueue WHERE Target = 'RESCAN-9'");
            var admin = Site.Browser("admin");
            Assert.Equal("The asset has been queued for a rescan: RESCAN-9", Site.Get(admin, "rescan.aspx?AssetID=" + asset));
            Assert.Equal(1, Convert.ToInt32(Site.Scalar("SELECT COUNT(*) FROM tsysScanQueue WHERE Target = 'RESCAN-9' AND Servername = 'SCAN09' AND Started IS NULL")));

            object queued = Site.Scalar("SELECT COUNT(*) FROM tsysScanQueue");
            Assert.Equal("Asset not found.", Site.Get(admin, "rescan.aspx?AssetID=99999"));
            Assert.Equal(queued, Site.Scalar("SELECT COUNT(*) FROM tsysScanQueue"));
        }

        [Fact]
        public void QRCodesHoldTheAssetsNameAndAddress()
        {
            var asset = AddAsset("QR-9");
            var admin = Site.Browser("admin");
            Assert.Contains("<img src=\"/QRCodes.aspx?single=1&amp;AssetID=" + asset + "\" alt=\"\" /><br />QR-9</div>", Site.Get(admin, "QRCodes.aspx?AssetID=" + asset + ",99999"));

            var png = admin.GetAsync("QRCodes.aspx?single=1&AssetID=" + asset).Result;
            Assert.Equal("image/png", png.Content.Headers.ContentType.MediaType);
            using (var code = new QRCodeGenerator().CreateQrCode("QR-9\n" + Site.Url + "Asset.aspx?AssetID=" + asset, QRCodeGenerator.ECCLevel.Q))
            {
                Assert.Equal(new PngByteQRCode(code).GetGraphic(5), png.Content.ReadAsByteArrayAsync().Result);
            }
            Assert.Equal(HttpStatusCode.NotFound, admin.GetAsync("QRCodes.aspx?single=1&AssetID=99999").Result.StatusCode);
        }

        [Fact]
        public void WebrolesChangesShowsTheNoticeOnce()
        {
            Site.Sql("UPDATE tsysconfig SET showrolechanges = 1");
            var nobody = Site.Browser("nobody").GetAsync("WebrolesChanges.aspx").Result;
            Assert.Equal(HttpStatusCode.Found, nobody.StatusCode);
            Assert.Equal(true, Site.Scalar("SELECT showrolechanges FROM tsysconfig"));

            Site.Grant("viewer", "WEBSITE_LOGON");
            string notice = Site.Get(Site.Browser("viewer"), "WebrolesChanges.aspx");
            Assert.Contains("Welcome to Ralvorix 6.0!", notice);
            Assert.Contains("In addition, <a href=\"/configuration/WebRoles/\" target=\"_blank\">website roles</a>", notice);
            Assert.Equal(false, Site.Scalar("SELECT showrolechanges FROM tsysconfig"));
        }
    }
}
