<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="location.aspx.cs" Inherits="location" EnableViewState="false" %>
<%@ Import Namespace="System.Data" %>
<!DOCTYPE html>
<html>
<head>
    <title>Location<% if (assetdata.Rows.Count > 0) { %> - <%: assetdata.Rows[0]["AssetName"] %><% } %></title>
</head>
<body>
<% if (assetdata.Rows.Count == 0) { %>
    <span style="color: #ff0000;">Asset not found.</span>
<% } else { int id = int.Parse(Request["AssetID"]); %>
    <div id="map" style="position: relative;">
        <img src="<%= GARTATRO.General.PathPrefix() %><%= System.IO.File.Exists(Server.MapPath("~/assetpictures/" + id + ".jpg")) ? "assetpictures/" + id + ".jpg" : "images/floormap.png" %>" alt="" />
<% foreach (DataRow dr in childassets.Rows) { %>
        <div class="assetpin" data-relation="<%: dr["RelationID"] %>" style="position: absolute; left: <%: dr["posX"] %>px; top: <%: dr["posY"] %>px;"><img src="<%= GARTATRO.General.PathPrefix() %>images/<%: dr["Icon"] %>" width="16" height="16" alt="" /> <a href="<%= GARTATRO.General.PathPrefix() %>asset.aspx?AssetID=<%: dr["AssetID"] %>"><%: dr["AssetName"] %></a></div>
<% } %>
    </div>
<% } %>
</body>
</html>
