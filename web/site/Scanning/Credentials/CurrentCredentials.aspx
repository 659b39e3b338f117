<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CurrentCredentials.aspx.cs" Inherits="Scanning_Credentials_CurrentCredentials" %>
<%@ Import Namespace="System.Data" %>
<% if (hasherror) { %>
<p class="rred">The scanning service cannot read the password of a credential in use: enter it again.</p>
<% } %>
<p>Credentials in use: <%= amount %></p>
<table class="configtable">
    <tr><th>Target</th><th>Credential</th><th>Type</th><th>Login</th></tr>
<% foreach (DataRow row in credentials.Rows) { %>
    <tr><td><img src="<%= GARTATRO.General.PathPrefix() %>images/<%: row["icon"] %>" /> <%: row["mapping"] %></td><td><%: row["Credname"] %></td><td><%: ((GARTATRO.Enums.CredentialType)row["Credtype"]).ToString("g") %></td><td><%= CheckLoginAssigned(row["Username"].ToString()) %></td></tr>
<% } %>
    <tr><th colspan="4">Global credentials (every target)</th></tr>
<% foreach (DataRow row in globalcredentials.Rows) { %>
    <tr><td></td><td><%: row["Credname"] %></td><td><%: ((GARTATRO.Enums.CredentialType)row["Credtype"]).ToString("g") %></td><td><%= CheckLoginAssigned(row["Username"].ToString()) %></td></tr>
<% } %>
</table>
