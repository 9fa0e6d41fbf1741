<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Contact.aspx.cs" Inherits="SpaceLaunch.Contact" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Contact</h2>
    <p>Write to the SpaceLaunch team at contact@spacelaunch.example.</p>
</asp:Content>
