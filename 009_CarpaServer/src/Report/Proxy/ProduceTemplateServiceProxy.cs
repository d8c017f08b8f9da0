using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's ProduceTemplate page.
    /// </summary>
    public class ProduceTemplateServiceProxy : PageServiceProxy
    {
        public ProduceTemplateServiceProxy()
            : base("CarpaServer/CarpaServer.Report.ProduceTemplateService.ajax")
        {
        }

        public System.Collections.IList CheckProdure(Carpa.Collections.IHashObject parms)
        {
            return base.Invoke<System.Collections.IList>("CheckProdure", new Carpa.Collections.HashObject(new string[] { "parms" }, new object[] { parms }));
        }

        public int CheckPtype(int id)
        {
            return base.Invoke<int>("CheckPtype", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }));
        }

        public int CheckTemplateExist(int id)
        {
            return base.Invoke<int>("CheckTemplateExist", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }));
        }

        public void DelProdure(Carpa.Collections.IHashObject parms, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DelProdure", new Carpa.Collections.HashObject(new string[] { "parms" }, new object[] { parms }), onSuccess);
        }

        public string GetSn(string macAddress)
        {
            return base.Invoke<string>("GetSn", new Carpa.Collections.HashObject(new string[] { "macAddress" }, new object[] { macAddress }));
        }

        public void IncVchNumberDraft(int p1, string macAddress)
        {
            base.Invoke("IncVchNumberDraft", new Carpa.Collections.HashObject(new string[] { "p1", "macAddress" }, new object[] { p1, macAddress }));
        }

        public int SaveToDly(Carpa.Collections.IHashObject model)
        {
            return base.Invoke<int>("SaveToDly", new Carpa.Collections.HashObject(new string[] { "model" }, new object[] { model }));
        }

        public int SaveToDlyNdx(Carpa.Collections.IHashObject ndxModel)
        {
            return base.Invoke<int>("SaveToDlyNdx", new Carpa.Collections.HashObject(new string[] { "ndxModel" }, new object[] { ndxModel }));
        }
    }
}
