<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="assets.aspx.cs" Inherits="Assets" %>
<%@ Import Namespace="System.Data" %>
<!DOCTYPE html>
<html>
<head><title>Assets</title></head>
<body>
    <h2>Assets: <span id="licensedAssets"><%= licensedAssets %></span></h2>
    <% if (showMassEditInfo) { %><p id="masseditinfo">Select several assets to edit them all at once.</p><% } %>
    <h3>Asset types</h3>
    <ul id="assettypes"><% foreach (DataRow row in assettypes.Rows) { %><li data-assettype="<%= row["AssetType"] %>"><%: row["AssetTypename"] %></li><% } %></ul>
    <h3>Custom asset types</h3>
    <ul id="customtypes"><% foreach (DataRow row in CustomTypesTable.Rows) { %><li data-assettype="<%= row["AssetType"] %>"><%: row["AssetTypename"] %></li><% } %></ul>
    <h3>Asset states</h3>
    <ul id="states"><% foreach (DataRow row in states.Rows) { %><li data-state="<%= row["State"] %>"><%: row["Statename"] %></li><% } %></ul>
    <% if (multipleScanservers) { %>
    <h3>Scan servers</h3>
    <ul id="scanservers"><% foreach (DataRow row in scanservers.Rows) { %><li><%: row["Servername"] %></li><% } %></ul>
    <% } %>
</body>
</html>
