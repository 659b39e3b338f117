<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AssetActions.aspx.cs" Inherits="AssetActions" EnableViewState="false" %>
<% if (Request["action"] == "uploadmap") { %><!DOCTYPE html>
<html>
<body>
    <form method="post" enctype="multipart/form-data">
        <input type="file" name="picture" accept="image/jpeg" /> <input type="submit" value="Upload" />
    </form>
<% if (Request.Files.Count > 0) { %>
    <script type="text/javascript">window.parent.mapuploaded();</script>
<% } %>
</body>
</html>
<% } %>
