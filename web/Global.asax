<%@ Application Inherits="CarpaServer.Global" Language="C#" %>
