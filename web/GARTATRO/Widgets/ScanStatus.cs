using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Web;

namespace GARTATRO.Widgets
{
    /// <summary>The scan status widget: the scanning service's state, the database size and the scan queue.</summary>
    public static class ScanStatus
    {
        /// <summary>The largest database that SQL Server Compact holds, in MB.</summary>
        private const long CompactMaxSize = 4096;

        /// <summary>Above this many assets SQL Server is recommended over SQL Server Compact.</summary>
        private const int CompactMaxAssets = 1000;

        /// <summary>Sizes are in MB; Barsize is the used part in percent. The size bar turns red from 80 percent on.</summary>
        public static void Load(object sender, EventArgs e, ref bool Serverdown, ref long Totalsize, ref long Used, ref long Free, ref long Barsize, ref string Barcolor, ref DataTable DsScanqueue, ref bool AssetRecommedation, ref bool ShowSizeWarning)
        {
            Serverdown = !General.ServiceReady();
            DsScanqueue = DB.ExecuteDataset("SELECT Target, Servername, Queued, Started FROM tsysScanQueue ORDER BY Queued");
            if (DB.IsSqlServer) return;

            string file = new SqlCeConnectionStringBuilder(DB.ConnectionString).DataSource.Replace("|DataDirectory|", HttpRuntime.AppDomainAppPath + "App_Data");
            Totalsize = CompactMaxSize;
            Used = new FileInfo(file.Replace('\\', '/')).Length / (1024 * 1024);
            Free = Totalsize - Used;
            Barsize = Used * 100 / Totalsize;
            ShowSizeWarning = Barsize >= 80;
            if (ShowSizeWarning) Barcolor = "diskred";
            AssetRecommedation = General.CountAssets() > CompactMaxAssets;
        }
    }
}
