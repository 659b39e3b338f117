<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="rss.aspx.cs" Inherits="Controls_RssReader" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Xml.Linq" %>
<%
    XDocument feed = null;
    try
    {
        feed = XDocument.Load(FeedUrl.Text);
    }
    catch (Exception)
    {
    }
    var items = feed == null ? null : feed.Descendants("item").Take(int.Parse(MyCount)).ToList();
%>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= HttpUtility.JavaScriptStringEncode(feed == null ? GARTATRO.Tr.Do("RSS feed") : (string)feed.Descendants("title").FirstOrDefault()) %>');
    });
</script>
<div class="dragbox-content" id="RSSfeed<%= TabControlID %>">
    <form class="frmwidget" id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display:none">
            <%= GARTATRO.Tr.Do("Feed URL") %>: <asp:TextBox ID="FeedUrl" runat="server" /><br />
            <%= GARTATRO.Tr.Do("Items") %>: <asp:DropDownList ID="FeedCount" runat="server"><asp:ListItem>5</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>25</asp:ListItem></asp:DropDownList><br />
            <%= GARTATRO.Tr.Do("Layout") %>: <asp:DropDownList ID="layout" runat="server" /><br />
            <%= GARTATRO.Tr.Do("Refresh (minutes)") %>: <asp:TextBox ID="refresh" runat="server" />
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton" />
        </div>
    </form>
    <% if (items == null) { %>
    <p><%= GARTATRO.Tr.Do("The feed could not be read.", GARTATRO.Tr.TranslationEncoding.Html) %></p>
    <% } else foreach (var item in items) {
        string link = (string)item.Element("link") ?? "", description = (string)item.Element("description") ?? "";
        var image = System.Text.RegularExpressions.Regex.Match(description, "<img[^>]+src=[\"']([^\"']+)[\"']", System.Text.RegularExpressions.RegexOptions.IgnoreCase); %>
    <div class="rssitem">
        <% if (llayout != "5" && llayout != "4") { %><a href="<%: link %>" target="_blank"><b><%: (string)item.Element("title") %></b></a><br /><% } %>
        <% if (llayout == "1") { %><%= Vereyon.Web.HtmlSanitizer.SanitizeHtml(description, new string[0]) %><% } %>
        <% if (llayout == "3" || llayout == "5") { %><%= Vereyon.Web.HtmlSanitizer.SanitizeHtml(description) %><% } %>
        <% if (llayout == "4" && image.Success) { %><a href="<%: link %>" target="_blank"><img src="<%: HttpUtility.HtmlDecode(image.Groups[1].Value) %>" alt="" /></a><% } %>
    </div>
    <% } %>
    <%= AutoRefresh(int.Parse(refresh.Text) * 60) %>
</div>
