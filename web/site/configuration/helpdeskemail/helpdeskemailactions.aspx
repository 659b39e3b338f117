<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskEmail_HelpdeskEmailActions" EnableViewState="false" EnableEventValidation="false" %>
<%@ Register TagPrefix="ls" Namespace="Ralvorix.Web.Controls" Assembly="Ralvorix.Web" %>
<% if (emailactions != null) { %>
<table class="configtable" id="emailactions">
    <tr><th>Title</th><th>Email address</th><th>Asset list</th></tr>
<% foreach (System.Data.DataRow emailaction in emailactions.Rows) { %>
    <tr><td><a href="helpdeskemailactions.aspx?action=edit&amp;id=<%= emailaction["emailactionid"] %>"><%: emailaction["title"] %></a></td><td><%: emailaction["emailaddress"] %></td><td><%: emailaction["assetlist"] %></td></tr>
<% } %>
</table>
<a href="helpdeskemailactions.aspx?action=add">Add email action</a>
<% } else { %>
<form id="frmHelpdeskEmailAction" runat="server" class="frmConfigPopup">
    <asp:HiddenField ID="HelpdeskEmailActionID" runat="server" />
    <table class="configtable">
        <tr><td>Title:</td><td><asp:TextBox ID="tbTitle" runat="server" /></td></tr>
        <tr><td>Email address:</td><td><asp:TextBox ID="tbEmail" runat="server" /></td></tr>
        <tr><td>Automation asset list:</td><td><ls:RelatedTextBox ID="tbAutomationAssetlist" runat="server" /></td></tr>
        <tr><td>Helpdesk account:</td><td><asp:DropDownList ID="cbHelpdeskAccounts" runat="server" /></td></tr>
        <tr><td>Login account:</td><td><ls:ImapAccountList ID="cbLoginAccount" runat="server" /></td></tr>
    </table>
</form>
<script type="text/javascript">
    function SaveHelpdeskAction() {
        document.getElementById('frmHelpdeskEmailAction').submit();
    }
</script>
<% } %>
