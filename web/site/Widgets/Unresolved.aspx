<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Unresolved.aspx.cs" Inherits="Widgets_Unresolved" EnableViewState="false" EnableEventValidation="false" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= GARTATRO.Tr.Do(title, GARTATRO.Tr.TranslationEncoding.JavaScript) %>');
    });
</script>
<div class="dragbox-content">
    <form class="frmwidget" id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display:none">
            <label><input type="checkbox" id="initial" runat="server" /> <%= GARTATRO.Tr.Do("Initial response") %></label><br />
            <label><input type="checkbox" id="resolved" runat="server" /> <%= GARTATRO.Tr.Do("Resolution") %></label><br />
            <%= GARTATRO.Tr.Do("Height") %>: <input type="text" id="slawidgetheight" runat="server" />
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton" />
        </div>
    </form>
    <div style="overflow: auto; max-height: <%: slawidgetheight.Value %>px;">
        <table class="unresolved">
            <% foreach (System.Data.DataRow ticket in tickets.Rows) { var left = (DateTime)ticket["slatime"] - new DateTime(1900, 1, 1); %>
            <tr><td><a href="<%= GARTATRO.General.PathPrefix() %>helpdesk/Ticket.aspx?tid=<%= ticket["ticketid"] %>">#<%= ticket["ticketid"] %> <%: ticket["subject"] %></a></td>
                <td class="<%= left.Ticks < 0 ? "overdue" : "intime" %>"><%= left.Ticks < 0 ? "-" : "" %><%= left.Duration().Days %>d <%= left.Duration().Hours %>h <%= left.Duration().Minutes %>m</td></tr>
            <% } %>
        </table>
    </div>
</div>
