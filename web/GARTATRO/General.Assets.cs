using System;
using System.Text.RegularExpressions;
using System.Web;

namespace GARTATRO
{
    public static partial class General
    {
        /// <summary>The number of assets in the database (the licensed assets that the asset and report pages show).</summary>
        public static int CountAssets()
        {
            return Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tblAssets"));
        }

        /// <summary>An (HTML-encoded) event message as the page shows it: its line breaks as &lt;br /&gt;.</summary>
        public static string FixMessage(string message)
        {
            return message.Replace("\r\n", "<br />").Replace("\n", "<br />");
        }

        /// <summary>The image of a quick search hit: the icon file that the hit names under images/ (users: user.png), unknown.png when it names none.</summary>
        public static string MakeSearchImageOK(string thumbnail, int type)
        {
            string image = type == 4 ? "user.png" : thumbnail == "" ? "unknown.png" : thumbnail;
            return PathPrefix() + "images/" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlPathEncode(image));
        }

        /// <summary>A quick search hit's line, HTML-encoded, with the search text q marked in bold wherever it stands (case ignored).</summary>
        public static string MakeLineok(string line1, string q)
        {
            string line = HttpUtility.HtmlEncode(line1);
            string text = HttpUtility.HtmlEncode(q ?? "");
            return text == "" ? line : Regex.Replace(line, Regex.Escape(text), m => "<b>" + m.Value + "</b>", RegexOptions.IgnoreCase);
        }
    }
}
