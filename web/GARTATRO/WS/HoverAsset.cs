using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    /// <summary>
    /// The hover popup of an asset (AssetID): the asset, its last logon user, its relations to other assets
    /// (children: the assets it is the parent of; inlocation: it is placed in a location, relation type 14)
    /// and the users related to it. The ticket and event members of the popup stay empty for an asset.
    /// </summary>
    public static class HoverAsset
    {
        public static void Load(object sender, EventArgs e, ref DataTable ItemData, ref GARTATRO.Models.Event ev, ref int children, ref HoverType type, ref DataTable lastlogon, ref int assetid, ref DataTable dsAssetRelations, ref int tasks, ref int notes, ref int agentnotes, ref string[] metroimgs, ref string lastnote, ref DataTable subscribers, ref int subtype, ref HtmlTableRow assetrelationsdiv, ref HtmlTableRow userrelationsdiv, ref Repeater relationsrepeateruser, ref int comments, ref int docs, ref int deploym, ref bool showpriority, ref bool inlocation)
        {
            type = HoverType.Asset;
            int.TryParse(HttpContext.Current.Request["AssetID"], out assetid);
            ItemData = DB.ExecuteDataset("SELECT tblAssets.*, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon48, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssetCustom.Serialnumber FROM tblAssets LEFT JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype LEFT JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssets.AssetID = @assetid", DB.NewDBParameter("@assetid", assetid));
            if (ItemData.Rows.Count == 0) return;
            subtype = Utils.FixDbNull<int>(ItemData.Rows[0]["Assettype"]);

            lastlogon = DB.ExecuteDataset("SELECT tblAssets.Userdomain, tblAssets.Username, tblADusers.Displayname FROM tblAssets LEFT JOIN tblADusers ON tblADusers.Userdomain = tblAssets.Userdomain AND tblADusers.Username = tblAssets.Username WHERE tblAssets.AssetID = @assetid AND tblAssets.Username IS NOT NULL", DB.NewDBParameter("@assetid", assetid));

            dsAssetRelations = DB.ExecuteDataset("SELECT tblAssetRelations.ParentAssetID, tblAssetRelations.ChildAssetID, tblAssetRelations.Type, tblAssets.AssetID, tblAssets.AssetName FROM tblAssetRelations INNER JOIN tblAssets ON tblAssets.AssetID = CASE WHEN tblAssetRelations.ParentAssetID = @assetid THEN tblAssetRelations.ChildAssetID ELSE tblAssetRelations.ParentAssetID END WHERE tblAssetRelations.ParentAssetID = @assetid OR tblAssetRelations.ChildAssetID = @assetid ORDER BY tblAssets.AssetName", DB.NewDBParameter("@assetid", assetid));
            children = dsAssetRelations.Select("ParentAssetID = " + assetid).Length;
            inlocation = dsAssetRelations.Select("ChildAssetID = " + assetid + " AND Type = 14").Length > 0;
            assetrelationsdiv.Visible = dsAssetRelations.Rows.Count > 0;

            var users = DB.ExecuteObject("Web50hwusers", true, DB.NewDBParameter("@assetid", assetid));
            userrelationsdiv.Visible = users.Rows.Count > 0;
            relationsrepeateruser.DataSource = users;
            relationsrepeateruser.DataBind();
        }
    }
}
