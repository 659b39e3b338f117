<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="uptime.aspx.cs" Inherits="uptime" %>
<!DOCTYPE html>
<html>
<head><title>Uptime</title></head>
<body>
<% if (DsAsset.Rows.Count == 0 || DsAsset.Rows[0]["Lastseen"] == DBNull.Value) { %>
    <p>No uptime information for this asset.</p>
<% } else {
       DateTime lastseen = (DateTime)DsAsset.Rows[0]["Lastseen"];
       var user = GARTATRO.User.Current(); %>
    <h3>Last seen <%= lastseen.ToString(user.DateFormat + " " + user.DateFormatTime) %></h3>
    <div class="uptimeday" style="position: relative; width: <%= 1440 / minutesPerPixel %>px; height: <%= heightCalendarrows %>px; background: #eee;">
        <div class="seen" style="position: absolute; left: <%= (int)lastseen.TimeOfDay.TotalMinutes / minutesPerPixel %>px; width: 2px; height: <%= heightCalendarrows %>px; background: #090;"></div>
    </div>
    <table class="uptimecalendar" cellspacing="0">
    <% for (DateTime day = new DateTime(lastseen.Year, lastseen.Month, 1); day.Month == lastseen.Month; day = day.AddDays(1)) { %>
        <tr style="height: <%= heightCalendarrowsMonth %>px;"><td><%= day.ToString(user.DateFormat) %></td><td><div style="position: relative; width: <%= 1440 / minutesPerPixelMonth %>px; height: <%= heightCalendarrowsMonth - 2 %>px; background: #eee;"><% if (day == lastseen.Date) { %><div class="seen" style="position: absolute; left: <%= (int)lastseen.TimeOfDay.TotalMinutes / minutesPerPixelMonth %>px; width: 2px; height: 100%; background: #090;"></div><% } %></div></td></tr>
    <% } %>
    </table>
<% } %>
</body>
</html>
