<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Widgets_securityadvisory.cs" Inherits="Widgets_securityadvisory" %>
