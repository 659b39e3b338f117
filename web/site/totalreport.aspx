<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="totalreport.aspx.cs" Inherits="Totalreport" %>
