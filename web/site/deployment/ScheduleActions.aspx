<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScheduleActions.aspx.cs" Inherits="deployment_ScheduleActions" %>
<span id="scheduleDate"><%= Session["ScheduleDate"] %></span> <span id="scheduleOffset"><%= Session["scheduleOffset"] %></span>
