<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CredentialsMappings.aspx.cs" Inherits="Scanning_Credentials_CredentialsMappings" %>
<p>Mappings: <%= CredentialMappings.Item1 %></p>
<table class="configtable">
    <tr><th>Type</th><th>Mapping</th><th>Credentials</th></tr>
<% foreach (var mapping in CredentialMappings.Item2.Values) { %>
    <tr><td><%= mapping.Type.ToString("g") %></td><td><%: mapping.Mapping %></td><td><% foreach (var credential in mapping.Credentials) { %><img src="<%= GARTATRO.General.PathPrefix() %>images/<%: credential.Icon %>" /> <%: credential.Name %> (<%= credential.Type.ToString("g") %>) <% } %></td></tr>
<% } %>
</table>
