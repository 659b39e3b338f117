<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="gotopage.aspx.cs" Inherits="Gotopage" EnableViewState="false" %>
<!DOCTYPE html>
<html>
<head>
    <title>Ralvorix</title>
</head>
<body>
    <span style="color: #ff0000;">&quot;<%: Request["l"] %>&quot; was not found.</span>
</body>
</html>
