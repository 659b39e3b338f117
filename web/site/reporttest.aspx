<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="reporttest.aspx.cs" Inherits="reporttest" %>
<%@ Import Namespace="System.Data" %>
<!DOCTYPE html>
<html>
<head>
    <title><%: title %></title>
    <script src="<%= GARTATRO.General.PathPrefix() %>js/reports.js" type="text/javascript"></script>
</head>
<body>
<% if (reportname == null) { %>
    <p class="rred">The report <%: Request["det"] %> does not exist.</p>
<% } else { %>
    <h2><%: title %></h2>
    <p><% if (!isreadonly) { %><a href="<%= GARTATRO.General.PathPrefix() %>editreport.aspx?det=<%: HttpUtility.UrlEncode(reportname) + dbparams %>">Edit report</a> <% } %>Assets: <span id="licensedAssets"><%= licensedAssets %></span></p>
    <table id="report" class="reporttable">
        <thead><tr><% foreach (DataColumn column in dschanges.Columns) { %><th><%: column.ColumnName %></th><% } %></tr></thead>
        <tbody></tbody>
    </table>
    <script type="text/javascript">loadReport(document.getElementById('report'), '<%= HttpUtility.JavaScriptStringEncode(url) %>');</script>
<% } %>
</body>
</html>
