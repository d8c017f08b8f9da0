using Carpa.Net;

namespace CarpaServer.Bill.ItemSaleBill.Proxy
{
    /// <summary>
    /// The page service of the client's ItemSalePtypeSel page.
    /// </summary>
    public class ItemSalePtypeSelServiceProxy : PageServiceProxy
    {
        public ItemSalePtypeSelServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ItemSaleBill.ItemSalePtypeSelService.ajax")
        {
        }

        public Carpa.Collections.IHashObject GetItemPtypeQtyPrice(Carpa.Collections.IHashObject rowData)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetItemPtypeQtyPrice", new Carpa.Collections.HashObject(new string[] { "rowData" }, new object[] { rowData }));
        }
    }
}
