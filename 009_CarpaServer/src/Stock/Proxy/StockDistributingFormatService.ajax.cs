/*
 * Proxy with one call, Save, which sends a format string under the key formatstring through the
 * untyped Invoke, so onSuccess receives no result value.
 */
namespace CarpaServer.Stock.Proxy
{
    public class StockDistributingFormatServiceProxy : Carpa.Net.PageServiceProxy
    {
        public StockDistributingFormatServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockDistributingFormatService.ajax") { }
        public void Save(string formatstring, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            string m = "Save";
            string[] n = new string[1];
            n[0] = "formatstring";
            object[] p = new object[1];
            p[0] = formatstring;
            base.Invoke(m, new Carpa.Collections.HashObject(n, p), onSuccess);
        }
    }
}
