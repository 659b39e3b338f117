using System;
using System.Data;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    /// <summary>
    /// The lists of the asset browser (assets.aspx): the asset types, the custom asset types, the asset states
    /// and the scan servers; the number of assets in the database; the mass-edit note for users who manage assets.
    /// </summary>
    public static class Assets
    {
        public static void Load(ref DataTable CustomTypesTable, ref DataTable states, ref bool showMassEditInfo, ref bool multipleScanservers, ref DataTable assettypes, ref DataTable scanservers, ref int licensedAssets)
        {
            assettypes = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename");
            CustomTypesTable = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysCustomAssetTypes ORDER BY AssetTypename");
            states = DB.ExecuteDataset("SELECT State, Statename FROM tsysAssetStates ORDER BY State");
            scanservers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            multipleScanservers = scanservers.Rows.Count > 1;
            showMassEditInfo = User.Current().IsInRole(Permission.Asset_management);
            licensedAssets = General.CountAssets();
        }
    }
}
