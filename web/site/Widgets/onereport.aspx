<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="onereport.aspx.cs"
    Inherits="Controls_onereport" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<% Response.CacheControl = "no-cache";
   Response.AddHeader("Pragma", "no-cache");
   Response.Expires = -1;
   if(State != null) { %>

<script type="text/javascript">
    $(document).ready(function() {
        $('#WTitle<%= TabControlID %>', window.top.document).text("<%= HttpUtility.HtmlEncode(title) %>");


        //scroll ??
        <% int h; if (int.TryParse(height, out h)) { %>

        $("#reptablewrapper<%= TabControlID %>").css("height", <%= HttpUtility.HtmlEncode(h) %>);
        $("#reptablewrapper<%= TabControlID %>").css("overflow", "scroll");
        $("#reptablewrapper<%= TabControlID %>").css("min-height", "70px");

        <% } %>
        $("#drbox<%= TabControlID %>  #reptablewrapper<%= TabControlID %>").show();


        $("#reptablewrapper<%= TabControlID %>").scroll(function() {
            $('#fixedhead<%= TabControlID %>').css({ 'margin-left': 0 - $(this).scrollLeft() });
        });
        $("#drbox<%= TabControlID %>").closest("div.dragbox ").css("padding-left", "0px");




        $("#drbox<%= TabControlID %>").off("click", "#fixedhead<%= TabControlID %> thead tr:first th:not(:last-child)");
        $("#drbox<%= TabControlID %>").on("click", "#fixedhead<%= TabControlID %> thead tr:first th:not(:last-child)", function(event) {
             var d = $(this);
            if (d.hasClass("sorting_asc")) {
                $("#fixedhead<%= TabControlID %> th").removeClass("sorting_desc");
                $("#fixedhead<%= TabControlID %> th").removeClass("sorting_asc");
                d.addClass("sorting_desc");
            }
            else {
                $("#fixedhead<%= TabControlID %> th").removeClass("sorting_desc");
                $("#fixedhead<%= TabControlID %> th").removeClass("sorting_asc");
                d.addClass("sorting_asc");
            }
            Getreport<%= TabControlID %>();
        });

      $("#drbox<%= TabControlID %>").off("keyup", ".filtercol");
      $("#drbox<%= TabControlID %>").on("keyup",".filtercol" , function (event) {
            //clear current page
            clearTimeout(window.timeout<%= TabControlID %>);
            window.timeout<%= TabControlID %> = setTimeout(function () {  Getreport<%= TabControlID %>(); }, 600);
        });
        Getreport<%= TabControlID %>();
    });

    function Getreport<%= TabControlID %>() {
        var table = $("#reptable<%= TabControlID %>");
        var empty = table.hasClass("empty");
        table.removeClass("empty");

         //search fields
        var search = new Object();
        $("#fixedhead<%= TabControlID %> thead tr input").each(function() {
            if(this.value != "") {
                search[this.id] = this.value;
            }
        });
        //get sort
        var sort = "";
        var th = $("#fixedhead<%= TabControlID %> tr:first-child th").off("click");

        
        var url = "<%= GARTATRO.General.PathPrefix()%>ReportJson.aspx?det=<%= HttpUtility.HtmlEncode(report.SelectedValue) %>&top=<%= HttpUtility.HtmlEncode(top) %>&page=1" + sort;
        $.post(url, search, function(ret) {
            var data = $.parseJSON(ret);
            if (data.Error) {
                $("#fixedhead<%= TabControlID %>").remove();
                $("#reptablewrapper<%= TabControlID %>").remove();
                $("#drbox<%= TabControlID %> .dragbox-content").append("<p style='color:red; margin-left:15px'>"+data.Emsg+"</p>");
            } else {
                if ( <%= HttpUtility.HtmlEncode(top) %> < data.Emsg) $('#WTitle<%= TabControlID %>', window.top.document).text("<%= HttpUtility.HtmlEncode(title) %> (<%= HttpUtility.HtmlEncode(top) %>/" + data.Emsg + ")");
                else $('#WTitle<%= TabControlID %>', window.top.document).text("<%= HttpUtility.HtmlEncode(title) %> " + data.Emsg);
                $("#fixedhead<%= TabControlID %>").remove();
                $("#reptablewrapper<%= TabControlID %>").before("<table id=\"fixedhead<%= TabControlID %>\" ><thead>" + data.fixedhead + "</thead></table>");
                changeCulumnNames('reptablewrapper<%= TabControlID %>');
                changeCulumnNames('fixedhead<%= TabControlID %>');

                //calc colmn width
                $("#fixedhead<%= TabControlID %> thead tr:first th:not(:last-child)").each(function(key, obj) {
                    var w = $("tbody tr:first td:nth-child(" + (key + 1) + ")", table).width();
                    var minw = $("#fixedhead<%= TabControlID %> tbody tr:first td:nth-child(" + (key + 1) + ")").width();
                    if (w < minw) w = minw;
                    $(this).css("min-width", w + "px");
                    $(this).css("max-width", w + "px");
                    $(this).css("width", w + "px");
                    //por el overflow 400px para arribaxs
                    $("tbody td:nth-child(" + (key + 1) + ")", table).css("min-width", w + "px");
                    $("tbody td:nth-child(" + (key + 1) + ")", table).css("max-width", w + "px");
                    $("tbody td:nth-child(" + (key + 1) + ")", table).css("width", w + "px");
                });
            } 
        });   
    };
</script>
<% } %>
  <style>


  #fixedhead<%= TabControlID %> {
    	float: left;
    	border-left: none;         
    }
    
    #reptable<%= TabControlID %> thead tr th:not(:last-child)
    {
	    border-left: none; 
    }

    #reptable<%= TabControlID %> tbody tr td:not(:last-child)
    {
	    border-left: none; 
    }

    #reptable<%= TabControlID %> tbody tr:nth-child(odd)
    {
        background-color: #F6F6F6;
    }
        
    .uneven 
    {
        background-color: #f6f6f6;   
    }
  </style>

  <form id="WidgetForm" target="frmwidget" runat="server">

      <div class="dragbox-content"  style="padding: 0;">
        <div class="editpanel" style="display: none">
    <table border="0" cellspacing="2" cellpadding="2">
      <tr>
        <td>Report:</td>
        <td>
          <asp:DropDownList ID="report" runat="server"> </asp:DropDownList>
        </td>
      </tr>
      <tr>
        <td>Height:</td>
        <td>
          <asp:TextBox ID="txtheight" runat="server"></asp:TextBox>      
        </td>
      </tr>  
      <tr>
        <td>Limit results:</td>
        <td>
          <asp:TextBox ID="txtTop" runat="server"></asp:TextBox>      
        </td>
      </tr>
      <tr>
        <td>&nbsp;</td>
        <td>
          <asp:Button ID="save" runat="server" CssClass="widgetssavebutton" />      
        </td>
      </tr>
    </table>
        </div>
        <div id="reptablewrapper<%= TabControlID %>" >
<table id="reptable<%= TabControlID %>" class="reporttable empty"  cellpadding="0" cellspacing="0" >
    <thead id="reptablehead"></thead>
   <tbody></tbody>
   </table></div>

    </div>
</form>
