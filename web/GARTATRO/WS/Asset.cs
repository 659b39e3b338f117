using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS
{
    public static class Asset
    {
        /// <summary>The location asset (AssetID) and the assets placed on its map: relations of type 14 with their positions (posX, posY).</summary>
        public static void LoadLocation(object sender, EventArgs e, ref DataTable childassets, ref DataTable assetdata, ref string relationoffset)
        {
            assetdata = DB.ExecuteDataset("SELECT AssetName, Description FROM tblAssets WHERE AssetID = @id", DB.NewDBParameter("@id", HttpContext.Current.Request["AssetID"]));
            childassets = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssetRelations.posX, tblAssetRelations.posY, tblAssetRelations.RelationID
                FROM tblAssetRelations INNER JOIN tblAssets ON tblAssetRelations.ChildAssetID = tblAssets.AssetID
                    LEFT OUTER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                WHERE tblAssetRelations.Type = 14 AND tblAssetRelations.ParentAssetID = @id AND tblAssetRelations.posX > -1 AND tblAssetRelations.posY > -1",
                DB.NewDBParameter("@id", HttpContext.Current.Request["AssetID"]));
        }
    }
}
