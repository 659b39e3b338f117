using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk and user pages (hduser, helpdesk.master, UserActions, HelpdeskEmailActions, helpdesk/HelpdeskActions) over HTTP.</summary>
    public class HelpdeskPagesTests
    {
        private static readonly string WebRoot = Path.GetDirectoryName(Path.GetDirectoryName(Site.Database));

        private static HttpResponseMessage Post(HttpClient browser, string path, HttpContent content)
        {
            return browser.PostAsync(path, content).Result;
        }

        private static MultipartFormDataContent Upload(string fileName, params string[] namesAndValues)
        {
            var form = new MultipartFormDataContent();
            for (int i = 0; i < namesAndValues.Length; i += 2) form.Add(new StringContent(namesAndValues[i + 1]), "\"" + namesAndValues[i] + "\"");
            if (fileName != null) form.Add(new ByteArrayContent(new byte[] { 71, 73, 70, 56 }), "\"FileText\"", "\"" + fileName + "\"");
            return form;
        }

        private static string Between(string text, string start, string end)
        {
            int from = text.IndexOf(start, StringComparison.Ordinal);
            return text.Substring(from, text.IndexOf(end, from, StringComparison.Ordinal) - from);
        }

        private static int NewRow(string insert, string table, string id, params object[] values)
        {
            Site.Sql(insert, values);
            return Convert.ToInt32(Site.Scalar("SELECT MAX(" + id + ") FROM " + table));
        }

        /// <summary>The helpdesk user (htblusers) that the site finds for the sign-in user RALVORIX\name: the first one, added when there is none.</summary>
        private static int SignInUser(string name)
        {
            if (Site.Scalar("SELECT COUNT(*) FROM htblusers WHERE userdomain = 'RALVORIX' AND username = '" + name + "'").ToString() == "0")
                Site.Sql("INSERT INTO htblusers (name, username, userdomain) VALUES (@p0, @p0, 'RALVORIX')", name);
            return Convert.ToInt32(Site.Scalar("SELECT MIN(userid) FROM htblusers WHERE userdomain = 'RALVORIX' AND username = '" + name + "'"));
        }

        [Fact]
        public void HdUserShowsTheTicketsTheAskerMaySeeAndTheUsersTicketLogons()
        {
            Site.Grant("agent", "WEBSITE_LOGON");
            Site.Sql("DELETE FROM tsysWebUserRights WHERE Username = 'agent' AND Permission = 'ManageTeams'");
            int agentUser = SignInUser("agent");
            if (Site.Scalar("SELECT COUNT(*) FROM htblagents WHERE userid = " + agentUser).ToString() == "0")
                Site.Sql("INSERT INTO htblagents (userid, active) VALUES (@p0, 1)", agentUser);
            int agent = Convert.ToInt32(Site.Scalar("SELECT MIN(agentid) FROM htblagents WHERE userid = " + agentUser));
            int customer = NewRow("INSERT INTO htblusers (name, username, userdomain) VALUES ('Hd13 Customer', 'hd13cust', 'H13')", "htblusers", "userid");
            int team = NewRow("INSERT INTO htblteams (name) VALUES ('hd13 team')", "htblteams", "teamid");
            Site.Sql("INSERT INTO htblagentteam (agentid, teamid) VALUES (@p0, @p1)", agent, team);
            int ours = NewRow("INSERT INTO htblticket (fromuserid, subject, date, tickettypeid, ticketstateid) VALUES (@p0, 'hd13 printer', @p1, 2, 3)", "htblticket", "ticketid", customer, DateTime.Now);
            Site.Sql("INSERT INTO htblticketteam (ticketid, teamid) VALUES (@p0, @p1)", ours, team);
            int other = NewRow("INSERT INTO htblticket (fromuserid, subject, date, tickettypeid, ticketstateid) VALUES (@p0, 'hd13 payroll', @p1, 4, 5)", "htblticket", "ticketid", customer, DateTime.Now);
            Site.Sql("INSERT INTO htblticketteam (ticketid, teamid) VALUES (@p0, @p1)", other, team + 1000);
            foreach (int ticket in new[] { ours, other, 999999 })
                Site.Sql("INSERT INTO tblUserLog (logondate, selector, value, type, log) VALUES (@p0, 'ticket', @p1, 'hdticketlogon', @p2)", DateTime.Now, ticket.ToString(), customer.ToString());

            string page = Site.Get(Site.Browser("agent"), "hduser.aspx?uid=" + customer);
            Assert.Contains("<h2>Hd13 Customer</h2>", page);
            string tickets = Between(page, "id=\"tickets\"", "</table>");
            Assert.Contains("hd13 printer", tickets);
            Assert.DoesNotContain("hd13 payroll", tickets);
            string logons = Between(page, "id=\"ticketlogons\"", "</table>");
            Assert.Contains("<td>" + other + "</td><td>hd13 payroll</td><td>4</td><td>5</td>", logons);
            Assert.True(logons.IndexOf("hd13 payroll") < logons.IndexOf("<td>" + ours + "</td><td>hd13 printer</td><td>2</td><td>3</td>"));
            Assert.DoesNotContain("999999", logons);

            Site.Grant("agent", "ManageTeams");
            string managing = Site.Get(Site.Browser("agent"), "hduser.aspx?edit=1&uid=" + customer);
            Site.Sql("DELETE FROM tsysWebUserRights WHERE Username = 'agent' AND Permission = 'ManageTeams'");
            Assert.Contains("hd13 payroll", Between(managing, "id=\"tickets\"", "</table>"));
            Assert.Contains("<input type=\"text\" name=\"username\" value=\"hd13cust\" />", managing);

            Site.Grant("viewer", "WEBSITE_LOGON");
            int viewer = SignInUser("viewer");
            Site.Sql("INSERT INTO htblticketuserrelation (ticketid, userid) VALUES (@p0, @p1)", ours, viewer);
            Assert.Contains("hd13 printer", Between(Site.Get(Site.Browser("viewer"), "hduser.aspx?uid=" + viewer), "id=\"tickets\"", "</table>"));
            Assert.DoesNotContain("hd13 printer", Between(Site.Get(Site.Browser("viewer"), "hduser.aspx?uid=" + customer), "id=\"tickets\"", "</table>"));

            var unknown = Site.Browser("agent").GetAsync("hduser.aspx?uid=999999").Result;
            Assert.Equal(HttpStatusCode.Found, unknown.StatusCode);
            Assert.Equal("default.aspx", unknown.Headers.Location.OriginalString.TrimStart('/'));
        }

        [Fact]
        public void HelpdeskMasterShowsTheHelpdeskPageInsideTheMainMaster()
        {
            int user = NewRow("INSERT INTO htblusers (name, username, userdomain) VALUES ('Hd13 Master', 'hd13master', 'H13')", "htblusers", "userid");
            string page = Site.Get(Site.Browser("admin"), "hduser.aspx?uid=" + user);
            Assert.Contains("<form method=\"post\" action=\"hduser.aspx?uid=" + user + "\" id=\"ctl00_ctl00_masterform\">", page);
            Assert.Contains("<h2>Hd13 Master</h2>", Between(page, "<div id=\"helpdesk\" class=\"helpdesk\">", "</form>"));
        }

        [Fact]
        public void UserActionsUploadsTheLogoAndEndsTheSession()
        {
            var admin = Site.Browser("admin");
            string form = Site.Get(admin, "UserActions.aspx?action=imgupload&site=hd13site");
            Assert.Contains("<td>Logo image (.jpg, .gif, .bmp or .png):</td>", form);
            Assert.Contains("Please choose a file first.", form);
            Assert.Contains("Are you sure you want to delete this user?", Site.Get(admin, "UserActions.aspx?action=deleteuser"));

            string path = "UserActions.aspx?action=imgupload&site=hd13site";
            Assert.Contains("successfully uploaded", Post(admin, path, Upload("hd13a.png", "__VIEWSTATE", "", "btnOK", "Upload")).Content.ReadAsStringAsync().Result);
            Post(admin, "UserActions.aspx?action=imgupload&State=States/hd13&userid=User:7", Upload("hd13b.gif", "__VIEWSTATE", "", "btnOK", "Upload"));
            Post(admin, path, Upload("hd13c.jpg", "__VIEWSTATE", "", "btnOK", "Upload"));
            Assert.True(File.Exists(Path.Combine(WebRoot, "images", "logo", "hd13a.png")));
            Assert.Equal("hd13c.jpg", Site.Scalar("SELECT [file] FROM logoimage WHERE userid = 'hd13site'"));
            Assert.Equal("hd13b.gif", Site.Scalar("SELECT [file] FROM logoimage WHERE userid = 'hd13;7;v5'"));

            string none = Post(admin, path, Upload(null, "__VIEWSTATE", "", "btnOK", "Upload")).Content.ReadAsStringAsync().Result;
            Assert.Contains("You must select a .jpg, .gif, or .bmp, or .png file to upload.", none);
            string page = Post(admin, path, Upload("hd13d.aspx", "__VIEWSTATE", "", "btnOK", "Upload")).Content.ReadAsStringAsync().Result;
            Assert.Contains("You must select a .jpg, .gif, or .bmp, or .png file to upload.", page);
            Assert.False(File.Exists(Path.Combine(WebRoot, "images", "logo", "hd13d.aspx")));

            Site.Grant("nobody", "EditUsers");
            Site.Grant("nobody", "WEBSITE_LOGON");
            var nobody = Site.Browser("nobody");
            Site.Get(nobody, "browserupgrade.aspx");
            Site.Sql("DELETE FROM tsysWebUserRights WHERE Username = 'nobody' AND Permission IN ('EditUsers', 'WEBSITE_LOGON')");
            Site.Get(nobody, "UserActions.aspx?action=deleteuser");
            Site.Get(nobody, "UserActions.aspx?action=logout");
            Assert.Equal("/noaccess.aspx?failed=1&permissions=EditUsers", nobody.GetAsync("UserActions.aspx?action=deleteuser").Result.Headers.Location.OriginalString);
        }

        [Fact]
        public void HelpdeskEmailActionsAddsEditsAndDeletesAnEmailAction()
        {
            int account = NewRow("INSERT INTO htblusers (name, username, userdomain) VALUES ('Hd13 Mailbox', 'hd13mail', 'H13')", "htblusers", "userid");
            int imap = NewRow("INSERT INTO htblimapaccounts (username) VALUES ('hd13@imap')", "htblimapaccounts", "imapaccountid");
            var admin = Site.Browser("admin");
            // the address that the page's links and redirect write
            string page = "configuration/helpdeskemail/helpdeskemailactions.aspx";
            string add = Site.Get(admin, page + "?action=add");
            Assert.Contains("onclick=\"SaveHelpdeskAction(); return false;\"", add);
            Assert.DoesNotContain("deleteid", add);

            var saved = Post(admin, page + "?action=add", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "__VIEWSTATE", "" }, { "HelpdeskEmailActionID", "" }, { "tbTitle", "hd13 printers" }, { "tbEmail", "printers@hd13.example" },
                { "tbAutomationAssetlist", "hd13 list" }, { "tbAutomationAssetlist_related", "12" }, { "cbHelpdeskAccounts", account.ToString() }, { "cbLoginAccount", imap.ToString() }
            }));
            Assert.Equal(HttpStatusCode.Found, saved.StatusCode);
            int id = Convert.ToInt32(Site.Scalar("SELECT MAX(emailactionid) FROM htblemailactions"));
            Assert.Contains("href=\"helpdeskemailactions.aspx?action=edit&amp;id=" + id + "\">hd13 printers</a>", Site.Get(admin, new Uri(new Uri(Site.Url + page), saved.Headers.Location).ToString()));

            string edit = Site.Get(admin, page + "?action=edit&id=" + id);
            Assert.Contains("value=\"printers@hd13.example\"", edit);
            Assert.Contains("name=\"tbAutomationAssetlist_related\" value=\"12\"", edit);
            Assert.Contains("<option selected=\"selected\" value=\"" + imap + "\">hd13@imap</option>", edit);
            Assert.Contains("location.href=&#39;helpdeskemailactions.aspx&#39;;", edit);
            Assert.Contains("location.href=&#39;helpdeskemailactions.aspx?deleteid=" + id + "&#39;", edit);
            Assert.Contains("name=\"HelpdeskEmailActionID\" value=\"0\"", Site.Get(admin, page + "?action=edit&id=hd13"));

            Assert.DoesNotContain("hd13 printers", Site.Get(admin, page + "?deleteid=" + id));
            Assert.Equal("0", Site.Scalar("SELECT COUNT(*) FROM htblemailactions WHERE emailactionid = " + id).ToString());
        }

        [Fact]
        public void HelpdeskActionsEditsANoteAndSendsAttachments()
        {
            var admin = Site.Browser("admin");
            int note = NewRow("INSERT INTO htblnotes (ticketid, note) VALUES (1, 'hd13 <b>old</b>')", "htblnotes", "noteid");
            string path = "helpdesk/HelpdeskActions.aspx?action=editnotehistory&noteid=" + note;
            Assert.Contains("<textarea name=\"note\" id=\"note\" rows=\"12\" style=\"width: 100%;\">hd13 &lt;b&gt;old&lt;/b&gt;</textarea>", Site.Get(admin, path));
            Assert.Equal(HttpStatusCode.OK, Post(admin, path, Upload(null, "__VIEWSTATE", "", "note", "hd13 Printer <i>still</i> jams & beeps")).StatusCode);
            Assert.Contains(">hd13 Printer &lt;i&gt;still&lt;/i&gt; jams &amp; beeps</textarea>", Site.Get(admin, path));
            // a page whose generated code validates its input still refuses such a post
            Assert.Contains("potentially dangerous Request.Form value", Post(admin, "hoverasset.aspx?AssetID=1", Upload(null, "__VIEWSTATE", "", "note", "<i>x</i>")).Content.ReadAsStringAsync().Result);
            Assert.Equal(HttpStatusCode.NotFound, admin.GetAsync("helpdesk/HelpdeskActions.aspx?action=editnotehistory&noteid=999999").Result.StatusCode);

            Directory.CreateDirectory(Path.Combine(WebRoot, "App_Data", "helpdeskfiles"));
            File.WriteAllText(Path.Combine(WebRoot, "App_Data", "helpdeskfiles", "hd13file"), "hd13 bytes");
            int file = NewRow("INSERT INTO htblfiles (uid) VALUES ('hd13file')", "htblfiles", "fileid");
            Site.Sql("INSERT INTO htblattachements (noteid, fileid, contentid, mediatype, filename) VALUES (@p0, @p1, 'c13', 'image/png', 'shot.png')", note, file);
            Site.Sql("INSERT INTO htblfooterattachements (fileid, contentid, mediatype, filename) VALUES (@p0, 'f13', 'image/gif', 'foot.gif')", file);

            var attachment = admin.GetAsync("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=hd13file&nid=" + note).Result;
            Assert.Equal("image/png", attachment.Content.Headers.ContentType.MediaType);
            Assert.Equal("hd13 bytes", attachment.Content.ReadAsStringAsync().Result);
            var footer = admin.GetAsync("helpdesk/HelpdeskActions.aspx?action=getfooterattachement&fileuid=hd13file").Result;
            Assert.Equal("image/gif", footer.Content.Headers.ContentType.MediaType);
            Assert.Equal(HttpStatusCode.NotFound, admin.GetAsync("helpdesk/HelpdeskActions.aspx?action=getattachement&fileuid=hd13file&nid=" + (note + 1)).Result.StatusCode);
        }
    }
}
