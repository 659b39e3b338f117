/*
 * Handles the print preview request: it checks the query string, and for the "location" type it
 * gathers the asset's data and streams its stored PDF back. LoadDocument validates "type", and for
 * "relation" it also requires numeric "locid" and "rid"; a failed check ends the response. The
 * location branch runs several queries on the shared LSSqlConnection to fill assetdata,
 * childassets and relationoffset. It then reads the PDF bytes through a second connection, whose
 * command is kept in Session["blobData"] while it runs.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public partial class PrintPreview
{
    /// <summary>
    /// Shared by every query in the location branch; SqlDataAdapter.Fill opens a closed connection
    /// itself and closes it again afterwards.
    /// </summary>
    protected SqlConnection LSSqlConnection = new SqlConnection(GARTATRO.General.GetDatabase());

    /// <summary>
    /// Response.End stops the request by throwing ThreadAbortException, so each Response.End below
    /// acts as an early return.
    /// </summary>
    protected void LoadDocument(object sender, EventArgs e)     
    {
        if (Request["type"] == null || Request["type"].ToString() == "")
        {
            Response.End();
        }
        else
        {
            // Only "location" and "relation" are accepted; any other value clears the output and
            // ends the request.
            if (Request["type"].ToString() != "location" && Request["type"].ToString() != "relation")
            {
                Response.Clear();
                Response.End();
            }

            // For "relation", locid and rid must both be present and parse as Int32; for example
            // "12" passes and "12a" ends the request. After these checks, nothing else in this
            // method runs for "relation".
            if (Request["type"].ToString() == "relation")
            {
                if (Request["locid"] == null || Request["locid"] == "")
                {
                    Response.Clear();
                    Response.End();
                }
                else
                {
                    int tmpid;
                    if (!Int32.TryParse(Request["locid"],out tmpid))
                    {
                        Response.Clear();
                        Response.End();
                    }
                }

                if (Request["rid"] == null || Request["rid"] == "")
                {
                    Response.Clear();
                    Response.End();
                }
                else
                {
                    int tmpid;
                    if (!Int32.TryParse(Request["rid"], out tmpid))
                    {
                        Response.Clear();
                        Response.End();
                    }
                }
            }
        }

        // Only the "location" type does further work here.
        if (Request["type"] != null && Request["type"].ToString() != "")
        {
            if (Request["type"].ToString() == "location")
            {
                // The table is reset first, so it is empty rather than stale if the lookup below
                // throws.
                assetdata = new DataTable();

                // The session slot is cleared so no command from an earlier request stays in it.
                HttpContext.Current.Session["blobData"] = null;
                // The PDF blobs come from the "ADWP" connection string, separate from
                // LSSqlConnection.
                String blobConnection =
                 ConfigurationManager.ConnectionStrings["ADWP"].ConnectionString;

                SqlConnection blobSqlConnection = new SqlConnection(blobConnection);
                String blobCommand = "SELECT pdf_data FROM dbo.bribenex_asset WHERE ID=@assetid";
                string assetname = "";

                try
                {
                    SqlCommand assetinfo = new SqlCommand("SELECT AssetName,posX,posY,AssetLocation FROM ralvorix.dbo.tAssetInfo where assetid = @assetid", LSSqlConnection);
                    // The AssetID query value is URL-decoded before it is bound.
                    assetinfo.Parameters.Add("@assetid", SqlDbType.VarChar).Value = System.Web.HttpUtility.UrlDecode(Request["AssetID"]);
                    SqlDataAdapter adp4 = new SqlDataAdapter(assetinfo);
                    assetdata = new DataTable();
                    adp4.Fill(assetdata);

                    // Rows[0] throws when no asset matches; the catch below logs this and skips
                    // the rest of the block, but the PDF lookup still runs.
                    var startX = assetdata.Rows[0]["posX"];
                    var startY = assetdata.Rows[0]["posY"];
                    var locstring = assetdata.Rows[0]["AssetLocation"].ToString();
                    assetname = assetdata.Rows[0]["AssetName"].ToString();
                    // The default offset when the asset has no usable location or coordinates.
                    relationoffset = "0;0";

                    string locid = "";

                    // Maps the location text to its LS_LocationID; locid stays "" when there is no
                    // match.
                    SqlCommand locationid = new SqlCommand("SELECT LS_LocationID FROM dbo.LS_Locations where Location=@location", LSSqlConnection);
                    locationid.Parameters.Add("@location", SqlDbType.NVarChar).Value = locstring;
                    SqlDataAdapter adp5 = new SqlDataAdapter(locationid);
                    DataTable locationdata = new DataTable();
                    adp5.Fill(locationdata);
                    if (locationdata.Rows.Count > 0)
                    {
                        locid = locationdata.Rows[0]["LS_LocationID"].ToString();
                    }


                    SqlCommand childrelationssql = new SqlCommand("SELECT RelationID FROM dbo.LS_AssetRelations where parentAssetId = @assetid", LSSqlConnection);
                    childrelationssql.Parameters.Add("@assetid", SqlDbType.VarChar).Value = System.Web.HttpUtility.UrlDecode(Request["AssetID"]);
                    SqlDataAdapter adp6 = new SqlDataAdapter(childrelationssql);
                    DataTable childrelations = new DataTable();
                    adp6.Fill(childrelations);

                    // The relation IDs are joined only to test for any relation: rows 5 and 7 give
                    // "5,7,", and no rows give "".
                    string childrelationids = "";
                    foreach (DataRow dr in childrelations.Rows)
                    {
                        childrelationids += dr["RelationID"] + ",";
                    }

                    if (childrelationids.Length > 0)
                    {
                        // Selects every asset that shares a relation whose parent is this asset.
                        SqlCommand childassetsquery = new SqlCommand("SELECT AssetID,AssetName,posX,posY,Icon,Username,Domain,operatingSystem,ipAddress,AssetLocation FROM dbo.tAssetInfo where assetid in (SELECT AssetID FROM dbo.LS_AssetRelations where RelationID in (SELECT RelationID FROM dbo.LS_AssetRelations where parentAssetId = @assetid))", LSSqlConnection);
                        childassetsquery.Parameters.Add("@assetid", SqlDbType.VarChar).Value = System.Web.HttpUtility.UrlDecode(Request["AssetID"]);
                        SqlDataAdapter adp7 = new SqlDataAdapter(childassetsquery);
                        childassets = new DataTable();

                        adp7.Fill(childassets);

                        SqlCommand childrelationsquery = new SqlCommand("SELECT LS_AssetRelations.RelationID,LS_AssetRelations.AssetID,LS_AssetRelations.ComponentClass,LS_Relations.Relation FROM dbo.LS_AssetRelations,LS_Relations where LS_Relations.RelationID = LS_AssetRelations.RelationID AND LS_AssetRelations.parentAssetId = @assetid", LSSqlConnection);
                        childrelationsquery.Parameters.Add("@assetid", SqlDbType.VarChar).Value = Request["AssetID"].ToString();
                        SqlDataAdapter adp = new SqlDataAdapter(childrelationsquery);
                        DataTable childrelationsData = new DataTable();

                        adp.Fill(childrelationsData);
                        childrelationsquery.Connection.Close();
                        // Adds a DataTable-typed column, so each relation row can carry its own
                        // nested table of people.
                        childrelationsData.Columns.Add("relations", typeof(DataTable));

                        foreach (DataRow drc in childrelationsData.Rows)
                        {
                            // For each relation, lists the usernames, domains and technician
                            // display names that are linked through AD_TechnicianProperties.
                            SqlCommand getAssetRelations = new SqlCommand("SELECT Username,Domain,tn.Displayname FROM dbo.LS_AssetRelations ar, dbo.AD_TechnicianProperties tn WHERE ar.RelationID = @relationid AND ar.Username = tn.username", LSSqlConnection);
                            getAssetRelations.Parameters.Add("@relationid", SqlDbType.VarChar).Value = drc["RelationID"].ToString();
                            DataTable relations = new DataTable("relations");
                            SqlDataAdapter adp8 = new SqlDataAdapter(getAssetRelations);
                            adp8.Fill(relations);

                            drc["relations"] = relations;
                        }

                        if (adp7.SelectCommand.Connection != null)
                        {
                            adp7.SelectCommand.Connection.Close();
                        }
                    }

                    // A blank location, or one that is only a backslash, skips the neighbour
                    // lookup, so the offset stays "0;0".
                    if (locstring.Trim() == "" || locstring.Trim()=="\\")
                    {
                    
                    }
                    else
                    {

                        float locx;
                        float locy;
                        // Both coordinates must parse as floats; posX "120.5" and posY "40" give
                        // relationoffset "120.5;40".
                        if (locstring.Length > 0 && float.TryParse(startX.ToString(), out locx) && float.TryParse(startY.ToString(), out locy))
                        {
                            relationoffset = locx + ";" + locy;

                            // Drops the last path segment, so "Site\Floor1\Room2" becomes
                            // "Site\Floor1". A location with no backslash gives -1 here, Substring
                            // throws, and the catch logs it.
                            locstring = locstring.Substring(0, locstring.LastIndexOf("\\"));
                            SqlCommand locationassets = new SqlCommand("SELECT AssetID,AssetName,posX,posY,Icon,Username,Domain,operatingSystem,ipAddress,AssetLocation FROM dbo.tAssetInfo where posX!='' AND posY!='' AND locationid=@locationid AND AssetLocation = @assetlocation", LSSqlConnection);
                            // With no location id, DBNull is bound; under standard SQL NULL
                            // comparison, locationid = NULL then matches no rows.
                            locationassets.Parameters.Add("@locationid", SqlDbType.NVarChar).Value = locid == "" ? (object)DBNull.Value : locid;
                            locationassets.Parameters.Add("@assetlocation", SqlDbType.NVarChar).Value = locstring;
                            SqlDataAdapter adp4b = new SqlDataAdapter(locationassets);
                            DataTable locationassetdata = new DataTable();

                            adp4b.Fill(locationassetdata);

                            // Adds the assets placed at the parent location to childassets,
                            // leaving out the requested asset itself.
                            foreach (DataRow dr in locationassetdata.Rows)
                            {
                                if (dr["AssetID"].ToString() != Request["AssetID"])
                                {
                                    childassets.ImportRow(dr);
                                }
                            }
                        }
                    }

                    
                }
                catch (Exception ex)
                {
                    // Failures are logged with the asset id, and processing goes on to the PDF
                    // lookup.
                    GARTATRO.ErrorLogging.LogToFile(ex, "PrintPreview: asset " + Request["AssetID"]);
                }

                // The blob command lives in the session while it runs and is cleared again after
                // the lookup.
                HttpContext.Current.Session["blobData"] = blobSqlConnection.CreateCommand();
                (HttpContext.Current.Session["blobData"] as SqlCommand).CommandText = blobCommand;
                (HttpContext.Current.Session["blobData"] as SqlCommand).Parameters.AddWithValue("@assetid", (object)Request["AssetID"] ?? DBNull.Value);

                try
                {
                    blobSqlConnection.Open();
                    // ExecuteScalar returns null when no row has this ID; in that case nothing is
                    // written and the page renders as usual.
                    Byte[] buffer = (Byte[])(HttpContext.Current.Session["blobData"] as SqlCommand).ExecuteScalar();
                    if (buffer != null)
                    {
                        Response.Clear();
                        Response.ContentType = "application/pdf";
                        // With download=1, the PDF is sent as an attachment named after the asset,
                        // for example "Printer01.pdf".
                        if (Request["download"] == "1")
                        {
                            Response.ContentType += "; charset=utf-8";
                            Response.AddHeader("content-disposition", @"attachment; filename=""" + assetname + ".pdf" + @"""");
                        }
                        Response.BinaryWrite(buffer);
                        Response.Flush();
                        // Ends the request after the PDF is sent, so the close and session reset
                        // below run only when no PDF was found.
                        Response.End();
                    }
                    blobSqlConnection.Close();
                    HttpContext.Current.Session["blobData"] = null;
                }
                catch
                {
                }
                finally
                {
                    // Runs in every case, including after Response.End, so the blob connection is
                    // always closed.
                    blobSqlConnection.Close();
                }
            }
        }
    }

}
