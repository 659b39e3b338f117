<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="StateSummary.aspx.cs" Inherits="Widgets_StateSummary" EnableViewState="false" EnableEventValidation="false" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= GARTATRO.Tr.Do(title, GARTATRO.Tr.TranslationEncoding.JavaScript) %>');
    });
    $(document).on('click', '#<%= TabControlID %>selectStates input', function () {
        var exclst = '';
        $('#<%= TabControlID %>selectStates input:not(:checked)').each(function () {
            if (exclst != '') exclst += ',';
            exclst += $(this).attr('data-id');
        });
        $('#<%= excludestates.ClientID %>').val(exclst);
    });
</script>
<div class="dragbox-content">
    <form class="frmwidget" id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display:none">
            <asp:DropDownList ID="report" runat="server" />
            <div id="<%= TabControlID %>selectStates">
                <% foreach (System.Data.DataRow state in allstates.Rows) { %>
                <label><input type="checkbox" data-id="<%= state["ticketstateid"] %>"<%= states.Select("ticketstateid = " + state["ticketstateid"]).Length > 0 ? " checked=\"checked\"" : "" %> /> <%: state["statename"] %></label><br />
                <% } %>
            </div>
            <asp:HiddenField ID="excludestates" runat="server" />
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton" />
        </div>
    </form>
    <table class="statesummary">
        <% foreach (System.Data.DataRow row in result.Rows) { %>
        <tr><td><%: row["statename"] %></td><td class="total"><%= row["total"] %></td></tr>
        <% } %>
    </table>
</div>
