<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="quicksearch.2.aspx.cs" Inherits="QuickSearch" %>
