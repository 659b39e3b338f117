<%@ Page Language="C#" %>
<% Server.Transfer("~/reporttest.aspx"); %>
