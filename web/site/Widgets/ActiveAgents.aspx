<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ActiveAgents.aspx.cs" Inherits="Widgets_ActiveAgents" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" EnableSessionState="ReadOnly" %>
<%@ Import Namespace="System.Data" %>

<div class="dragbox-content">
    <script type="text/javascript">
        $(document).ready(function() {

            if ($('#agentsTbl<%=TabControlID %>').children().length == 0) {
                $("#agentsearch<%=TabControlID %>").parent().hide();
                $('#agentsTbl<%=TabControlID %>').append('<tr><td><%=GARTATRO.Tr.Do("No other agents in your team(s) active", GARTATRO.Tr.TranslationEncoding.JavaScript) %>.<\/td><\/tr>');
            }

                $("#agentsearch<%=TabControlID %>").on("keyup", function() {
                    var search = $('#agentsearch<%=TabControlID %>').val();
                    if (search == '') $("#agentsTbl<%=TabControlID %> tbody tr").show();
                    else {
                        $("#agentsTbl<%=TabControlID %> tbody tr").hide();
                        $("#agentsTbl<%=TabControlID %> tbody tr td:nth-child(2):Contains('" + search + "')").parent().show();
                        $("#agentsTbl<%=TabControlID %> tbody tr td:nth-child(3):Contains('" + search + "')").parent().show();
                    }
                });

            $('#WTitle<%=TabControlID %>', window.top.document).text('<%=GARTATRO.Tr.Do("Active agents", GARTATRO.Tr.TranslationEncoding.JavaScript) %>');
        });
        
    </script>
    <div style="margin:5px;">
        <span style="margin-right: 5px;"><%=GARTATRO.Tr.Do("Search") %> </span><input id="agentsearch<%=TabControlID %>" type="text" style="width: 202px;"/>
    </div>
    <div class="lijntje"></div>
    <table id="agentsTbl<%=TabControlID %>" style="width: 100%; margin-top:5px;">
        <% foreach (DataRow agent in ActiveAgents.Rows) {%>
            <tr>
                <td><img src="<%=GARTATRO.General.PathPrefix() %>Thumbnail.aspx?user=<%=System.Web.HttpUtility.UrlEncode(agent["username"].ToString()) %>&amp;domain=<%=System.Web.HttpUtility.UrlEncode(agent["userdomain"].ToString()) %>&amp;size=20&amp;file=<%= System.Web.HttpUtility.UrlEncode(agent["img"].ToString()) %><%= GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", agent["userdomain"].ToString(), agent["username"].ToString()) %>" alt="" width="20" height="20" hspace="6" style="margin: 0px;" class="avatar"></td>
                <td class="stippel" style="width: 100%;">
                    <%if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Agent) && !(agent["username"].ToString() == "Unauthenticated" && agent["userdomain"].ToString() == "..")) { %>
                        <a class="popup clientname" rel="u||<%=System.Web.HttpUtility.HtmlAttributeEncode(agent["userdomain"].ToString())%>||<%=System.Web.HttpUtility.HtmlAttributeEncode(agent["username"].ToString()) %>" style="margin-left: 10px; color: #0084B4;" href="/user.aspx?username=<%=System.Web.HttpUtility.UrlEncode(agent["username"].ToString()) %>&amp;userdomain=<%=System.Web.HttpUtility.UrlEncode(agent["userdomain"].ToString())%>"><%=System.Web.HttpUtility.HtmlEncode(agent["name"].ToString()) %></a>
                    <%
                        } else { %>
                        <span style="font-weight: bold; cursor: pointer; margin-left: 10px;" class="popup" rel="hdu||<%=System.Web.HttpUtility.HtmlAttributeEncode(agent["userid"].ToString()) %>" href="#"><%=System.Web.HttpUtility.HtmlEncode(agent["name"].ToString()) %></span>
                    <%} %>
                </td>
            </tr>    
        <%} %>
    </table>
    <%=AutoRefresh(50) %>
</div>
