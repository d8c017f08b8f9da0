/*
 * Client-side proxy for the product unit service; doDel sends one integer id to the remote doDel
 * method and hands the reply to the callback.
 */
namespace CarpaServer.Base.Proxy
{
    public class PtypeUnitServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PtypeUnitServiceProxy() : base("CarpaServer/CarpaServer.Base.PtypeUnitService.ajax") {}

        public void doDel(int id, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            // The method name and the key id are sent as plain strings, so renaming either changes
            // what is requested.
            var m = "doDel";
            var p = new string[] { "id" };
            var v = new object[] { id };

            Invoke(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }
    }
}
