<%@ Page Language="C#" AutoEventWireup="true" CodeFile="UserActions.aspx.cs" Inherits="UserActions" EnableViewState="false" EnableEventValidation="false" %>
<% if (!IsPostBack && Request["action"] == "deleteuser") { %>
    <form id="frmDeleteUser" runat="server" class="frmConfigPopup">
        <p>Are you sure you want to delete this user?</p> 
    </form>
<% } else if (!IsPostBack && Request["action"] == "imgupload") { %>
    <form id="frmUploadImg" runat="server" method="post" name="frmUploadImg" class="frmConfigPopup" enctype="multipart/form-data" style="height: 100px;">
        <table>
            <tr>
                <td><asp:FileUpload ID="FileText" runat="server" size="35" name="FileText" accept=".jpg, .gif, .bmp, .png" /></td>
           
             </tr>
        </table>
        
        <span style="color: red;"><%= Server.HtmlEncode(Request["error"]) %></span>
   
        <div style="visibility: hidden">
            <asp:Button ID="btnOK" runat="server" Text="Upload" class="btn"/>
        </div>

        <div style="visibility:hidden; text-align: center; vertical-align: central" id="loading" >
            <img src="<%= LS.General.PathPrefix() %>images/loading.gif" />
            <br class="clear"/>
            <span style="font-family:Arial, Helvetica, sans-serif;font-size: 12px;">Processing File ...</span>
        </div>
    </form>
    
    <% } else if (!IsPostBack && Request["action"] == "logout") { Session.Abandon(); } %>
