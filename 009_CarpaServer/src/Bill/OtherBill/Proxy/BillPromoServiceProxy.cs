using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillPromo page.
    /// </summary>
    public class BillPromoServiceProxy : PageServiceProxy
    {
        public BillPromoServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillPromoService.ajax")
        {
        }

        public Carpa.Collections.IHashObject LoadPromoNdx(int vchcode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("LoadPromoNdx", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        /// <summary>
        /// Whether the record typeid of the base information kind arg0 ("P" goods, "E" employee,
        /// "B" customer, ...) is a class (has children), as the other pages' Ischeckcalss.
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
        /// Whether the record is stopped.
        /// </summary>
        public bool Ischeckisstop(string arg0, string typeid)
        {
            return base.Invoke<bool>("Ischeckisstop", new Carpa.Collections.HashObject(new string[] { "arg0", "typeid" }, new object[] { arg0, typeid }));
        }
    }
}
