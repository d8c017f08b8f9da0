using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's MyHightAuditUtils page.
    /// </summary>
    public class MyHightAuditUtilsProxy : PageServiceProxy
    {
        public MyHightAuditUtilsProxy()
            : base("CarpaServer/CarpaServer.Report.MyHightAuditUtils.ajax")
        {
        }

        public bool CheckArLimit(Carpa.Collections.IHashObject row, CarpaServer.Common.Proxy.VchType vchType, System.Collections.IList detailData)
        {
            return base.Invoke<bool>("CheckArLimit", new Carpa.Collections.HashObject(new string[] { "row", "vchType", "detailData" }, new object[] { row, vchType, detailData }));
        }

        public bool CheckBtypeCQAR(Carpa.Collections.IHashObject row, CarpaServer.Common.Proxy.VchType vchType)
        {
            return base.Invoke<bool>("CheckBtypeCQAR", new Carpa.Collections.HashObject(new string[] { "row", "vchType" }, new object[] { row, vchType }));
        }

        public Carpa.Collections.IHashObject GetAuditData(int j, System.Collections.IList auditList)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetAuditData", new Carpa.Collections.HashObject(new string[] { "j", "auditList" }, new object[] { j, auditList }));
        }

        public decimal GetPreferenedTotal(Carpa.Collections.IHashObject row)
        {
            return base.Invoke<decimal>("GetPreferenedTotal", new Carpa.Collections.HashObject(new string[] { "row" }, new object[] { row }));
        }
    }
}
