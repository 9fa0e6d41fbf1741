<%@ Page Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="MainDisplay.aspx.cs" Inherits="SpaceLaunch.MainDisplay" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <asp:ScriptManager runat="server" />
    <h2>Next five launches</h2>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server">
        <ContentTemplate>
            <asp:Timer ID="Timer1" runat="server" Interval="1000" OnTick="Timer1_Tick" />
            <div><img id="rocketImg1" runat="server" alt="" width="120" /><h3 id="rocketName1" runat="server" /><p id="rocketTimer1" runat="server" /><p id="rocketStart1" runat="server" /><p id="rocketLocation1" runat="server" /><p id="rocketMission1" runat="server" /></div>
            <div><img id="rocketImg2" runat="server" alt="" width="120" /><h3 id="rocketName2" runat="server" /><p id="rocketTimer2" runat="server" /><p id="rocketStart2" runat="server" /><p id="rocketLocation2" runat="server" /><p id="rocketMission2" runat="server" /></div>
            <div><img id="rocketImg3" runat="server" alt="" width="120" /><h3 id="rocketName3" runat="server" /><p id="rocketTimer3" runat="server" /><p id="rocketStart3" runat="server" /><p id="rocketLocation3" runat="server" /><p id="rocketMission3" runat="server" /></div>
            <div><img id="rocketImg4" runat="server" alt="" width="120" /><h3 id="rocketName4" runat="server" /><p id="rocketTimer4" runat="server" /><p id="rocketStart4" runat="server" /><p id="rocketLocation4" runat="server" /><p id="rocketMission4" runat="server" /></div>
            <div><img id="rocketImg5" runat="server" alt="" width="120" /><h3 id="rocketName5" runat="server" /><p id="rocketTimer5" runat="server" /><p id="rocketStart5" runat="server" /><p id="rocketLocation5" runat="server" /><p id="rocketMission5" runat="server" /></div>
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
