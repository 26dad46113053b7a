<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ADACMenu.ascx.cs" Inherits="WebApp.UserControl.ADACMenu" %>
