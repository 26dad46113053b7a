<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="GridNavigator.ascx.cs" Inherits="WebApp.UserControl.GridNavigator" %>
