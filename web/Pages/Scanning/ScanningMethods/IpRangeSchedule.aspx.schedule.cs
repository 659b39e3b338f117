/*
 * Renders a read-only HTML summary of a scan schedule held in the SchedInformation hashtable,
 * choosing its rows from the request's "type" value. FrameworkInitialize builds the page by hand:
 * it creates a form, gives it RenderSchedule as its render delegate, and gives the page
 * RenderPage, which writes no-cache headers, a time-picker script and table styles, then renders
 * the form. SchedInformation must be filled before rendering with the Day1–Day7 flags, the
 * matching DayNtime values, Recurring, Waittime and Minutes, or EveryX and EveryXvalue for
 * EventlogScan.
 */
using System;
using System.Data.Sql;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Data.SqlClient;

public partial class Scanning_ScanningMethods_IpRangeSchedule : System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Rendering reads these keys with direct bool casts, so a missing Day, Recurring or Minutes
    /// key makes the unboxing throw a NullReferenceException rather than render as false.
    /// </summary>
    public Hashtable SchedInformation;

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        // The check is for the exact type, so a page class derived from this one keeps only the
        // base initialization and none of the manual setup below.
        if (GetType() != typeof(Scanning_ScanningMethods_IpRangeSchedule)) return; // ShowOptions.aspx: its markup builds the page
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();
        frmEditIpRangeSchedule = new HtmlForm();
        frmEditIpRangeSchedule.ID = "frmEditIpRangeSchedule";
        // The form's content comes only from RenderSchedule; it has no child controls of its own.
        frmEditIpRangeSchedule.SetRenderMethodDelegate(RenderSchedule);
        // RenderPage renders Controls[0], so the form must be the first object added to the page
        // here.
        AddParsedSubObject(frmEditIpRangeSchedule);
        SetRenderMethodDelegate(RenderPage);
    }

    private void RenderPage(HtmlTextWriter writer, Control container)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        // An expiry of -1, together with the two no-cache headers, makes the browser fetch the
        // schedule again rather than reuse a cached copy.
        Response.Expires = -1;
        writer.Write("\r\n<script type=\"text/javascript\">\r\n    $('.time').LSTimePicker();\r\n</script>\r\n<style type=\"text/css\">\r\n     .scanschedule td{ border: none;}\r\n     .scanschedule {border-spacing:0;}\r\n</style>\r\n\r\n");
        container.Controls[0].RenderControl(writer);
    }

    private string FormatDayTime(string key)
    {
        // DateTime.Parse uses the current culture and throws FormatException on text it cannot
        // read, so a stored "2:30 PM" becomes "14:30" only under a culture that accepts it. The
        // result is HTML-encoded before it is written.
        return HttpUtility.HtmlEncode(DateTime.Parse(SchedInformation[key].ToString()).ToString("HH:mm"));
    }

    private void RenderSchedule(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n");
        // Without a "type" value in the request, the form renders only a line break.
        if (Request["type"] != null)
        {
            if (Request["type"] != "EventlogScan")
            {
                // The weekday table is written for every type except EventlogScan. Each flag that
                // is true adds one row, always in Monday-to-Sunday order.
                writer.Write("\r\n\r\n        <table class=\"scanschedule\" style=\"width:100%; height:100%\" >\r\n");
                if ((bool)SchedInformation["Day1"] == true)
                {
                    writer.Write("                <tr style=\"height:28px;vertical-align: central\">\r\n");
                    writer.Write("                    <td  class=\"scheduleDay\"></td>\r\n");
                    writer.Write("                    <td>Scheduled every monday at " + FormatDayTime("Day1time") + "</td>\r\n");
                    writer.Write("                </tr>\r\n");
                }
                if ((bool)SchedInformation["Day2"] == true)
                {
                    writer.Write("                <tr style=\"height:28px\">\r\n");
                    writer.Write("                    <td class=\"scheduleDay\"></td>\r\n");
                    writer.Write("                    <td>Scheduled every tuesday at " + FormatDayTime("Day2time") + "</td>\r\n");
                    writer.Write("                </tr>\r\n");
                }
                if ((bool)SchedInformation["Day3"] == true)
                {
                    writer.Write("                <tr style=\"height:28px\">\r\n");
                    writer.Write("                    <td class=\"scheduleDay\"></td>\r\n");
                    writer.Write("                    <td>Scheduled every wednesday at " + FormatDayTime("Day3time") + "</td>\r\n");
                    writer.Write("                </tr>\r\n");
                }
                if ((bool)SchedInformation["Day4"] == true)
                {
                    writer.Write("                <tr style=\"height:28px\">\r\n");
                    writer.Write("                    <td class=\"scheduleDay\"></td>\r\n");
                    writer.Write("                    <td>Scheduled every thursday at " + FormatDayTime("Day4time") + "</td>\r\n");
                    writer.Write("                </tr>\r\n");
                }
                if ((bool)SchedInformation["Day5"] == true)
                {
                    writer.Write("                <tr style=\"height:28px\">\r\n");
                    writer.Write("                    <td class=\"scheduleDay\"></td>\r\n");
                    writer.Write("                    <td>Scheduled every friday at " + FormatDayTime("Day5time") + "</td>\r\n");
                    writer.Write("                </tr>\r\n");
                }
                if ((bool)SchedInformation["Day6"] == true)
                {
                    writer.Write("                <tr style=\"height:28px\">\r\n");
                    writer.Write("                    <td class=\"scheduleDay\"></td>\r\n");
                    writer.Write("                    <td>Scheduled every saturday at " + FormatDayTime("Day6time") + "</td>\r\n");
                    writer.Write("                </tr>\r\n");
                }
                if ((bool)SchedInformation["Day7"] == true)
                {
                    writer.Write("                <tr style=\"height:28px\">\r\n");
                    writer.Write("                    <td class=\"scheduleDay\"></td>\r\n");
                    writer.Write("                    <td>Scheduled every sunday at " + FormatDayTime("Day7time") + "</td>\r\n");
                    writer.Write("                </tr>\r\n");
                }
                // For these three types, "No Schedule Information" depends only on the seven day
                // flags; Recurring is not read, because these types never render the recurring
                // table below.
                if (Request["type"] == "Workgroup" || Request["type"] == "Adsischedule" || Request["type"] == "userschedule")
                {
                    if ((bool)SchedInformation["Day7"] == false && (bool)SchedInformation["Day6"] == false && (bool)SchedInformation["Day5"] == false && (bool)SchedInformation["Day4"] == false && (bool)SchedInformation["Day3"] == false && (bool)SchedInformation["Day2"] == false && (bool)SchedInformation["Day1"] == false)
                    {
                        writer.Write("                <tr style=\"height:28px\"><td>No Schedule Information</td></tr>\r\n");
                    }
                }
                else if ((bool)SchedInformation["Day7"] == false && (bool)SchedInformation["Day6"] == false && (bool)SchedInformation["Day5"] == false && (bool)SchedInformation["Day4"] == false && (bool)SchedInformation["Day3"] == false && (bool)SchedInformation["Day2"] == false && (bool)SchedInformation["Day1"] == false && (bool)SchedInformation["Recurring"] == false)
                {
                    writer.Write("                <tr style=\"height:28px\"><td>No Schedule Information</td></tr>\r\n");
                }
                writer.Write("        </table>\r\n");
            }
            // The interval table is skipped for the three weekday-only types. It is written for
            // EventlogScan and for every other type, including any type value not named here.
            if (Request["type"] != "Workgroup" && Request["type"] != "Adsischedule" && Request["type"] != "userschedule")
            {
                writer.Write("\r\n        <table>\r\n");
                if (Request["type"] != "EventlogScan")
                {
                    // When Recurring is false, the table is written with no rows.
                    if ((bool)SchedInformation["Recurring"] == true)
                    {
                        writer.Write("                <tr style=\"height:28px\">\r\n");
                        writer.Write("                    <td style=\"border: none;\">\r\n");
                        // HtmlEncode is given the raw object, so Waittime is encoded through its
                        // string form.
                        writer.Write("                        Runs every " + HttpUtility.HtmlEncode(SchedInformation["Waittime"]) + " ");
                        // Minutes selects the unit: true gives, for example, "Runs every 15
                        // Minutes", and false gives "Runs every 15 Hours".
                        if ((bool)SchedInformation["Minutes"])
                        {
                            writer.Write("  Minutes ");
                        }
                        else
                        {
                            writer.Write(" Hours ");
                        }
                        writer.Write("\r\n                    </td>\r\n");
                        writer.Write("                </tr>\r\n");
                    }
                }
                else
                {
                    // For EventlogScan the interval row is always written, with no Recurring
                    // check, and it reads its own keys instead of Waittime and Minutes.
                    writer.Write("                <tr style=\"height:28px\">\r\n");
                    writer.Write("                    <td style=\" border: none;\">\r\n");
                    writer.Write("                        Runs every " + HttpUtility.HtmlEncode(SchedInformation["EveryXvalue"]) + " ");
                    // Only the exact string "M" means minutes; any other EveryX value, such as "H"
                    // or "m", is shown as hours.
                    if (SchedInformation["EveryX"].ToString() == "M")
                    {
                        writer.Write("  Minutes ");
                    }
                    else
                    {
                        writer.Write(" Hours ");
                    }
                    writer.Write("\r\n                    </td>\r\n");
                    writer.Write("                </tr>\r\n");
                }
                writer.Write("        </table>\r\n");
            }
        }
    }
}
