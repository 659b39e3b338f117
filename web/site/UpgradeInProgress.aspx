<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpgradeInProgress.aspx.cs" Inherits="UpgradeInProgress" %>
<% if (string.IsNullOrEmpty(Request["action"]) || Request["action"].ToLower() == "schema") { %><!DOCTYPE html>
<html>
<head><title>Upgrade in progress</title></head>
<body>
    <form id="form1" runat="server">
        <h2>Upgrade in progress</h2>
        <p>Database schema version: <span id="schema"><%= CurrentSchema %></span></p>
        <% if (!string.IsNullOrEmpty(ServerCurrentlyUpdating)) { %><p>Server currently updating: <span id="server"><%: ServerCurrentlyUpdating %></span></p><% } %>
    </form>
</body>
</html>
<% } %>
