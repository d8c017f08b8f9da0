using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's GroupPtypeInput page (a combination set's header and lines),
    /// written from GroupPtypeInputAction's calls, beside GroupPtypeListServiceProxy of its list page.
    /// </summary>
    public class GroupPtypeInputServiceProxy : PageServiceProxy
    {
        public GroupPtypeInputServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.GroupPtypeInputService.ajax")
        {
        }

        /// <summary>
        /// The price of the goods in the unit (0 the base unit).
        /// </summary>
        public decimal GetUnitPrice(string ptypeid, int unit)
        {
            return base.Invoke<decimal>("GetUnitPrice", new Carpa.Collections.HashObject(new string[] { "ptypeid", "unit" }, new object[] { ptypeid, unit }));
        }

        /// <summary>
        /// The header of a set (qrytype ITEMSALE_INPUT_M, id); empty when there is none.
        /// </summary>
        public Carpa.Collections.IHashObject GroupPtypeQryNdx(Carpa.Collections.IHashObject args)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GroupPtypeQryNdx", new Carpa.Collections.HashObject(new string[] { "args" }, new object[] { args }));
        }

        /// <summary>
        /// The lines of a set (qrytype ITEMSALEDETAIL_INPUT_D, mid, wheresql).
        /// </summary>
        public void GroupPtypeQryDel(Carpa.Collections.IHashObject args, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GroupPtypeQryDel", new Carpa.Collections.HashObject(new string[] { "args" }, new object[] { args }), onSuccess);
        }

        /// <summary>
        /// Saves the header of a set: result (0 when saved), @retmsg, @retistypeid.
        /// </summary>
        public Carpa.Collections.IHashObject ItemSaleInsert(Carpa.Collections.IHashObject args)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("ItemSaleInsert", new Carpa.Collections.HashObject(new string[] { "args" }, new object[] { args }));
        }

        /// <summary>
        /// Deletes the lines of a set before they are saved again.
        /// </summary>
        public void DeleteItemSale(string istypeid)
        {
            base.Invoke("DeleteItemSale", new Carpa.Collections.HashObject(new string[] { "istypeid" }, new object[] { istypeid }));
        }

        /// <summary>
        /// Saves a line of a set: result (0 when saved), @retmsg.
        /// </summary>
        public Carpa.Collections.IHashObject ItemSaleDetailInsert(Carpa.Collections.IHashObject args)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("ItemSaleDetailInsert", new Carpa.Collections.HashObject(new string[] { "args" }, new object[] { args }));
        }

        /// <summary>
        /// Whether the record typeid of the base information kind arg0 ("P" goods, ...) is a class (has children).
        /// </summary>
        public bool Ischeckcalss(string arg0, string typeid)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "arg0", "typeid" }, new object[] { arg0, typeid }));
        }

        /// <summary>
        /// Whether the record is deleted.
        /// </summary>
        public bool Ischeckdel(string arg0, string typeid)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "arg0", "typeid" }, new object[] { arg0, typeid }));
        }

        /// <summary>
        /// The goods' base row (costmode) for a set's line.
        /// </summary>
        public System.Collections.IList CheekItemSale(string ptypeid)
        {
            return base.Invoke<System.Collections.IList>("CheekItemSale", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }
    }
}
