<%@ Page Language="C#" AutoEventWireup="true" Inherits="hduser" MasterPageFile="~/helpdesk/helpdesk.master" %>
<%@ Import Namespace="System.Data" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<% DataRow hdu = hduserdata.Rows[0]; %>
    <h2><%: hdu["name"] %></h2>
<% if (editing) { %>
    <table class="configtable" id="edituser">
        <tr><td>Name:</td><td><input type="text" name="name" value="<%: hdu["name"] %>" /></td></tr>
        <tr><td>Username:</td><td><input type="text" name="username" value="<%: hdu["username"] %>" /></td></tr>
        <tr><td>Domain:</td><td><input type="text" name="userdomain" value="<%: hdu["userdomain"] %>" /></td></tr>
    </table>
<% } else { %>
    <table class="configtable">
        <tr><td>Username:</td><td><%: hdu["userdomain"] %>\<%: hdu["username"] %></td></tr>
    </table>
<% } %>
    <h3>Tickets</h3>
    <table class="reporttable" id="tickets">
        <tr><th>Ticket</th><th>Subject</th><th>Date</th></tr>
<% foreach (DataRow ticket in tickets.Rows) { %>
        <tr><td><%: ticket["ticketid"] %></td><td><%: ticket["subject"] %></td><td><%: ticket["date"] %></td></tr>
<% } %>
    </table>
    <h3>Recent ticket logons</h3>
    <table class="reporttable" id="ticketlogons">
        <tr><th>Ticket</th><th>Subject</th><th>Type</th><th>State</th><th>Date</th></tr>
<% foreach (DataRow logon in ticketlogons.Rows) { %>
        <tr><td><%: logon["ticketid"] %></td><td><%: logon["subject"] %></td><td><%: logon["tickettypeid"] %></td><td><%: logon["ticketstateid"] %></td><td><%: logon["date"] %></td></tr>
<% } %>
    </table>
</asp:Content>
