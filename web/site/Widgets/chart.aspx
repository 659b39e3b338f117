<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="chart.aspx.cs" Inherits="Controls_chart" EnableViewState="false" EnableEventValidation="false" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= HttpUtility.JavaScriptStringEncode(title ?? GARTATRO.Tr.Do("Chart")) %>');
        <% if (error == "") { %>$.jqplot('chart<%= TabControlID %>', [<%= string.Join(", ", chartdata) %>], <%= chartoptions %>);<% } %>
    });
</script>
<div class="dragbox-content">
    <form class="frmwidget" id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display:none">
            <%= GARTATRO.Tr.Do("Report") %>: <asp:DropDownList ID="report" runat="server" /><br />
            <asp:RadioButtonList ID="charttype" runat="server" RepeatDirection="Horizontal">
                <asp:ListItem Value="pie" Selected="True">Pie</asp:ListItem>
                <asp:ListItem Value="donut">Donut</asp:ListItem>
                <asp:ListItem Value="bar">Bar</asp:ListItem>
                <asp:ListItem Value="line">Line</asp:ListItem>
            </asp:RadioButtonList>
            <%= GARTATRO.Tr.Do("Show top") %>: <asp:TextBox ID="txtshowtop" runat="server" /><br />
            <%= GARTATRO.Tr.Do("Height") %>: <asp:TextBox ID="txtheight" runat="server" /><br />
            <asp:CheckBox ID="chkdatatable" runat="server" Text="Show data" /><br />
            <asp:CheckBox ID="chkShowlegend" runat="server" Text="Show legend" />
            <asp:DropDownList ID="drplegendposition" runat="server">
                <asp:ListItem Value="e">Right</asp:ListItem>
                <asp:ListItem Value="s">Bottom</asp:ListItem>
                <asp:ListItem Value="w">Left</asp:ListItem>
                <asp:ListItem Value="n">Top</asp:ListItem>
            </asp:DropDownList><br />
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton" />
        </div>
        <% if (error != "") { %><p class="rred"><%: error %></p><% } else { %>
        <div id="chart<%= TabControlID %>" style="height: <%= height %>px;"></div>
        <a href="<%: MyUrl %>"><%: title %></a>
        <% } %>
        <asp:DataGrid ID="tabledata" runat="server" CssClass="widget2table" Visible="false" />
    </form>
</div>
