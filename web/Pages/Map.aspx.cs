/*
 * Loads map data for the asset named by the AssetID request value and keeps it in public fields
 * for the page markup to read. The query finds up to 500 child assets linked to that asset by
 * relation rows of type 14, along with their stored positions and user display names. For each
 * child it then loads that child's own user relations of type 12. Last, it loads the parent
 * asset's name, description and large icon. When AssetID is missing or empty, or new is "1", no
 * query runs and the fields stay as empty tables.
 */
using System;
using System.Data;
public partial class Maps : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// Each row is one child asset with its posX/posY and a nested table in the "relations" column;
    /// it stays an empty table with no columns when nothing is loaded.
    /// </summary>
    public DataTable childassets = new DataTable();
    /// <summary>
    /// Holds the parent asset's name, description and 48-pixel icon; it is empty when the asset or
    /// its type row is not found.
    /// </summary>
    public DataTable assetdata = new DataTable();
    public string description = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        //Access check
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AllowView);

        //IE8 compatibility solution
        try
        {
            if (Request.Browser.Browser == "InternetExplorer" || Request.Browser.Browser == "IE")
            {
                // Trident/4.0 is the IE8 engine token; the master page's X-UA-Compatible meta is
                // switched to IE7 emulation or Chrome Frame, and the empty catch lets the page
                // load unchanged if the head or meta control is missing.
                if (Request.UserAgent.Contains("Trident/4.0"))
                {
                    System.Web.UI.HtmlControls.HtmlHead master_Head = (System.Web.UI.HtmlControls.HtmlHead)Master.FindControl("master_Head");
                    System.Web.UI.HtmlControls.HtmlMeta xuaCompatibleMeta = (System.Web.UI.HtmlControls.HtmlMeta)master_Head.FindControl("master_xuaCompatibleMeta");
                    xuaCompatibleMeta.Content = "IE=EmulateIE7,chrome=1";
                }
            }
        }
        catch { }

        if (Request["AssetID"] != null && Request["AssetID"] != "" && Request["new"] != "1")
        {

            // The relation joins to the parent through ParentAssetID and to the child through
            // ChildAssetID, and the left join keeps children with no matching AD user. Their
            // Displayname falls back to the domain and username.
            childassets = GARTATRO.DB.ExecuteDataset(@"SELECT TOP 500 tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssetRelations.posX, tblAssetRelations.posY, 
                                                tblAssetRelations.RelationID, tblAssets.Username, tblAssets.Userdomain, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAssets.Userdomain + '\\' + tblAssets.Username ELSE tblAdusers.Displayname END AS Displayname
                                                FROM tblAssetRelations INNER JOIN
                                                      tblAssets AS tblAssets_1 ON tblAssetRelations.ParentAssetID = tblAssets_1.AssetID INNER JOIN
                                                      tblAssets ON tblAssetRelations.ChildAssetID = tblAssets.AssetID INNER JOIN
                                                      tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN
                                                      tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
                                                WHERE (tblAssetRelations.Type = 14) AND (tblAssets_1.AssetID = @assetid)", true,
                                                    GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"]));

            // The column is added after the fill and typed as DataTable, so each child row can
            // carry its own result table.
            childassets.Columns.Add("relations", typeof(System.Data.DataTable));

            foreach (DataRow row in childassets.Rows)
            {
                // Removes line breaks so each name is written out as a single line.
                row["AssetName"] = row["AssetName"].ToString().Replace("\n", "").Replace("\r", "");
                // One extra query runs per child, up to 500 of them; the inner join keeps only
                // relations whose user exists in tblADusers.
                row["relations"] = GARTATRO.DB.ExecuteDataset(@"SELECT tblAssetUserRelations.Userdomain, tblAssetUserRelations.Username, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAdusers.Userdomain + '\\' + tblAdusers.Username ELSE tblAdusers.Displayname END AS Displayname
                                                        FROM tblAssetUserRelations INNER JOIN tblADusers ON tblAssetUserRelations.Userdomain = tblAdusers.Userdomain AND tblAssetUserRelations.Username = tblADusers.Username
                                                        WHERE tblAssetUserRelations.AssetID = @p1 AND tblAssetUserRelations.Type = 12", true, GARTATRO.DB.NewDBParameter("@p1", row["AssetID"]));
            }

            assetdata = GARTATRO.DB.ExecuteDataset("SELECT tblAssets.AssetName, tblAssets.Description, tsysAssetTypes.AssetTypeIcon48 FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE (tblAssets.AssetID = @id)", true, GARTATRO.DB.NewDBParameter("@id", Request["assetid"]));
        }
    }
}
