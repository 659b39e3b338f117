/*
 * Handles the image-upload and logout actions of the UserActions page, chosen by the "action"
 * query value. LoadActions attaches the click handler and, on a first request, either adds a
 * client-side check to the OK button or ends the session. The click handler saves an image with
 * one of four extensions into the logo folder under the path prefix, then stores its file name in
 * the logoimage table under a key built from the request.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class UserActions
{

    internal void LoadActions(object sender, EventArgs e)
    {
        // Attached on every request, postbacks included, so the handler is in place on the
        // postback that raises the click.
        btnOK.Click += btnOK_Click;
        if (!IsPostBack && Request["action"] == "imgupload")
        {
            if (Request["site"] != null)
            {
                // Only when "site" is given: the script stops the submit if no file is chosen and
                // otherwise shows the loading element.
                btnOK.Attributes.Add("onclick", "if (document.getElementById('FileText').value == '') {alert('Please choose a file first.'); return false;} document.getElementById('loading').style.visibility = 'visible'; ");
            }
        }
        else if (!IsPostBack && Request["action"] == "logout")
        {
            this.Session.Abandon();
            // Replaces the session cookie with an empty value so the browser stops sending the
            // abandoned session's id.
            Response.Cookies.Add(new HttpCookie("ASP.NET_SessionId", ""));
        }
    }

    protected void btnOK_Click(object sender, EventArgs e)
    {
        // Specify the path on the server to save the uploaded file to.
        String savePath = Server.MapPath(GARTATRO.General.PathPrefix() + "images/logo/");

        // Before attempting to perform operations
        // on the file, verify that the FileUpload 
        // control contains a file.
        if (FileText.PostedFile != null && FileText.PostedFile.ContentLength > 0 && new[] { ".jpg", ".gif", ".bmp", ".png" }.Contains(System.IO.Path.GetExtension(FileText.FileName).ToLowerInvariant()))
        {
            // Get the name of the file to upload.
            String fileName = FileText.FileName;

            // Append the name of the file to upload to the path.
            savePath += fileName;

            try
            {
                FileText.SaveAs(savePath);
            }
            catch (Exception ex) // If anything goes wrong, inform the user.
            {
                // Response.Redirect(string) ends the response, so the database step below does not
                // run after a failed save.
                Response.Redirect("UserActions.aspx?action=imgupload&error=" + ex.Message);
            }
            // Otherwise, tell the user that the file was saved successfully.
            {
                // Without "site", State "States/CA", userid "User:42" and no LoginId give
                // "CA;42;v5"; State and userid must then be present. With "site", its value is the
                // key as is.
                string logoUserId = Request["site"] == null ? Request["State"].Replace("States/", "") + ";" + Request["userid"].Replace("User:", "") + ";" + ((Request["LoginId"] == null) ? "v5" : Request["LoginId"]) : Request["site"];
                using (var conn = GARTATRO.DB.NewConnection())
                {
                    conn.Open();
                    // One batch updates the existing row for the key or inserts one, so a new
                    // upload replaces the stored file name.
                    String query = "if exists (select userid from logoimage where userid = @userid) ";
                    query += "update logoimage set [file] = @file where userid = @userid ";
                    query += "else ";
                    query += "insert into logoimage (userid, [file]) values (@userid, @file)";

                    using (var command = conn.CreateCommand())
                    {
                        command.CommandText = query;
                        command.Parameters.Add(GARTATRO.DB.NewDBParameter("@userid", logoUserId));
                        command.Parameters.Add(GARTATRO.DB.NewDBParameter("@file", fileName));
                        command.ExecuteNonQuery();
                    }

                    conn.Close();
                }
                // Hides the loading element shown by the onclick script and confirms the upload.
                Response.Write("\n<script type='text/javascript'>\ndocument.getElementById(\'loading\').style.visibility = 'hidden';\nalert('Your file was successfully uploaded.');\n</script>\n");
            }
        }
        else
        {
            // Reached when there is no file, the file is empty, or its lowercased extension is not
            // in the list.
            Response.Write("\nYou must select a .jpg, .gif, or .bmp, or .png file to upload.");
        }
    }

}
