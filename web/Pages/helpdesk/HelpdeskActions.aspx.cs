using System;
using System.Data;
using System.IO;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

/// <summary>
/// The helpdesk's actions page: getattachement (fileuid, nid) and getfooterattachement (fileuid) send a stored
/// attachment file; editnotehistory (noteid) shows the form that edits a ticket note's text and, posted, saves it.
/// </summary>
public class helpdesk_HelpdeskActions : NoViewStatePage
{
    protected HtmlForm editnotehistoryfrm;

    public string notetext;

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();
        switch (Request["action"])
        {
            case "getattachement":
                SendAttachement("SELECT htblfiles.uid, htblattachements.filename, htblattachements.mediatype FROM htblattachements INNER JOIN htblfiles ON htblfiles.fileid = htblattachements.fileid WHERE htblfiles.uid = @p1 AND htblattachements.noteid = @p2");
                break;
            case "getfooterattachement":
                SendAttachement("SELECT htblfiles.uid, htblfooterattachements.filename, htblfooterattachements.mediatype FROM htblfooterattachements INNER JOIN htblfiles ON htblfiles.fileid = htblfooterattachements.fileid WHERE htblfiles.uid = @p1");
                break;
            case "editnotehistory":
                if (IsPostBack) DB.ExecuteNonQuery("UPDATE htblnotes SET note = @note WHERE noteid = @noteid", new[] { DB.NewDBParameter("@note", Request.Form["note"]), DB.NewDBParameter("@noteid", Request["noteid"]) });
                var note = DB.ExecuteDataset("SELECT note FROM htblnotes WHERE noteid = @noteid", DB.NewDBParameter("@noteid", Request["noteid"]));
                if (note.Rows.Count == 0) NotFound();
                notetext = note.Rows[0]["note"].ToString();
                break;
        }
    }

    /// <summary>Sends the stored file (App_Data/helpdeskfiles/&lt;uid&gt;) of the attachment that the query finds for fileuid (@p1) and nid (@p2).</summary>
    private void SendAttachement(string query)
    {
        var file = DB.ExecuteDataset(query, DB.NewDBParameter("@p1", Request["fileuid"]), DB.NewDBParameter("@p2", Request["nid"]));
        string path = file.Rows.Count > 0 ? FolderMethods.GetPath(LSFolder.HelpdeskFiles) + file.Rows[0]["uid"] : null;
        if (path == null || !File.Exists(path)) NotFound();
        Response.ContentType = file.Rows[0]["mediatype"].ToString();
        Response.AddHeader("Content-Disposition", "inline; filename=\"" + file.Rows[0]["filename"] + "\"");
        Response.TransmitFile(path);
        Response.End();
    }

    private void NotFound()
    {
        Response.StatusCode = 404;
        Response.End();
    }
}
