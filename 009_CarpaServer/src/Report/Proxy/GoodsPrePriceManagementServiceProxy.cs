using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's GoodsPrePriceManagement page.
    /// </summary>
    public class GoodsPrePriceManagementServiceProxy : PageServiceProxy
    {
        public GoodsPrePriceManagementServiceProxy()
            : base("CarpaServer/CarpaServer.Report.GoodsPrePriceManagementService.ajax")
        {
        }

        /// <summary>
        /// Notes one chosen product under the page's guid in the temporary table that the report reads.
        /// </summary>
        /// <summary>
        /// The price types (their "prdisname" and ids), in the order the price pages list them.
        /// </summary>
        public System.Collections.IList SelectFromPriceType()
        {
            return base.Invoke<System.Collections.IList>("SelectFromPriceType", new Carpa.Collections.HashObject());
        }

        public void InsertSaveTmptab(string fguid, string ptypeid)
        {
            base.Invoke("InsertSaveTmptab", new Carpa.Collections.HashObject(new string[] { "fguid", "ptypeid" }, new object[] { fguid, ptypeid }));
        }

        public bool CheckAutoCreatePrice(Carpa.Collections.IHashObject pya)
        {
            return base.Invoke<bool>("CheckAutoCreatePrice", new Carpa.Collections.HashObject(new string[] { "pya" }, new object[] { pya }));
        }

        public bool CheckAutoCreatePriceEX(Carpa.Collections.IHashObject pya)
        {
            return base.Invoke<bool>("CheckAutoCreatePriceEX", new Carpa.Collections.HashObject(new string[] { "pya" }, new object[] { pya }));
        }

        public void DeleteSaveTmptab(string fGuid)
        {
            base.Invoke("DeleteSaveTmptab", new Carpa.Collections.HashObject(new string[] { "fGuid" }, new object[] { fGuid }));
        }

        public System.Collections.IList DoQuery(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<System.Collections.IList>("DoQuery", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public Carpa.Collections.IHashObject ModifyData_2(Carpa.Collections.IHashObject pageParams, Carpa.Collections.IHashObject data)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("ModifyData_2", new Carpa.Collections.HashObject(new string[] { "pageParams", "data" }, new object[] { pageParams, data }));
        }

        public Carpa.Collections.IHashObject ModifyOneData(Carpa.Collections.IHashObject pObj)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("ModifyOneData", new Carpa.Collections.HashObject(new string[] { "pObj" }, new object[] { pObj }));
        }

        public System.Collections.IList SelectPriceType()
        {
            return base.Invoke<System.Collections.IList>("SelectPriceType", new Carpa.Collections.HashObject());
        }

        public System.Collections.IList SelectSaveTmptab(bool isKtype)
        {
            return base.Invoke<System.Collections.IList>("SelectSaveTmptab", new Carpa.Collections.HashObject(new string[] { "isKtype" }, new object[] { isKtype }));
        }
    }
}
