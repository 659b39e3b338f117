using System;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>Queues a rescan of the asset (AssetID) in tsysScanQueue, which the scanning service reads.</summary>
    public static class Rescan
    {
        public static void Load(object sender, EventArgs e)
        {
            var response = HttpContext.Current.Response;
            int assetId;
            int.TryParse(HttpContext.Current.Request["AssetID"], out assetId);
            var asset = DB.ExecuteDataset("SELECT AssetName, Scanserver FROM tblAssets WHERE AssetID = @assetid", DB.NewDBParameter("@assetid", assetId));
            if (asset.Rows.Count == 0)
            {
                response.Write(Tr.Do("Asset not found."));
                return;
            }
            DB.ExecuteNonQuery("INSERT INTO tsysScanQueue (Target, Servername, Queued) VALUES (@target, @server, GETDATE())",
                new[] { DB.NewDBParameter("@target", asset.Rows[0]["AssetName"]), DB.NewDBParameter("@server", asset.Rows[0]["Scanserver"]) });
            response.Write(Tr.Do("The asset has been queued for a rescan: ") + HttpUtility.HtmlEncode(asset.Rows[0]["AssetName"]));
        }
    }
}
