/*
 * Shows the goods lines of one goods bill as settled by a money bill. Initialize puts a
 * FillBalanceShowGoodsProcessDataSource and page labels into the context and looks up the goods
 * bill's name. For users without the cost-price right, it masks the bill amount when the bill type
 * is 34, 6 or 145. The data source runs Web_GetBalanceGoodread for the goods and money bill ids.
 * For bill types 6 and 45 it flips the sign of the quantity and amount columns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class BalanceShowGoodsProcessService:PageService
    {

      public override void Initialize()
      {
           base.Initialize();
           Context["BalanceGoodsBillDataSource"] = new FillBalanceShowGoodsProcessDataSource(base.PageParams);
           Context["userDeRowCount"] = UserInfo.UserDeRowCount;
           Context["moneybillnumberid"] = base.PageParams["moneybillnumberid"];
           Context["goodsbillnumberid"] = base.PageParams["goodsbillnumberid"];
           Context["efullname"]= base.PageParams["goodsbillefullname"];//单据经手人
           Context["billcode"] = base.PageParams["goodsbillcode"];//单据编码
           // goodsbillnumberid and goodsbilltype are unboxed with (int) casts, so they must arrive
           // as boxed int values, not as strings or longs.
           Context["billname"] = CheckBillNameFromBillId((int)base.PageParams["goodsbillnumberid"]);//单据名称
           int goodsBillType = (int)base.PageParams["goodsbilltype"];
           Context["completetotal"] = !Limit.LIMIT_CHECKCOSTPRICE && ((goodsBillType == 34 || goodsBillType == 6) || goodsBillType == 145) ? "****" : AppUtils.FormatNumberZero(base.PageParams["goodsbillcompletetotal"], 2);//单据金额
           Context["nocost"] = Limit.LIMIT_CHECKCOSTPRICE;
      }


      public string CheckBillNameFromBillId(int billNumberId)
      {
          using (DbHelper dbHelper = AppUtils.CreateDbHelper())
          {
              // The bill's type is taken from BillIndex and its name from BillName; if no row
              // matches, the method returns a fixed no-such-bill-type message.
              string strSql = @"SELECT TOP 1 BillName FROM BillName WHERE BillType IN (SELECT TOP 1 BillType FROM BillIndex WHERE BillNumberID=@billnumberid)";
              dbHelper.AddParameter("@billnumberid", billNumberId);
              IHashObject result = dbHelper.SelectFirstRow(strSql);
              return (result == null) ? "无此单据类型！" : result["billname"].ToString();
          }
      }
    }

     [Serializable]
    public class FillBalanceShowGoodsProcessDataSource : XWDbPagerDataSource
     {
         public FillBalanceShowGoodsProcessDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
         {
            this.queryParams = pageParams; 
         }
            
          protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
         {

                dbHelper.AddParameter("BillNumberId", this.queryParams["goodsbillnumberid"]);//流水号
                dbHelper.AddParameter("MBillNumberId", this.queryParams["moneybillnumberid"]);//流水号
                DataTable dt = dbHelper.ExecuteProcedure("Web_GetBalanceGoodread");
                for(int i=0,l=dt.Rows.Count;i<l;i++)
                {
                    // For bill types 6 and 45, each row's qty, totalmoney, completeqty and
                    // completetotal are negated, so 5 becomes -5. The (decimal) unboxing requires
                    // these columns to be decimal and non-null.
                    if ((int)this.queryParams["goodsbilltype"] == 6 || (int)this.queryParams["goodsbilltype"] == 45)
                    {
                        dt.Rows[i]["qty"] = -1 * (decimal)dt.Rows[i]["qty"];
                        dt.Rows[i]["totalmoney"] = -1 * (decimal)dt.Rows[i]["totalmoney"];
                        dt.Rows[i]["completeqty"] = -1 * (decimal)dt.Rows[i]["completeqty"];
                        dt.Rows[i]["completetotal"] = -1 * (decimal)dt.Rows[i]["completetotal"];
                    }
                }
                return dt;  
          }

          /// <summary>
          /// The four summed columns are the ones that may be negated in DoQuery, so the totals
          /// carry the flipped signs.
          /// </summary>
          public override void AddSummaryItems(SummaryItemCollection items)
          {
                    items.Add("qty");
                    items.Add("totalmoney");
                    items.Add("completeqty");
                    items.Add("completetotal");
          }
     }
}
