using System;
using System.Linq;
using System.Web;
using QRCoder;

namespace GARTATRO
{
    public static partial class General
    {
        /// <summary>Writes the QR codes of the assets asked for (AssetID, comma-separated), each under its asset's name.</summary>
        public static void QRCodes()
        {
            var context = HttpContext.Current;
            var ids = (context.Request["AssetID"] ?? "").Split(',').Select(id => { int assetId; return int.TryParse(id, out assetId) ? assetId : 0; });
            var assets = DB.ExecuteDataset("SELECT AssetID, AssetName FROM tblAssets WHERE AssetID IN (" + string.Join(",", ids) + ") ORDER BY AssetName");
            foreach (System.Data.DataRow asset in assets.Rows)
            {
                context.Response.Write("<div class=\"qrcode\"><img src=\"" + PathPrefix() + "QRCodes.aspx?single=1&amp;AssetID=" + asset["AssetID"] + "\" alt=\"\" /><br />"
                    + HttpUtility.HtmlEncode(asset["AssetName"]) + "</div>");
            }
        }

        /// <summary>Writes the QR code (PNG) of one asset (AssetID): its name and the address of its page.</summary>
        public static void QRCodesSingle()
        {
            var context = HttpContext.Current;
            int assetId;
            int.TryParse(context.Request["AssetID"], out assetId);
            var asset = DB.ExecuteDataset("SELECT AssetName FROM tblAssets WHERE AssetID = @assetid", DB.NewDBParameter("@assetid", assetId));
            if (asset.Rows.Count == 0)
            {
                context.Response.StatusCode = 404;
                context.Response.Write(Tr.Do("Asset not found."));
                return;
            }
            string address = context.Request.Url.GetLeftPart(UriPartial.Authority) + PathPrefix() + "Asset.aspx?AssetID=" + assetId;
            using (var generator = new QRCodeGenerator())
            using (var code = generator.CreateQrCode(asset.Rows[0]["AssetName"] + "\n" + address, QRCodeGenerator.ECCLevel.Q))
            {
                context.Response.ContentType = "image/png";
                context.Response.BinaryWrite(new PngByteQRCode(code).GetGraphic(5));
            }
        }
    }
}
