<%@ Page Language="C#" AutoEventWireup="true" CodeFile="totalreport.aspx.cs" Inherits="Totalreport" %>
