/*
 * Builds the serial-number picker page. Initialize reads the bill type and price type from the
 * page parameters. From them it sets the captions, which price columns can be used, the cost
 * masking and the list of price fields to disable. It then binds a SerialSelectorPagerSource. That
 * pager source calls the Web_SearchMoreSerial procedure one page at a time. It keeps the
 * procedure's output parameters in a field, and DoSum reads its row count from there, so a query
 * must run before the sum is read.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System;
using System.Data;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class SerialSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // strpricedefault1 holds the sale-side price field and strpricedefault2 the buy-side
            // one. Both are joined into disablepreprice at the end.
            string strpricedefault1 = string.Empty;
            string strpricedefault2 = string.Empty;
            Context["SerialDataSource"] = new SerialSelectorPagerSource(PageParams);

            BillType billType = (BillType)Convert.ToInt32(PageParams["billtype"]);

            //价格
            String pricetype = Convert.ToString(PageParams["pricetype"]);
            strpricedefault1 = "presaleprice" + PageParams.GetValue<string>("pricetype");

            Context["sysCount"] = 5;
            Context["serialTitle"] = "库存中的序列号";
            // The rules below run in order, so a later matching bill-type rule overwrites the
            // caption set by an earlier one.
            if (billType == BillType.SERIALEDIVILL_VCHTYPE)
            {
                Context["serialTitle"] = "序列号";
            }

            // An exchange bill uses the sold-serials caption only when inorout is 2. Other
            // exchange directions keep the in-stock caption.
            if (billType == BillType.SALEBACK_VCHTYPE || (billType == BillType.SALEGOODS_EXCHANGE_VCHTYPE && Convert.ToUInt32(PageParams["inorout"]) == 2))
            {
                Context["serialTitle"] = "已销售的序列号";
            }

            if (billType == BillType.WX_SENDBACK_VCHTYPE)
            {
                Context["serialTitle"] = "已送修的序列号";
            }

            Context["preprice"] = "preprice" + PageParams.GetValue<string>("pricetype");
            Context["prepriceCaption"] = "预设售价" + PageParams.GetValue<string>("pricetype");

            // Price types "11", "12" and "13" replace both the caption and the sale-side field
            // name. Any other value keeps the "presaleprice"+pricetype field set above.
            if (PageParams.GetValue<string>("pricetype") == "11")
            {
                Context["prepriceCaption"] = "零售价";
                strpricedefault1 = "retailprice";
            }

            if (PageParams.GetValue<string>("pricetype") == "12")
            {
                Context["prepriceCaption"] = "最高售价";
                strpricedefault1 = "topsaleprice";
            }

            if (PageParams.GetValue<string>("pricetype") == "13")
            {
                Context["prepriceCaption"] = "最低售价";
                strpricedefault1 = "lowsaleprice";
            }
            Context["PriceType"] = false;
            // Price columns are offered only when the numeric price type is between 1 and 13
            // inclusive. The bill-type check below can still turn them off.
            if (PageParams.GetValue<int>("pricetype") >= 1 && PageParams.GetValue<int>("pricetype") <= 13)
                Context["PriceType"] = true;

            // On these purchase-side bills the sale price is cleared. disablepreprice then starts
            // with an empty entry, for example ",prebuyprice3".
            if (billType == BillType.BUY_VCHTYPE ||
                billType == BillType.BUYGOODS_EXCHANGE_VCHTYPE ||
                billType == BillType.BUYBACK_VCHTYPE ||
                billType == BillType.BUYORDER_VCHTYPE ||
                billType == BillType.COMMISSION_BUY_SEND_VCHTYPE ||
                billType == BillType.COMMISSION_BUY_GATHERING_VCHTYPE ||
                billType == BillType.COMMISSION_BUY_BACK_VCHTYPE ||
                billType == BillType.PRICEQUERY_VCHTYPE ||
                billType == BillType.STYPE_ALLOTIN_VCHTYPE)
            {
                //价格不可用
                Context["PriceType"] = false;
                strpricedefault1 = "";
            }

            Context["PromotePrice"] = billType == BillType.RETAILSALE_VCHTYPE ||
                billType == BillType.SALE_VCHTYPE ||
                billType == BillType.SALEGOODS_EXCHANGE_VCHTYPE ||
                billType == BillType.SALEORDER_VCHTYPE ;

            // The cost price column is shown only on PRODUCE bills, and only when SysData.Costing
            // is not 3.
            Context["CostPrice"] = billType == BillType.PRODUCE_VCHTYPE && SysData.Costing != 3;

            // Users without the cost-price right see "****" in place of cost values.
            if (Limit.LIMIT_CHECKCOSTPRICE)
            {
                Context["NoCostReplace"] = "";
            }
            else
            {
                Context["NoCostReplace"] = "****";
            }

            Context["prebuyprice"] = "prebuyprice" + PageParams.GetValue<string>("pricetype");

            if (PageParams.GetValue<string>("pricetype") == "6")
            {
                strpricedefault2 = "topbuyprice";
            }
            else if (PageParams.GetValue<string>("pricetype") == "7")
            {
                strpricedefault2 = "retailprice";
            }
            else
            {
                strpricedefault2 = Context["prebuyprice"].ToString();
            }

            // A price type of zero or less clears the buy-side field. Example: pricetype "12" on a
            // sale bill gives "topsaleprice,prebuyprice12", while pricetype "0" gives
            // "presaleprice0,".
            if (PageParams.GetValue<int>("pricetype") <= 0)
            {
                strpricedefault2 = "";
            }

            Context["disablepreprice"] = strpricedefault1 + "," + strpricedefault2;
        }
    }


    [Serializable]
    public class SerialSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// This field holds the procedure's output parameters from the latest DoQuery. It is not
        /// serialized, so after deserialization it is null until a query runs again.
        /// </summary>
        [NonSerialized]
        IHashObject data;

        public SerialSelectorPagerSource(IHashObject pageParams) : base(UserInfo.ConnectionString) {
            queryParams = pageParams;
            queryParams["dbname"] = "Serial";

            if (!queryParams.ContainsKey("inorout"))
            {
                // A missing inorout defaults to 0, so @intInOrOut always gets a value.
                queryParams["inorout"] = 0;
            }
          }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // The total comes from the intRowCount output parameter captured by DoQuery. No
            // summary values are computed, so an empty HashObject is returned.
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            dbHelper.AddParameter("@chvDBName", queryParams["dbname"]);
            dbHelper.AddParameter("@chvPOS", queryParams["filterstr"]);
            dbHelper.AddParameter("@chvMode", queryParams["mode"]);
            dbHelper.AddParameter("@chvKTypeName", queryParams["ktypename"]);
            dbHelper.AddParameter("@chvBTypeName", queryParams["btypename"]);
            dbHelper.AddParameter("@chvDenominated", queryParams["denominated"]);
            // This turns the row offset into a 1-based page number. With first=0 and count=20,
            // ceil(1/20)=1. With first=20, ceil(21/20)=2.
            dbHelper.AddParameter("@intPageNo", Math.Ceiling((decimal)++first / count));
            dbHelper.AddParameter("@intPageSize", count);
            dbHelper.AddParameter("@intBillType", queryParams["billtype"]);
            dbHelper.AddParameter("@chrRowsReturn", "");
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@chvBillDate", queryParams["billdate"]);
            dbHelper.AddParameter("@chvETypeName", queryParams["etypename"]);
            dbHelper.AddParameter("@chvVipCardCode", queryParams["vipcardcode"]);

            dbHelper.AddParameter("@intInOrOut", queryParams["inorout"]);
            dbHelper.AddParameter("@WxProperty", queryParams.ContainsKey("wxproperty") ? queryParams["wxproperty"] : 0/*意味着是全部*/);
            dbHelper.AddParameter("@chvstypeid", queryParams.GetValue<string>("stypeid"));

            dbHelper.AddOutputParameter("intRowCount", 0);

            DataTable dt = dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchMoreSerial", out data);

            // The procedure reports errors as a first row whose usercode column holds a marker
            // value. Each marker is turned into an exception with a user-facing message.
            if (dt.Rows.Count > 0 && Convert.ToString(dt.Rows[0]["usercode"]) == "inefficacy")
            {
                throw new Exception("您没有指定仓库 或 指定的仓库无效！");
            }

            if (dt.Rows.Count > 0 && Convert.ToString(dt.Rows[0]["usercode"]) == "ErrorUserCode")
            {
                throw new Exception("无效商品 或 该商品不在您权限范围内！");
            }

            // Every returned row gets the wxproperty filter in effect. When none was given, 0 is
            // used, which the inline comment says means all.
            DataColumn dc = new DataColumn();
            dc.ColumnName = "wxproperty";
            dt.Columns.Add(dc);
            foreach (DataRow dr in dt.Rows)
            {
                dr["wxproperty"] = queryParams.ContainsKey("wxproperty") ? queryParams["wxproperty"] : 0/*意味着是全部*/;
            }
            return dt;
        }
    }
}
