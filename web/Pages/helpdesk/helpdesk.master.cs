using System.Web.UI.WebControls;

/// <summary>The master of the helpdesk pages, nested in ~/main.master; its placeholders are HeadContent and MainContent.</summary>
public class helpdesk_helpdesk : System.Web.UI.MasterPage
{
    protected ContentPlaceHolder HeadContent;

    protected ContentPlaceHolder MainContent;
}
