<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tasks.aspx.gauge.cs" Inherits="Widgets_Tasks" EnableViewState="false" EnableEventValidation="false" %>
<%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>

<style type="text/css">

    #taskstbl<%= TabControlID %>
    {
        width: 100%;   
    }
    #taskstbl<%= TabControlID %> a > span:first-child
    {
        padding-top: 5px;
        padding-bottom: 10px;
        width: 140px;
    }
    #taskstbl<%= TabControlID %> tbody tr td:first-child img
    {
        margin-right: 6px;
    }
    #taskstbl<%= TabControlID %> a:hover
    {
        text-decoration: none;
        -webkit-user-select: none;
        -khtml-user-select: none;
        -moz-user-select: none;
        -o-user-select: none;
        user-select: none;
    }
    #taskstbl<%= TabControlID %> tbody tr td:first-child
    {
        
    }
    #taskstbl .empty
    {
        cursor: default;
    }
    #taskstbl .empty:hover
    {
        background-color: transparent;
    }
    #taskstbl tbody tr.header
    {
        background-color: rgb(101, 156, 214);
        color: white;
        font-weight: bold;
        -webkit-user-select: none;
        -khtml-user-select: none;
        -moz-user-select: none;
        -o-user-select: none;
        user-select: none;
        -webkit-user-select: none;
        -khtml-user-select: none;
        -moz-user-select: none;
        -o-user-select: none;
        user-select: none;
    }
    #taskstbl tbody tr.header td
    {
        border: none;
    }
    #taskstbl tbody tr.inheader td
    {
        border: none;
    }
    #taskstbl tbody tr.odd
    {
        background-color:#EDF3FE;
    }
    #taskstbl tbody tr.even
    {
        background-color:#FBFCFD;
    }
    #taskstbl tbody tr.header a
    {
        text-decoration:none;
        padding-top: 4px;
        padding-bottom: 5px;
        width: 100%;
        color: white;
    }
    #taskstbl tbody tr.header img
    {
        width: 16px;
        height: 16px;
        margin-top: 0px;
        border: none;
    }
    #taskstbl tbody tr.selected
    {
        background-color: rgb(193,210,238);
    }
    #taskstbl a > span:first-child
    {
        padding:5px;
        width: 100%;
    }
    .FormSectionContent form#WidgetForm #selectGauges
    {
        overflow: auto;
        height: 100px;
    }
    .inheader .totalCount
    {
        display: table-cell;
        text-align:right;
        float: right;
        cursor: default;
    }
    .fixHeader
    {
        position: fixed;
        top: 36px;
        left: 25px;
    }
    .noGauge
    {
        font-family: arial;
        font-size: 24px;
        color: black;
    }
    .coaClass
    {
        -webkit-transform-origin: 118px 92px; /* For OSX and windows*/
    }
    .coaChartTwoClass
    {
        -webkit-transform-origin: 118px 92px; /* For OSX and windows*/
    }
</style>

<script type="text/javascript">

    function rotate(rotor, x) {
        //!! ROTATION !!
        setInterval(function myRot() {
            rotor.css({ "-webkit-transform": 'rotate(' + x + 'deg)' });
            x = x + 2;
            if (x == 360) x = 0;
        }, 50);
    }

    $(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= GARTATRO.Tr.Do("Ticket info meter", GARTATRO.Tr.TranslationEncoding.JavaScript)%>');
        rotate($(".coaClass"), '<%=angle%>');
        rotate($(".coaChartTwoClass"), '<%=angleChartTwo%>');
        $('#<%= TabControlID %>showGauges #widgetId').val("widget<%= TabControlID %>");

        var i = $('#<%= TabControlID %>showGauges input').val().split("|");

        if ($('#<%= TabControlID %>showGauges input').val() == "showAll") {
            $("#widget<%= TabControlID %> .cbGauges").prop("checked", true);
            $("#widget<%= TabControlID %> .chart").show();
        }
        else {
            if (i.length > 1 && i[1].length > 0) {
                var j = i[1].split(",");
                for (var d = 0; d < j.length; d++) {
                    $("#<%= TabControlID %>selectGauges input#" + j[d]).prop("checked", true);
                    $("#" + i[0] + " #" + j[d].replace("-", "_")).show();

                    rotate($("#coa"), '<%=angle%>');
                    rotate($("#coaChartTwo"), '<%=angleChartTwo%>');
                }
            } else {
                $("<span class='noGauge'><%= GARTATRO.Tr.Do("No gauges to display", GARTATRO.Tr.TranslationEncoding.JavaScript)%></span>").appendTo($('#widget<%= TabControlID %>'));
            }
        }

        $(".gaugeName").each(function () {
            $(this).text($(this).text().replace("-", " "));
        });

        setToShow();
    });

    $(document).on('click', '#taskstbl<%= TabControlID %> .taskcompleted', function (e) {
        e.stopPropagation();
        e.preventDefault();
        var dit = $(this);
        $.post('<%=GARTATRO.General.PathPrefix()%>harddiskinfocmd.aspx', {
            assettype: $(this).attr('data-assettype'), username: $(this).attr('data-username'), assetname: $(this).attr('data-assetname'), diskname: $(this).attr('data-diskname'), diskid: $(this).attr('data-diskid'), field: $(this).attr('data-field'), computerid: $(this).attr('data-computerid'), volumetype: $(this).attr('data-volumetype')
        }, function (data) {
            if ($('#taskstbl #sub' + data.computerid).length) {
                if ($('#taskstbl #sub' + data.computerid).hasClass('hide')) {
                    $('#taskstbl #sub' + data.computerid).removeClass('hide');
                    dit.removeClass('expandout');
                    dit.addClass('expandin');
                } else {
                    $('#taskstbl #sub' + data.computerid).addClass('hide');
                    dit.removeClass('expandin');
                    dit.addClass('expandout');
                }
            } else {
                dit.removeClass('expandout');
                dit.addClass('expandin');
                $('#taskstbl #' + data.computerid).after(data.html);
            }
        }, "json");
    });

    $(document).on('click', '#<%= TabControlID %>selectGauges input', function () {
        setToShow();
    });
    
    function setToShow() {
        var exclst = '';
        $('#<%= TabControlID %>selectGauges input:checked').each(function () {
            if (exclst != '') exclst += ',';
            exclst += $(this).attr('data-id');
        });
        $('#<%= TabControlID %>showGauges input').val(exclst);
        $('#<%= TabControlID %>showGauges #widgetId').val("widget<%= TabControlID %>");
    }
</script>

<div class="dragbox-content" id="widget<%= TabControlID %>">
    <form class="frmwidget" id="WidgetForm" runat="server" target="frmwidget">
        <div class="editpanel" style="display:none">
            <span id="gTitle"><%=GARTATRO.Tr.Do("Show gauges")%></span>
            <div id="<%= TabControlID %>selectGauges">
                        <% foreach (string gaugeName in allGauges)
                            { %>
                                <label><input type="checkbox" ID="<%= gaugeName %>" class="cbGauges" data-id="<%=gaugeName%>" /> <span class="gaugeName"><%=GARTATRO.Tr.Do(gaugeName)%></span></label>
                                <br />
                          <% } %>
            </div>
            <br />
            <div id="<%= TabControlID %>showGauges">
                <asp:HiddenField ID="hfShowGauges" runat="server"></asp:HiddenField>
                <asp:HiddenField ID="widgetId" runat="server"></asp:HiddenField>
           </div>
            <asp:Button runat="server" ID="save" CssClass="widgetssavebutton"></asp:Button>
        </div>
    </form>
    <br />  
    <div id="charts<%= TabControlID %>">
        <div class="chart" id="unassigned_tickets">
            <span id="firstNumberChartOne">0</span>

            <img id="com" src="<%=GARTATRO.General.PathPrefix()%>css/images/gaugeMeter.png" alt="gauge" />
            <img id="coa" class="coaClass" src="<%=GARTATRO.General.PathPrefix()%>css/images/gaugeArrow.png" alt="arrow" />

            <span id="finalNumberChartOne"><%: (unassigned + assigned) %></span>
            
            <div>
                <span class="info1"><%=GARTATRO.Tr.Do("Assigned")%>: <%: assigned %></span>
                <span class="info2"><%=GARTATRO.Tr.Do("Open")%>: <%: unassigned %></span>
            </div>
        </div>

        <div class="chart" id="sla_violated">
            <span id="firstNumberChartTwo">0</span>

            <img id="comChartTwo" src="<%=GARTATRO.General.PathPrefix()%>css/images/gaugeMeter.png" alt="gauge" />
            <img id="coaChartTwo" class="coaChartTwoClass" src="<%=GARTATRO.General.PathPrefix()%>css/images/gaugeArrow.png" alt="arrow" />

            <span id="finalNumberChartTwo"><%: (intime + overtime) %></span>

            <div>
                <center><span class="info3"><%=GARTATRO.Tr.Do("SLA violated")%>: <%: overtime %></span></center>
            </div>
        </div>
    </div>

    <%= base.AutoRefresh(50)%>
</div>
