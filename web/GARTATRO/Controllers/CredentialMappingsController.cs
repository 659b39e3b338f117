/*
 * Builds and maintains an in-memory dictionary of credential mappings, each tying an IP address,
 * an IP scan range, a Windows asset or a workgroup or domain to its list of credentials, keyed by
 * item ID. GetCredentialMappingTable assembles one UNION query over the four mapping tables, and
 * GetCachedCredentialMappingsFromDB folds its sorted rows into one CredentialMapping per item. The
 * public methods then work on the dictionary stored through CacheController under
 * CacheItem.CredentialMappings. Some list it with filtering, sorting and paging. Others patch it
 * after database changes, either by re-querying one item with UpdateMapping or by stripping
 * credentials and pruning the mappings left empty. The write methods expect that cache entry to be
 * present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARTATRO.Models;
using GARTATRO.Enums;
using System.Data;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Static helpers only; all shared state lives in the cache entry, not in fields of this class.
    /// </summary>
    public class CredentialMappingsController
    {
        /// <summary>
        /// Returns one row per mapping and credential pair for all four mapping kinds, in the order
        /// that GetCachedCredentialMappingsFromDB needs for grouping.
        /// </summary>
        internal static DataTable GetCredentialMappingTable()
        {
            // The scan server list is used only for its row count, which decides whether range
            // labels carry a server name.
            var scanservers = DB.GetDataFromCache(background: false, minutes: 30, key: "web60scanServers", sqlCode: "SELECT * FROM tsysASServers ORDER BY Servername");

            var sqlCode = @"SELECT * FROM (
                        SELECT icon, type, mapping, CredID, Credname, itemID, Credtype, Priority, firstorder
                        FROM (	
		                    SELECT TOP 100000 'network.png' AS icon, 1 AS type, tsysUniqueIPCredentials.IPAddress AS mapping, tsysCredentials.CredID, 
                                                    tsysCredentials.Credname, tsysUniqueIPCredentials.IPAddress AS itemID, tsysCredentials.Credtype, tsysUniqueIPCredentials.Priority,
                                                    CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, 1, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) - 1) AS INT) 
                                                    + CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, CHARINDEX('.', 
                                                    SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, LEN(tsysUniqueIPCredentials.IPAddress))) - 1) 
                                                    AS INT) AS firstorder
		                    FROM tsysUniqueIPCredentials 
		                    JOIN tsysCredentials ON tsysUniqueIPCredentials.CredID = tsysCredentials.CredID
		                    WHERE tsysUniqueIPCredentials.IPAddress != '' AND tsysUniqueIPCredentials.IPAddress IS NOT NULL
                            UNION ALL
                            SELECT TOP 100000 'network.gif' AS icon, 2 AS type, tsysIPScanRanges.Ipstart + ' - ' + tsysIPScanRanges.Ipend";
            sqlCode += (scanservers.Rows.Count > 1 ? " + ' (' + tsysIPScanRanges.Servername + ')'" : "");
            sqlCode += @" AS mapping, 
                                                    CASE WHEN tsysIPRangeCredentials.CredID IS NULL THEN 0 ELSE tsysIPRangeCredentials.CredID END AS CredID, tsysCredentials_1.Credname, 
                                                    CONVERT(nvarchar, tsysIPScanRanges.IprangeID) AS itemID, tsysCredentials_1.Credtype, tsysIPRangeCredentials.Priority,CAST(";
            sqlCode += ((bool)CacheController.GetFromCache(CacheItem.IsSqlServer)) ? @"CASE WHEN ISNUMERIC(LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))) = 1 THEN LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1))) ELSE '0' END" : "LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))";
            // The LEFT JOINs keep ranges that have no credential; for those, CredID becomes 0
            // through the CASE above. That 0 marks an empty range when rows are folded into
            // mappings.
            sqlCode += @" AS INT) AS firstorder FROM tsysIPScanRanges 
		                    LEFT JOIN tsysIPRangeCredentials ON tsysIPRangeCredentials.IPrangeID = tsysIPScanRanges.IprangeID 
		                    LEFT JOIN tsysCredentials AS tsysCredentials_1 ON tsysCredentials_1.CredID = tsysIPRangeCredentials.CredID
		                    WHERE tsysIPScanRanges.Ipstart != '' AND tsysIPScanRanges.Ipstart IS NOT NULL AND tsysIPScanRanges.Ipend != '' AND tsysIPScanRanges.Ipend IS NOT NULL
		                    UNION ALL
		                    SELECT TOP 100000 'evsuccess.png' AS icon, 3 AS type, tsysUniqueWindowsCredentials.AssetUnique AS mapping, tsysCredentials_3.CredID, 
                                                    tsysCredentials_3.Credname, tsysUniqueWindowsCredentials.AssetUnique AS itemID, tsysCredentials_3.Credtype, 0 AS Priority, '' AS firstorder
                            FROM tsysUniqueWindowsCredentials 
		                    JOIN tsysCredentials AS tsysCredentials_3 ON tsysUniqueWindowsCredentials.CredID = tsysCredentials_3.CredID      
                            UNION ALL
                            SELECT TOP 100000 'domain.gif' AS icon, 4 AS type, tsysDomainCredentials.DomainName AS mapping, tsysDomainCredentials.CredID, 
                                                    tsysCredentials_2.Credname, tsysDomainCredentials.DomainName AS itemID, tsysCredentials_2.Credtype, tsysDomainCredentials.Priority, '' AS firstorder
                            FROM tsysDomainCredentials 
		                    JOIN tsysCredentials AS tsysCredentials_2 ON tsysDomainCredentials.CredID = tsysCredentials_2.CredID
                        ) AS X
                    ) results ORDER BY type,firstorder,mapping,Priority";

            // The first TOP 100000 caps each branch of the union separately, not the whole result.
            return DB.ExecuteDataset(sqlCode);
        }

        internal static DataTable GetCredentialMappingTable(CredentialMappingType type,string id)
        {

            var scanservers = DB.GetDataFromCache(background: false, minutes: 30, key: "web60scanServers", sqlCode: "SELECT * FROM tsysASServers ORDER BY Servername");

            var filterCode = "";
            // Each case fills filterCode with a single SELECT. The shared ORDER BY wrapper is
            // added after the switch.
            switch (type)
            {
                case CredentialMappingType.IPAddress:
                    filterCode = @"SELECT TOP 100000 'network.png' AS icon, 1 AS type, tsysUniqueIPCredentials.IPAddress AS mapping, tsysCredentials.CredID, 
                                tsysCredentials.Credname, tsysUniqueIPCredentials.IPAddress AS itemID, tsysCredentials.Credtype, tsysUniqueIPCredentials.Priority,
                                CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, 1, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) - 1) AS INT) 
                                + CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, CHARINDEX('.', 
                                SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, LEN(tsysUniqueIPCredentials.IPAddress))) - 1) 
                                AS INT) AS firstorder FROM tsysUniqueIPCredentials 
                                JOIN tsysCredentials ON tsysUniqueIPCredentials.CredID = tsysCredentials.CredID
                                WHERE tsysUniqueIPCredentials.IPAddress = @id";
                    break;
                case CredentialMappingType.IPRange:
                    filterCode = @"SELECT TOP 100000 'network.gif' AS icon, 2 AS type, tsysIPScanRanges.Ipstart + ' - ' + tsysIPScanRanges.Ipend";
                    // This is the same label rule as the full query, so a refreshed range gets the
                    // same mapping text it had when the cache was first built.
                    filterCode += (scanservers.Rows.Count > 1 ? " + ' (' + tsysIPScanRanges.Servername + ')'" : "");
                    filterCode += @" AS mapping, 
                                                    CASE WHEN tsysIPRangeCredentials.CredID IS NULL THEN 0 ELSE tsysIPRangeCredentials.CredID END AS CredID, tsysCredentials_1.Credname, 
                                                    CONVERT(nvarchar, tsysIPScanRanges.IprangeID) AS itemID, tsysCredentials_1.Credtype, tsysIPRangeCredentials.Priority,CAST(";
                    filterCode += ((bool)CacheController.GetFromCache(CacheItem.IsSqlServer)) ? @"CASE WHEN ISNUMERIC(LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))) = 1 THEN LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1))) ELSE '0' END" : "LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))";
                    filterCode += @" AS INT) AS firstorder FROM tsysIPScanRanges 
		                    LEFT JOIN tsysIPRangeCredentials ON tsysIPRangeCredentials.IPrangeID = tsysIPScanRanges.IprangeID 
		                    LEFT JOIN tsysCredentials AS tsysCredentials_1 ON tsysCredentials_1.CredID = tsysIPRangeCredentials.CredID
		                    WHERE tsysIPScanRanges.IprangeID = @id";
                    break;
                case CredentialMappingType.WindowsComputer:
                    filterCode = @"SELECT TOP 100000 'evsuccess.png' AS icon, 3 AS type, tsysUniqueWindowsCredentials.AssetUnique AS mapping, tsysCredentials_3.CredID, 
                                tsysCredentials_3.Credname, tsysUniqueWindowsCredentials.AssetUnique AS itemID, tsysCredentials_3.Credtype, 0 AS Priority, '' AS firstorder
                                FROM tsysUniqueWindowsCredentials 
		                        JOIN tsysCredentials AS tsysCredentials_3 ON tsysUniqueWindowsCredentials.CredID = tsysCredentials_3.CredID
                                WHERE tsysUniqueWindowsCredentials.AssetUnique = @id";
                    break;
                case CredentialMappingType.WorkgroupOrDomain:
                    filterCode = @"SELECT TOP 100000 'domain.gif' AS icon, 4 AS type, tsysDomainCredentials.DomainName AS mapping, tsysDomainCredentials.CredID, 
                                tsysCredentials_2.Credname, tsysDomainCredentials.DomainName AS itemID, tsysCredentials_2.Credtype, tsysDomainCredentials.Priority, '' AS firstorder
                                FROM tsysDomainCredentials 
		                        JOIN tsysCredentials AS tsysCredentials_2 ON tsysDomainCredentials.CredID = tsysCredentials_2.CredID
                                WHERE DomainName = @id";
                    break;
                // Any other mapping type falls back to the full query and keeps only rows whose
                // itemID equals id. The loop iterates the array returned by Select rather than the
                // Rows collection, so removing rows does not alter the sequence being enumerated.
                default:
                    var all = GetCredentialMappingTable();
                    foreach (var row in all.Select().Where(r => r["itemID"].ToString() != id)) all.Rows.Remove(row);
                    return all;
            }

            // filterCode is placed inside the same outer SELECT and ORDER BY as the full query, so
            // callers can fold its rows the same way.
            var sqlCode = @"SELECT * FROM (SELECT icon, type, mapping, CredID, Credname, itemID, Credtype, Priority, firstorder
                                                FROM (" + filterCode + @") AS X
                                                ) results ORDER BY type,firstorder,mapping,Priority";

            // id goes in only as a parameter value; the SQL text itself depends only on type, the
            // scan server count and the IsSqlServer flag.
            return DB.ExecuteDataset(sqlCode, DB.NewDBParameter("@id", id));
        }

        /// <summary>
        /// Unlike the fold in GetCachedCredentialMappingsFromDB, type is read here by parsing the
        /// column's text form. The given credentials list is used as it is, not read from the row.
        /// </summary>
        internal static CredentialMapping GetCredentialMappingFromDataRow(DataRow datarow, List<GARTATRO.Models.Credential> credentials)
        {
            return new CredentialMapping(
                                                        type: (CredentialMappingType)int.Parse(datarow["type"].ToString()),
                                                        mapping: datarow["mapping"].ToString(),
                                                        credentials: credentials,
                                                        itemID: datarow["itemID"].ToString());
        }

        internal static Dictionary<string, CredentialMapping> GetCachedCredentialMappingsFromDB()
        {
            var dt = GetCredentialMappingTable();
            var returnDictionary = new Dictionary<string, CredentialMapping>();
            var credentials = new List<Credential>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows with CredID 0 are ranges with no credential. They add nothing to the list,
                // but they still end a group, so each such range gets a mapping with an empty
                // credential list.
                if ((int)dt.Rows[i]["CredID"] != 0)
                {
                    credentials.Add(new Credential(
                        credID: (int)dt.Rows[i]["CredID"],
                        name: dt.Rows[i]["Credname"].ToString(),
                        type: (CredentialType)dt.Rows[i]["CredType"]));
                }
                // A group ends on the last row, or when the next row differs in mapping or type.
                // The grouping relies on the ORDER BY keeping equal mappings adjacent.
                if (i + 1 >= dt.Rows.Count || dt.Rows[i]["mapping"].ToString() != dt.Rows[i + 1]["mapping"].ToString() || dt.Rows[i]["type"].ToString() != dt.Rows[i + 1]["type"].ToString())
                {
                    // The key is taken from the group's last row. Dictionary.Add throws if two
                    // groups end with the same itemID.
                    returnDictionary.Add(
                        dt.Rows[i]["itemID"].ToString(), 
                        new CredentialMapping(
                            type: (CredentialMappingType)dt.Rows[i]["type"],
                            mapping: dt.Rows[i]["mapping"].ToString(),
                            credentials: credentials,
                            itemID: dt.Rows[i]["itemID"].ToString()));
                    // A fresh list is started so the next mapping does not share the one just
                    // stored.
                    credentials = new List<Credential>();
                }
            }

            return returnDictionary;
        }

        /// <summary>
        /// Returns from cache or builds new dictionary if not present in cache.
        /// Returned dictionary is clone of cache's dictionary.
        /// </summary>
        public static Dictionary<string, CredentialMapping> GetClonedCachedCredentialMappings()
        {
            // The result is a new dictionary keyed by each mapping's ItemID, holding Clone()
            // results. Adding or removing keys in it leaves the cached dictionary untouched.
            var dict = (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings);

            var dictClone = new Dictionary<string, CredentialMapping>();
            // When the cache lookup yields null, the method returns an empty dictionary.
            if (dict != null)
            {
                foreach (var cm in dict.Values)
                    dictClone.Add(cm.ItemID, cm.Clone());
            }

            return dictClone;
        }

        /// <summary>
        /// Returns from cache or builds new dictionary if not present in cache.
        /// </summary>
        public static Dictionary<string, CredentialMapping> GetCachedCredentialMappings()
        {
            // No copy is made here, unlike GetClonedCachedCredentialMappings. A null cache result
            // becomes a new empty dictionary, which is not stored anywhere.
            return (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings) ??
                        new Dictionary<string, CredentialMapping>();
        }

        /// <summary>
        /// Returns credential mappings from cache in tuple. Item1 = all count (if filtered without paging operation), Item2 = dict of result.
        /// </summary>
        public static Tuple<int, Dictionary<string, CredentialMapping>> GetCachedCredentialMappings(int start, int amount, int sort, string order, string mapping = "", CredentialMappingType? type = null)
        {
            // Returns the total count after filtering and one sorted page. For example, start 20
            // and amount 10 return the 21st to 30th entries of the sorted set.
            Dictionary<string, CredentialMapping> dict = (Dictionary<string, CredentialMapping>)CacheController
                .GetFromCache(CacheItem.CredentialMappings) ?? new Dictionary<string, CredentialMapping>();

            // A mapping passes when the type matches (null or All match any type) and the mapping
            // text appears in its mapping, in its credential names joined with "; ", or in its
            // credential type names. String.Contains compares case-sensitively.
            if (type != null || !string.IsNullOrEmpty(mapping))
            {
                dict = dict.Where(x =>
                                            (type == null || type == CredentialMappingType.All ||
                                            x.Value.Type == type) &&
                                            (string.IsNullOrEmpty(mapping) ||
                                            x.Value.Mapping.Contains(mapping) ||
                                            string.Join("; ", x.Value.Credentials.Select(y => y.Name).ToArray()).Contains(mapping) ||
                                            string.Join("; ", x.Value.Credentials.Select(y => y.Type.ToString("g")).ToArray()).Contains(mapping)))
                                            .ToDictionary(x => x.Key, x => x.Value);
            }


            // Only the exact string "asc" sorts ascending; any other value, including null, sorts
            // descending.
            if (order == "asc")
            {
                // Counted after filtering but before Skip and Take, so the count can serve as the
                // total for paging.
                int allcount = dict.Count;
                // The sort codes are 1 for type name, 2 for mapping, 3 for joined credential names
                // and 4 for joined credential types. Any other value sorts by mapping.
                var resultDict = dict.OrderBy(x =>
                    sort == 1 ? x.Value.Type.ToString("g") :       // type
                    sort == 2 ? x.Value.Mapping :                  // mapping
                    sort == 3 ? string.Join("; ", x.Value.Credentials.Select(y => y.Name).ToArray()) : // credname
                    sort == 4 ? string.Join("; ", x.Value.Credentials.Select(y => y.Type.ToString("g")).ToArray()) : // credtype
                    x.Value.Mapping
                    ).Skip(start).Take(amount).ToDictionary(x => x.Key, x => x.Value);

                return new Tuple<int, Dictionary<string, CredentialMapping>>(
                    allcount,
                    resultDict
                    );
            }
            else
            {
                int allcount = dict.Count;
                // Same key selection as the ascending branch, only reversed.
                var resultDict = dict.OrderByDescending(x =>
                    sort == 1 ? x.Value.Type.ToString("g") :       // type
                    sort == 2 ? x.Value.Mapping :                  // mapping
                    sort == 3 ? string.Join("; ", x.Value.Credentials.Select(y => y.Name).ToArray()) : // credname
                    sort == 4 ? string.Join("; ", x.Value.Credentials.Select(y => y.Type.ToString("g")).ToArray()) : // credtype
                    x.Value.Mapping
                    ).Skip(start).Take(amount).ToDictionary(x => x.Key, x => x.Value);

                return new Tuple<int, Dictionary<string, CredentialMapping>>(
                    allcount,
                    resultDict
                    );
            }
        }

        /// <summary>
        /// Removes Credential of given ID from mapping of itemID from cache.
        /// </summary>
        public static void RemoveCredential(string itemID, int credID)
        {
            // Changes the cached dictionary in place. An itemID that is not present changes
            // nothing, but the pruning below still runs.
            var dict = (Dictionary<string, CredentialMapping>)CacheController
                .GetFromCache(CacheItem.CredentialMappings);

            // remove credential
            if (dict.ContainsKey(itemID))
                dict[itemID].Credentials.RemoveAll(c => c.CredID == credID);

            // Pruning covers the whole dictionary, so any non-range mapping whose list became
            // empty is dropped, not only this one.
            RemoveEmptyMappings();
        }

        /// <summary>
        /// Drops the cached entry for itemID if present; the database is not touched.
        /// </summary>
        public static void RemoveMapping(string itemID)
        {
            var dict = (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings);

            if (dict.ContainsKey(itemID))
            {
                dict.Remove(itemID);
            }
        }

        /// <summary>
        /// Re-reads one item from the database and writes the result into the cache under id,
        /// replacing or adding the entry. If the query returns no rows, the cache is left as it is
        /// and null is returned.
        /// </summary>
        public static CredentialMapping UpdateMapping(CredentialMappingType type, string id)
        {
            var dt = GetCredentialMappingTable(type, id);
            var credentialMapping = default(CredentialMapping);
            // All rows belong to the requested item, so no grouping is needed; every non-zero
            // CredID joins the single list.
            if (dt.Rows.Count > 0)
            {
                List<Credential> credentials = new List<Credential>();
                var dict = (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings);

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if ((int)dt.Rows[i]["CredID"] != 0)
                    {
                        credentials.Add(new Credential(
                            credID: (int)dt.Rows[i]["CredID"],
                            name: dt.Rows[i]["Credname"].ToString(),
                            type: (CredentialType)dt.Rows[i]["CredType"]));
                    }
                    // The mapping is built once, after the last row, so it carries every
                    // credential collected in the loop.
                    if (i == dt.Rows.Count - 1)
                    {
                        credentialMapping = new CredentialMapping(
                                type: (CredentialMappingType)dt.Rows[i]["type"],
                                mapping: dt.Rows[i]["mapping"].ToString(),
                                credentials: credentials,
                                itemID: dt.Rows[i]["itemID"].ToString());
                        // The cache key is the id argument, not the row's itemID. For the filtered
                        // queries the two are equal because of the WHERE on @id.
                        if (dict.ContainsKey(id))
                            dict[id] = credentialMapping;
                        else
                            dict.Add(id,credentialMapping);
                    }
                }
            }
            // The result is null when no rows came back.
            return credentialMapping;
        }

        /// <summary>
        /// Refreshes from the database every cached mapping that currently holds credID, so changes
        /// to that credential's name or type are picked up.
        /// </summary>
        public static void UpdateMappingWithCredential(int credID)
        {
            var dict = (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings);
            // The matches are collected with ToList before the loop, because UpdateMapping writes
            // into this same dictionary. If a mapping's query now returns no rows, its entry is
            // left unchanged.
            var mappings = dict.Where(x => x.Value.Credentials.Any(c => c.CredID == credID)).Select(y => y.Value).ToList();
            foreach(var m in mappings)
            {
                UpdateMapping(m.Type, m.ItemID);
            }
        }

        /// <summary>
        /// Strips credID from every cached mapping without a database query, then prunes mappings
        /// left empty.
        /// </summary>
        public static void DeleteCredential(int credID)
        {
            var dict = (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings);

            foreach (var pair in dict)
            {
                pair.Value.Credentials.RemoveAll(c => c.CredID == credID);
            }

            // After this, ranges that lost their last credential remain with an empty list, while
            // other mapping types are removed.
            RemoveEmptyMappings();
        }

        /// <summary>
        /// Removes every mapping with no credentials except IP ranges. Ranges stay because the
        /// range query lists every range, whether it has a credential or not.
        /// </summary>
        public static void RemoveEmptyMappings()
        {
            var dict = (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings);

            // The keys are collected into a list first, so the dictionary is not changed while the
            // Where query is still enumerating it.
            var rememberKeysForRemoval = dict.Where(x => x.Value.Credentials.Count == 0 && x.Value.Type != CredentialMappingType.IPRange).Select(x => x.Key).ToList();

            foreach (var key in rememberKeysForRemoval)
            {
                dict.Remove(key);
            }
        }
    }
}
