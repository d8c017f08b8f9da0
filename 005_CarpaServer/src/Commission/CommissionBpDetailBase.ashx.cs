/*
 * Builds a commission detail page for one unit and product. getbase first calls GetTotal00 for the
 * quantity and amounts before the period and formats them, masking money when rights are missing.
 * The page then gets a CommissionBpDetailDataSource that runs Web_QueryCommissionBpDetail for the
 * rows. Both read the same page parameters, and the data source adds OperatorId and nType to them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Commission
{
    [NeedLogin]
    public class CommissionBpDetailBaseService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            getbase(base.PageParams);
            base.Context["CommissionBpDetailDataSource"] = new CommissionBpDetailDataSource(base.PageParams);

        }

        private void getbase(IHashObject PageParams)
        {
            HashObject obj = new HashObject();
            string type = PageParams["type"].ToString();
            string btypeid = PageParams["btypeid"].ToString();
            string ptypeid = PageParams["ptypeid"].ToString();

            // The opening totals are fetched and formatted before the data source is created, so
            // this procedure runs on every page initialization.
            HashObject item = CommissionBpDetailDataSource.GetTotal00(PageParams);
            base.Context["qty00"] = AppUtils.FormatNumberZeroQty(Convert.ToDecimal(item["qty"]), 4);
            // The amount is masked only when the user lacks LIMIT_CHECKCOSTPRICE and type is "S".
            // For type "S" without the right it shows "****", while any other type shows the
            // number.
            base.Context["total00"] = !(Limit.LIMIT_CHECKCOSTPRICE || type != "S") ? "****" : AppUtils.FormatNumberZero(Convert.ToDecimal(item["total"]), 2);//前期金额（区别成本价）
            // The cost amount depends on the right alone, whatever the type.
            base.Context["costtotal00"] = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : AppUtils.FormatNumberZero(Convert.ToDecimal(item["costtotal"]), 2);//前期成本价金额

            base.Context["btypeName"] = AppUtils.GetBaseFullName("btype", btypeid);
            base.Context["ptypeName"] = AppUtils.GetBaseFullName("ptype", ptypeid);

            obj["type"] = type;
            base.Context["obj"] = obj;
        }
    }

    [Serializable]
    public class CommissionBpDetailDataSource : XWDbPagerDataSource
    {
        public CommissionBpDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            // nType copies the type parameter for the procedure. Because queryParams is the page
            // parameter object itself, these keys also appear there.
            queryParams["nType"] = queryParams["type"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryCommissionBpDetail", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("totalqty");
            items.Add("totalmoney");
            items.Add("costtotal");
        }

        public static HashObject GetTotal00(IDictionary<string, object> queryParams)
        {
            HashObject result = new HashObject();

            // These zero defaults are returned unchanged when the procedure returns anything but
            // 0, so callers always find three decimal values.
            result["qty"] = 0M;
            result["total"] = 0M;
            result["costtotal"] = 0M;

            IHashObject ret = new HashObject();
            int re = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                re = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Web_QueryCommissionBpPre", out ret, new object[]{
                    						UserInfo.UserID ,
                            queryParams["type"] , 
                            queryParams["ptypeid"], 
                            queryParams["btypeid"],
                            queryParams["startdate"],
                            queryParams["enddate"],
                            queryParams["stypeid"],
                            0,
                            0,
                            0
                }
               );
                if (re == 0)
                {
                    result["qty"] = Convert.ToDecimal(ret["PreQty"]);
                    result["total"] = Convert.ToDecimal(ret["PreTotal"]);
                    result["costtotal"] = Convert.ToDecimal(ret["PreCostTotal"]);
                }
            }
            return result;
        }

    }

}
