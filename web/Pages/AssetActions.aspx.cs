using System;
using System.Data;
using System.IO;
using GARTATRO;
using GARTATRO.WS.Exclude;

/// <summary>
/// The actions of the location map editor (Map.aspx), for users with the Maps right: getassets (the assets named q, as
/// AddedRows of AssetID, AssetName, AssetTypeIcon16), savemap (the map's name and description; the assets placed on it,
/// moved and taken off it; a new map, posted with the editor's temporary negative id, becomes a new location asset that takes
/// the picture uploaded under that id; Emsg the map's AssetID), deletemap (all its assets and its picture) and uploadmap
/// (its picture, assetpictures/&lt;assetid&gt;.jpg).
/// </summary>
public class AssetActions : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.maps);
        int assetid;
        int.TryParse(Request["assetid"], out assetid);
        string picture = Server.MapPath("~/assetpictures/") + assetid + ".jpg";
        var answer = new JsReturnObject();
        switch (Request["action"])
        {
            case "getassets":
                var assets = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16
                    FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE tblAssets.AssetName = @p1",
                    DB.NewDBParameter("@p1", Request["q"] ?? ""));
                foreach (DataRow row in assets.Rows)
                {
                    answer.AddedRows.Add(new[] { row["AssetID"].ToString(), row["AssetName"].ToString(), row["AssetTypeIcon16"].ToString() });
                }
                answer.Error = assets.Rows.Count == 0;
                answer.Emsg = answer.Error ? "Asset not found." : "";
                break;
            case "savemap":
                if (assetid < 0)
                {
                    DB.ExecuteInsert("INSERT INTO tblAssets (Assettype) VALUES (66)", out assetid, new IDbDataParameter[0]);
                    string newPicture = Server.MapPath("~/assetpictures/") + assetid + ".jpg";
                    File.Delete(newPicture);
                    if (File.Exists(picture)) File.Move(picture, newPicture);
                }
                if (DB.ExecuteDataset("SELECT AssetID FROM tblAssets WHERE AssetID = @p1", DB.NewDBParameter("@p1", assetid)).Rows.Count == 0)
                {
                    answer.Error = true;
                    answer.Emsg = "Asset not found.";
                    break;
                }
                if (!string.IsNullOrEmpty(Request["assetname"]))
                {
                    DB.ExecuteNonQuery("UPDATE tblAssets SET AssetName = @p1, Description = @p2 WHERE AssetID = @p3", new[] {
                        DB.NewDBParameter("@p1", Request["assetname"]), DB.NewDBParameter("@p2", Request["description"] ?? ""), DB.NewDBParameter("@p3", assetid) });
                }
                foreach (var pin in Items("add"))
                {
                    DB.ExecuteNonQuery("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, posX, posY) VALUES (@p1, @p2, 14, @p3, @p4)", new[] {
                        DB.NewDBParameter("@p1", assetid), DB.NewDBParameter("@p2", pin[0]), DB.NewDBParameter("@p3", pin[1]), DB.NewDBParameter("@p4", pin[2]) });
                }
                foreach (var pin in Items("move"))
                {
                    DB.ExecuteNonQuery("UPDATE tblAssetRelations SET posX = @p3, posY = @p4 WHERE RelationID = @p2 AND ParentAssetID = @p1", new[] {
                        DB.NewDBParameter("@p1", assetid), DB.NewDBParameter("@p2", pin[0]), DB.NewDBParameter("@p3", pin[1]), DB.NewDBParameter("@p4", pin[2]) });
                }
                foreach (var pin in Items("remove"))
                {
                    DB.ExecuteNonQuery("DELETE FROM tblAssetRelations WHERE RelationID = @p2 AND ParentAssetID = @p1", new[] {
                        DB.NewDBParameter("@p1", assetid), DB.NewDBParameter("@p2", pin[0]) });
                }
                answer.Emsg = assetid.ToString();
                break;
            case "deletemap":
                DB.ExecuteNonQuery("DELETE FROM tblAssetRelations WHERE ParentAssetID = @p1 AND Type = 14", new[] { DB.NewDBParameter("@p1", assetid) });
                File.Delete(picture);
                break;
            case "uploadmap":
                if (Request.Files.Count > 0)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(picture));
                    Request.Files[0].SaveAs(picture);
                }
                return;
        }
        Response.ContentType = "application/json";
        Response.Write(answer.GetJson());
    }

    /// <summary>The numbers of a posted list: items between ';', their numbers between '|'.</summary>
    private int[][] Items(string name)
    {
        return Array.ConvertAll((Request[name] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries), item => Array.ConvertAll(item.Split('|'), int.Parse));
    }
}
