using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using GARTATRO.Exceptions;

namespace GARTATRO
{
    public static partial class General
    {
        /// <summary>
        /// The address of a picture: type 1 the asset's (assetpictures/&lt;id&gt;.jpg), otherwise the helpdesk
        /// user's (htblusers.img, the user found by domain and name or by UPN name@domain) at the given size.
        /// absolute adds the scheme and host. Fails when there is no picture.
        /// </summary>
        public static string GetThumbnail(int type, int size, int id, string userdomain, string username, string upn, bool absolute)
        {
            string root = (absolute ? HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) : "") + PathPrefix();
            if (type == 1)
            {
                if (!File.Exists(HttpRuntime.AppDomainAppPath + "assetpictures/" + id + ".jpg")) throw new CustomException("Asset picture not found.");
                return root + "assetpictures/" + id + ".jpg";
            }
            var user = DB.ExecuteDataset("SELECT username, userdomain, img FROM htblusers WHERE (userdomain = @p1 AND username = @p2) OR username + '@' + userdomain = @p3",
                DB.NewDBParameter("@p1", userdomain), DB.NewDBParameter("@p2", username), DB.NewDBParameter("@p3", upn));
            if (user.Rows.Count == 0 || user.Rows[0]["img"].ToString() == "") throw new CustomException("User picture not found.");
            return root + "Thumbnail.aspx?user=" + HttpUtility.UrlEncode(user.Rows[0]["username"].ToString()) + "&domain=" + HttpUtility.UrlEncode(user.Rows[0]["userdomain"].ToString())
                + "&size=" + size + "&file=" + HttpUtility.UrlEncode(user.Rows[0]["img"].ToString());
        }

        /// <summary>The command of an asset action with the asset's values put in for {assetname}, {domain}, … {assetid}; htmlEncode encodes the values for a page.</summary>
        public static string Getaction(string action, string assetname, string domain, string username, string userdomain, string serialnumber, string ipaddress, string fqdn,
            string scanserver, string mac, string dnsname, string assettype, string actionpath, string assetid, bool htmlEncode)
        {
            return FillIn(action, htmlEncode, "assetname", assetname, "domain", domain, "username", username, "userdomain", userdomain, "serialnumber", serialnumber,
                "ipaddress", ipaddress, "fqdn", fqdn, "scanserver", scanserver, "mac", mac, "dnsname", dnsname, "assettype", assettype, "actionpath", actionpath, "assetid", assetid);
        }

        /// <summary>The command of a user action with the user's values put in for {username}, {userdomain}, … {dn}, {actionpath}.</summary>
        public static string Getuseraction(string action, string username, string userdomain, string displayname, string telephone, string fax, string mobile, string email,
            string ou, string dn, string actionpath)
        {
            return FillIn(action, false, "username", username, "userdomain", userdomain, "displayname", displayname, "telephone", telephone, "fax", fax,
                "mobile", mobile, "email", email, "ou", ou, "dn", dn, "actionpath", actionpath);
        }

        /// <summary>Puts each value in for its {name} (names and values alternate).</summary>
        private static string FillIn(string command, bool htmlEncode, params string[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                command = command.Replace("{" + namesAndValues[i] + "}", htmlEncode ? HttpUtility.HtmlEncode(namesAndValues[i + 1]) : namesAndValues[i + 1]);
            }
            return command;
        }

        /// <summary>The actions folder of the Ralvorix share on this server, put in for {actionpath}.</summary>
        public static string GetActionPath()
        {
            return @"\\" + Environment.MachineName + @"\ralvorix$\actions\";
        }

        /// <summary>The path of a file in a folder: folder/name[/name…].</summary>
        public static string JoinPath(string folder, string[] names)
        {
            return string.Join("/", new[] { folder }.Concat(names));
        }

        /// <summary>The media type of the image's format, e.g. image/png.</summary>
        public static string GetImageContentType(Image image)
        {
            var codec = ImageCodecInfo.GetImageDecoders().FirstOrDefault(c => c.FormatID == image.RawFormat.Guid);
            return codec != null ? codec.MimeType : "application/octet-stream";
        }

        /// <summary>Internet Explorer's version and, in compatibility view, the older version it shows pages as; other browsers' name.</summary>
        public static string GetIEBrowserMode()
        {
            var request = HttpContext.Current.Request;
            var trident = Regex.Match(request.UserAgent ?? "", @"Trident/(\d+)");
            var msie = Regex.Match(request.UserAgent ?? "", @"MSIE (\d+)");
            if (!trident.Success) return request.Browser.Browser;
            int version = int.Parse(trident.Groups[1].Value) + 4;
            return "IE" + version + (msie.Success && int.Parse(msie.Groups[1].Value) < version ? " in IE" + msie.Groups[1].Value + " mode" : "");
        }
    }
}
