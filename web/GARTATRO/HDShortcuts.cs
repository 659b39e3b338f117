using System.Collections.Generic;
using System.Data;
using System.Linq;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Models
{
    /// <summary>A keyboard shortcut of the helpdesk pages (htblshortcuts).</summary>
    public class HDShortcut
    {
        public int ShortcutID { get; set; }
        public string Key { get; set; }
        public string Effect { get; set; }

        public string GetEffectTranslation()
        {
            return Tr.Do(Effect);
        }

        public HDShortcut Clone()
        {
            return (HDShortcut)MemberwiseClone();
        }
    }
}

namespace GARTATRO.Controllers
{
    public static class HDShortcutController
    {
        private static Dictionary<int, HDShortcut> shortcuts;

        /// <summary>Copies of the shortcuts by ID, read from htblshortcuts once and kept under the HDShortcuts lock.</summary>
        public static Dictionary<int, HDShortcut> GetClonedCachedShortcuts()
        {
            lock (CacheController.GetFromCache(CacheItem.HDShortcuts))
            {
                if (shortcuts == null)
                {
                    var read = new Dictionary<int, HDShortcut>();
                    foreach (DataRow row in DB.ExecuteDataset("SELECT shortcutid, shortcut, effect FROM htblshortcuts ORDER BY shortcutid").Rows)
                    {
                        read.Add((int)row["shortcutid"], new HDShortcut { ShortcutID = (int)row["shortcutid"], Key = row["shortcut"].ToString(), Effect = row["effect"].ToString() });
                    }
                    shortcuts = read;
                }
                return shortcuts.ToDictionary(shortcut => shortcut.Key, shortcut => shortcut.Value.Clone());
            }
        }
    }
}
