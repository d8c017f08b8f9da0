/*
 * Copies the caption and ntype page parameters into the page context and derives three display
 * flags from ktypeid and ntype.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    #region StockAlermAutoCaoGaoBillService
    [Galbenia.Web.Script.NeedLogin]
    public class StockAlermAutoCaoGaoBillService : Galbenia.Web.Ajax.PageService
	{
        public override void Initialize()
        {
            base.Initialize();
            this.Context["caption"] = PageParams["caption"].ToString();
            // showorder is false only for ktypeid "00000". showxs and showcg are always opposite,
            // and ntype "2" turns showxs on.
            this.Context["showorder"] = PageParams["ktypeid"].ToString() == "00000"?false:true;
            this.Context["showxs"] =  PageParams["ntype"].ToString() == "2" ? true : false;
            this.Context["showcg"] =  PageParams["ntype"].ToString() == "2" ? false : true;
            this.Context["ntype"] = PageParams["ntype"].ToString();
        
        }
       
    }
    #endregion
}
