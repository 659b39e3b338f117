<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="scanstatus.aspx.cs" Inherits="scanstatus" %>
<%@ Import Namespace="GARTATRO" %>
<%@ Import Namespace="System.Collections" %>
<%@ Import Namespace="System.Configuration" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Linq" %>
<%@ Import Namespace="System.Web" %>
<%@ Import Namespace="System.Web.Security" %>
<%@ Import Namespace="System.Web.UI" %>
<%@ Import Namespace="System.Web.UI.HtmlControls" %>
<%@ Import Namespace="System.Web.UI.WebControls" %>
<%@ Import Namespace="System.Web.UI.WebControls.WebParts" %>
<%@ Import Namespace="System.Xml.Linq" %>

<%  General.CheckWebsiteAccess();
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    if (!Serverdown)
    {
        if (Inprogress)
        {%>
<img src="<%=General.PathPrefix()%>images/scanning.gif" width="16" height="11" id="scanimage" rel="1"/> Scan in progress
  
   <%}
        else if (Placeinqueue.ToString() != "0")
        {%>
  <img src="<%=General.PathPrefix()%>images/scanning.gif" width="16" height="11" id="scanimage" rel="1"/> Queued: <%=HttpUtility.HtmlEncode(Placeinqueue) %>
      <%}
        else
        {%>
      <img src="<%=General.PathPrefix()%>images/idle.png" width="16" height="11" id="scanimage" rel="0"/><%}
    }
    else
    {%><span class="rred" rel="0">Scanserver unavailable</span><%} %>
