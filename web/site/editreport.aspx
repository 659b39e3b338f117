<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="editreport.aspx.cs" Inherits="editreport" %>
<%@ Register TagPrefix="ralvorix" Namespace="ASP" Assembly="Ralvorix.Web" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Edit report</title>
    <script src="js/reports.js" type="text/javascript"></script>
</head>
<body id="Body1" runat="server">
    <form id="serverform" runat="server">
        <p><a href="<%: prevlink %>">Back to the report</a></p>
        <% if (showTitle) { %><p>Title: <input type="text" name="reporttitle" value="<%: reporttitle %>" /></p><% } %>
        <p>Last saved: <span id="lastsaved"><%: lastsaved %></span> by <span id="lastsavedby"><%: lastsavedby %></span></p>
        <ralvorix:querybuilderreport_ascx ID="QueryBuilder1" runat="server" />
        <table id="reportrows" class="reporttable"><thead></thead><tbody></tbody></table>
    </form>
</body>
</html>
