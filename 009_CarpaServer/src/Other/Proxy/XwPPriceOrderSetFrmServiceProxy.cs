using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's XwPPriceOrderSetFrm page.
    /// </summary>
    public class XwPPriceOrderSetFrmServiceProxy : PageServiceProxy
    {
        public XwPPriceOrderSetFrmServiceProxy()
            : base("CarpaServer/CarpaServer.Other.XwPPriceOrderSetFrmService.ajax")
        {
        }

        /// <summary>Whether the price kind still exists.</summary>
        public bool IsExistPRTypeId(string prtypeid)
        {
            return base.Invoke<bool>("IsExistPRTypeId", new Carpa.Collections.HashObject(new string[] { "prtypeid" }, new object[] { prtypeid }));
        }

        public System.Collections.IList GetgridDataSource(string gtype)
        {
            return base.Invoke<System.Collections.IList>("GetgridDataSource", new Carpa.Collections.HashObject(new string[] { "gtype" }, new object[] { gtype }));
        }

        public System.Collections.IList GetRgrid(string arg0, string gtype)
        {
            return base.Invoke<System.Collections.IList>("GetRgrid", new Carpa.Collections.HashObject(new string[] { "arg0", "gtype" }, new object[] { arg0, gtype }));
        }

        public void Return(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("Return", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void Save(System.Collections.IList operateData, string deleteString, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("Save", new Carpa.Collections.HashObject(new string[] { "operateData", "deleteString" }, new object[] { operateData, deleteString }), onSuccess);
        }
    }
}
