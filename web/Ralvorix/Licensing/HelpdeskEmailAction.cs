using System.Data;
using GARTATRO;
using Ralvorix.Web.Controls;

namespace Ralvorix.Licensing
{
    /// <summary>A helpdesk email action (htblemailactions), read from the database by its id.</summary>
    public class HelpdeskEmailAction
    {
        public int HelpdeskEmailActionId { get; private set; }
        public string Title { get; set; }
        public string EmailAddress { get; set; }
        public int AssetlistId { get; set; }
        public string Assetlist { get; set; }
        public int AccountNumber { get; set; }
        public int ImapAccountId { get; set; }

        /// <summary>The email action with this id; an empty, new one when there is none.</summary>
        public HelpdeskEmailAction(IntType id)
        {
            var rows = DB.ExecuteDataset("SELECT * FROM htblemailactions WHERE emailactionid = @id", DB.NewDBParameter("@id", (int)id));
            if (rows.Rows.Count == 0) return;
            DataRow row = rows.Rows[0];
            HelpdeskEmailActionId = (int)row["emailactionid"];
            Title = row["title"].ToString();
            EmailAddress = row["emailaddress"].ToString();
            AssetlistId = (int)row["assetlistid"];
            Assetlist = row["assetlist"].ToString();
            AccountNumber = (int)row["accountnumber"];
            ImapAccountId = (int)row["imapaccountid"];
        }

        /// <summary>Stores the email action: a new one is added.</summary>
        public void Save()
        {
            var parameters = new[] { DB.NewDBParameter("@id", HelpdeskEmailActionId), DB.NewDBParameter("@title", Title), DB.NewDBParameter("@emailaddress", EmailAddress),
                DB.NewDBParameter("@assetlistid", AssetlistId), DB.NewDBParameter("@assetlist", Assetlist), DB.NewDBParameter("@accountnumber", AccountNumber), DB.NewDBParameter("@imapaccountid", ImapAccountId) };
            if (HelpdeskEmailActionId == 0)
            {
                DB.ExecuteNonQuery("INSERT INTO htblemailactions (title, emailaddress, assetlistid, assetlist, accountnumber, imapaccountid) VALUES (@title, @emailaddress, @assetlistid, @assetlist, @accountnumber, @imapaccountid)", parameters);
            }
            else
            {
                DB.ExecuteNonQuery("UPDATE htblemailactions SET title = @title, emailaddress = @emailaddress, assetlistid = @assetlistid, assetlist = @assetlist, accountnumber = @accountnumber, imapaccountid = @imapaccountid WHERE emailactionid = @id", parameters);
            }
        }

        public static void Delete(IntType id)
        {
            DB.ExecuteNonQuery("DELETE FROM htblemailactions WHERE emailactionid = @id", new[] { DB.NewDBParameter("@id", (int)id) });
        }
    }
}
