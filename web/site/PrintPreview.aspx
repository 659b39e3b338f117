<%@ Page Language="C#" AutoEventWireup="true" Culture="auto" meta:resourcekey="PageResource1" UICulture="auto"  CodeBehind="PrintPreview.aspx.cs" Inherits="PrintPreview"  ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%@ Import Namespace="System.Data" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">

    <% if (Request["type"].ToString() == "location") { %>
    <head runat="server">

        <title>Location - <%= assetdata.Rows[0]["AssetName"] %></title>

        <link rel="stylesheet" type="text/css" href="<%= ResolveUrl("~/css/style.aspx?" + GARTATRO.General.GetWebversion(false)) %>" />
        <script src="<%= ResolveUrl("~/js/jquery-1.9.1.min.js?" + GARTATRO.General.GetWebversion(false)) %>"></script>
        <script type="text/javascript" meta:resourcekey="RelationsJs">
            $(document).ready(function () {
                    <% if (Request["print"] != null && Request["print"] == "1") { %>
                        var temp = $('#map').clone();
                        $('body').html(temp);
                    <% } %>
                $('body').append('<div id="mask"></div><div id="popupqw" style="width:500px;height:300px;"></div>');

                $('#mask').on('click', function (e) {
                    e.preventDefault();
                    closepopup();
                });

                if ($('#map .positionedasset').length > 0) {
                    if (typeof window.devicePixelRatio != "undefined" && window.devicePixelRatio > 1) {
                        var width = $('#map .positionedasset').offsetWidth;
                        if (typeof width == "undefined") {
                            width = 100;
                        }
                        $('#map .positionedasset').each(function () {
                            $(this).css({ zoom: ((width / $(this).width())) });
                            $(this).width($(this).width() * ((width / $(this).width())));
                        });
                    }
                }

                <% foreach (DataRow dr in childassets.Rows) { %> <% int tmpval; if (Int32.TryParse(dr["posX"].ToString(), out tmpval) && Int32.TryParse(dr["posY"].ToString(), out tmpval))
                                                                  {
                                                                       if (Int32.Parse(dr["posX"].ToString()) > -1)
                                                                       { %>
                                var selectedclass = '<% try { %><%= (dr["AssetID"].ToString()==Request["AssetID"] ? "positionedasset":"")  %><% } catch { } %>';
                                selectedclass = '<% try { %><%= (dr["RelationID"].ToString()==Request["rid"] ? "positionedasset":"")  %><% } catch { } %>';
                                var childhtml = '<div data-left="<%: dr["posX"] %>" data-top="<%: dr["posY"] %>" style="position: absolute; left: <%: dr["posX"] %>px; top: <%: dr["posY"] %>px;" class="ui-draggable ui-widget-content draggable stippel assetpin ' + selectedclass + '" data-relation="<%: dr["RelationID"] %>" title="<%: dr["AssetName"] %>"><img src="<%= GARTATRO.General.PathPrefix() %>images/<%: dr["Icon"] %>" width="16" height="16"/><span><a class="popup" href="asset.aspx?AssetID=<%: dr["AssetID"] %>" rel="<%: dr["AssetID"] %>"><%= System.Web.HttpUtility.HtmlEncode(dr["AssetName"]) %></a></span>';
                                <% if (Request["basic"]==null || Request["basic"] != "1")
                                    { %>
                                <% if (dr["userdomain"].ToString() != "" && dr["username"].ToString() != "")
                                        { %>
                                        childhtml += '<br class="clear"/><div class="lastlogon" style="margin-top: 2px;"><img src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=<%= System.Web.HttpUtility.UrlEncode(dr["username"].ToString()) %>&domain=<%= System.Web.HttpUtility.UrlEncode(dr["userdomain"].ToString()) + "&size=16" + GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()) %>" alt="" width="16" height="16" style="float: left; border-radius: 2px;"/>';
                                        childhtml += '<a style="float: left;" href="#" class="popup" rel="u||<%: dr["userdomain"].ToString() %>||<%: dr["username"].ToString() %>"><%: dr["Displayname"] %></a></div>';
                                    <% } %>
                                        <% foreach (DataRow dr2 in ((System.Data.DataTable)dr["relations"]).Rows)
                                        { %>
                                        childhtml += '<br class="clear"/><div class="locrelation" style="margin-top: 2px;"><img src="<%= GARTATRO.General.PathPrefix() %>thumbnail.aspx?user=<%= System.Web.HttpUtility.UrlEncode(dr2["username"].ToString()) %>&domain=<%= System.Web.HttpUtility.UrlEncode(dr2["userdomain"].ToString()) + "&size=16" + GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", dr2["userdomain"].ToString(), dr2["username"].ToString()) %>" alt="" width="16" height="16" style="float: left; border-radius: 2px;"/>';
                                        childhtml += '<a style="float: left;" href="#" class="popup" rel="u||<%: dr2["userdomain"].ToString() %>||<%: dr2["username"].ToString() %>"><%: dr2["Displayname"] %></a></div>';  
                                    <% } %>
                                <% } %>
                                childhtml += '</div>';
                                $('#map').append(childhtml);
                            <% } 
                                                                      }
                                                                  } %>

                <% if (relationoffset != "0;0")
                    { %>
                    $('.assetpin').each(function () {
                        var left = ($(this).data('left')) - <%= relationoffset.Split(';')[0] %> + (parseInt(($(this).width()))/2);
                        var top = ($(this).data('top')) - <%= relationoffset.Split(';')[1] %> + (parseInt(($(this).height()))/2);
                        $(this).css({'left':left+'px', 'top':top + 'px'});
                    });
                <% } %>
                     
                 $(window).trigger('resize');
                });
            </script>
        </head>
        <body>
            <div id="map" style="overflow:hidden;position:relative;"><img style="width:100%;" src="<% string assetid = ""; try { assetid = Request["AssetID"]; } catch (Exception) { } if (System.IO.File.Exists(Server.MapPath("~/ ") + "assetpictures/" + assetid + ".jpg")) { %><%= GARTATRO.General.PathPrefix() %>assetpictures/<%= assetid %>.jpg?ddd=<%: new Random().Next(0, 10000) %><% } else { %><%= GARTATRO.General.PathPrefix() %>images/floormap.png<% } %>
                "/>
                    
            </div>
        </body>
    <% } %>
</html>
