using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO
{
    /// <summary>The scanning configuration pages (~/Scanning/...): who may open them, and what they show.</summary>
    public static class CF
    {
        /// <summary>Turns away a user who may not configure scanning.</summary>
        private static void CheckScanningAccess()
        {
            General.CheckWebsiteAccess();
            User.Current().CheckRoleRedirect(Permission.ScanningScanning);
        }

        /// <summary>The credential mappings with a credential (IP ranges are listed without one too).</summary>
        private static DataTable MappedCredentials()
        {
            var mappings = CredentialMappingsController.GetCredentialMappingTable();
            foreach (var row in mappings.Select("CredID = 0")) mappings.Rows.Remove(row);
            return mappings;
        }

        public static class Credentials
        {
            /// <summary>Writes the scanning credentials: name, type and how many mappings use each.</summary>
            public static void Load()
            {
                CheckScanningAccess();
                var mapped = MappedCredentials();
                var html = new StringBuilder("<table class=\"configtable\">\r\n<tr><th>Credential</th><th>Type</th><th>Mappings</th></tr>\r\n");
                foreach (DataRow row in DB.ExecuteDataset("SELECT CredID, Credname, Credtype FROM tsysCredentials ORDER BY Credname").Rows)
                {
                    var credential = new Credential((int)row["CredID"], row["Credname"].ToString(), (CredentialType)row["Credtype"]);
                    html.Append("<tr><td>" + HttpUtility.HtmlEncode(credential.Name) + "</td><td><img src=\"" + General.PathPrefix() + "images/" + credential.Icon + "\" /> "
                        + credential.Type.ToString("g") + "</td><td>" + mapped.Select("CredID = " + credential.CredID).Length + "</td></tr>\r\n");
                }
                HttpContext.Current.Response.Write(html.Append("</table>\r\n"));
            }
        }

        public static class CurrentCredentials
        {
            /// <summary>
            /// The credentials in use: per scanning target (credentials, with the login of each) and for every target
            /// (globalcredentials); amount counts them, and hasherror tells that the scanning service could not read one of them.
            /// </summary>
            public static void Load(object sender, EventArgs e, ref DataTable credentials, ref DataTable globalcredentials, ref bool hasherror, ref int amount)
            {
                CheckScanningAccess();
                var all = DB.ExecuteDataset("SELECT CredID, Username, IsGlobal, Hasherror FROM tsysCredentials").Rows.Cast<DataRow>().ToDictionary(row => (int)row["CredID"]);
                credentials = MappedCredentials();
                credentials.Columns.Add("Username");
                foreach (DataRow row in credentials.Rows) row["Username"] = all[(int)row["CredID"]]["Username"];
                globalcredentials = DB.ExecuteDataset("SELECT CredID, Credname, Credtype, Username FROM tsysCredentials WHERE IsGlobal = 1 ORDER BY Credname");
                var used = credentials.Rows.Cast<DataRow>().Select(row => (int)row["CredID"]).Concat(all.Values.Where(row => (bool)row["IsGlobal"]).Select(row => (int)row["CredID"])).Distinct().ToList();
                hasherror = used.Any(id => (bool)all[id]["Hasherror"]);
                amount = used.Count;
            }
        }

        public static class CredentialsMappings
        {
            /// <summary>
            /// One page of the credential mappings (request: start, amount, sort 1-4 type/mapping/credential/credential type,
            /// order asc/desc, mapping text to find, type of mapping, All when it is none of them) and how many there are.
            /// </summary>
            public static void Load(object sender, EventArgs e, ref Tuple<int, Dictionary<string, CredentialMapping>> CredentialMappings)
            {
                CheckScanningAccess();
                var request = HttpContext.Current.Request;
                int start, amount, sort;
                int.TryParse(request["start"], out start);
                if (!int.TryParse(request["amount"], out amount)) amount = 50;
                if (!int.TryParse(request["sort"], out sort)) sort = 2;
                CredentialMappingType type;
                if (!Enum.TryParse(request["type"], true, out type) || !Enum.IsDefined(typeof(CredentialMappingType), type)) type = CredentialMappingType.All;
                CredentialMappings = CredentialMappingsController.GetCachedCredentialMappings(start, amount, sort, request["order"] ?? "asc", request["mapping"] ?? "", type);
            }
        }

        public static class ScanningServerActions
        {
            /// <summary>
            /// The options of the scanning target of the request (type, id): an IP range's scan options (IPrange), an asset
            /// group's (AssetGroup), or a domain's OU and site filters (ActiveScanning). Other types have none.
            /// </summary>
            public static void LoadOptions(object sender, EventArgs e, ref DataTable OptionInformations, ref DataTable SiteInformation)
            {
                var request = HttpContext.Current.Request;
                int id;
                int.TryParse(request["id"], out id);
                switch (request["type"])
                {
                    case "IPrange":
                        OptionInformations = DB.ExecuteDataset("SELECT PingTimeout, DontPing, IPIgnoreWindows, NoSSH, SavePingedIP, IPIgnoreKnownWindows, SSHPort, SIPPort FROM tsysIPScanRanges WHERE IprangeID = @id", DB.NewDBParameter("@id", id));
                        break;
                    case "AssetGroup":
                        OptionInformations = DB.ExecuteDataset("SELECT DNS FROM tsysAssetGroupScans WHERE AssetGroupScanID = @id", DB.NewDBParameter("@id", id));
                        break;
                    case "ActiveScanning":
                        OptionInformations = DB.ExecuteDataset("SELECT OU FROM tsysActiveScanOUs WHERE ActiveScanID = @id ORDER BY OU", DB.NewDBParameter("@id", id));
                        SiteInformation = DB.ExecuteDataset("SELECT Sitename FROM tsysActiveScanSites WHERE ActiveScanID = @id ORDER BY Sitename", DB.NewDBParameter("@id", id));
                        break;
                }
            }

            /// <summary>The scan schedule of the scanning target of the request (type, id); nothing scheduled when it has none.</summary>
            public static void LoadSchedule(object sender, EventArgs e, ref Hashtable SchedInformation)
            {
                var request = HttpContext.Current.Request;
                int id;
                int.TryParse(request["id"], out id);
                SchedInformation = new Hashtable { { "Recurring", false }, { "Minutes", false }, { "Waittime", 0 }, { "EveryX", "H" }, { "EveryXvalue", 0 } };
                for (int day = 1; day <= 7; day++) SchedInformation["Day" + day] = false;
                var schedule = DB.ExecuteDataset("SELECT * FROM tsysScanSchedules WHERE Scantype = @type AND TargetID = @id", DB.NewDBParameter("@type", request["type"]), DB.NewDBParameter("@id", id));
                if (schedule.Rows.Count == 0) return;
                foreach (DataColumn column in schedule.Columns) SchedInformation[column.ColumnName] = schedule.Rows[0][column];
            }
        }
    }
}
