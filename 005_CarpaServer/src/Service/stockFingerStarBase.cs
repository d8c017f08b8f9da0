/*
 * Backs the opening-stock page for one product in one warehouse. Initialize resolves both names,
 * attaches a paged data source and decides whether editing is enabled. StockFingerStarBaseSource
 * keeps the page parameters, and on each query StockFingerStarBaseDataSourceHelper selects the
 * iniGoodsStocks rows that match typeid and ktypeid. Del removes one opening row through the
 * Gp_DealHandCostIniData procedure with action "D".
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using Galbenia.XiWa.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class StockFingerStarBaseService:PageService
    {
        public override void Initialize ()
	    {
		    base.Initialize ();
            string typeid = PageParams["typeid"].ToString();
            string ktypeid = PageParams["ktypeid"].ToString();
            Context["stockName"] = AppUtils.GetBaseFullName("stock", ktypeid);//仓库	
            Context["ptypeName"] = AppUtils.GetBaseFullName("ptype", typeid);//商品
            Context["StockFingerStarBaseDataSource"] = new StockFingerStarBaseSource(PageParams);
            // IsEnabled is the negation of GetIniKflag. The grid is editable only while that flag
            // for the warehouse is false.
            Context["IsEnabled"] = !ServiceUtils.GetIniKflag(ktypeid);  //仓库期初是否被序列号单据使用
        }
        [WebMethod]
        public HashObject Del(HashObject obj)
        {
            // The result starts in the success state. A negative procedure return overwrites it
            // with the failure message and puts the code itself in "re"; zero or positive leaves
            // "re" at 0.
            HashObject ret = new HashObject();
            ret["re"] = 0;
            ret["msg"] = "删除期初数据成功！";

            int re = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Arguments are passed by position in this order: action "D", product, warehouse,
                // quantity, price, total, then batch number, production date, expiry date and
                // goods order.
                re = dbHelper.ExecuteReturnValueProcedure("Gp_DealHandCostIniData", "D", obj["ptypeid"], obj["ktypeid"], obj["qty"], obj["price"], obj["total"],
                    obj["goodsnumber"], obj["producedate"], obj["validdate"], obj["goodsorder"]);
                if (re < 0)
                {
                    ret["re"] = re;
                    ret["msg"] = "删除期初数据失败！";
                }
                else
                {
                    ret["re"] =0;
                    ret["msg"] = "删除期初数据成功！";
                }
            }
            return ret;
        }
    }

    /// <summary>
    /// The data source is marked Serializable and holds the page parameters, so each paged query
    /// can rebuild its filter from them.
    /// </summary>
    [Serializable]
    class StockFingerStarBaseSource : XWDbPagerDataSource
    {
        public StockFingerStarBaseSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper) {

            StockFingerStarBaseDataSourceHelper helper = new StockFingerStarBaseDataSourceHelper(dbHelper);				
            return helper.DoQuery(queryParams);
	    }
    }

    class StockFingerStarBaseDataSourceHelper
    {
        private DbHelper dbHelper;
        public StockFingerStarBaseDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// Binds the product and warehouse ids as parameters and returns every column of the
        /// matching iniGoodsStocks rows.
        /// </summary>
        public DataTable DoQuery(IDictionary<string,object> queryParams)
        {
            dbHelper.AddParameter("@typeid", queryParams["typeid"]);
            dbHelper.AddParameter("@ktypeid", queryParams["ktypeid"]);
            DataTable dt = dbHelper.ExecuteSQL("SELECT * FROM iniGoodsStocks WHERE PTypeId = @typeid AND KTypeId = @ktypeid");
            return dt;
        }
        
    }
    
	
	
}
