<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MonthlyTickets.aspx.cs" Inherits="Widgets_MonthlyTickets" EnableViewState="false" EnableEventValidation="false" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= GARTATRO.Tr.Do(title, GARTATRO.Tr.TranslationEncoding.JavaScript) %>');
    });
</script>
<div class="dragbox-content">
    <form class="frmwidget" id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display:none">
            <asp:DropDownList ID="monthwidgettype" runat="server" />
            <asp:DropDownList ID="monthwidgetyear" runat="server" />
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton" />
        </div>
    </form>
    <table class="monthlytickets">
        <tr><th><%: elementtype %></th><% for (int month = 1; month <= 12; month++) { %><th><%= System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(month) %></th><% } %></tr>
        <% foreach (System.Data.DataRow row in data.Rows) { %>
        <tr><td><%: row["name"] %></td><% for (int month = 1; month <= 12; month++) { %><td><%= row[month.ToString()] %></td><% } %></tr>
        <% } %>
    </table>
</div>
