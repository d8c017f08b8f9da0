using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CheckGoodsBatch page.
    /// </summary>
    public class CheckGoodsBatchServiceProxy : PageServiceProxy
    {
        public CheckGoodsBatchServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CheckGoodsBatchService.ajax")
        {
        }

        public void CheckPtypeJobNumber(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckPtypeJobNumber", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public int CheckSnExist(string szTableName, string ptypeid, string ktypeid, string szSnStr, int goodsorderid)
        {
            return base.Invoke<int>("CheckSnExist", new Carpa.Collections.HashObject(new string[] { "szTableName", "ptypeid", "ktypeid", "szSnStr", "goodsorderid" }, new object[] { szTableName, ptypeid, ktypeid, szSnStr, goodsorderid }));
        }

        public void DeleteInitGoodsStocks(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteInitGoodsStocks", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }

        public System.Collections.IList GetAllGoodsBatchKuCunData(Carpa.Collections.IHashObject objParam)
        {
            return base.Invoke<System.Collections.IList>("GetAllGoodsBatchKuCunData", new Carpa.Collections.HashObject(new string[] { "objParam" }, new object[] { objParam }));
        }

        public System.Collections.IList GetCheckGoodsBatch(Carpa.Collections.IHashObject pageParams)
        {
            return base.Invoke<System.Collections.IList>("GetCheckGoodsBatch", new Carpa.Collections.HashObject(new string[] { "pageParams" }, new object[] { pageParams }));
        }

        public System.Collections.IList GetPgDetailData(string ptypeid, string ktypeid, int mode, int pgmancode, string tableName)
        {
            return base.Invoke<System.Collections.IList>("GetPgDetailData", new Carpa.Collections.HashObject(new string[] { "ptypeid", "ktypeid", "mode", "pgmancode", "tableName" }, new object[] { ptypeid, ktypeid, mode, pgmancode, tableName }));
        }

        public void ModInitGoodsStocks(Carpa.Collections.IHashObject objParam, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("ModInitGoodsStocks", new Carpa.Collections.HashObject(new string[] { "objParam" }, new object[] { objParam }), onSuccess);
        }
    }
}
