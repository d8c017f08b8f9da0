<%@ Page Language="C#" Inherits="CarpaServer.ImportService.DownLoad" %>
<html>
<body>
    <form id="form1" runat="server">
        <asp:HyperLink ID="HyperLink1" runat="server" />
    </form>
</body>
</html>
