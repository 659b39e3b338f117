<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RSS_search.aspx.cs" Inherits="Widgets_RSS_search" EnableViewState="false" EnableEventValidation="false" %><% if (!IsPostBack) { %>
<form id="frmrsssearch" runat="server">
    <select name="selectedrss">
        <option value=""><%= GARTATRO.Tr.Do("Choose a feed") %></option>
        <option value="http://news.example/blog-rss.aspx"><%= GARTATRO.Tr.Do("Ralvorix blog") %></option>
    </select>
    <input type="submit" value="<%= GARTATRO.Tr.Do("Select") %>" />
</form>
<% } %>