using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS
{
    /// <summary>The totals report (totalreport.aspx): the number of assets of each asset type, and of all.</summary>
    public static class TotalReport
    {
        public static void Load(object sender, EventArgs e)
        {
            var response = HttpContext.Current.Response;
            var totals = DB.ExecuteDataset("SELECT tsysAssetTypes.AssetTypename, COUNT(tblAssets.AssetID) AS Total FROM tblAssets LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype GROUP BY tsysAssetTypes.AssetTypename ORDER BY tsysAssetTypes.AssetTypename");
            int all = 0;
            response.Write("<table class=\"totalreport\">\n<tr><th>Asset type</th><th>Total</th></tr>\n");
            foreach (DataRow row in totals.Rows)
            {
                all += Convert.ToInt32(row["Total"]);
                response.Write("<tr><td>" + HttpUtility.HtmlEncode(row["AssetTypename"] == DBNull.Value ? "Unknown" : row["AssetTypename"]) + "</td><td>" + row["Total"] + "</td></tr>\n");
            }
            response.Write("<tr><td><b>Total</b></td><td><b>" + all + "</b></td></tr>\n</table>\n");
        }
    }
}
