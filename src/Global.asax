<%@ Application Language="C#" Inherits="SpaceLaunch.Global" %>
