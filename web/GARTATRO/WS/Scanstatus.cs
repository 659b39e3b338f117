using System;

namespace GARTATRO.WS
{
    /// <summary>The state of the scanning service, which it keeps in the database (tsysASServers, tsysScanQueue).</summary>
    public static class Scanstatus
    {
        public static void Load(object sender, EventArgs e, out bool Inprogress, out int Placeinqueue, out bool Serverdown)
        {
            Serverdown = !General.ServiceReady();
            Inprogress = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysScanQueue WHERE Started IS NOT NULL")) > 0;
            Placeinqueue = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysScanQueue WHERE Started IS NULL"));
        }
    }
}
