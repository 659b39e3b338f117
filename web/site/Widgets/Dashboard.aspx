<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Dashboard.aspx.cs" Inherits="DashBoard" EnableViewState="false" EnableEventValidation="false" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= GARTATRO.Tr.Do("Dashboard", GARTATRO.Tr.TranslationEncoding.JavaScript) %>');
    });
</script>
<div class="dragbox-content">
    <form class="frmwidget" id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display:none">
            <%= GARTATRO.Tr.Do("Tab") %>: <asp:DropDownList ID="SelectPage" runat="server" />
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton" />
        </div>
    </form>
    <table class="widget2table">
        <tr><th><%= GARTATRO.Tr.Do("Dashboard tabs") %></th></tr>
        <% foreach (System.Data.DataRow page in dspages.Rows) { %>
        <tr><td><a href="<%= GARTATRO.General.PathPrefix() %>default.aspx?TabID=<%= page["TabID"] %>"<%= page["TabID"].ToString() == SelectPage.SelectedValue ? " class=\"selected\"" : "" %>><%: page["Tabname"] %></a></td></tr>
        <% } %>
        <tr><th><%= GARTATRO.Tr.Do("Reports") %></th></tr>
        <% foreach (System.Data.DataRow row in dsreports.Rows) { %>
        <tr><td><a href="<%= GARTATRO.General.PathPrefix() %>Report/report.aspx?det=<%: HttpUtility.UrlEncode(row["ReportName"].ToString()) %>"><%: row["ReportTitle"] %></a></td></tr>
        <% } %>
    </table>
</div>
