using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS
{
    public static class Goto
    {
        /// <summary>
        /// Sends the browser to the page of a quick search hit: s is its search field, t its type (web50fullsearch):
        /// 1 an asset (s its AssetID), 4 a user (s domain\name). Does nothing when the hit is not found.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            var context = HttpContext.Current;
            var hit = DB.NewDBParameter("@p1", context.Request["s"] ?? "");
            if (context.Request["t"] == "1")
            {
                var asset = DB.ExecuteDataset("SELECT AssetID FROM tblAssets WHERE AssetID = @p1", hit);
                if (asset.Rows.Count > 0) context.Response.Redirect(General.PathPrefix() + "asset.aspx?AssetID=" + asset.Rows[0]["AssetID"]);
            }
            else if (context.Request["t"] == "4")
            {
                var user = DB.ExecuteDataset(@"SELECT Username, Userdomain FROM tblADusers WHERE Userdomain + '\' + Username = @p1", hit);
                if (user.Rows.Count > 0)
                {
                    context.Response.Redirect(General.PathPrefix() + "user.aspx?username=" + HttpUtility.UrlEncode(user.Rows[0]["Username"].ToString())
                        + "&userdomain=" + HttpUtility.UrlEncode(user.Rows[0]["Userdomain"].ToString()));
                }
            }
        }
    }
}
