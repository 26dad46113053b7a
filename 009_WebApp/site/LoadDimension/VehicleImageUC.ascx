<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="VehicleImageUC.ascx.cs" Inherits="WebApp.LoadDimension.VehicleImageUC" %>
<%-- The vehicle drawing: the Flex movie, given its flashvars, drawn by initializeFlexFunction.
     ../Flex/VehicleConfirmImage.swf is not in the first commit: the file there is a blank placeholder. --%>
<object id="VehicleConfirmImage" type="application/x-shockwave-flash" data="../Flex/VehicleConfirmImage.swf" width="600" height="200">
    <param name="movie" value="../Flex/VehicleConfirmImage.swf" />
    <param name="flashvars" value="<%= HttpUtility.HtmlAttributeEncode(flashvars) %>" />
</object>
<script type="text/javascript"><%= initializeFlexFunction %></script>
