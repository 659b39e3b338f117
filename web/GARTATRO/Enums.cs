using System.Collections.Generic;

namespace GARTATRO.Enums
{
    /// <summary>
    /// The rights of a web user. A user holds the rights listed for him in tsysWebUserRights;
    /// Administrator and RALVORIX_ADMIN hold every right. All, Normal and NotAllowed name no right of
    /// their own: a page checked with them is open to every user who may log on to the website.
    /// </summary>
    public enum Permission
    {
        All = 0,
        Normal = 1,
        NotAllowed = 2,
        WEBSITE_LOGON = 10,
        Administrator = 11,
        RALVORIX_ADMIN = 12,
        PartialAdmin = 13,
        Agent = 20,
        BasicActions = 21,
        AdvancedActions = 22,
        AllowView = 30,
        AssetBrowsing = 31,
        Asset_management = 32,
        EditGroupConfiguration = 33,
        EditLicense = 34,
        ViewReports = 35,
        Reports = 36,
        GoToReports = 37,
        EditOwnHelpdeskEvents = 38,
        EditUsers = 39,
        EventsSearch = 40,
        MainPageConfiguration = 41,
        ManageTeams = 42,
        ScanningScanning = 43,
        WindowsRights = 44,
        editIT = 45,
        maps = 46,
        nodes = 47
    }

    /// <summary>The items that CacheController keeps for the application.</summary>
    public enum CacheItem
    {
        SchemaVersion,
        IsSqlServer,
        SQLVersion,
        ConnectionString,
        WebUsers,
        ErrorLog_lock,
        WebVersion,
        IISVersion,
        HDShortcuts,
        CredentialMappings
    }

    /// <summary>The products whose newest version UpdateController asks the update server for.</summary>
    public enum UpdateItem
    {
        Savio
    }

    /// <summary>The kind of target a set of scan credentials is mapped to (the "type" column of the mapping queries).</summary>
    public enum CredentialMappingType
    {
        All = 0,
        IPAddress = 1,
        IPRange = 2,
        WindowsComputer = 3,
        WorkgroupOrDomain = 4
    }

    /// <summary>The kind of scan credential (tsysCredentials.Credtype).</summary>
    public enum CredentialType
    {
        Windows = 1,
        SNMP = 2,
        SSH = 3,
        VMware = 4
    }

    public static class CredentialTypeMethods
    {
        private static readonly Dictionary<CredentialType, string> icons = new Dictionary<CredentialType, string>
        {
            { CredentialType.Windows, "windows.png" },
            { CredentialType.SNMP, "snmp.png" },
            { CredentialType.SSH, "ssh.png" },
            { CredentialType.VMware, "vmware.png" }
        };

        public static string GetIcon(CredentialType type)
        {
            string icon;
            return icons.TryGetValue(type, out icon) ? icon : "unknown.png";
        }
    }
}
