using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

namespace Ralvorix.Web.Controls
{
    /// <summary>A text from the request; empty when it is missing.</summary>
    public class StringType
    {
        private readonly string value;

        public StringType(string value)
        {
            this.value = value ?? "";
        }

        public static implicit operator string(StringType text)
        {
            return text.value;
        }

        public override string ToString()
        {
            return value;
        }
    }

    /// <summary>A whole number from the request; 0 when the text is not one.</summary>
    public class IntType
    {
        private readonly int value;

        public IntType(string text)
        {
            int.TryParse(text, out value);
        }

        public static implicit operator int(IntType number)
        {
            return number.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }

    /// <summary>A text box that shows the name of an item and holds its value (RelatedValue, e.g. its id) in a hidden field beside it.</summary>
    public class RelatedTextBox : TextBox
    {
        private string relatedValue;

        public string RelatedValue
        {
            get { return relatedValue ?? Page.Request.Form[UniqueID + "_related"] ?? ""; }
            set { relatedValue = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            writer.Write("<input type=\"hidden\" id=\"" + ClientID + "_related\" name=\"" + UniqueID + "_related\" value=\"" + HttpUtility.HtmlAttributeEncode(RelatedValue) + "\" />");
        }
    }

    /// <summary>A drop-down list of the helpdesk's IMAP login accounts (htblimapaccounts); ImapAccountID is the chosen one, 0 for none.</summary>
    public class ImapAccountList : DropDownList
    {
        public int ImapAccountID
        {
            get { return new IntType(SelectedValue); }
            set { SelectedValue = value.ToString(); }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            Items.Add(new ListItem("", "0"));
            foreach (DataRow account in DB.ExecuteDataset("SELECT imapaccountid, username FROM htblimapaccounts ORDER BY username").Rows)
            {
                Items.Add(new ListItem(account["username"].ToString(), account["imapaccountid"].ToString()));
            }
        }
    }
}
