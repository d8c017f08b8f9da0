using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's SwitchBillPage page.
    /// </summary>
    public class SwitchBillPageServiceProxy : PageServiceProxy
    {
        public SwitchBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.SwitchBillPageService.ajax")
        {
        }

        /// <summary>
        /// Whether the product has stock in the unit's outsourcing store.
        /// </summary>
        public bool CheckComOth(string ptypeid, string btypeid)
        {
            return base.Invoke<bool>("CheckComOth", new Carpa.Collections.HashObject(new string[] { "ptypeid", "btypeid" }, new object[] { ptypeid, btypeid }));
        }

        /// <summary>
        /// The materials of the product's bill of materials for the unit.
        /// </summary>
        public void GetBomChildType(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetBomChildType", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// The bill of materials that GetBomChildType read (rnet, ndxqty).
        /// </summary>
        public void GetBomObj(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetBomObj", new Carpa.Collections.HashObject(), onSuccess);
        }
    }
}
