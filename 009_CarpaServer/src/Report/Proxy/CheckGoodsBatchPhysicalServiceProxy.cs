using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CheckGoodsBatchPhysical page.
    /// </summary>
    public class CheckGoodsBatchPhysicalServiceProxy : PageServiceProxy
    {
        public CheckGoodsBatchPhysicalServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CheckGoodsBatchPhysicalService.ajax")
        {
        }

        public void CheckPtypeJobNumber(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckPtypeJobNumber", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public int CheckSnExist(string tablename, string ptypeid, string ktypeid, string szWhereSql, int goodsorderid)
        {
            return base.Invoke<int>("CheckSnExist", new Carpa.Collections.HashObject(new string[] { "tablename", "ptypeid", "ktypeid", "szWhereSql", "goodsorderid" }, new object[] { tablename, ptypeid, ktypeid, szWhereSql, goodsorderid }));
        }

        public void DeleteInitPhysicalStocks(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteInitPhysicalStocks", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public System.Collections.IList GetAllGoodsBatchKuCunData(Carpa.Collections.IHashObject objParam)
        {
            return base.Invoke<System.Collections.IList>("GetAllGoodsBatchKuCunData", new Carpa.Collections.HashObject(new string[] { "objParam" }, new object[] { objParam }));
        }

        public void ModInitGoodsStocks(Carpa.Collections.IHashObject objParam, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("ModInitGoodsStocks", new Carpa.Collections.HashObject(new string[] { "objParam" }, new object[] { objParam }), onSuccess);
        }

        public System.Collections.IList GetPgDetailData(string ptypeid, string ktypeid, int goodsorderid, int pgmancode)
        {
            return base.Invoke<System.Collections.IList>("GetPgDetailData", new Carpa.Collections.HashObject(new string[] { "ptypeid", "ktypeid", "goodsorderid", "pgmancode" }, new object[] { ptypeid, ktypeid, goodsorderid, pgmancode }));
        }
    }
}
