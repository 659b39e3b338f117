<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.Widgets_FollowUp" EnableViewState="false" EnableEventValidation="false" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= GARTATRO.Tr.Do(title, GARTATRO.Tr.TranslationEncoding.JavaScript) %>');
    });
</script>
<div class="dragbox-content">
    <form class="frmwidget" id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display:none">
            <select name="report"><%= options %></select>
            <%= GARTATRO.Tr.Do("Height") %>: <input type="text" name="height" value="<%= height %>" />
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton" />
        </div>
    </form>
    <div style="overflow: auto; max-height: <%= height %>px;">
        <table class="followup">
            <% foreach (System.Data.DataRow ticket in tickets.Rows) { %>
            <tr><td><a href="<%= GARTATRO.General.PathPrefix() %>helpdesk/Ticket.aspx?tid=<%= ticket["ticketid"] %>">#<%= ticket["ticketid"] %> <%: ticket["subject"] %></a></td>
                <td><%= ((DateTime)ticket["followup"]).ToString(GARTATRO.User.Current().DateFormat) %></td></tr>
            <% } %>
        </table>
    </div>
</div>
