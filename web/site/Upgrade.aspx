<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Upgrade.aspx.cs" Inherits="Upgrade" %>
<%@ Import Namespace="GARTATRO" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Text" %>
<%@ Import Namespace="GARTATRO" %>
<%@ Import Namespace="System.Web.Security" %>
<%@ Import Namespace="System.Web.UI.WebControls.WebParts" %>
<%@ Import Namespace="System.Collections" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="Newtonsoft.Json" %>
<%@ Import Namespace="Newtonsoft.Json.Linq" %>
<%if(Request["action"]=="upgrade") { %>

  <style>
    
  .paddingTable td, .paddingTable th
  {
      padding-left: 5px;
  }
  </style>
<table class="paddingTable"><tr><td><strong>Website:&nbsp;</strong></td><td><strong><img src="<%= General.PathPrefix()%>images/<%if (int.Parse(Request["nw"].Replace(".", "").Replace(",", ""))>int.Parse(Request["w"].Replace(".", "").Replace(",", ""))) { Response.Write("n"); };%>ok.png"/></td>
            <td><%=HttpUtility.HtmlEncode(Request["w"])%></td>
            <td><%=HttpUtility.HtmlEncode(Request["nw"])%></td>
            <td>LastUpdateCheck</td>
            <td>All</td></tr></table><strong>A new version is available, <a href="/upgrade.aspx?action=lastupdatecheck">Re-check for new version</a></strong>.<br /><br />
 <%
     string s = Request["s"];
     List<Dictionary<string, string>> j = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(s);
     %>
        <tr>
            <td><strong>Service:&nbsp;</strong></td>
            <td><img src="<%= General.PathPrefix()%>images/<%if (General.CompareVersions(Request["ns"],j[0]["Version"])>0) { Response.Write("n"); };%>ok.png"/></td>
            <td><%=HttpUtility.HtmlEncode(j[0]["ServerName"])%></td>
            <td><%=HttpUtility.HtmlEncode(j[0]["Version"])%></td>
            <td><%=HttpUtility.HtmlEncode(Request["ns"])%></td>
        </tr>
        <% for (int i = 1; i < j.Count; i++)
           { %>
                <tr>
                    <td></td>
                    <td><img src="<%= General.PathPrefix()%>images/<%if (General.CompareVersions(Request["ns"],j[i]["Version"])>0) { Response.Write("n"); };%>ok.png"/></td>
                    <td><%=HttpUtility.HtmlEncode(j[i]["ServerName"])%></td>
                    <td><%=HttpUtility.HtmlEncode(j[i]["Version"])%></td>
                    <td><%=HttpUtility.HtmlEncode(Request["ns"])%></td>
                </tr>
        <% } %>
        <tr>
            <td colspan="5"><strong>Updating services will take a while - be careful not to update Website or Workstation while they are matching service
            <hr /></td>
        </tr>
<%
} %>
