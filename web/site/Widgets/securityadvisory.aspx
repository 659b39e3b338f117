<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="securityadvisory.aspx.cs" Inherits="Widgets_securityadvisory" %>
