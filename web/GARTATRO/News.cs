using System.Collections.Generic;
using System.Data;
using GARTATRO.Models;

namespace GARTATRO.Models
{
    /// <summary>A news item of the helpdesk (htblnews), with its translations (htblnewsLang).</summary>
    public class News
    {
        public int NewsID { get; set; }
        public int Type { get; set; }
        public bool Enabled { get; set; }
        public string Message { get; set; }
        public Dictionary<string, string> Translations { get; set; } = new Dictionary<string, string>();

        /// <summary>The text in the language asked for, or the news item's own text when it has no such translation.</summary>
        public string GetTextTranslation(string lang)
        {
            string text;
            return lang != null && Translations.TryGetValue(lang, out text) ? text : Message;
        }
    }
}

namespace GARTATRO.Controllers
{
    public static class NewsController
    {
        /// <summary>The news items by ID, new objects each time, from the news rows that the database gave in the last 5 minutes.</summary>
        public static Dictionary<int, News> GetClonedCachedNews()
        {
            var news = new Dictionary<int, News>();
            var rows = DB.GetDataFromCache(false, 5, "htblnews", "SELECT htblnews.newsid, htblnews.type, htblnews.enabled, htblnews.message, htblnewsLang.language, htblnewsLang.message AS translation FROM htblnews LEFT JOIN htblnewsLang ON htblnewsLang.newsid = htblnews.newsid ORDER BY htblnews.newsid");
            foreach (DataRow row in rows.Rows)
            {
                int id = (int)row["newsid"];
                if (!news.ContainsKey(id)) news.Add(id, new News { NewsID = id, Type = (int)row["type"], Enabled = (bool)row["enabled"], Message = row["message"].ToString() });
                if (row["language"] != System.DBNull.Value) news[id].Translations[row["language"].ToString()] = row["translation"].ToString();
            }
            return news;
        }
    }
}
