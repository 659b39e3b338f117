<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="scanstatus.aspx.cs" Inherits="Widgets_scanstatus" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="System.Data" %>
<div class="dragbox-content">
    <script type="text/javascript">
        $('#WTitle<%=TabControlID %>', window.top.document).text('<%=GARTATRO.Tr.Do("Scan status", GARTATRO.Tr.TranslationEncoding.JavaScript) %>');
    </script>
    <p><%if (Serverdown) { %><span class="rred"><%=GARTATRO.Tr.Do("Scanserver unavailable") %></span><%} else { %><%=GARTATRO.Tr.Do("Scanserver running") %><%} %></p>
    <%if (Totalsize > 0) { %>
    <p><%=GARTATRO.Tr.Do("Database") %>: <%=Used %> MB <%=GARTATRO.Tr.Do("used") %>, <%=Free %> MB <%=GARTATRO.Tr.Do("free") %>, <%=Totalsize %> MB <%=GARTATRO.Tr.Do("in total") %></p>
    <div style="width: 100%; border: 1px solid #ccc;"><div class="<%=Barcolor %>" style="width: <%=Barsize %>%;">&nbsp;</div></div>
    <%} %>
    <%if (ShowSizeWarning) { %><p class="rred"><%=GARTATRO.Tr.Do("The database is almost full.") %></p><%} %>
    <%if (AssetRecommedation) { %><p><%=GARTATRO.Tr.Do("For this many assets SQL Server is recommended over SQL Server Compact.") %></p><%} %>
    <table class="widget2table" width="100%">
        <tr><th><%=GARTATRO.Tr.Do("Scan queue") %></th><th></th><th></th></tr>
        <% foreach (DataRow row in DsScanqueue.Rows) { %>
        <tr><td><%: row["Target"] %></td><td><%: row["Servername"] %></td><td><%=row["Started"] == DBNull.Value ? GARTATRO.Tr.Do("Queued") : GARTATRO.Tr.Do("Scanning") %></td></tr>
        <%} %>
    </table>
</div>
