<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="SpaceLaunch._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:Label ID="LatLabel" runat="server" AssociatedControlID="userLat" Text="Latitude" />
    <asp:TextBox ID="userLat" runat="server" />
    <asp:Label ID="LongLabel" runat="server" AssociatedControlID="userLon" Text="Longitude" />
    <asp:TextBox ID="userLon" runat="server" />
    <asp:Button ID="SubmitBtn0" runat="server" Text="Show launches" OnClick="SubmitBtn_Click" />
</asp:Content>
