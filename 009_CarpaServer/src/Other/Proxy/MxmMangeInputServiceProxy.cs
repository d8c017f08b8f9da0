using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's MxmMangeInput page.
    /// </summary>
    public class MxmMangeInputServiceProxy : PageServiceProxy
    {
        public MxmMangeInputServiceProxy()
            : base("CarpaServer/CarpaServer.Other.MxmMangeInputService.ajax")
        {
        }

        public void GetOneBaseInfo(string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetOneBaseInfo", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess);
        }

        public System.Collections.IList LoadGoodsStocks(Carpa.Collections.IHashObject pargs)
        {
            return base.Invoke<System.Collections.IList>("LoadGoodsStocks", new Carpa.Collections.HashObject(new string[] { "pargs" }, new object[] { pargs }));
        }

        public decimal LoadoneGoodsStocks(decimal pgdetail, string ptypeid, string ktypeid, string enddate, int goodsorderid, string blockno, string prodate, string usefulenddate, decimal costprice)
        {
            return base.Invoke<decimal>("LoadoneGoodsStocks", new Carpa.Collections.HashObject(new string[] { "pgdetail", "ptypeid", "ktypeid", "enddate", "goodsorderid", "blockno", "prodate", "usefulenddate", "costprice" }, new object[] { pgdetail, ptypeid, ktypeid, enddate, goodsorderid, blockno, prodate, usefulenddate, costprice }));
        }
    }
}
