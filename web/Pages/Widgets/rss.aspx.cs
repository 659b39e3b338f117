/*
 * Settings and display code for the RSS reader widget. Access needs the asset-management role or
 * agent status. On a save request, it builds a new state element from the posted values and calls
 * SaveState. Otherwise it calls LoadState. Either path ends in ShowWidget, which copies the state
 * into the controls and into MyUrl, MyCount and llayout.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using GARTATRO;

public class Controls_RssReader : GARTATRO.BaseControl
{
    protected TextBox FeedUrl;
    protected DropDownList FeedCount;
    protected TextBox refresh;
    protected DropDownList layout;
    protected Button save;
    protected HtmlForm WidgetForm;

    public string MyCount;
    public string MyUrl;
    public string llayout;

    protected void Page_Load(Object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();

        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Asset_management) && !GARTATRO.User.Current().IsAgent())
        {
            Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.Asset_management) + "%20or%20Agent%20Permissions");
        }

        WidgetForm.Action = FormAction;

        save.Text = Tr.Do("Save Settings");

        // The list order does not follow the values. "First Image only" is value 4 but is added
        // last, after value 5.
        this.layout.Items.Add(new ListItem(Tr.Do("Text only"), "1"));
        this.layout.Items.Add(new ListItem(Tr.Do("Titles only"), "2"));
        this.layout.Items.Add(new ListItem(Tr.Do("Full HTML"), "3"));
        this.layout.Items.Add(new ListItem(Tr.Do("Only HTML"), "5"));
        this.layout.Items.Add(new ListItem(Tr.Do("First Image only"), "4"));

        if (IsSaveState())
        {
            State = new XElement("state", ""); //Create a state element
            State.Add(new XElement("feedurl", this.FeedUrl.Text.Trim()));
            // Feed count and layout come straight from the request fields, not from the controls.
            // The URL and refresh are read from the text boxes.
            State.Add(new XElement("feedcount", HttpContext.Current.Request["FeedCount"]));
            State.Add(new XElement("layout", HttpContext.Current.Request["layout"]));
            // Non-numeric or empty input falls back to 60. For example, " 15 " is trimmed and
            // stored as 15, while "abc" becomes 60.
            State.Add(new XElement("refresh", int.TryParse(this.refresh.Text.Trim(), out int minutes) ? minutes : 60));

            SaveState(); //Save the state in the database
            ShowWidget();
            return;
        }

        LoadState(); //Load the state from the database

        ShowWidget();

    }

    void ShowWidget()
    {
        // When no state exists yet, a default feed of 10 items, layout 1 and a 60-minute refresh
        // is used.
        if (State == null)
        {
            State = new XElement("state", ""); //Create a state element
            State.Add(new XElement("feedurl", "http://news.example/blog-rss.aspx"));
            State.Add(new XElement("feedcount", "10"));
            State.Add(new XElement("layout", "1"));
            State.Add(new XElement("refresh", "60"));
        }

        // A saved state that has no refresh element gets 60, so the read below always finds one.
        if (State.Element("refresh") == null)
        {
            State.Add(new XElement("refresh", "60"));
        }
        // MyUrl holds the URL-encoded form, while the text box receives the raw feed address.
        this.MyUrl = HttpUtility.UrlEncode(State.Element("feedurl").Value);
        this.FeedUrl.Text = State.Element("feedurl").Value;
        // The chained assignment puts the same value into both the dropdown selection and the
        // public field.
        this.FeedCount.SelectedValue = MyCount = State.Element("feedcount").Value;
        this.layout.SelectedValue = this.llayout = State.Element("layout").Value;
        this.refresh.Text = State.Element("refresh").Value;
    }
}
