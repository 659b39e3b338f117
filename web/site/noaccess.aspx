<%@ Page Language="C#" EnableViewState="false" %>
<!DOCTYPE html>
<html>
<head><title>No access</title></head>
<body>
    <p>You do not have the permissions to see this page.</p>
    <% if (Request["failed"] == "1") { %><p>Missing permissions: <strong id="permissions"><%: Request["permissions"] %></strong></p><% } %>
</body>
</html>
