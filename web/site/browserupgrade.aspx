<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="browserupgrade.aspx.cs" Inherits="BrowserUpgrade" %>
<!DOCTYPE html>
<html>
<head><title>Browser upgrade</title></head>
<body data-browser="<%: Session["browser"] %>">
    <p>Your browser is too old for this website. Please upgrade your browser.</p>
</body>
</html>
