<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="UcAodaMenu.ascx.cs" Inherits="PermitWebApp.UserControl.UcAodaMenu" %>
