/*
 * Renders a dashboard widget whose markup and inline script fetch a security-advisory RSS feed as
 * JSON through a public YQL query, then fill a div with one link per item, up to MyCount. Server
 * headers and jQuery's ajax setting both disable caching, so each load asks for fresh data.
 * TabControlID suffixes every element id, so each widget instance targets only its own div and
 * title.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class Widgets_securityadvisory : GARTATRO.BaseControl
{
    /// <summary>
    /// Spliced between the '#WTitle' id prefix and the feed div's id, it closes the title selector
    /// and sets the title in the top window, then builds the links with attr and text so feed
    /// titles go in as text, not HTML.
    /// </summary>
    private const string FeedItemsScript = "', window.top.document).text(widgettitle);\n                  var html = $('<div/>');\n                  for (var i = 0; i < cnt; i++) {\n                      html.append($('<div/>').append($('<a target=\"_blank\"/>').attr('href', feeds.item[i].link).text(feeds.item[i].title)));\n                  }\n                  $(\"#RSSfeed";

    protected override void OnPreInit(EventArgs e)
    {
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        base.OnPreInit(e);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // These three settings together stop browsers and proxies from reusing an earlier copy.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        writer.Write("\n<div class=\"dragbox-content\" style=\"padding:2px;\">\n\n    <div id=\"RSSfeed");
        writer.Write(TabControlID);
        writer.Write("\">\n    </div>\n    \n        ");
        writer.Write(AutoRefresh(7200));
        writer.Write(" \n</div>\n  <script type=\"text/javascript\">\n       $.ajaxSetup({ cache: false });\n      var gurl = \"https://query.yahooapis.com/v1/public/yql?q=select%20*%20from%20xml%20where%20url%3D'http://technet.microsoft.com/en-us/security/rss/advisory'%20limit%20");
        writer.Write(HttpUtility.HtmlEncode(MyCount));
        // The script shows an error when the query returns no results object.
        writer.Write("&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys\";\n      $.getJSON(gurl, function(data) {\n          if (!data.query || !data.query.results) {\n              $(\"#RSSfeed");
        writer.Write(TabControlID);
        writer.Write("\").append('<span style=\"color:Red;\">There was an error loading this feed.</span>');\n          } else {\n              var feeds = data.query.results.rss.channel;\n              if (!feeds) {\n                  $(\"#RSSfeed");
        writer.Write(TabControlID);
        writer.Write("\").html('There was an error loading this feed.');\n              } else {\n\n               \n\n                  var cnt = feeds.item.length;\n                  if (cnt > ");
        // Clamps cnt: for example, 25 items with MyCount 10 gives 10 links, and 4 items gives 4.
        writer.Write(MyCount);
        writer.Write(") {\n                      cnt = ");
        writer.Write(MyCount);
        writer.Write(";\n                  }\n                  var widgettitle = feeds.title;\n                  $('#WTitle");
        writer.Write(TabControlID);
        writer.Write(FeedItemsScript);
        writer.Write(TabControlID);
        writer.Write("\", window.top.document).append(html);\n\n              }\n          }\n      });\n\n        \n  </script>    \n\n\n\n\n");
    }
}
