/*
 * Renders the "last users" widget as an HTML table with one row per row of the inherited `dt`
 * table, showing each user's avatar, profile link and last-seen time next to a linked asset. It
 * then marks the response as uncacheable and appends the output of `AutoRefresh(30)`. The
 * constructor fills type-wide statics once. `FrameworkInitialize` hands those statics to the page
 * and, through `__BuildControlTree`, installs `__Render__control1` as the render delegate, so all
 * visible output comes from that one method. Each stretch of output is wrapped in Begin/End
 * tracing calls made through reflection, and these do nothing when the helper type cannot be
 * loaded.
 */
namespace ASP;

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;


/// <summary>
/// `IRequiresSessionState` gives the page read/write session access, which the `Lastusers` base and
/// `User.Current()` may rely on during rendering.
/// </summary>
[System.Runtime.CompilerServices.CompilerGlobalScope]
public class widgets_lastusers_aspx : Lastusers, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
{

    /// <summary>
    /// No child controls are added here, so the page's whole output is whatever the delegate
    /// registered at the end writes. `InitializeCulture` runs before that delegate exists, so
    /// culture settings are in place before any date is formatted.
    /// </summary>
    private void __BuildControlTree(widgets_lastusers_aspx __ctrl)
    {
        __ctrl.ResponseEncoding = "utf-8";
        __ctrl.EnableViewState = false;
        __ctrl.EnableEventValidation = false;
        this.InitializeCulture();
        __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(__Render__control1));
    }

    /// <summary>
    /// Builds the markup by writing literal fragments and encoded row values straight to `__w`. The
    /// tracing calls pair up: every Begin is closed by the next End reached on the actual path of
    /// execution.
    /// </summary>
    private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 278, 119, false });
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 397, 81, true });
        
        // The table wrapper is written even when `dt` has no rows; in that case the output is just
        // an empty table.
        __w.Write("\r\n<div style=\"margin:2px;\">\r\n<table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        // This Begin is closed by the End at the top of the first iteration, or by the End after
        // the loop when there are zero rows. In the same way, the Begin at the end of each
        // iteration is closed by the next iteration's End or by the one after the loop.
        __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 478, 43, false });
        foreach (DataRow dr in dt.Rows)
        {
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 521, 100, true });
            
            __w.Write("  <tr>\r\n    <td width=\"30\" height=\"26\" align=\"center\" valign=\"middle\"><img src=\"Thumbnail.aspx?user=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 621, 58, false });
            // URL-encoding keeps characters such as `&` or spaces inside the `user` value instead
            // of starting a new query parameter.
            __w.Write(HttpUtility.UrlEncode(dr["username"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 679, 8, true });
            __w.Write("&domain=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 687, 60, false });
            __w.Write(HttpUtility.UrlEncode(dr["userdomain"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 747, 8, true });
            // The requested `size` of 26 matches the 26×26 `width` and `height` written on the
            // `img` tag below.
            __w.Write("&size=26");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 755, 114, false });
            // Whatever this call returns is appended right after `size=26`, still inside the
            // quoted `src` attribute, so it becomes part of the thumbnail query string.
            __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 869, 128, true });
            __w.Write("\" alt=\"\" width=\"26\" height=\"26\" hspace=\"2\" class=\"avatar\" /></td>\r\n\r\n    <td align=\"left\" valign=\"top\" class=\"stippel\"><a href=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 997, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1022, 19, true });
            __w.Write("User.aspx?username=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1041, 58, false });
            __w.Write(HttpUtility.UrlEncode(dr["username"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1099, 12, true });
            __w.Write("&userdomain=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1111, 60, false });
            __w.Write(HttpUtility.UrlEncode(dr["userdomain"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1171, 24, true });
            // The `rel` value has the form `u||domain||username`. For example, domain `corp` and
            // user `j doe` give `u||corp||j+doe`, because `UrlEncode` turns the space into `+`.
            __w.Write("\" class=\"popup\" rel=\"u||");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1195, 60, false });
            __w.Write(HttpUtility.UrlEncode(dr["userdomain"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1255, 2, true });
            __w.Write("||");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1257, 58, false });
            __w.Write(HttpUtility.UrlEncode(dr["username"].ToString()));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1315, 26, true });
            __w.Write("\" style=\"color: #0084B4;\">");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1341, 26, false });
            // The object overload of `HtmlEncode` is used, so a non-string or null `Displayname`
            // is still written without throwing.
            __w.Write(HttpUtility.HtmlEncode(dr["Displayname"]));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1367, 36, true });
            __w.Write("</a><br />\r\n<span class=\"sml\">\r\n    ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1403, 17, false });
             // If `lastseen` is not a `DateTime` (for example a database null), the cast throws.
             // The catch then leaves the cell empty and the rest of the row still renders. In that
             // case the End and Begin on the next lines inside the try are skipped, and the End
             // after the catch closes the Begin opened before the cast, so pairing still holds.
             try { 
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1426, 80, false });
            // The time is formatted with the `DateFormatTime` pattern of the current user, so
            // different viewers can see different layouts for the same value.
            __w.Write (((DateTime)dr["lastseen"]).ToString(GARTATRO.User.Current().DateFormatTime));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1506, 37, false });
            } catch {} ;
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1543, 83, true });
            
            __w.Write("\r\n</span></td>\r\n    <td align=\"left\" valign=\"top\" class=\"stippel\"><img src=\"images/");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1626, 24, false });
            // `compimage` is only HTML-encoded and is placed under the relative `images/` folder,
            // so it is expected to be a file name.
            __w.Write(HttpUtility.HtmlEncode(dr["compimage"]));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1650, 135, true });
            __w.Write("\" alt=\"\" width=\"10\" height=\"10\" hspace=\"3\" vspace=\"2\" /></td>\r\n    <td align=\"left\" valign=\"top\" class=\"stippel\"><a class=\"popup\" rel=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1785, 23, false });
            // `AssetID` fills both the popup `rel` and the `Asset.aspx` query, so the popup and
            // the link refer to the same asset.
            __w.Write(HttpUtility.HtmlEncode(dr["AssetID"]));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1808, 9, true });
            __w.Write("\"  href=\"");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1817, 25, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1842, 19, true });
            __w.Write("Asset.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1861, 22, false });
            __w.Write(HttpUtility.HtmlEncode(dr["AssetID"]));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1883, 2, true });
            __w.Write("\">");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1885, 24, false });
            __w.Write(HttpUtility.HtmlEncode(dr["AssetName"]));
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1909, 80, true });
            __w.Write("</a></td>\r\n    <td class=\"stippel\" style=\"width: 100%\" ></td>\r\n  </tr>\r\n    \r\n  ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1989, 6, false });
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 1995, 21, true });
        // Closes the table after the loop; this runs for any row count, including zero.
        __w.Write(" \r\n</table>\r\n</div>\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 2016, 21, false });
        // The string returned by `AutoRefresh(30)` from the base class is written after the table,
        // as raw markup.
        __w.Write(this.AutoRefresh(30));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, @"/Widgets/LastUsers.aspx", 2037, 2, true });
        __w.Write("\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
    }

    /// <summary>
    /// Loads the tracing type by name with `throwOnError: false`, so a missing assembly yields null
    /// instead of an exception. `GetMethod` likewise returns null when the named method does not
    /// exist.
    /// </summary>
    private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
    {
        var type = System.Type.GetType(@"Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
        if (type != null)
        {
            return type.GetMethod(helperName);
        }
        return null;
    }

    /// <summary>
    /// Both helpers are resolved once, when the type is initialized, and shared by all instances. A
    /// null here turns every matching tracing call into a no-op.
    /// </summary>
    private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

    private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

    /// <summary>
    /// Invokes the helper as a static method, with a null target. Its arguments are the writer, the
    /// page path, two numbers marking a span that ends where the next one starts (278 plus 119
    /// gives 397), and a flag that is true before literal markup writes.
    /// </summary>
    private void __PageInspector_BeginRenderTracing(object[] parameters)
    {
        if (__PageInspector_BeginRenderTracingMethod != null)
        {
            __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
        }
    }

    private void __PageInspector_EndRenderTracing(object[] parameters)
    {
        if (__PageInspector_EndRenderTracingMethod != null)
        {
            __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
        }
    }


#line hidden
    /// <summary>
    /// Sets the page's virtual path before anything else. The type-wide statics are filled only the
    /// first time `__initialized` is false; later instances reuse them.
    /// </summary>
    public widgets_lastusers_aspx()
    {
        string[] dependencies;
        base.AppRelativeVirtualPath = "~/Widgets/LastUsers.aspx";
        if ((ASP.widgets_lastusers_aspx.@__initialized == false))
        {
            ASP.widgets_lastusers_aspx.@__stringResource = base.ReadStringResource();
            // The dependency list names the markup file and its code-behind, so changes to either
            // are tracked for this page.
            dependencies = new string[2];
            dependencies[0] = "~/Widgets/LastUsers.aspx";
            dependencies[1] = "~/Widgets/LastUsers.aspx.cs";
            ASP.widgets_lastusers_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
            ASP.widgets_lastusers_aspx.@__initialized = true;
        }
        this.Server.ScriptTimeout = 30000000;
    }

    private static bool __initialized;

    private static object __stringResource;

    private static object __fileDependencies;

    /// <summary>
    /// The order matters. `base.FrameworkInitialize` runs first, and the string resource pointer is
    /// set before `__BuildControlTree` runs. After that the file dependencies are attached, and
    /// `ValidateInput` turns on request validation, which applies when form, query string or cookie
    /// values are read later.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        this.SetStringResourcePointer(ASP.widgets_lastusers_aspx.@__stringResource, 0);
        this.__BuildControlTree(this);
        this.AddWrappedFileDependencies(ASP.widgets_lastusers_aspx.@__fileDependencies);
        this.Request.ValidateInput();
    }

    /// <summary>
    /// Returns a fixed value, so every instance of this page reports the same type hash.
    /// </summary>
    public override int GetTypeHashCode()
    {
        return 1044437092;
    }

    /// <summary>
    /// Adds no behaviour of its own; the request goes through the base page lifecycle, which calls
    /// `FrameworkInitialize` and then renders through the delegate.
    /// </summary>
    public override void ProcessRequest(System.Web.HttpContext context)
    {
        base.ProcessRequest(context);
    }
}
