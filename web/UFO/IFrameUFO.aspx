<%@ Page Language="C#" Inherits="CarpaServer.UFO.IFrameUFO" %>
<html>
<body>
    <form id="form1" runat="server">
        <input type="hidden" id="escTrueOrFalse" runat="server" />
        <input type="hidden" id="tempeId" runat="server" />
        <input type="hidden" id="actionType" runat="server" />
        <input type="hidden" id="createEtypeID" runat="server" />
        <input type="hidden" id="classID" runat="server" />
        <input type="hidden" id="templeName" runat="server" />
        <input type="hidden" id="stypeid" runat="server" />
        <input type="hidden" id="fyear" runat="server" />
        <input type="hidden" id="fperiod" runat="server" />
        <input type="hidden" id="shownotpost" runat="server" />
        <input type="hidden" id="f" runat="server" />
        <input type="hidden" id="templecategoryID" runat="server" />
    </form>
</body>
</html>
