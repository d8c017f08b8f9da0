using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's BarCodePrint page.
    /// </summary>
    public class BarCodePrintServiceProxy : PageServiceProxy
    {
        public BarCodePrintServiceProxy()
            : base("CarpaServer/CarpaServer.Other.BarCodePrintService.ajax")
        {
        }

        public System.Collections.IList GetBarCodeList(string pTypeID)
        {
            return base.Invoke<System.Collections.IList>("GetBarCodeList", new Carpa.Collections.HashObject(new string[] { "pTypeID" }, new object[] { pTypeID }));
        }

        public string GetMultBarCodeString(string pTypeId, string arg1)
        {
            return base.Invoke<string>("GetMultBarCodeString", new Carpa.Collections.HashObject(new string[] { "pTypeId", "arg1" }, new object[] { pTypeId, arg1 }));
        }
    }
}
