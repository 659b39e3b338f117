<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AllReports.aspx.cs" Inherits="Widgets_AllReports" EnableViewState="false" EnableEventValidation="false" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= GARTATRO.Tr.Do("All reports", GARTATRO.Tr.TranslationEncoding.JavaScript) %>');
    });
</script>
<div class="dragbox-content">
    <form class="frmwidget" id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display:none">
            <%= GARTATRO.Tr.Do("Height") %>: <input type="text" name="height" value="<%= height %>" />
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton" />
        </div>
    </form>
    <div style="overflow: auto; height: <%= height %>px;">
        <% if (empty) { %><p><%= GARTATRO.Tr.Do("No reports") %></p><% } %>
        <table class="widget2table">
            <% foreach (System.Data.DataRow row in reports.Rows) { %>
            <tr><td><a href="<%= GARTATRO.General.PathPrefix() %>Report/report.aspx?det=<%: HttpUtility.UrlEncode(row["ReportName"].ToString()) %>"><%: row["ReportTitle"] %></a></td></tr>
            <% } %>
        </table>
    </div>
</div>
