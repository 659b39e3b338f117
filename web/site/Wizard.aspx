<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Wizard.aspx.cs" Inherits="Wizard" %>
<%@ Register TagPrefix="ls" Namespace="GARTATRO.CustomControls" Assembly="Ralvorix.Web" %>
<!DOCTYPE html>
<html>
<head><title>Ralvorix setup wizard</title></head>
<body>
<form id="frmwizard" runat="server">
    <h2>Ralvorix setup</h2>
    <table class="configtable">
        <tr><td>Server:</td><td><%: ServerName %></td></tr>
        <tr><td>DNS domain:</td><td><%: DNSDomainName %></td></tr>
        <tr><td>NetBIOS name:</td><td><%: NetbiosName %></td></tr>
        <tr><td>Domain member:</td><td><%= IsDomain ? "Yes" : "No" %></td></tr>
        <tr><td>Signed in as:</td><td><%: Currentuser %></td></tr>
    </table>
    <h3>What to scan</h3>
    <p><asp:CheckBox ID="ScanDom" runat="server" Text="The domain" /> <asp:Label ID="lblDomain" runat="server" /></p>
    <p><asp:CheckBox ID="ScanIP" runat="server" Text="The IP range" /> <asp:TextBox ID="IPstart" runat="server" /> - <asp:TextBox ID="IPend" runat="server" /></p>
    <h3>Credentials</h3>
    <table class="configtable">
        <tr><td>Windows password of <%: Currentuser %>:</td><td><ls:LsPasswordControl ID="passwordControlWin" runat="server" /></td></tr>
        <tr><td>SNMP community:</td><td><asp:TextBox ID="SNMPcom" runat="server" Text="public" /></td></tr>
        <tr><td>SSH login and password:</td><td><asp:TextBox ID="SSHUsername" runat="server" /> <ls:LsPasswordControl ID="passwordControlSSH" runat="server" /></td></tr>
        <tr><td>VMware login and password:</td><td><asp:TextBox ID="VMwareUsername" runat="server" /> <ls:LsPasswordControl ID="passwordControlVMware" runat="server" /></td></tr>
    </table>
    <h3>Date format</h3>
    <asp:RadioButtonList ID="dateformat" runat="server">
        <asp:ListItem Value="dd/MM/yyyy" Selected="True">dd/MM/yyyy</asp:ListItem>
        <asp:ListItem Value="MM/dd/yyyy">MM/dd/yyyy</asp:ListItem>
        <asp:ListItem Value="yyyy-MM-dd">yyyy-MM-dd</asp:ListItem>
    </asp:RadioButtonList>
</form>
</body>
</html>
