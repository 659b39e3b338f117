<%@ Control Language="C#" AutoEventWireup="true" Inherits="QueryBuilderReport" %>
<%@ Register Assembly="ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control" Namespace="ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control" TagPrefix="AQB" %>
<asp:HiddenField ID="dBobjName" runat="server" />
<asp:ScriptManager ID="ScriptManager1" runat="server"></asp:ScriptManager>
  <script src="js/jquery.browser.min.js" type="text/javascript"></script>
<script type="text/javascript">
    <%= javascript %>

</script>
<AQB:QueryBuilderControl ID="QueryBuilderControl1" runat="server" Language="en" MultipleQueriesPerSession="true" QueryBuilder-QueryStructureTreeOptions-TreeVisible="true" OnInit="QueryBuilderControl1_Init" OnSqlError="queryBuilder1_SqlError" OnSQLUpdated="QueryBuilderControl1_OnSQLUpdated" />
       
   <div id="all">
	<div class="header">
	</div>
	<div id="content-container">
	   
		<div id="qb-ui" >
			
			<div id="center" style="margin-left: 0px; padding-right: 200px;">
		        <AQB:SubQueryNavigationBar ID="SubQueryNavigationBar1" runat="server" />
                <div id="DropoffCanvas" style="width: 100%;">
				    <AQB:Canvas ID="Canvas1" runat="server" />
                </div>
				<AQB:Grid ID="Grid1" runat="server" />
				<AQB:StatusBar ID="statbar" runat="server" />
                <asp:UpdatePanel ID="UpdatePanel1" runat="server">
                    <Triggers>
                        <asp:AsyncPostBackTrigger ControlID="Save" EventName="Click" />
                    </Triggers>
                </asp:UpdatePanel>
	
	
            <asp:Button ID="Save" runat="server" Text="Save" OnClick="SaveQuery" />
            <asp:Button ID="Execute" runat="server" Text="Execute" OnClick="ExecuteQuery" />
            <asp:Button ID="SaveAs" runat="server" Text="Save As" OnClick="SaveQueryAs" />
                

               
                <AQB:SqlEditor ID="SQLEditor1" runat="server" Width="100%" />
               
			</div>
           
             <div id="boom" style="position: fixed; padding-top: 40px;top:0; right: 0;">
                <AQB:ObjectTree ID="ObjectTree1" runat="server" ItemsPerPage="999" GroupingType="2" PreloadedPagesCount="900" SortingType="0" />
             </div>
		</div>

	</div>
	
	
</div>
