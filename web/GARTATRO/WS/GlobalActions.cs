/*
 * Serves the web-service actions picked by the action request parameter (JavaScript error logging,
 * thumbnails, and asset and user actions). It also holds the helpers that turn images and links in
 * rich HTML into cid references backed by attachment rows. Saving a text is a pipeline:
 * HandleAttachements first swaps data-URI and template-file images for cid keys and collects their
 * bytes, then rewrites links to stored attachments. AddingAllAttachements later stores the
 * collected bytes, uploads and linked files through GetInlineFileHashid, which deduplicates files
 * by SHA-1 hash in htblfiles and the helpdesk files folder. Two routines migrate knowledgebase
 * articles to cid references.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using GARTATRO.Exceptions;
using System.Data;
using GARTATRO.Enums;
using System.Xml;
using Vereyon.Web;
using System.Drawing;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace GARTATRO.WS
{
    /// <summary>
    /// Class for all global action methods
    /// </summary>
    public class GlobalActions
    {
        /// <summary>
        /// This method is executed upon page load
        /// This method receives the action from the GET request,
        /// and calls the respective possible action.
        /// </summary>
        /// <param name="sender">The sender page of the request</param>
        /// <param name="e">event of page load</param>
        public static void Load(object sender, EventArgs e)
        {
            // Every branch reads its parameters from this request and writes its JSON reply to the
            // same response. An action value that is not listed below writes nothing at all.
            HttpContext context = HttpContext.Current;

            // Matching ignores case because the value is lowered first. A request without an
            // action parameter makes ToLower throw, since the request indexer returns null for a
            // missing key.
            switch (context.Request["action"].ToLower())
            {
                case "jserror":
                    // In this case the class itself writes no JSON; any reply comes from
                    // ErrorLogging.WriteJSError.
                    ErrorLogging.WriteJSError();
                    break;
                case "getthumbnail":
                    GetThumbnail();
                    break;
                case "getaction":
                    GetActionRAW();
                    break;
            }
        }

        #region Methods

        /// <summary>
        /// Receives a GET request, and returns the asset/user thumbnail if asset/user is found from DB.
        /// </summary>
        private static void GetThumbnail()
        {
            // Missing parameters fall back to type 1, size 50 and id -2, and missing names fall
            // back to empty strings, so a bare request still reaches General.GetThumbnail.
            HttpContext context = HttpContext.Current;

            // Setting up our object for returning Json with multiple values
            var o = new Exclude.JsReturnObject();

            try
            {
                // Calling our thumbnail method
                o.Emsg = General.GetThumbnail(Int32.Parse(context.Request["type"] ?? "1"), Int32.Parse(context.Request["size"] ?? "50"), Int32.Parse(context.Request["id"] ?? "-2"), context.Request["userdomain"] ?? "", context.Request["username"] ?? "", context.Request["upn"] ?? "", false);
            }
            catch
            {
                // Any exception, including an Int32.Parse failure on a non-numeric type, size or
                // id, only sets Error. Emsg keeps its initial value and the JSON object is still
                // written below.
                o.Error = true;
            }

            // Returning our json object
            context.Response.Write(o.GetJson());
        }

        /// <summary>
        /// Receives a GET request, and handles all advanced/basic action, based on the methodid(1-asset/2-user) parameter
        /// </summary>
        private static void GetActionRAW()
        {
            // Setting up our http context variable
            HttpContext context = HttpContext.Current;

            // Setting up our object to return
            var o = new Exclude.JsReturnObject();

            //Define default parameters
            Page p = (Page)HttpContext.Current.Handler;
            // dt receives the asset row or the user row, depending on methodid. dtUser holds the
            // user-action row and is only assigned in the methodid 2 branch.
            DataTable dt, dtUser;

            // Both methodid values follow the same steps: load the enabled action by actionid,
            // check the caller's role against its Advanced flag, load the target asset or user
            // row, then let General build the action text into Emsg. Any step that fails throws,
            // and the catch below turns the failure into an error reply.
            try
            {
                //Define variables
                int methodid = Int32.Parse(context.Request["methodid"]);
                // methodid and actionid have no default, so a missing one makes Int32.Parse throw
                // and the reply carries the generic error message. assetid falls back to -1 when
                // absent. A methodid other than 1 or 2 runs neither branch and returns the default
                // object.
                int actionid = Int32.Parse(context.Request["actionid"]);
                int assetid = Int32.Parse(context.Request["assetid"] ?? "-1");
                // userdomain and username are only read by the methodid 2 branch and are bound as
                // query parameters, never joined into the SQL text.
                string userdomain = context.Request["userdomain"];
                string username = context.Request["username"];

                // Check action type, either asset or user action
                if (methodid == 1)
                {
                    // Get action from db
                    string actionCommand = "SELECT ActionID, Action, Advanced FROM tsysactions WHERE (enabled = 1) AND ActionID = @actionid";
                    // Only enabled actions are found, so a disabled action gets the same "Action
                    // not found." reply as an unknown id.
                    IDbDataParameter[] actionParams = { DB.NewDBParameter("@actionid", actionid) };
                    DataTable actiondt = DB.ExecuteDataset(actionCommand, actionParams);

                    //If no results are returned from db, send error message
                    if (actiondt.Rows.Count == 0) throw new CustomException("Action not found.");

                    //Check if user has permission for the specific action performing
                    if (!Utils.FixDbNull<bool>(actiondt.Rows[0]["Advanced"]) && !User.Current().IsInRole(Permission.BasicActions))
                        throw new CustomException("You don't have permission to perform basic actions.");

                    // The two checks split on the Advanced flag as read through Utils.FixDbNull. A
                    // basic action needs Permission.BasicActions and an advanced one needs
                    // Permission.AdvancedActions; holding one role does not grant the other.
                    if (Utils.FixDbNull<bool>(actiondt.Rows[0]["Advanced"]) && !User.Current().IsInRole(Permission.AdvancedActions))
                        throw new CustomException("You don't have permission to perform advanced actions.");

                    // Get asset from db
                    string assetCommand = @"SELECT tblAssets.Assetname, tblAssets.Domain, tblAssets.Username, tblAssets.Userdomain, tblAssetCustom.Serialnumber, 
                                                        tblAssets.IPAddress, tblAssets.FQDN, tblAssets.Scanserver, tblAssets.Mac, tblAssetCustom.DNSName, tblAssets.Assettype
                                                        FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE tblAssets.AssetID = @assetid";
                    // The inner join with tblAssetCustom means an asset without a matching custom
                    // row is reported as "Asset not found."
                    IDbDataParameter[] assetParams = { DB.NewDBParameter("@assetid", assetid) };
                    dt = DB.ExecuteDataset(assetCommand, assetParams);

                    // If asset not found, send error message
                    if (dt.Rows.Count == 0) throw new CustomException("Asset not found.");

                    //Get action with values from db
                    o.Emsg = General.Getaction(actiondt.Rows[0]["Action"].ToString(),
                                               dt.Rows[0]["Assetname"].ToString(),
                                               dt.Rows[0]["Domain"].ToString(),
                                               dt.Rows[0]["Username"].ToString(),
                                               dt.Rows[0]["Userdomain"].ToString(),
                                               dt.Rows[0]["Serialnumber"].ToString(),
                                               dt.Rows[0]["IPAddress"].ToString(),
                                               dt.Rows[0]["FQDN"].ToString(),
                                               dt.Rows[0]["Scanserver"].ToString(),
                                               dt.Rows[0]["Mac"].ToString(),
                                               dt.Rows[0]["DNSName"].ToString(),
                                               dt.Rows[0]["Assettype"].ToString(),
                                               General.GetActionPath(),
                                               assetid.ToString(),
                                               false);
                }
                else if (methodid == 2)
                {
                    // Get action from db
                    string actionCommand = "SELECT ActionID, Action, Advanced FROM tsysuseractions WHERE (enabled = 1) AND ActionID = @actionid";
                    // User actions come from tsysuseractions, a separate table from the asset
                    // actions. The same actionid therefore selects different rows depending on
                    // methodid.
                    IDbDataParameter[] actionParams = { DB.NewDBParameter("@actionid", actionid) };
                    dtUser = DB.ExecuteDataset(actionCommand, actionParams);

                    //If no results are returned from db, send error message
                    if (dtUser.Rows.Count == 0) throw new CustomException("Action not found.");

                    //Check if user has permission for the specific action performing
                    if (!Utils.FixDbNull<bool>(dtUser.Rows[0]["Advanced"]) && !User.Current().IsInRole(Permission.BasicActions))
                        throw new CustomException("You don't have permission to perform basic actions.");

                    if (Utils.FixDbNull<bool>(dtUser.Rows[0]["Advanced"]) && !User.Current().IsInRole(Permission.AdvancedActions))
                        throw new CustomException("You don't have permission to perform advanced actions.");

                    //Get user from db
                    string userCommand = @"SELECT Username, Userdomain, Displayname, Telephone, Fax, Mobile, Email, OU, Name FROM tblADusers 
                                                            WHERE Userdomain = @userdomain AND Username = @username";
                    // A user is identified by the domain and user name pair, and both must match a
                    // tblADusers row. The last argument built below is a distinguished name: CN=
                    // plus Name with its commas escaped, followed by OU. For example, Name "Doe,
                    // John" and OU "OU=Staff" give CN=Doe\, John,OU=Staff.
                    IDbDataParameter[] userParams = { DB.NewDBParameter("@userdomain", userdomain), DB.NewDBParameter("@username", username) };
                    dt = DB.ExecuteDataset(userCommand, userParams);

                    //If no results are returned from db, send error message
                    if (dt.Rows.Count == 0) throw new CustomException("User not found.");

                    //Get action with values from db
                    o.Emsg = General.Getuseraction(
                                                    dtUser.Rows[0]["Action"].ToString(),
                                                    dt.Rows[0]["Username"].ToString(),
                                                    dt.Rows[0]["Userdomain"].ToString(),
                                                    dt.Rows[0]["Displayname"].ToString(),
                                                    dt.Rows[0]["Telephone"].ToString(),
                                                    dt.Rows[0]["Fax"].ToString(),
                                                    dt.Rows[0]["Mobile"].ToString(),
                                                    dt.Rows[0]["Email"].ToString(),
                                                    dt.Rows[0]["OU"].ToString(),
                                                    "CN=" + Strings.Replace(dt.Rows[0]["Name"].ToString(), ",", "\\,") + "," + dt.Rows[0]["OU"],
                                                    General.GetActionPath()
                                                    );
                }
            }
            catch (Exception ex)
            {
                // Error is set for every failure, but the text differs. A CustomException carries
                // its own user-facing message; anything else is logged to file and replaced by a
                // generic message.
                o.Error = true;

                // The comparison is on the exact runtime type, so an exception derived from
                // CustomException would be treated as unexpected, logged, and given the generic
                // message.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                    o.Emsg = "An error occurred while fetching the required action parameters.";
                }
                else
                    o.Emsg = ex.Message;
            }

            // Returning our json object
            p.Response.Write(o.GetJson());
        }

        /// <summary>
        /// This method scans the text and searches for embedded images, and converts them into attachements...
        /// </summary>
        internal static void GetProcessedHtmlAttachements(ref string text, GARTATRO.Enums.TextType texttype, int textId)
        {
            // Rewrites src attributes that point at stored attachments into cid: references, and
            // for some text types also creates or prunes the attachment rows behind them. The
            // Knowledgebase section (positive id) and the Ticket section (id not -2) run first,
            // then at most one of Footer, GlobalFooter, EmailTemplate or Template. Each section
            // scans one URL prefix at a time. It builds newtext from the untouched spans plus the
            // replacements, then assigns newtext back before the next prefix.
            HttpContext context = HttpContext.Current;
            // Makes sure the helpdesk and template file folders exist. A creation failure aborts
            // the whole method with a CustomException before any text is changed.
            CreateAttachmentDirectories();

            #region Processing <img> from db (HD to KB) and dragged inline images.
            // Every search pattern is SRC_FROM_DB followed by a prefix. The +5 offset used
            // throughout skips the five characters of src=" to reach the first character of the
            // URL.
            const string SRC_FROM_DB = "src=\"";
            // Each prefix comes in an &amp; form and a plain & form, so a link is found whether
            // its ampersand is HTML-encoded in the text or not.
            const string SRC_FROM_SAME_WEBSITE = "HelpdeskActions.aspx?action=getattachement&amp;fileuid=";
            const string SRC_FROM_SAME_WEBSITE_NO_PARAM = "HelpdeskActions.aspx?action=getattachement&fileuid=";
            const string SRC_FROM_THIS_WEBSITE = "KnowledgebasePageActions.aspx?action=getattachment&amp;fileuid=";
            const string SRC_FROM_THIS_WEBSITE_NO_PARAM = "KnowledgebasePageActions.aspx?action=getattachment&fileuid=";
            const string SRC_FROM_DB_KNOWLEDGEBASE = "/Knowledgebase/KnowledgebasePageActions.aspx?action=getattachment&amp;fileuid=";
            const string SRC_FROM_DB_KNOWLEDGEBASE2 = "/Knowledgebase/KnowledgebasePageActions.aspx?action=getattachment&fileuid=";
            const string SRC_FROM_FOOTER = "HelpdeskActions.aspx?action=getfooterattachement&amp;fileuid=";
            const string SRC_FROM_FOOTER_NO_PARAM = "HelpdeskActions.aspx?action=getfooterattachement&fileuid=";
            // newtext, start and the index variables are shared by all sections below, and each
            // prefix loop resets newtext and start before it scans.
            string newtext = "";
            int start = 0;
            int thissrcstart;
            int nextquote;
            int nid;


            // The knowledgebase section needs an existing article id, because its lookups and
            // inserts are keyed by kbid = textId.
            if (texttype == GARTATRO.Enums.TextType.Knowledgebase && textId > 0) //syncing knowledgebase attachments
            {
                // This is the absolute form of the knowledgebase link, built from the scheme, host
                // and port of the current request.
                string woAttachementAPI = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/Knowledgebase/";
                //Get not uploaded attachements uploaded image
                string[] woAttachments = { woAttachementAPI + SRC_FROM_THIS_WEBSITE,
                                           SRC_FROM_THIS_WEBSITE,
                                           SRC_FROM_THIS_WEBSITE_NO_PARAM,
                                           SRC_FROM_DB_KNOWLEDGEBASE,
                                           SRC_FROM_DB_KNOWLEDGEBASE2};

                foreach (var woAttachment in woAttachments)
                {
                    newtext = "";
                    start = 0;
                    string feileduid = "";
                    // feileduid and contentids track repeated links to one file. While consecutive
                    // matches share a uid, each lookup excludes the content ids already used, so
                    // an image placed twice maps to two different attachment rows. A different uid
                    // clears the list.
                    List<string> contentids = new List<string>();
                    // Each pass searches only the text after start, with invariant culture.
                    // IndexOf is relative to that slice, so the match position is shifted by start
                    // below.
                    while ((thissrcstart = text.Substring(start, text.Length - start).IndexOf(SRC_FROM_DB + woAttachment, StringComparison.InvariantCulture)) > -1)
                    {
                        //parse the "nid" and "fileuid" from the url
                        nid = thissrcstart + start;
                        // thissrcstart is moved to the first character of the uid: the slice
                        // offset plus start, plus five for src=", plus the prefix length. For
                        // example, start 100, a match at 20 in the slice and a 60-character prefix
                        // give nid 120 and a uid start of 185.
                        thissrcstart += (woAttachment.Length) + start + 5;
                        // The closing quote and the next ampersand are both searched from 15
                        // characters past the uid start. A quote or ampersand inside those first
                        // 15 characters is never taken as the end.
                        nextquote = text.Substring(thissrcstart + 15).IndexOf('"') + thissrcstart + 15;
                        int andposition = text.Substring(thissrcstart + 15).IndexOf('&') + thissrcstart + 15;

                        // The uid is the text from its start up to the ampersand that begins the
                        // next query parameter.
                        string indbsrc = text.Substring(thissrcstart, andposition - thissrcstart);
                        if (indbsrc != feileduid)
                        {
                            feileduid = indbsrc;
                            contentids.Clear();
                        }
                        //is it really a url and not the "&amp" part.
                        if ((indbsrc.Length > 0 && indbsrc[0] == '&') || indbsrc.Length > 50)
                        {
                            // A value that starts with & or is longer than 50 characters is not
                            // treated as a file uid. Only src=" and the prefix are copied, and
                            // scanning resumes right after the prefix, so the rest of that URL is
                            // copied unchanged later.
                            newtext += text.Substring(start, nid + 5 - start + woAttachment.Length);
                            start = nid + 5 + woAttachment.Length;
                            continue;
                        }

                        //get the file and generate and put cid
                        List<IDbDataParameter> hmtlParameters = new List<IDbDataParameter> { DB.NewDBParameter("@p1", indbsrc), DB.NewDBParameter("@p2", textId) };
                        for (int c = 0; c < contentids.Count; c++)
                            hmtlParameters.Add(DB.NewDBParameter("@c" + c, contentids[c]));

                        // Builds the NOT IN list from those parameter names. With none used yet,
                        // the list becomes '' so the SQL stays valid. For example, two earlier
                        // matches of the same uid give NOT IN (@c0,@c1).
                        string andphraseIn = string.Join(",", contentids.Select((id, c) => "@c" + c));
                        if (string.IsNullOrEmpty(andphraseIn))
                            andphraseIn = "''";

                        string htmlAttachmentQuery = @"SELECT htblknowledgebaseattachments.contentid FROM htblknowledgebaseattachments INNER JOIN htblfiles ON htblknowledgebaseattachments.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblknowledgebaseattachments.kbid = @p2 AND htblknowledgebaseattachments.contentid NOT IN (" + andphraseIn + ")";
                        DataTable result = DB.ExecuteDataset(htmlAttachmentQuery, hmtlParameters.ToArray());

                        if (result.Rows.Count > 0)
                        {
                            // On a hit, the whole src value up to and including its closing quote
                            // is replaced by cid:<contentid>". Scanning resumes after that quote,
                            // and the content id is remembered for the next repeat of this uid.
                            newtext = newtext + text.Substring(start, nid + 5 - start) + "cid:" + result.Rows[0]["contentid"] + "\"";
                            start = nextquote + 1;
                            contentids.Add(result.Rows[0]["contentid"].ToString());
                        }
                        else
                        {
                            // When the article has no row for this file, the link is kept as it
                            // is.
                            newtext += text.Substring(start, nid + 5 - start + woAttachment.Length);
                            start = nid + 5 + woAttachment.Length;
                        }
                    }

                    // Copies the tail after the last match. text is updated before the next
                    // prefix, so later prefixes search the already rewritten text.
                    newtext += text.Substring(start, text.Length - start);
                    text = newtext;
                }

                // These are helpdesk note attachment links, both relative and under the site path
                // prefix. For an article, matching note attachments are copied into the article's
                // own attachment table.
                string[] withAttachments = {General.PathPrefix() + "helpdesk/" + SRC_FROM_SAME_WEBSITE_NO_PARAM,
                                            General.PathPrefix() + "helpdesk/" + SRC_FROM_SAME_WEBSITE,
                                            SRC_FROM_SAME_WEBSITE,
                                            SRC_FROM_SAME_WEBSITE_NO_PARAM};
                // fileparamIndex counts the prefixes. Only for the first prefix does the uid end
                // at &amp;; for the others it ends at the first &.
                int fileparamIndex = 0;

                //Get attached image to do not upload it again

                foreach (string fileparam in withAttachments)
                {
                    newtext = "";
                    start = 0;
                    while ((thissrcstart = text.Substring(start, text.Length - start).IndexOf(SRC_FROM_DB + fileparam)) > -1)
                    {
                        //parse the "nid" and "fileuid" from the url
                        nid = thissrcstart + start;
                        thissrcstart += (fileparam.Length) + start + 5;
                        nextquote = text.Substring(thissrcstart + 15).IndexOf('"') + thissrcstart + 15;
                        int andposition = text.Substring(thissrcstart + 15).IndexOf(fileparamIndex == 0 ? @"&amp;" : "&", StringComparison.InvariantCulture) + thissrcstart + 15;

                        string indbsrc = text.Substring(thissrcstart, andposition - thissrcstart);

                        //is it really a url and not the "&amp" part.
                        if ((indbsrc.Length > 0 && indbsrc[0] == '&') || indbsrc.Length > 50)
                        {
                            newtext += text.Substring(start, nid + 5 - start + fileparam.Length);
                            start = nid + 5 + fileparam.Length;
                            continue;
                        }

                        // The note id follows the uid. Skipping nine characters, the length of
                        // &amp;nid=, gives the id text up to the closing quote. For example, uid
                        // abc followed by &amp;nid=57" yields 57.
                        string nidtext = text.Substring(thissrcstart + indbsrc.Length + 9, (nextquote) - (thissrcstart + indbsrc.Length + 9));

                        //get the file and generate and put cid
                        string htmlAttachmentQuery = @"SELECT htblattachements.filename, htblattachements.contentid, htblattachements.fileid, htblattachements.mediatype FROM htblattachements INNER JOIN htblfiles ON htblfiles.fileid = htblattachements.fileid WHERE htblfiles.uid = @p1 AND htblattachements.noteid = @p2";
                        // The note attachment is looked up by both the file uid and the note id
                        // parsed from the URL.
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", indbsrc), DB.NewDBParameter("@p2", nidtext) };
                        DataTable dt = DB.ExecuteDataset(htmlAttachmentQuery, parameters);

                        if (dt.Rows.Count > 0)
                        {
                            // Add to htblknowledgebaseattachments fileuid and contentid
                            string insertHtmlAttachmentQuery = "INSERT INTO htblknowledgebaseattachments(kbid,fileid,contentid,mediatype,filename) VALUES(@kbid,@fileid,@contentid,@mediatype,@filename)";
                            // Copies the note attachment's file id, content id, media type and
                            // file name into a new row for the article, so the article refers to
                            // the image by the same content id.
                            IDbDataParameter[] mappingParameters = { DB.NewDBParameter("@kbid", textId), DB.NewDBParameter("@fileid", dt.Rows[0]["fileid"]), DB.NewDBParameter("@contentid", dt.Rows[0]["contentid"]), DB.NewDBParameter("@mediatype", dt.Rows[0]["mediatype"]),
                            DB.NewDBParameter("@filename", dt.Rows[0]["filename"])};
                            DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);

                            newtext = newtext + text.Substring(start, nid + 5 - start) + "cid:" + dt.Rows[0]["contentid"] + "\"";
                            start = nextquote + 1;
                        }
                        else
                        {
                            newtext += text.Substring(start, nid + 5 - start + fileparam.Length);
                            start = nid + 5 + fileparam.Length;
                            continue;
                        }
                        // Reached only after a hit, and it repeats the cursor move already made in
                        // that branch.
                        start = nextquote + 1;
                    }

                    newtext += text.Substring(start, text.Length - start);
                    text = newtext;
                    fileparamIndex++;
                }
            }
            #endregion Processing <img> from db (HD to KB) and dragged inline images.

            #region Images added from other notes
            const string SRC_FROM_DB_HELPDESK = "HelpdeskActions.aspx?action=getattachement&amp;fileuid=";
            const string SRC_FROM_DB_HELPDESK2 = "HelpdeskActions.aspx?action=getattachement&fileuid=";
            // revertedText carries the result of the ticket section into resultText, which the
            // footer, email template and template sections then read and rewrite.
            string revertedText = text;

            // For tickets, helpdesk links are resolved against the attachments of note textId. The
            // note must already own the attachment rows, because this section inserts nothing.
            if (texttype == GARTATRO.Enums.TextType.Ticket && textId != -2) //syncing helpdesk knowledgebase attachments
            {
                string hdAttachment = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/helpdesk/";
                string[] otherNoteAttachments = { hdAttachment + SRC_FROM_DB_HELPDESK, SRC_FROM_DB_HELPDESK, SRC_FROM_DB_HELPDESK2 };

                foreach (string previousFileParam in otherNoteAttachments)
                {
                    newtext = "";
                    start = 0;

                    while ((thissrcstart = revertedText.Substring(start, revertedText.Length - start).IndexOf(SRC_FROM_DB + previousFileParam, StringComparison.InvariantCulture)) > -1)
                    {
                        //parse the "fileuid" from the url
                        nid = thissrcstart + start;
                        thissrcstart += (previousFileParam.Length) + start + 5;
                        nextquote = revertedText.Substring(thissrcstart + 15).IndexOf('"') + thissrcstart + 15;
                        // Unlike the knowledgebase pass, the uid here is matched against note
                        // textId, and any nid in the URL is not read.
                        int andposition = revertedText.Substring(thissrcstart + 15).IndexOf('&') + thissrcstart + 15;

                        string indbsrc = revertedText.Substring(thissrcstart, andposition - thissrcstart);

                        //is it really a url and not the "&amp" part.
                        if ((indbsrc.Length > 0 && indbsrc[0] == '&') || indbsrc.Length > 50)
                        {
                            newtext += revertedText.Substring(start, nid + 5 - start + previousFileParam.Length);
                            start = nid + 5 + previousFileParam.Length;
                            continue;
                        }

                        //get the file and generate and put cid
                        string htmlAttachmentQuery = "SELECT htblattachements.contentid FROM htblattachements INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblattachements.noteid = @p2";
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", indbsrc), DB.NewDBParameter("@p2", textId) };

                        DataTable result = DB.ExecuteDataset(htmlAttachmentQuery, parameters);

                        if (result.Rows.Count > 0)
                        {
                            newtext = newtext + revertedText.Substring(start, nid + 5 - start) + "cid:" + result.Rows[0]["contentid"] + "\"";
                            start = nextquote + 1;
                        }
                        else
                        {
                            newtext += revertedText.Substring(start, nid + 5 - start + previousFileParam.Length);
                            start = nid + 5 + previousFileParam.Length;
                        }

                    }

                    //copy remaining text
                    newtext += revertedText.Substring(start, revertedText.Length - start);

                    revertedText = newtext;
                }
            }
            #endregion Images added from other notes

            string resultText = revertedText;

            #region For footers
            // For a per-user footer, every footer link becomes a cid reference. Rows missing for
            // this user are copied from any footer row with the same file. Afterwards, every
            // footer row of the user whose content id was not seen is deleted.
            if (texttype == TextType.Footer)
            {
                // The delete grows by one AND contentid <> @dN clause per kept row, numbered by
                // deleteParameters.Count. For example, two kept images give AND contentid <> @d0
                // AND contentid <> @d1. With no footer images at all, the delete removes every
                // footer attachment of this user.
                string deletequery = "DELETE FROM htblfooterattachements WHERE userid = " + textId;
                List<IDbDataParameter> deleteParameters = new List<IDbDataParameter>();

                string[] woAttachments = { General.PathPrefix() + "helpdesk/" + SRC_FROM_FOOTER,
                                           General.PathPrefix() + "helpdesk/" + SRC_FROM_FOOTER_NO_PARAM,
                                           context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/" + SRC_FROM_FOOTER,
                                           context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/" + SRC_FROM_FOOTER_NO_PARAM,
                                           "../../helpdesk/" + SRC_FROM_FOOTER,
                                           "../../helpdesk/" + SRC_FROM_FOOTER_NO_PARAM};

                foreach (var woAttachment in woAttachments)
                {
                    newtext = "";
                    start = 0;

                    while ((thissrcstart = resultText.Substring(start, resultText.Length - start).IndexOf(SRC_FROM_DB + woAttachment, StringComparison.InvariantCulture)) > -1)
                    {
                        //parse the "nid" and "fileuid" from the url
                        nid = thissrcstart + start;
                        thissrcstart += (woAttachment.Length) + start + 5;
                        nextquote = resultText.Substring(thissrcstart + 15).IndexOf('"') + thissrcstart + 15;

                        // Here the uid runs up to the closing quote, not to an ampersand, so
                        // anything after the uid inside the src value becomes part of it.
                        string fileUid = resultText.Substring(thissrcstart, nextquote - thissrcstart);

                        //get the file and generate and put cid
                        string htmlAttachmentQuery = "SELECT htblfooterattachements.contentid FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1 AND htblfooterattachements.userid = @p2";
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", fileUid), DB.NewDBParameter("@p2", textId) };
                        DataTable result = DB.ExecuteDataset(htmlAttachmentQuery, parameters);

                        // dt stays empty unless the fallback lookup runs. The replacement below
                        // takes the content id from result first, then from dt, and otherwise
                        // leaves cid: empty.
                        DataTable dt = new DataTable();
                        if (result.Rows.Count > 0)
                        {
                            // The user already owns this file, so its content id is protected from
                            // the final delete.
                            deletequery = deletequery + " AND contentid <> @d" + deleteParameters.Count;
                            deleteParameters.Add(DB.NewDBParameter("@d" + deleteParameters.Count, result.Rows[0]["contentid"]));
                        }
                        else
                        {
                            // The uid check is applied only when the user has no row for the file.
                            // A value that starts with & or is over 50 characters leaves the link
                            // unchanged.
                            if (fileUid.Length > 0 && fileUid[0] == '&' || fileUid.Length > 50)
                            {
                                newtext += resultText.Substring(start, nid + 5 - start + woAttachment.Length);
                                start = nid + 5 + woAttachment.Length;
                                continue;
                            }
                            //get the file and generate and put cid
                            htmlAttachmentQuery = "SELECT htblfooterattachements.* FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                            IDbDataParameter[] footerentityparameters = { DB.NewDBParameter("@p1", fileUid) };
                            // Looks for the file in any footer, whoever owns it; only the first
                            // row found is used.
                            dt = DB.ExecuteDataset(htmlAttachmentQuery, footerentityparameters);
                            if (dt.Rows.Count > 0)
                            {
                                //Delete all attachments which do not belong to this text!
                                deletequery = deletequery + " AND contentid <> @d" + deleteParameters.Count;
                                deleteParameters.Add(DB.NewDBParameter("@d" + deleteParameters.Count, dt.Rows[0]["contentid"]));
                                // The copied row keeps the original content id but is owned by
                                // this user, and its content id was just protected from the delete
                                // that follows.
                                string insertHtmlAttachmentQuery = "INSERT htblfooterattachements (fileid, mediatype, contentid, filename, userid) VALUES (@p1,@p2,@p3,@p4,@p5)";
                                IDbDataParameter[] mappingparameters = { DB.NewDBParameter("@p1", dt.Rows[0]["fileid"]), DB.NewDBParameter("@p2", dt.Rows[0]["mediatype"]), DB.NewDBParameter("@p3", dt.Rows[0]["contentid"]), DB.NewDBParameter("@p4", dt.Rows[0]["filename"]), DB.NewDBParameter("@p5", textId) };
                                DB.ExecuteNonQuery(insertHtmlAttachmentQuery, mappingparameters);
                            }
                        }

                        // When neither lookup finds a row, the src becomes cid: followed by an
                        // empty id.
                        newtext = newtext + resultText.Substring(start, nid + 5 - start) + @"cid:" + (result.Rows.Count > 0 ? result.Rows[0]["contentid"].ToString() : (dt.Rows.Count > 0 ? dt.Rows[0]["contentid"].ToString() : "")) + "\"";
                        start = nextquote + 1;
                    }

                    newtext += resultText.Substring(start, resultText.Length - start);
                    resultText = newtext;
                }
                // Runs once, after all prefixes, so a content id found under any prefix is kept.
                DB.ExecuteNonQuery(deletequery, deleteParameters.ToArray());
            }
            #endregion

            #region For global footers (user id is null)
            else if (texttype == TextType.GlobalFooter)
            {
                // For the global footer, the pruning is the same as for the per-user footer, but
                // it works on rows with a null user id.
                string deletequery = "DELETE FROM htblfooterattachements WHERE userid IS NULL";
                List<IDbDataParameter> deleteParameters = new List<IDbDataParameter>();

                // Keys 1 and 2 are the relative ../../helpdesk/ forms, and keys 3 to 6 are the
                // path-prefix and absolute forms. Only links in the key 3 to 6 forms can copy a
                // user's footer row into the global footer.
                Dictionary <int, string>parameters= new Dictionary<int,string>();

                parameters.Add(1, "../../helpdesk/" + SRC_FROM_FOOTER);
                parameters.Add(2, "../../helpdesk/" + SRC_FROM_FOOTER_NO_PARAM);
                parameters.Add(3, General.PathPrefix() + "helpdesk/" + SRC_FROM_FOOTER);
                parameters.Add(4, General.PathPrefix() + "helpdesk/" + SRC_FROM_FOOTER_NO_PARAM);
                parameters.Add(5, context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/" + SRC_FROM_FOOTER);
                parameters.Add(6, context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/" + SRC_FROM_FOOTER_NO_PARAM);

                foreach (var woAttachment in parameters)
                {
                    newtext = "";
                    start = 0;

                    while ((thissrcstart = resultText.Substring(start, resultText.Length - start).IndexOf(SRC_FROM_DB + woAttachment.Value, StringComparison.InvariantCulture)) > -1)
                    {
                        //parse the "nid" and "fileuid" from the url
                        nid = thissrcstart + start;
                        thissrcstart += (woAttachment.Value.Length) + start + 5;
                        nextquote = resultText.Substring(thissrcstart + 15).IndexOf('"') + thissrcstart + 15;

                        string fileUid = resultText.Substring(thissrcstart, nextquote - thissrcstart);
                        //get the file and generate and put cid
                        if (fileUid.Length > 0 && fileUid[0] == '&' || fileUid.Length > 50)
                        {
                            newtext += resultText.Substring(start, nid + 5 - start + woAttachment.Value.Length);
                            start = nid + 5 + woAttachment.Value.Length;
                            continue;
                        }
                        // The lookup is by uid alone, so the first row found may belong to a user
                        // or be global. userid is selected for the copy check below.
                        string htmlAttachmentQuery = "SELECT htblfooterattachements.contentid, htblfooterattachements.fileid, htblfooterattachements.contentid, htblfooterattachements.mediatype, htblfooterattachements.filename, htblfooterattachements.userid  FROM htblfooterattachements INNER JOIN htblfiles ON htblfooterattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                        IDbDataParameter[] parameters2 = { DB.NewDBParameter("@p1", fileUid) };
                        DataTable dt = DB.ExecuteDataset(htmlAttachmentQuery, parameters2);

                        if (dt.Rows.Count > 0)
                        {
                            //Delete all attachments which do not belong to this text!
                            deletequery = deletequery + " AND contentid <> @d" + deleteParameters.Count;
                            // The content id is protected from the delete, which only touches rows
                            // with a null user id, so a global row with this content id survives.
                            deleteParameters.Add(DB.NewDBParameter("@d" + deleteParameters.Count, dt.Rows[0]["contentid"]));
                        }

                        newtext = newtext + resultText.Substring(start, nid + 5 - start) + "cid:" + (dt.Rows.Count > 0 ? dt.Rows[0]["contentid"].ToString() : "") + "\"";

                        // Storing image to attachements table, in case is attachement mode is active!
                        if ((woAttachment.Key >= 3) && dt.Rows.Count > 0 && dt.Rows[0]["userid"].ToString() != "")
                        {
                            // Add to htblfooterattachements fileuid and contentid
                            string insertHtmlAttachmentQuery = "INSERT INTO htblfooterattachements(userid,fileid,contentid,mediatype,filename) VALUES(@userid,@fileid,@contentid,@mediatype,@filename)";
                            // A global copy with a null user id is inserted only when the first
                            // matching row belongs to a user and the link is in a key 3 to 6 form.
                            // DBNull converts to an empty string, so a row that is already global
                            // is never copied again.
                            IDbDataParameter[] parameters1 = { DB.NewDBParameter("@userid", DBNull.Value), DB.NewDBParameter("@fileid", dt.Rows[0]["fileid"]), DB.NewDBParameter("@contentid", dt.Rows[0]["contentid"]), DB.NewDBParameter("@mediatype", dt.Rows[0]["mediatype"]), DB.NewDBParameter("@filename", dt.Rows[0]["filename"]) };
                            DB.ExecuteDataset(insertHtmlAttachmentQuery, parameters1);
                        }

                        start = nextquote + 1;
                    }

                    newtext += resultText.Substring(start, resultText.Length - start);
                    resultText = newtext;
                }
                DB.ExecuteNonQuery(deletequery, deleteParameters.ToArray());
            }
            #endregion

            #region For Email template (globally or user specific if they have emails).
            else if (texttype == GARTATRO.Enums.TextType.EmailTemplate && textId != -2) //syncing email template attachments
            {
                //Get not uploaded attachements uploaded image
                string[] woAttachments = { HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/configuration/HelpdeskEmail/" + "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&amp;fileuid=",
                                           HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + "/configuration/HelpdeskEmail/"+ "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=",
                                           "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&amp;fileuid=",
                                           "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid="};

                // Email template links are resolved by uid alone across all template attachment
                // rows. No rows are inserted or deleted, and a uid without a row gives cid: with
                // an empty id.
                foreach (string woAttachment in woAttachments)
                {
                    newtext = "";
                    start = 0;

                    while ((thissrcstart = resultText.Substring(start, resultText.Length - start).IndexOf(SRC_FROM_DB + woAttachment, StringComparison.InvariantCulture)) > -1)
                    {
                        //parse the "nid" and "fileuid" from the url
                        nid = thissrcstart + start;
                        thissrcstart += (woAttachment.Length) + start + 5;
                        nextquote = resultText.Substring(thissrcstart + 15).IndexOf('"') + thissrcstart + 15;
                        int andposition = resultText.Substring(thissrcstart + 15).IndexOf('&') + thissrcstart + 15;

                        string indbsrc = resultText.Substring(thissrcstart, andposition - thissrcstart);

                        //is it really a url and not the "&amp" part.
                        if ((indbsrc.Length > 0 && indbsrc[0] == '&') || indbsrc.Length > 50)
                        {
                            newtext += resultText.Substring(start, nid + 5 - start + woAttachment.Length);
                            start = nid + 5 + woAttachment.Length;
                            continue;
                        }

                        //get the file and generate and put cid
                        string htmlAttachmentQuery = "SELECT htblemailtemplatesattachements.contentid FROM htblemailtemplatesattachements INNER JOIN htblfiles ON htblemailtemplatesattachements.fileid = htblfiles.fileid WHERE htblfiles.uid=@p1";
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", indbsrc) };
                        DataTable result = DB.ExecuteDataset(htmlAttachmentQuery, parameters);

                        newtext = newtext + resultText.Substring(start, nid + 5 - start) + "cid:" + (result.Rows.Count > 0 ? result.Rows[0]["contentid"].ToString() : "") + "\"";
                        start = nextquote + 1;
                    }

                    newtext += resultText.Substring(start, resultText.Length - start);
                    resultText = newtext;
                }
            }
            #endregion For Email template (globally or user specific if they have emails).

            #region For template draggi and inline
            else if (texttype == TextType.Template)
            {
                //Processing image that was previously copied into the first thame to generate cid and replace the image with cid
                string IMAGE_TO_SRC_FROM_THIS_WEBSITE = "src=\"" + General.PathPrefix() + "helpdesk/templatefiles/";

                // Template images that are already saved in templatefiles are replaced by
                // cid:[draggedimg]@<alt text>. The alt text is taken raw here, without the
                // sanitizing and decoding that GetImageName applies.
                newtext = "";
                start = 0;

                while ((thissrcstart = resultText.Substring(start, resultText.Length - start).IndexOf(IMAGE_TO_SRC_FROM_THIS_WEBSITE)) > -1)
                {
                    thissrcstart += start;

                    nextquote = resultText.Substring(thissrcstart + 15).IndexOf('"') + thissrcstart + 15;
                    int greaterThan = resultText.Substring(thissrcstart + 15).IndexOf(">", StringComparison.InvariantCulture) + thissrcstart + 15;
                    // altIndex is the last alt=" before the tag's closing >. With no alt at all,
                    // the name is empty and the reference becomes cid:[draggedimg]@.
                    int altIndex = resultText.Substring(0, greaterThan).LastIndexOf("alt=\"", StringComparison.InvariantCulture);

                    string imageName = (altIndex == -1 ? "" : resultText.Substring(altIndex + 5, resultText.Substring(altIndex + 5).IndexOf('"')));

                    //Placing cid a place image has been placed at.
                    newtext = newtext + resultText.Substring(start, thissrcstart + 5 - start) + @"cid:[draggedimg]@" + imageName + "\"";
                    start = nextquote + 1;
                }

                newtext += resultText.Substring(start, resultText.Length - start);
                resultText = newtext;
            }
            #endregion For template draggi and inline

            // The caller's string is replaced here with the output of the ticket, footer, email
            // and template sections. The knowledgebase section had already written into text
            // directly.
            text = resultText;
        }

        /// <summary>
        /// This method scans the text for inline and template images, and converts them into attachements...
        /// </summary>
        internal static Dictionary<string, byte[]> HandleAttachements(ref string text, GARTATRO.Enums.TextType textType, int textId)
        {
            // First the inline and template images are replaced by cid references and collected
            Dictionary<string, byte[]> resultDictionary = GetProcessedHtmlImages(ref text, textType, textId);
            // Then the links to stored attachements are replaced by cid references
            GetProcessedHtmlAttachements(ref text, textType, textId);
            // Only the bytes of images found in the first step are returned; the link rewriting
            // adds nothing to the dictionary.
            return resultDictionary;
        }

        #region Only for email inline/file attachement scanning...
        /// <summary>
        /// This method scans the text and searches for linked helpdesk attachements, and replaces them with cid references.
        /// </summary>
        /// <returns>Dictionary of cid reference and file uid.</returns>
        internal static Dictionary<string, string> GetEmailEmbeddedAttachements(ref string text, GARTATRO.Enums.TextType texttype, int textId)
        {
            // Replaces helpdesk attachment links in an email body with fresh cid names, and
            // returns a map from each cid name to the file uid. The caller can then attach the
            // stored file under that name. texttype and textId are not read.
            HttpContext context = HttpContext.Current;
            const string SRC_FROM_DB = "src=\"";
            const string SRC_FROM_SAME_WEBSITE = "HelpdeskActions.aspx?action=getattachement&amp;fileuid=";
            const string SRC_FROM_SAME_WEBSITE_NO_PARAM = "HelpdeskActions.aspx?action=getattachement&fileuid=";

            var additionalAttachementsList = new Dictionary<string, string>();

            //Get linked attachements
            string[] withAttachments = {context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/" + SRC_FROM_SAME_WEBSITE_NO_PARAM,
                                        context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/" + SRC_FROM_SAME_WEBSITE,
                                        "/helpdesk/" + SRC_FROM_SAME_WEBSITE,
                                        "/helpdesk/" + SRC_FROM_SAME_WEBSITE_NO_PARAM};

            foreach (string fileparam in withAttachments)
            {
                string newtext = "";
                int start = 0;
                int nextLinkSrcfrom = 0;
                // The loop also stops once start reaches the end of the text, which happens after
                // a replacement that ends exactly at the last character.
                while (start < text.Length && (nextLinkSrcfrom = text.Substring(start, text.Length - start).IndexOf(SRC_FROM_DB + fileparam, StringComparison.InvariantCulture)) > -1)
                {
                    int thissrcstart = nextLinkSrcfrom + start;
                    int imgEnd = 0;
                    // GetImageName returns the sanitized alt text and sets imgEnd to the closing
                    // quote of the src value. The cid name defaults to that alt text.
                    string contentid = GetImageName(text, thissrcstart, ref imgEnd);

                    //[img source]-[ cid id ] - ada0e21f48....
                    string contentText = System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                    //parse the "fileuid" from the url
                    int uidStart = nextLinkSrcfrom + fileparam.Length + start + 5;
                    // The uid ends at the next &, searched from 15 characters past the uid start.
                    int andposition = text.Substring(uidStart + 15).IndexOf('&') + uidStart + 15;
                    string fileUid = text.Substring(uidStart, andposition - uidStart);

                    //is it really a url and not the "&amp" part.
                    if ((fileUid.Length > 0 && fileUid[0] == '&') || fileUid.Length > 50)
                    {
                        // Not a uid: copy through the prefix and resume right after it.
                        newtext += text.Substring(start, thissrcstart + 5 - start + fileparam.Length);
                        start = thissrcstart + 5 + fileparam.Length;
                        continue;
                    }

                    //Alt not used, using the stored file name.
                    if (contentid == "")
                    {
                        // Without alt text, the file name of the first attachment row for this
                        // file is used. If there is none, the cid name is empty and the reference
                        // starts with cid:@.
                        string fileNameQuery = "SELECT TOP 1 htblattachements.filename FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid\r\n                                                                        WHERE htblfiles.uid = @p1";
                        IDbDataParameter[] parameters = { DB.NewDBParameter("@p1", fileUid) };
                        DataTable dt = DB.ExecuteDataset(fileNameQuery, parameters);
                        if (dt.Rows.Count > 0)
                            contentid = dt.Rows[0]["filename"].ToString();
                    }

                    additionalAttachementsList.Add(@"cid:" + contentid + "@" + contentText, fileUid);

                    newtext = newtext + text.Substring(start, thissrcstart + 5 - start) + "cid:" + contentid + "@" + contentText + "\"";
                    start = imgEnd + 1;
                }

                newtext += start < text.Length ? text.Substring(start, text.Length - start) : "";
                text = newtext;
            }

            return additionalAttachementsList;
        }
        #endregion Only for email inline/file attachement scanning...

        /// <summary>
        /// This method handles the embedded images and, for tickets, the images linked from the template files.
        /// </summary>
        /// <param name="text">Reference of the document html string(to be updated with cid values).</param>
        /// <param name="texttype">To decide where the images are placed.</param>
        /// <param name="textId">Id of the specific text.</param>
        /// <returns>Dictionary of cid reference and image data.</returns>
        internal static Dictionary<string, byte[]> GetProcessedHtmlImages(ref string text, GARTATRO.Enums.TextType texttype, int textId)
        {
            // Collects image bytes keyed by cid name. Data-URI images are handled through
            // GetEmbeddedImages for every text type; tickets also get images linked from the
            // helpdesk template files folder.
            Dictionary<string, byte[]> resultList = new Dictionary<string, byte[]>();
            HttpContext context = HttpContext.Current;
            GetEmbeddedImages(texttype, textId, ref text, ref resultList);

            int start = 0;
            int thissrcstart = 0;

            if (texttype == TextType.Ticket)
            {
                // Template file links are matched both under the site path prefix and as absolute
                // URLs of the current host.
                string[] templateFiles = { General.PathPrefix() + "helpdesk/templatefiles/",
                                           context.Request.Url.GetLeftPart(UriPartial.Authority) + General.PathPrefix() + "helpdesk/templatefiles/" };
                string newtext = "";

                foreach (string fileparam in templateFiles)
                {
                    newtext = "";
                    start = 0;
                    while (start < text.Length && (thissrcstart = text.Substring(start, text.Length - start).IndexOf("src=\"" + fileparam, StringComparison.InvariantCulture)) > -1)
                    {
                        thissrcstart += start;
                        int imgEnd = 0;
                        string contentid = GetImageName(text, thissrcstart, ref imgEnd);
                        // srcValue is the whole src value, from after src=" up to the closing
                        // quote found by GetImageName.
                        string srcValue = text.Substring(thissrcstart + 5, imgEnd - (thissrcstart + 5));

                        //Alt not used, using the file name.
                        if (contentid == "")
                        {
                            string[] splittedPath = srcValue.Split('/');
                            // Without alt text, the last path segment of the src is used. For
                            // example, .../templatefiles/12_logo.png gives 12_logo.png.
                            contentid = splittedPath[splittedPath.Length - 1];
                        }

                        string contentText = System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                        try
                        {
                            string[] pathParts = srcValue.Split('/');
                            string templateFileName = pathParts[pathParts.Length - 1];
                            // The last segment is used as a file name only when IsPlainFileName
                            // accepts it. Otherwise, or when the read fails, no bytes are added,
                            // but the cid reference is still written into the text.
                            if (IsPlainFileName(templateFileName))
                                resultList.Add(@"cid:" + contentid + "@" + contentText, File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + "helpdesk/templatefiles/" + templateFileName));
                        }
                        catch
                        {
                        }

                        newtext = newtext + text.Substring(start, thissrcstart + 5 - start) + "cid:" + contentid + "@" + contentText + "\"";
                        start = imgEnd + 1;
                    }

                    newtext += start < text.Length ? text.Substring(start, text.Length - start) : "";
                    text = newtext;
                }
            }

            return resultList;
        }

        /// <summary>
        /// This method makes sure the attachement directories exist.
        /// </summary>
        private static void CreateAttachmentDirectories()
        {
            // Keys are folder paths, and values are the message prefixes shown when a folder
            // cannot be created. Folders that already exist are left as they are.
            Dictionary<string, string> directories = new Dictionary<string, string>
            {
                { FolderMethods.GetPath(LSFolder.HelpdeskFiles), "Error creating helpdesk attachments directory." },
                { FolderMethods.GetPath(LSFolder.HelpdeskTemplateFiles), "Error creating template attachments directory." }
            };

            foreach (var directory in directories)
            {
                if (!Directory.Exists(directory.Key))
                {
                    try
                    {
                        Directory.CreateDirectory(directory.Key);
                    }
                    catch (Exception ex)
                    {
                        // The CustomException message joins the prefix and the system message with
                        // an HTML line break.
                        throw new CustomException(directory.Value + "<br/>" + ex.Message);
                    }
                }
            }
        }

        #region Image tag processing functions

        /// <summary>
        /// Finds the end of the src value of an image tag and returns the sanitized alt text of that tag.
        /// </summary>
        private static string GetImageName(string text, int thissrcstart, ref int imgEndIndex)
        {
            // Expects thissrcstart at the s of src=". imgEndIndex receives the first quote found
            // from 15 characters past that point, which is the closing quote as long as the src
            // value has at least ten characters.
            imgEndIndex = text.Substring(thissrcstart + 15).IndexOf('"') + thissrcstart + 15;
            int greaterThan = text.Substring(thissrcstart + 15).IndexOf(">", StringComparison.InvariantCulture) + thissrcstart + 15;
            // The alt text is taken from the last alt=" that starts before the first > after the
            // src. With none, the name is empty.
            int altIndex = text.Substring(0, greaterThan).LastIndexOf("alt=\"", StringComparison.InvariantCulture);
            string imageName = (altIndex == -1 ? "" : text.Substring(altIndex + 5, text.Substring(altIndex + 5).IndexOf('"')));
            // The raw alt text goes through HtmlSanitizer.SanitizeHtml with an empty string array
            // and is then HTML-decoded, so entities such as &amp; come back as plain characters in
            // the returned name.
            imageName = System.Web.HttpUtility.HtmlDecode(HtmlSanitizer.SanitizeHtml(imageName, new string[0]));

            return imageName;
        }

        /// <summary>
        /// Checks that a name is a single file name without any folder part.
        /// </summary>
        private static bool IsPlainFileName(string name)
        {
            // Rejects null or empty names, . and .., and any name containing a character from
            // Path.GetInvalidFileNameChars. That set includes / on every platform and \ on
            // Windows, so an accepted name carries no folder part.
            return !string.IsNullOrEmpty(name) && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..";
        }

        /// <summary>
        /// This method loop's the text inorder to insert or update an dragged image from a text array.
        /// </summary>
        /// <param name="texttype">To decide where the inline image is placed.</param>
        /// <param name="textId">Id of the specific text from which it was copied.</param>
        /// <param name="text">Reference of the document html string containing <img tags.</param>
        /// <param name="attachements">Reference of dictionaty list containing image.</param>
        internal static void GetEmbeddedImages(TextType texttype, int textId, ref string text, ref Dictionary<string, byte[]> attachements)
        {
            // Replaces each src="data:image/...;base64,..." image with a cid reference. For
            // Template texts, the decoded image is saved into the template files folder and
            // referenced as cid:[draggedimg]@name. For every other type, the bytes are added to
            // attachements under cid:name@suffix, and the same key is written into the text.
            HttpContext context = HttpContext.Current;
            CreateAttachmentDirectories();

            // This prefix is 16 characters long, so thissrcstart + 16 (written as 15 + 1) is the
            // first character of the image format.
            const string IMAGE_TO_SRC_FROM_THIS_WEBSITE = "src=\"data:image/";
            const string DELIMITER = ";";

            string newtext = "";
            int start = 0;
            int thissrcstart = 0;

            while (start < text.Length && (thissrcstart = text.Substring(start, text.Length - start).IndexOf(IMAGE_TO_SRC_FROM_THIS_WEBSITE, StringComparison.InvariantCulture)) > -1)
            {
                //start end identifier part...
                thissrcstart += start;

                try
                {
                    // The format is the text up to the next ;, for example png from
                    // data:image/png;base64,. If that ; lies beyond this tag, the slice contains
                    // another src=" and the match is abandoned.
                    string imgFormat = text.Substring(thissrcstart + 15 + 1, text.Substring(thissrcstart + 16).IndexOf(DELIMITER));
                    if (imgFormat.Contains(@"src="""))
                        throw new Exception("Possible other image tag");

                    //Currently it transmits image/jpeg;base64,blablablabla
                    int nextquote = 0;
                    string imageName = GetImageName(text, thissrcstart, ref nextquote);
                    // Without alt text, or for a template whose name is not a plain file name, the
                    // name becomes a GUID plus the format, with jpeg shortened to jpg.
                    if (imageName == "" || (texttype == TextType.Template && !IsPlainFileName(imageName)))
                        imageName = Guid.NewGuid() + "." + (imgFormat == "jpeg" ? "jpg" : imgFormat);

                    if (texttype == TextType.Template)
                    {
                        // Processing image since this one is the first template theme and cut of replace with CID...
                        using (var stream = new MemoryStream(System.Convert.FromBase64String(text.Substring(text.Substring(thissrcstart).IndexOf(DELIMITER) + thissrcstart + (5 + 3), (nextquote) - (text.Substring(thissrcstart).IndexOf(DELIMITER) + thissrcstart + (5 + 3))))))
                        {
                            // The payload starts 8 characters after the ;, the length of ;base64,,
                            // and ends at the closing quote. For example, in
                            // src="data:image/png;base64,iVBOR..." the ; sits 19 characters after
                            // thissrcstart, so decoding starts at 27. The image is written through
                            // Image.Save as templatefiles/_<textId>_<name>.
                            using (Image i = Image.FromStream(stream))
                                //Save with text id and image name to the template files folder.
                                i.Save(context.Server.MapPath("~/helpdesk/") + General.JoinPath("templatefiles", new string[] { "_" + textId + "_" + imageName }));
                        }

                        newtext = newtext + text.Substring(start, thissrcstart + 5 - start) + "cid:[draggedimg]@" + imageName + "\"";
                    }
                    else
                    {
                        // Gets image and save it as attachement
                        string contentText = System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8) + "." + System.Guid.NewGuid().ToString().Replace("-", "").Substring(0, 8);

                        // The same 8-character offset after the ; extracts the base64 payload, and
                        // the decoded bytes are stored as they are, without re-encoding.
                        attachements.Add(@"cid:" + imageName + "@" + contentText, System.Convert.FromBase64String(text.Substring(text.Substring(thissrcstart).IndexOf(DELIMITER) + thissrcstart + (5 + 3), (nextquote) - (text.Substring(thissrcstart).IndexOf(DELIMITER) + thissrcstart + (5 + 3)))));

                        // Replace image with cid within text
                        newtext = newtext + text.Substring(start, thissrcstart + 5 - start) + "cid:" + imageName + "@" + contentText + "\"";
                    }

                    // Resumes after the closing quote of the src value.
                    start = nextquote + 1;
                }
                catch
                {
                    // Any failure leaves that image's data URI in place. Failures include the
                    // format check, bad base64, an unreadable image, a duplicate key and a failed
                    // save. The text up to the end of data:image/ is copied unchanged, and the
                    // search continues after it.
                    newtext += text.Substring(start, thissrcstart + 15 + 1 - start);
                    start = thissrcstart + 15 + 1;
                }
            }

            newtext += (start < text.Length ? text.Substring(start, text.Length - start) : "");
            text = newtext;
        }

        /// <summary>
        /// This method adds the actual files to the database aswell as the physical path defined, when receiving a file collection.
        /// </summary>
        /// <param name="textType">To decide which table the attachement file should be placed at.</param>
        /// <param name="attachements">All the types of attachements.</param>
        /// <param name="textId">Id of the specific text from which it was copied.</param>
        /// <returns>List to all the attachements for the email sender function.</returns>
        internal static Dictionary<string, string> AddingAllAttachements(TextType textType, Dictionary<GARTATRO.Enums.TextAttachments, object> attachements, int textId)
        {
            // Stores the attachments collected by the HTML processing and by the request, keyed by
            // TextAttachments kind. The kinds are dragged images, uploaded files, inline and
            // template attachments named in request fields, and files linked from other notes.
            // Each stored file goes through GetInlineFileHashid and then gets a row in its text
            // type's table. The returned map links each cid key written into the text to its final
            // cid, and is filled only by dragged images and files from other notes.
            HttpContext context = HttpContext.Current;
            Dictionary<string, string> attachementList = new Dictionary<string, string>();
            CreateAttachmentDirectories();

            #region Inserting draggi images as attachemenets in all areas.

            // Dragged images are stored for every type except Template, whose images are saved as
            // files in the branch at the end.
            if (textType == TextType.Ticket || textType == TextType.Footer || textType == TextType.GlobalFooter || textType == TextType.EmailTemplate || textType == TextType.Knowledgebase)
            {
                //Draggi inline image!
                if (attachements.ContainsKey(TextAttachments.Dragged))
                {
                    // The value is cast to Dictionary<string, byte[]>, the shape
                    // GetProcessedHtmlImages returns; any other type throws InvalidCastException.
                    Dictionary<string, byte[]> inlineImages = (Dictionary<string, byte[]>)attachements[TextAttachments.Dragged];

                    if (inlineImages.Count > 0)
                    {
                        foreach (var image in inlineImages)
                        {
                            using (var stream = new MemoryStream(image.Value))
                            {
                                Image attachementImage = Image.FromStream(stream);
                                // Image.FromStream reads from the stream, so it is rewound before
                                // GetInlineFileHashid hashes it from the current position.
                                stream.Position = 0;

                                // The key has the pattern "cid:NAME@XXXXXXXX.YYYYYYYY"
                                string imageName = image.Key.Substring(4, image.Key.LastIndexOf("@", StringComparison.InvariantCulture) - 4);

                                int fileid = GetInlineFileHashid(stream);
                                if (textType == TextType.Ticket)
                                {
                                    //Start inserting into database
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblattachements(noteid,fileid,contentid,mediatype,filename) VALUES (@noteid, @fileid,@contentid,@mediatype,@filename)";
                                    // File names longer than 256 characters are truncated to 256
                                    // before storing, and the media type comes from the decoded
                                    // image.
                                    IDbDataParameter[] mappingParameters = { DB.NewDBParameter("@noteid", textId), DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@contentid", fileid + "." + fileid + (image.Key.Substring(4 + imageName.Length))), DB.NewDBParameter("@mediatype", General.GetImageContentType(attachementImage)), DB.NewDBParameter("@filename", imageName.Length > 256 ? imageName.Substring(0, 256) : imageName) };

                                    DB.ExecuteNonQuery(insertHtmlAttachmentQuery, mappingParameters);
                                }
                                else if (textType == TextType.EmailTemplate)
                                {
                                    //Start inserting into database
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblemailtemplatesattachements(templateid,fileid,contentid,mediatype,filename) VALUES(@templateid,@fileid,@contentid,@mediatype,@filename)";
                                    IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@templateid", textId), DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@contentid", fileid + "." + fileid + image.Key.Substring(4 + imageName.Length)),
                                    DB.NewDBParameter("@mediatype", General.GetImageContentType(attachementImage)), DB.NewDBParameter("@filename", imageName.Length > 256 ? imageName.Substring(0, 256) : imageName)};

                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                }
                                else if (textType == TextType.Knowledgebase)
                                {
                                    //Start inserting into database
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblknowledgebaseattachments(kbid,fileid,contentid,mediatype,filename) VALUES(@kbid,@fileid,@contentid,@mediatype,@filename)";
                                    IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@kbid", textId), DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@contentid", fileid + "." + fileid + image.Key.Substring(4 + imageName.Length)),
                                    DB.NewDBParameter("@mediatype", General.GetImageContentType(attachementImage)), DB.NewDBParameter("@filename", imageName.Length > 256 ? imageName.Substring(0, 256) : imageName)};

                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                }
                                else
                                {
                                    //Start inserting into database
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblfooterattachements(userid,fileid,contentid,mediatype,filename) VALUES(@userid,@fileid,@contentid,@mediatype,@filename)";
                                    // Any type reaching this branch is Footer or GlobalFooter; the
                                    // global footer row gets a null user id instead of textId.
                                    IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@userid", (textType == TextType.GlobalFooter ? DBNull.Value : (object)textId)), DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@contentid", fileid + "." + fileid + image.Key.Substring(4 + imageName.Length)),
                                    DB.NewDBParameter("@mediatype", General.GetImageContentType(attachementImage)), DB.NewDBParameter("@filename", imageName.Length > 256 ? imageName.Substring(0, 256) : imageName)};

                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                }
                                //Link image to attachement list
                                attachementList.Add(image.Key, "cid:" + fileid + "." + fileid + image.Key.Substring(4 + imageName.Length));
                                attachementImage.Dispose();
                            }
                        }
                    }
                }
            }
            #endregion Inserting draggi images as attachemenets in all areas.

            // Uploads, inline and template attachments, and links from other notes are stored only
            // for tickets and knowledgebase articles.
            if (textType == TextType.Ticket || textType == TextType.Knowledgebase)
            {
                #region Upload all uploaded files.
                if (attachements.ContainsKey(TextAttachments.FileCollection))
                {
                    HttpFileCollection input = (HttpFileCollection)attachements[TextAttachments.FileCollection];

                    for (int i = 0; i < input.Count; i++)
                    {
                        using (Stream inFile = input[i].InputStream)
                        {
                            // File inputs left empty have an empty FileName and are skipped.
                            if (input[i].FileName != "")
                            {
                                //ie saves the filename as full path, when Firefox saves it as just the actual file name
                                var filename = input[i].FileName.IndexOf('\\') > -1 ? input[i].FileName.Substring(input[i].FileName.LastIndexOf('\\') + 1) : input[i].FileName;


                                // When the client sends a full path, only the part after the last
                                // backslash is kept. The upload stream is hashed and saved as a
                                // file through GetInlineFileHashid.
                                int fileid = GetInlineFileHashid(inFile);

                                //Start inserting into database
                                if (textType == TextType.Knowledgebase)
                                {
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblknowledgebaseattachments(kbid,fileid,contentid,mediatype,filename) VALUES(@kbid,@fileid,@contentid,@mediatype,@filename)";
                                    IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@kbid", textId), DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@contentid", (filename.Length > 50 ? filename.Substring(0, 50) : filename) + "@" + fileid + "." + fileid),
                                    DB.NewDBParameter("@mediatype", input[i].ContentType), DB.NewDBParameter("@filename", filename.Length>256?filename.Substring(0, 256):filename)};

                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                }
                                else
                                {
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblattachements(noteid,fileid, mediatype, filename, contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)";
                                    IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@noteid", textId), DB.NewDBParameter("@fileid", fileid),DB.NewDBParameter("@contentid", DBNull.Value),
                                    DB.NewDBParameter("@mediatype", input[i].ContentType), DB.NewDBParameter("@filename", filename.Length>256?filename.Substring(0, 256):filename)};

                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                }
                            }
                        }
                    }
                }
                #endregion Upload all uploaded files.

                #region Upload all files from parameters.
                if (attachements.ContainsKey(TextAttachments.Inline))
                {
                    // The value is the number of inlineattachmentN request fields to read,
                    // numbered from 1.
                    int inl = (int)attachements[TextAttachments.Inline];

                    for (int i = 1; i <= inl; i++)
                    {
                        // base64 > 0 requires the marker to come after some header. The payload
                        // starts 7 characters after the marker, past base64,.
                        int base64 = (context.Request["inlineattachment" + i] ?? "").IndexOf("base64", StringComparison.InvariantCulture);

                        if (context.Request["inlineattachment" + i] != null && base64 > 0)
                        {
                            byte[] bytes = System.Convert.FromBase64String(context.Request["inlineattachment" + i].Substring(base64 + 7));
                            using (var inlinestream = new MemoryStream(bytes))
                            {
                                var filename = context.Request["inlineattachmentname" + i];
                                int fileid = GetInlineFileHashid(inlinestream);

                                //Start inserting into database
                                string mediatype = (context.Request["inlineattachment" + i].IndexOf("base64,", StringComparison.InvariantCulture) < 8 ? "application/octet-stream" : context.Request["inlineattachment" + i].Substring(5, context.Request["inlineattachment" + i].IndexOf("base64,", StringComparison.InvariantCulture) - 6));
                                if (textType == TextType.Knowledgebase)
                                {
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblknowledgebaseattachments(kbid,fileid,contentid,mediatype,filename) VALUES(@kbid,@fileid,@contentid,@mediatype,@filename)";
                                    // Here the name inside the content id is cut at 256
                                    // characters, not at 50 as for uploaded files.
                                    IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@kbid", textId), DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@contentid", (filename.Length>256?filename.Substring(0, 256):filename) + "@" + fileid + "." + fileid),
                                    DB.NewDBParameter("@mediatype", mediatype), DB.NewDBParameter("@filename", filename.Length>256?filename.Substring(0, 256):filename)};

                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                }
                                else
                                {
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblattachements(noteid, fileid, mediatype, filename, contentid) VALUES (@noteid,@fileid,@mediatype,@filename,@contentid)";
                                    IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@noteid", textId), DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@contentid", DBNull.Value),
                                    DB.NewDBParameter("@mediatype", mediatype), DB.NewDBParameter("@filename", filename.Length>256?filename.Substring(0, 256):filename)};

                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                }
                            }
                        }
                    }
                }

                if (attachements.ContainsKey(TextAttachments.Template))
                {
                    //attachement uploaded through template menu...
                    string fileLocation = GARTATRO.Enums.FolderMethods.GetPath(GARTATRO.Enums.LSFolder.HelpdeskTemplateFiles);
                    // The value is the number of templateattachmentN request fields; each one
                    // names a file in the template files folder.
                    int template = (int)attachements[TextAttachments.Template];

                    //send template attached files to inline
                    for (int i = 1; i <= template; i++)
                    {
                        // The request value is joined to the folder path only when IsPlainFileName
                        // accepts it.
                        if (context.Request["templateattachment" + i] != null && IsPlainFileName(context.Request["templateattachment" + i]))
                        {
                            using (FileStream fs = new FileStream(fileLocation + context.Request["templateattachment" + i], FileMode.Open, FileAccess.Read))
                            {
                                // The stored name drops everything up to the first underscore. For
                                // example, 12_logo.png becomes logo.png; with no underscore,
                                // IndexOf gives -1 and the whole name is kept.
                                var filename = context.Request["templateattachment" + i].Substring(context.Request["templateattachment" + i].IndexOf("_", StringComparison.InvariantCulture) + 1);
                                int fileid = GetInlineFileHashid(fs);

                                //deside the content type of the file found in template
                                string mediatype = "application/octet-stream";
                                try
                                {
                                    // The media type is read from the extension's Content Type
                                    // value under HKEY_CLASSES_ROOT. A missing key or value
                                    // throws, is caught, and leaves application/octet-stream.
                                    RegistryKey classRoot = Registry.ClassesRoot;
                                    RegistryKey extReg1 = classRoot.OpenSubKey(Path.GetExtension(fileLocation + context.Request["templateattachment" + i]));
                                    mediatype = extReg1.GetValue("Content Type").ToString();
                                }
                                catch { }

                                //Start inserting into database
                                string insertHtmlAttachmentQuery = "INSERT INTO htblattachements(noteid, fileid, mediatype, filename, contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)";
                                IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@noteid", textId), DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@contentid", DBNull.Value),
                                DB.NewDBParameter("@mediatype", mediatype), DB.NewDBParameter("@filename", filename.Length>256?filename.Substring(0, 256):filename)};

                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                            }
                        }
                    }
                }
                #endregion Upload all files from parameters.

                #region Inserting link image attachemenets, from other notes.
                if (attachements.ContainsKey(TextAttachments.FromOtherNote))
                {
                    int noteId = textId;
                    // Keys are cid references written into the text, such as cid:name@suffix, and
                    // values are file uids, the shape GetEmailEmbeddedAttachements returns.
                    Dictionary<string, string> fromOtherNote = ((Dictionary<string, string>)attachements[TextAttachments.FromOtherNote]);
                    if (fromOtherNote.Count > 0)
                    {
                        foreach (var item in fromOtherNote)
                        {
                            // Takes the first attachment row of the file, whichever note it
                            // belongs to, for its file id, media type and file name.
                            string imageToAttach = "SELECT TOP 1 htblfiles.fileid, htblattachements.mediatype, htblattachements.filename FROM htblfiles INNER JOIN htblattachements ON htblattachements.fileid = htblfiles.fileid\r\n                                                                            WHERE htblfiles.uid = @p1";
                            IDbDataParameter[] imageToAttachParameters = { DB.NewDBParameter("@p1", item.Value) };
                            DataTable att = DB.ExecuteDataset(imageToAttach, imageToAttachParameters);

                            try
                            {
                                if (textType == TextType.Knowledgebase)
                                {
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblknowledgebaseattachments(kbid,fileid,contentid,mediatype,filename) VALUES(@kbid,@fileid,@contentid,@mediatype,@filename)";
                                    IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@kbid", textId), DB.NewDBParameter("@fileid", att.Rows[0]["fileid"]), DB.NewDBParameter("@contentid", att.Rows[0]["fileid"] + "." + att.Rows[0]["fileid"] + item.Key.Substring(4 + item.Key.Substring(4, item.Key.IndexOf("@") - 4).Length)),
                                    DB.NewDBParameter("@mediatype", att.Rows[0]["mediatype"]), DB.NewDBParameter("@filename", att.Rows[0]["filename"]) };
                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                }
                                else
                                {
                                    string insertHtmlAttachmentQuery = "INSERT INTO htblattachements(noteid,fileid,mediatype,filename,contentid) VALUES(@noteid,@fileid,@mediatype,@filename,@contentid)";
                                    IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@noteid", noteId), DB.NewDBParameter("@fileid", att.Rows[0]["fileid"]), DB.NewDBParameter("@contentid", att.Rows[0]["fileid"] + "." + att.Rows[0]["fileid"] + item.Key.Substring(4 + item.Key.Substring(4, item.Key.IndexOf("@") - 4).Length)),
                                    DB.NewDBParameter("@mediatype", att.Rows[0]["mediatype"]), DB.NewDBParameter("@filename", att.Rows[0]["filename"])};

                                    DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                }

                                attachementList.Add(item.Key, "cid:" + att.Rows[0]["fileid"] + "." + att.Rows[0]["fileid"] + item.Key.Substring(4 + item.Key.Substring(4, item.Key.IndexOf("@") - 4).Length));
                            }
                            catch (Exception ex1)
                            {
                                // A uid without any row makes Rows[0] throw. The error is logged,
                                // no row is inserted, the key is left out of the returned map, and
                                // the loop moves on.
                                ErrorLogging.LogToFile(ex1, "Image from other note");
                            }
                        }
                    }
                }
                #endregion Inserting link image attachemenets, from other notes.
            }
            else if (textType == TextType.Template)
            {
                // Inside this branch textType is always Template, so the template files folder is
                // the one used.
                string fileLocation = textType == TextType.Template ? GARTATRO.Enums.FolderMethods.GetPath(GARTATRO.Enums.LSFolder.HelpdeskTemplateFiles) : GARTATRO.Enums.FolderMethods.GetPath(GARTATRO.Enums.LSFolder.KbFiles);

                //Template menu dragged images uploaded as file
                if (attachements.ContainsKey(TextAttachments.FileCollection))
                {
                    HttpFileCollection files = (HttpFileCollection)attachements[TextAttachments.FileCollection];

                    for (int i = 0; i < files.Count; i++)
                    {
                        if (files[i].FileName != "")
                        {
                            var filename = files[i].FileName.IndexOf('\\') > -1 ? files[i].FileName.Substring(files[i].FileName.LastIndexOf('\\') + 1) : files[i].FileName;
                            string imageName = textId + "_" + filename;
                            if (textType == TextType.Template && IsPlainFileName(imageName))
                                files[i].SaveAs(context.Server.MapPath("~/helpdesk/") + General.JoinPath("templatefiles", new string[] { imageName }));
                        }
                    }
                }

                //Draggi images uploaded from HTML to file...
                if (attachements.ContainsKey(TextAttachments.Inline))
                {
                    int inl = (int)attachements[TextAttachments.Inline];
                    for (int i = 1; i <= inl; i++)
                    {
                        int base64 = (context.Request["inlineattachment" + i] ?? "").IndexOf("base64", StringComparison.InvariantCulture);

                        if (context.Request["inlineattachment" + i] != null && base64 > 0)
                        {
                            byte[] renderedData = Convert.FromBase64String(context.Request["inlineattachment" + i].Substring(base64 + 7));
                            string imageName = textId + "_" + context.Request["inlineattachmentname" + i];

                            // directory where the image is saved
                            try
                            {
                                // continue moves on to the next field. Writing with
                                // FileMode.CreateNew fails when the file already exists, and that
                                // failure, like any other here, is ignored.
                                if (!IsPlainFileName(imageName))
                                    continue;

                                using (FileStream fileOnDisk = new FileStream(fileLocation + imageName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                                {
                                    fileOnDisk.Write(renderedData, 0, renderedData.Length);
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            return attachementList;
        }

        #endregion Image tag processing functions

        /// <summary>
        /// This method retrieves or inserts a file.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns>fileid</returns>
        internal static int GetInlineFileHashid(Stream stream)
        {
            // Returns the htblfiles id for the stream's contents, creating the row and the stored
            // file when needed. Files are deduplicated by SHA-1: the lowercase hex hash is looked
            // up in bithash, and a match reuses that row's uid and file id. The stream must be
            // seekable; it is hashed from its current position, then rewound and copied in full.
            StringBuilder sb = new StringBuilder();

            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                // Each byte becomes two lowercase hex digits, so the hash string is 40 characters
                // long.
                foreach (byte b in sha1.ComputeHash(stream))
                    sb.Append(b.ToString("x2").ToLower());
            }

            int result = -1;
            // A fresh uid is kept only when no row has this hash; it then names both the stored
            // file and the new row.
            var newUid = System.Guid.NewGuid().ToString();

            //Check file hash for existance of file.
            string selectQuery = "SELECT fileid, uid from htblfiles WHERE bithash=@bithash";
            IDbDataParameter[] parameters = { DB.NewDBParameter("@bithash", sb.ToString()) };
            DataTable dt = DB.ExecuteDataset(selectQuery, parameters);
            if (dt.Rows.Count != 0)
            {
                newUid = dt.Rows[0]["uid"].ToString();
                result = int.Parse(dt.Rows[0]["fileid"].ToString());
            }

            //Save file to physical file system
            if (!File.Exists(FolderMethods.GetPath(LSFolder.HelpdeskFiles) + newUid))
            {
                // The file is written even for a known hash if it is missing on disk, under the
                // existing uid. A write failure is only logged, and the method still returns or
                // creates the row.
                try
                {
                    using (var stremCopy = new System.IO.MemoryStream())
                    {
                        stream.Position = 0;
                        byte[] datainbytes = new byte[stream.Length];
                        // The whole stream is read into a byte array. stremCopy receives the same
                        // bytes, but only datainbytes is written to disk.
                        stream.Read(datainbytes, 0, (int)stream.Length);
                        stremCopy.Write(datainbytes, 0, (int)stream.Length);

                        // FileMode.CreateNew fails if a file with this uid appears between the
                        // existence check and the write, and that failure lands in the catch.
                        using (FileStream fileOnDisk = new FileStream(FolderMethods.GetPath(LSFolder.HelpdeskFiles) + newUid, FileMode.CreateNew, FileAccess.Write, FileShare.None))
                        {
                            fileOnDisk.Write(datainbytes, 0, datainbytes.Length);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogging.LogToFile(ex, "Error creating file in helpdesk folder");
                }
            }

            if (result == -1) //Save file to database
            {
                string savetodb = "INSERT INTO htblfiles(uid, bithash, uploaded) VALUES(@uid, @bithash, GETDATE())";
                IDbDataParameter[] savetodbParameters = { DB.NewDBParameter("@uid", newUid), DB.NewDBParameter("@bithash", sb.ToString()) };
                // DB.ExecuteInsert returns the new file id through result.
                DB.ExecuteInsert(savetodb, out result, savetodbParameters);
            }

            return result;
        }

        /// <summary>
        /// This method synchronizes embedded image databse table and the addon folders.
        /// </summary>
        internal static void SynchronizeEmbeddedImagesTables()
        {
            #region Synchronize Embedded knowledgebase images
            // Moves knowledgebase images from the Knowledgebase\kbfiles folder into stored files
            // and attachment rows. It then rewrites cid references in articles and translations
            // and moves the folder to a timestamped backup. Nothing happens when the folder is
            // absent, so calls after a successful move do nothing.
            HttpContext context = HttpContext.Current;
            if (Directory.Exists(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\"))
            {
                DirectoryInfo dir = new DirectoryInfo(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\");
                DataTable knowledgebases = DB.ExecuteDataset("SELECT * FROM htblknowledgebase");
                foreach (DataRow dr in knowledgebases.Rows)
                {
                    // Files belong to an article through the prefix <kbid>_. The underscore keeps
                    // kbid 1 from matching the files of kbid 12.
                    FileInfo[] knowledgebasefiles = dir.GetFiles(dr["kbid"] + "_*");

                    string getTranslationString = "select * from htblknowledgebaseLang WHERE kbid = @kbid";
                    IDbDataParameter[] parameter = { DB.NewDBParameter("@kbid", dr["kbid"]) };
                    DataTable kbLangs = DB.ExecuteDataset(getTranslationString, parameter);

                    foreach (FileInfo fi in knowledgebasefiles)
                    {
                        using (FileStream fs = new FileStream(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\" + fi.Name, FileMode.Open, FileAccess.Read))
                        {
                            // The stored name is the part after the first underscore; for example,
                            // 3_chart.png gives chart.png.
                            var filename = fi.Name.Substring(fi.Name.IndexOf("_", StringComparison.InvariantCulture) + 1);
                            int fileid = GetInlineFileHashid(fs);
                            string contentid = (filename.Length > 50 ? filename.Substring(0, 50) : filename) + "@" + fileid + "." + fileid;

                            //Start inserting into database
                            string mediatype = "application/octet-stream";
                            try
                            {
                                RegistryKey classRoot = Registry.ClassesRoot;
                                // This is the same registry lookup as for template attachments;
                                // any failure keeps application/octet-stream.
                                RegistryKey extReg1 = classRoot.OpenSubKey(Path.GetExtension(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\" + fi.Name));
                                mediatype = extReg1.GetValue("Content Type").ToString();
                            }
                            catch { }

                            string insertHtmlAttachmentQuery = "INSERT INTO htblknowledgebaseattachments(kbid, fileid, mediatype, filename, contentid) VALUES(@kbid,@fileid,@mediatype,@filename,@contentid)";
                            IDbDataParameter[] mappingParameters ={DB.NewDBParameter("@kbid", dr["kbid"]), DB.NewDBParameter("@fileid", fileid), DB.NewDBParameter("@contentid", contentid),
                                DB.NewDBParameter("@mediatype", mediatype), DB.NewDBParameter("@filename", filename.Length>256?filename.Substring(0, 256):filename)};

                            DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);

                            //update the img src=""
                            dr["message"] = dr["message"].ToString().Replace("src=\"cid:" + fi.Name, "src=\"cid:" + contentid);

                            foreach (DataRow dl in kbLangs.Rows)
                            {
                                dl["message"] = dl["message"].ToString().Replace("src=\"cid:" + fi.Name, "src=\"cid:" + contentid);
                            }
                        }
                    }

                    string insertHtmlAttachmentQuery2 = "UPDATE htblknowledgebase SET message = @message WHERE kbid = @kbid";
                    IDbDataParameter[] mappingParameters2 ={DB.NewDBParameter("@message", dr["message"]),
                            DB.NewDBParameter("@kbid", dr["kbid"])};

                    // The article message is written even when no file matched, which stores it
                    // unchanged.
                    DB.ExecuteNonQuery(insertHtmlAttachmentQuery2, mappingParameters2);

                    foreach (DataRow dt in kbLangs.Rows)
                    {
                        string uptNotForDefaultLang = "UPDATE htblknowledgebaseLang SET message = @message WHERE kbid = @kbid AND language = @language";

                        IDbDataParameter[] uptNotForDefaultLangParams ={DB.NewDBParameter("@message", dt["message"]),
                            DB.NewDBParameter("@kbid", dr["kbid"]),
                            DB.NewDBParameter("@language", dt["language"])};

                        DB.ExecuteNonQuery(uptNotForDefaultLang, uptNotForDefaultLangParams);
                    }
                }

                // Runs once, after all articles. The backup folder name gets the local time as
                // yyyyMMddHHmmss, so it ends in 14 digits. A failed move is only logged and leaves
                // the folder in place for the next call.
                try
                {
                    //Move folder to backup
                    Directory.Move(context.Server.MapPath("~") + "\\Knowledgebase\\kbfiles\\", context.Server.MapPath("~") + "\\Knowledgebase\\kbfilesbackup" + DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture) + "\\");
                }
                catch (Exception ex)
                {
                    ErrorLogging.LogToFile(ex, "Error moving the kbfiles dir to backup dir: " + ex.Message);
                }
            }
            #endregion Synchronize Embedded knowledgebase images
        }

        ///<summary>
        ///Converts helpdesk attachement image links in knowledgebase articles into knowledgebase attachements referenced by cid.
        ///</summary>
        public static void HelpdeskTicketsToKnowledgebaseConversion()
        {
            // Finds knowledgebase articles whose message still links helpdesk note attachments,
            // and parses each message's img tags. For every link with both a fileuid and an nid,
            // it creates a knowledgebase attachment row and rewrites the src to cid in the article
            // and its translations. An exception anywhere ends the whole run and is logged, so the
            // remaining articles wait for another call.
            try
            {
                // Run a SQL query over the database.
                DataTable kbvalues = DB.ExecuteDataset("SELECT kbid, Message FROM htblknowledgebase where Message like '%action=getattachement&amp;fileuid=%'", new IDbDataParameter[] { });

                // Process SQL query.
                if (kbvalues.Rows.Count > 0)
                {
                    foreach (DataRow row in kbvalues.Rows)
                    {
                        string filename;
                        string mimetypePath;
                        // unprocessedMessage is rewritten image by image, and the article is
                        // updated after each image with the text accumulated so far.
                        string unprocessedMessage = row["Message"].ToString();
                        string kbid = row["kbid"].ToString();

                        // Match the image tags of the unprocessed message string.
                        HtmlParserSharp.SimpleHtmlParser parser = new HtmlParserSharp.SimpleHtmlParser();
                        // The message is parsed into an XmlDocument only to read attribute values.
                        // The replacement itself works on the raw HTML string with a regular
                        // expression.
                        XmlDocument doc = parser.ParseString(unprocessedMessage);
                        XmlNodeList nodes = doc.GetElementsByTagName("img");

                        // Find a src node attribute and read the values.
                        foreach (XmlNode node in nodes)
                        {
                            if (node != null && node.Attributes != null)
                            {
                                XmlAttribute attributeSrc = node.Attributes["src"];
                                XmlAttribute attributeAlt = node.Attributes["alt"];

                                if (attributeSrc != null)
                                {
                                    // Get the file id.
                                    string imageHashid = "";
                                    // Only the text after the last ? is parsed as a query string,
                                    // to read fileuid and nid.
                                    string fileuid = attributeSrc.Value.Split('?').Last();
                                    var valuesFileuid = System.Web.HttpUtility.ParseQueryString(fileuid);
                                    string fileuidParam = valuesFileuid["fileuid"];
                                    string nidParam = valuesFileuid["nid"];

                                    if (!string.IsNullOrWhiteSpace(fileuidParam))
                                    {
                                        // Collect file reference from database file hash.
                                        string fileHashSQL = "select fileid from htblfiles where uid = @fileuid";
                                        IDbDataParameter[] parameters = { DB.NewDBParameter("@fileuid", fileuidParam) };
                                        DataTable result = DB.ExecuteDataset(fileHashSQL, parameters);

                                        // Without an htblfiles row, imageHashid stays empty and
                                        // the check below skips the image without logging.
                                        if (result.Rows.Count > 0)
                                            imageHashid = result.Rows[0]["fileid"].ToString();

                                        // Get the file name from the copied image tag alt attr or use the URI reference.
                                        filename = (attributeAlt != null ? attributeAlt.Value : fileuidParam + ".jpeg");

                                        // Does the image name have file extension.
                                        if (filename.Contains("."))
                                        {
                                            // The extension match is case-sensitive: png maps to
                                            // image/png, while PNG, jpg and any unlisted extension
                                            // map to image/jpeg, as does a name without a dot.
                                            switch (filename.Split('.').Last())
                                            {
                                                case "bmp":
                                                    mimetypePath = "image/bmp";
                                                    break;
                                                case "gif":
                                                    mimetypePath = "image/gif";
                                                    break;
                                                case "png":
                                                    mimetypePath = "image/png";
                                                    break;
                                                case "ico":
                                                    mimetypePath = "image/ico";
                                                    break;
                                                default:
                                                    mimetypePath = "image/jpeg";
                                                    break;
                                            }
                                        }
                                        else
                                            mimetypePath = "image/jpeg";

                                        // Double check to see if we have all the critical parameters to create an attachement reference for the knowledgebase image embed.
                                        if (!string.IsNullOrWhiteSpace(kbid) && !string.IsNullOrWhiteSpace(imageHashid) && !string.IsNullOrWhiteSpace(fileuidParam) && !string.IsNullOrWhiteSpace(mimetypePath) && !string.IsNullOrWhiteSpace(filename) && !string.IsNullOrWhiteSpace(nidParam))
                                        {
                                            //HTML get request syntax attachement file name
                                            string imageName = imageHashid + "." + imageHashid + "@" + (filename.Length > 50 ? filename.Substring(0, 50) : filename);

                                            // Check if the attachement exists already...
                                            string attachmentsSQL = "select attachmentid from htblknowledgebaseattachments where kbid = @kbid and fileid = @fileid and mediatype=@mediatype and filename = @filename and contentid=@contentid";
                                            IDbDataParameter[] parameters2 = {DB.NewDBParameter("@kbid", row["kbid"]),
                                            DB.NewDBParameter("@fileid", imageHashid),
                                            DB.NewDBParameter("@mediatype", mimetypePath),
                                            DB.NewDBParameter("@filename", (filename.Length > 256 ? filename.Substring(0, 256) : filename)),
                                            DB.NewDBParameter("@contentid", imageName)};

                                            DataTable result2 = DB.ExecuteDataset(attachmentsSQL, parameters2);

                                            if (result2.Rows.Count == 0)
                                            {
                                                // Matches the raw src, in either quote style, ending
                                                // in the encoded &amp; form with this fileuid and
                                                // nid, and replaces the whole attribute with
                                                // src="cid:<content id>".
                                                string imgSrcReplacePattern = "src=[\"']([^<]*\\/helpdesk\\/HelpdeskActions\\.aspx\\?action=getattachement&amp;fileuid=" + fileuidParam + "&amp;nid=" + nidParam + ")[\"']";
                                                string imgSrcReplacment = "src=\"cid:" + imageName + "\"";
                                                unprocessedMessage = Regex.Replace(unprocessedMessage, imgSrcReplacePattern, imgSrcReplacment);

                                                string updateMessageSQL = "UPDATE htblknowledgebase SET message = @updatedmsg WHERE kbid = @kbid";
                                                IDbDataParameter[] updateMessageSQLParameters = { DB.NewDBParameter("@kbid", row["kbid"]),
                                                DB.NewDBParameter("@updatedmsg", unprocessedMessage) };
                                                DB.ExecuteDataset(updateMessageSQL, updateMessageSQLParameters);

                                                //update the other languages too
                                                string getTranslationString = "select * from htblknowledgebaseLang where kbid = @kbid";
                                                IDbDataParameter[] getTranslationStringParameter = {DB.NewDBParameter("@kbid", row["kbid"])};
                                                // Translations are read fresh from the database, and
                                                // each gets the same regex replacement before being
                                                // written back.
                                                DataTable kbLangs = DB.ExecuteDataset(getTranslationString, getTranslationStringParameter);

                                                if (kbLangs.Rows.Count > 0)
                                                {
                                                    foreach (DataRow lgr in kbLangs.Rows)
                                                    {
                                                        string updateTranslationString = "UPDATE htblknowledgebaseLang SET message = @updatedmsg WHERE kbid = @kbid AND language = @language";
                                                        IDbDataParameter[] updateTranslationStringParameters = { DB.NewDBParameter("@kbid", row["kbid"]),
                                                    DB.NewDBParameter("@updatedmsg", Regex.Replace(lgr["message"].ToString(), imgSrcReplacePattern, imgSrcReplacment)),
                                                    DB.NewDBParameter("@language", lgr["language"])
                                                };
                                                        DB.ExecuteNonQuery(updateTranslationString, updateTranslationStringParameters);
                                                    }
                                                }


                                                // Start inserting into database
                                                string insertHtmlAttachmentQuery = "INSERT INTO htblknowledgebaseattachments(kbid, fileid, mediatype, filename, contentid) VALUES(@kbid,@fileid,@mediatype,@filename,@contentid)";
                                                IDbDataParameter[] mappingParameters = { DB.NewDBParameter("@kbid", row["kbid"]),
                                                DB.NewDBParameter("@fileid", imageHashid),
                                                DB.NewDBParameter("@contentid", imageName),
                                                DB.NewDBParameter("@mediatype", mimetypePath),
                                                DB.NewDBParameter("@filename", filename.Length > 256 ? filename.Substring(0, 256) : filename)};
                                                // The attachment row is added after the article and
                                                // its translations have been rewritten.
                                                DB.ExecuteDataset(insertHtmlAttachmentQuery, mappingParameters);
                                            }
                                        }
                                    }
                                    else
                                        ErrorLogging.TroubleshootLog("Error on KB img conversion from HD ticket - [KBID]:" + kbid + " -  Fail on FileUID, img source: " + attributeSrc.Value);
                                }
                                else
                                    ErrorLogging.TroubleshootLog("Error on KB img conversion from HD ticket - [KBID]:" + kbid + " - Fail on src, img tag: " + node.InnerXml);
                            }
                            else
                                ErrorLogging.TroubleshootLog("Error on KB img conversion from HD ticket - [KBID]:" + kbid + " - Fail on img is null.");
                        }
                    }
                }
            }
            catch (Exception cex)
            {
                ErrorLogging.LogToFile(cex, "Error on KB img conversion from HD ticket: " + cex.Message);
            }
        }

        #endregion Methods
    }
}
