/*
 * Points the base page proxy at its .ajax address and exposes three remote calls, each in a form
 * taking onSuccess and a form without it. GetPackDetailByPackID and refreshStockDistribution yield
 * an IList, while SetStockGroupTrack yields nothing typed. Each pair builds the same key set
 * separately, so a key change must be made in both overloads.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.vch.Proxy
{
    public class SetColorSizeServiceProxy : PageServiceProxy
    {
        public SetColorSizeServiceProxy()
            : base("CarpaServer/CarpaServer.vch.SetColorSizeService.ajax")
        {
        }

        public void GetPackDetailByPackID(string packid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke<IList>("GetPackDetailByPackID", new HashObject(new string[] { "packid" }, packid), onSuccess, null);
        }

        public IList GetPackDetailByPackID(string packid)
        {
            // Returns the IList directly instead of handing it to a callback.
            return base.Invoke<IList>("GetPackDetailByPackID", new HashObject(new string[] { "packid" }, packid));
        }

        public void refreshStockDistribution(int colorid, int sizeid, string ptypeid, string businesstype, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // The remote name string keeps the lower-case first letter of the C# method, and keys
            // and values pair by array position.
            base.Invoke<IList>("refreshStockDistribution", new HashObject(new string[] { "colorid", "sizeid", "ptypeid", "businesstype" }, new object[] { colorid, sizeid, ptypeid, businesstype }), onSuccess, null);
        }

        public IList refreshStockDistribution(int colorid, int sizeid, string ptypeid, string businesstype)
        {
            // Must keep the same four keys, in the same order, as the callback form above.
            return base.Invoke<IList>("refreshStockDistribution", new HashObject(new string[] { "colorid", "sizeid", "ptypeid", "businesstype" }, new object[] { colorid, sizeid, ptypeid, businesstype }));
        }

        public void SetStockGroupTrack(int groupid, string businesstype, WebServiceSucceedEventHandler onSuccess)
        {
            // The non-generic Invoke is used here, so onSuccess gets no typed result.
            base.Invoke("SetStockGroupTrack", new HashObject(new string[] { "groupid", "businesstype" }, new object[] { groupid, businesstype }), onSuccess, null);
        }

        public void SetStockGroupTrack(int groupid, string businesstype)
        {
            // Same keys as the callback form; nothing is returned.
            base.Invoke("SetStockGroupTrack", new HashObject(new string[] { "groupid", "businesstype" }, new object[] { groupid, businesstype }));
        }
    }
}
