using System;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using GARTATRO.Controllers;

namespace GARTATRO.Widgets
{
    /// <summary>All reports, the standard ones and those that the report editor saved, by title; the settings keep the list's height.</summary>
    public static class AllReports
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int height, ref DataTable reports, ref bool empty)
        {
            var widget = (BaseControl)sender;
            WidgetForm.Action = widget.FormAction;
            int saved;
            widget.SaveOrLoadState(new XElement("state", new XElement("height", int.TryParse(widget.Request["height"], out saved) ? saved : height)));
            if (widget.State != null) height = (int)widget.State.Element("height");
            reports = ReportController.GetReports();
            empty = reports.Rows.Count == 0;
        }
    }
}
