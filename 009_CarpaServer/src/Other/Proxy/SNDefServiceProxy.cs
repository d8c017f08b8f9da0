using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's SNDef page.
    /// </summary>
    public class SNDefServiceProxy : PageServiceProxy
    {
        public SNDefServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SNDefService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CheckComputerID(int arg0, string macValue, string pcNumber)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckComputerID", new Carpa.Collections.HashObject(new string[] { "arg0", "macValue", "pcNumber" }, new object[] { arg0, macValue, pcNumber }));
        }

        public void GetBillHead(string vchtype, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetBillHead", new Carpa.Collections.HashObject(new string[] { "vchtype" }, new object[] { vchtype }), onSuccess);
        }

        public void GetComputerID(string macValue, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetComputerID", new Carpa.Collections.HashObject(new string[] { "macValue" }, new object[] { macValue }), onSuccess);
        }

        public void GetSNFormat(string vchtype, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetSNFormat", new Carpa.Collections.HashObject(new string[] { "vchtype" }, new object[] { vchtype }), onSuccess);
        }

        public string GetSNFormat1(string item)
        {
            return base.Invoke<string>("GetSNFormat1", new Carpa.Collections.HashObject(new string[] { "item" }, new object[] { item }));
        }

        public void GetSysCon(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetSysCon", new Carpa.Collections.HashObject(), onSuccess);
        }

        public Carpa.Collections.IHashObject SaveComputerID(int arg0, int cmpID, string pcNumber)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("SaveComputerID", new Carpa.Collections.HashObject(new string[] { "arg0", "cmpID", "pcNumber" }, new object[] { arg0, cmpID, pcNumber }));
        }

        public void SaveSNFormat(Carpa.Collections.IHashObject dbthead)
        {
            base.Invoke("SaveSNFormat", new Carpa.Collections.HashObject(new string[] { "dbthead" }, new object[] { dbthead }));
        }

        public void SaveSysData(Carpa.Collections.IHashObject iho, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveSysData", new Carpa.Collections.HashObject(new string[] { "iho" }, new object[] { iho }), onSuccess);
        }

        public void SaveSysValue(System.Collections.IList arg0, Carpa.Collections.IHashObject pars, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveSysValue", new Carpa.Collections.HashObject(new string[] { "arg0", "pars" }, new object[] { arg0, pars }), onSuccess);
        }
    }
}
