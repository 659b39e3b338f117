<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="QuickSearch.aspx.cs" Inherits="QuickSearch" %>
