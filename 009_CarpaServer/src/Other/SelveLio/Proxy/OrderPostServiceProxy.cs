using Carpa.Net;

namespace CarpaServer.Other.SelveLio.Proxy
{
    /// <summary>
    /// The page service of the client's OrderPost page.
    /// </summary>
    public class OrderPostServiceProxy : PageServiceProxy
    {
        public OrderPostServiceProxy()
            : base("CarpaServer/CarpaServer.Other.SelveLio.OrderPostService.ajax")
        {
        }

        public System.Collections.IList DoSelected(Carpa.Collections.IHashObject arg0)
        {
            return base.Invoke<System.Collections.IList>("DoSelected", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public Carpa.Collections.IHashObject UpdateMoneInfo(System.Collections.IList selectedItems, int selectedIndex)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("UpdateMoneInfo", new Carpa.Collections.HashObject(new string[] { "selectedItems", "selectedIndex" }, new object[] { selectedItems, selectedIndex }));
        }
    }
}
