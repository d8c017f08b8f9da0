using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ItemSaleBillPage page.
    /// </summary>
    public class ItemSaleBillPageServiceProxy : PageServiceProxy
    {
        public ItemSaleBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ItemSaleBillPageService.ajax")
        {
        }

        /// <summary>
        /// The component's retail price (preprice4).
        /// </summary>
        public Carpa.Collections.IHashObject GetItemPtypeQtyPrice(Carpa.Collections.IHashObject row)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetItemPtypeQtyPrice", new Carpa.Collections.HashObject(new string[] { "row" }, new object[] { row }));
        }

        /// <summary>
        /// The item's retail price (preprice4).
        /// </summary>
        public decimal GetypeIsReperice4(string istypeid)
        {
            return base.Invoke<decimal>("GetypeIsReperice4", new Carpa.Collections.HashObject(new string[] { "istypeid" }, new object[] { istypeid }));
        }

        /// <summary>
        /// The components of an ordered item.
        /// </summary>
        public void LoadItemOrderDly(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadItemOrderDly", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// The components of an item.
        /// </summary>
        public void LoadItemSalePtype(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadItemSalePtype", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess);
        }
    }
}
