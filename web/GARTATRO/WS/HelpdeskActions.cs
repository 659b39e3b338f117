using System.Web;

namespace GARTATRO.WS
{
    public static partial class HelpdeskActions
    {
        /// <summary>
        /// The version part of a user's picture address ("&amp;v=" and the picture's file, htblusers.img, of the user found by
        /// domain and name or by UPN), so that browsers load it again when it changes; empty when the user has no picture.
        /// </summary>
        public static string GetUserImageVersion(string upn, string userdomain, string username)
        {
            var user = DB.ExecuteDataset("SELECT img FROM htblusers WHERE (userdomain = @p1 AND username = @p2) OR username + '@' + userdomain = @p3",
                DB.NewDBParameter("@p1", userdomain), DB.NewDBParameter("@p2", username), DB.NewDBParameter("@p3", upn));
            string img = user.Rows.Count > 0 ? user.Rows[0]["img"].ToString() : "";
            return img == "" ? "" : "&v=" + HttpUtility.UrlEncode(img);
        }
    }
}
