/*
 * Code-behind for a widget page whose load first calls a check on the current user and sets the
 * save button's caption. It then passes its form, controls and public fields by reference to
 * GARTATRO.Widgets.StateSummary.Load.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using GARTATRO;

public partial class Widgets_StateSummary: BaseControl
{
    protected Button save;
    protected HtmlForm WidgetForm;
    protected DropDownList report;
    protected HiddenField excludestates;
    public DataTable result;
    public string title;
    public DataTable states;
    public DataTable allstates;
    public string statesstr;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();
        save.Text = Tr.Do("Save Settings");        
        
        // Because every argument is passed by ref, this call can replace the field and control
        // references themselves, not only change their contents.
        GARTATRO.Widgets.StateSummary.Load(sender, e, ref WidgetForm,
            ref result, ref title, ref report, ref states, ref excludestates, ref allstates, ref statesstr);
    }    
}
