<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="tasks.aspx.cs" Inherits="Widgets_Tasks" EnableViewState="false" EnableEventValidation="false" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%= TabControlID %>', window.top.document).text('<%= GARTATRO.Tr.Do("Tasks", GARTATRO.Tr.TranslationEncoding.JavaScript) %>');
    });
</script>
<div class="dragbox-content">
    <table id="taskstbl<%= TabControlID %>">
        <% if (hdcache == null || hdcache.EventReminders.Count == 0) { %>
        <tr class="empty"><td><%= GARTATRO.Tr.Do("No reminders", GARTATRO.Tr.TranslationEncoding.Html) %></td></tr>
        <% } else foreach (var reminder in hdcache.EventReminders) { %>
        <tr><td><%: reminder.Description %></td><td><%= reminder.DueString %></td></tr>
        <% } %>
    </table>
    <%= AutoRefresh(50) %>
</div>
