/*
 * Fills the price-protection detail page from page parameters plus two database lookups.
 * Initialize copies the row values into the pds hash and formats dates and prices. It also adds
 * the period quantity from the Gp_SearchPriceProtectper procedure and the summed OldTotal from
 * PriceProtectList. Both lookups run for the current user and receive an empty stypeid when none
 * is passed.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.PriceProtect
{
    [NeedLogin]
    public partial class SelectPriceProtectorService : PageService
    {
        override public void Initialize()
        {

            base.Initialize();
            // A missing stypeid becomes "", which switches GetOldTotal to summing over every stype
            // the current user may see.
            decimal saleqty = GetSaleQty(PageParams["billdate"].ToString(), PageParams["billtype"].ToString(), PageParams["priceid"].ToString(), PageParams.GetValue<string>("stypeid", ""));
            IHashObject pds = new HashObject();
            pds["priceid"] = PageParams["priceid"].ToString();
            pds["ptypeid"] = PageParams["ptypeid"].ToString();
            pds["sfullname"] = AppUtils.GetBaseFullName("stype", PageParams.GetValue<string>("stypeid", ""));
            pds["pusercode"] = PageParams["usercode"].ToString();
            pds["pfullname"] = PageParams["pfullname"].ToString();
            pds["startdate"] = AppUtils.DateToStr(PageParams["startdate"]);
            pds["enddate"] = AppUtils.DateToStr(PageParams["enddate"]);
            pds["btypeid"] = PageParams["btypeid"].ToString();
            pds["bfullname"] = PageParams["bfullname"].ToString();
            pds["saleqty"] = saleqty;
            pds["oldtotal"] = GetOldTotal(PageParams["btypeid"].ToString(), PageParams["ptypeid"].ToString(),PageParams.GetValue<string>("stypeid", ""));
            // Display prices are formatted to four decimals, while holdprice and hnewprice below
            // keep the raw parameter strings.
            pds["oldprice"] = AppUtils.FormatNumberZero(PageParams["oldprice"].ToString(), 4);
            pds["newprice"] = AppUtils.FormatNumberZero(PageParams["newprice"].ToString(), 4);
            pds["zt"] = PageParams["state"].ToString();
            pds["ddate"] = AppUtils.DateToStr(PageParams["writedate"]);
            pds["djr"] = PageParams["fullname"].ToString();
            pds["jzdate"] = AppUtils.DateToStr(PageParams["date"]);
            pds["holdprice"] = PageParams["oldprice"].ToString();
            pds["hnewprice"] = PageParams["newprice"].ToString();
            // The accumulated total starts out equal to the existing OldTotal sum.
            pds["ljtotal"] =pds["oldtotal"];
            Context["pds"] = pds;

            // Bill type "149" selects the sales-quantity column label; any other type gets the
            // purchase-quantity label.
            Context["colname"]=PageParams["billtype"].ToString()=="149"?"此间销量":"此间采购量";
        }

        /// <summary>
        /// Sums OldTotal for one btype and ptype. A given stypeid matches exactly, while an empty
        /// one widens the match to the stypes returned by F_GetManDetailSType for the operator.
        /// ISNULL makes the result 0 when nothing matches.
        /// </summary>
        private object GetOldTotal(string btypeid,string ptypeid,string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("btypeid", btypeid);
                dbHelper.AddParameter("ptypeid", ptypeid);
                dbHelper.AddParameter("stypeid", stypeid);
                dbHelper.AddParameter("operatorid", UserInfo.UserID);
                string sql = "select ISNULL(sum(OldTotal),0) AS oldtotal from PriceProtectList where btypeid=@btypeid and ptypeid=@ptypeid and stypeid=@stypeid";
                if (string.IsNullOrEmpty(stypeid))
                    sql = "select ISNULL(sum(OldTotal),0) AS oldtotal from PriceProtectList where btypeid=@btypeid and ptypeid=@ptypeid and stypeid in(SELECT typeid FROM F_GetManDetailSType(@operatorid))";
                IHashObjectList list=dbHelper.Select(sql);
                if(list.Count==0) return 0;
                return list[0]["oldtotal"];
            }
        }

        public decimal GetSaleQty(string billdate, string billtype, string priceid, string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Most procedure arguments are fixed; only the user, system start date, bill date,
                // bill type, price id and stypeid vary.
                System.Data.DataTable dt = dbHelper.ExecuteProcedure("Gp_SearchPriceProtectper", UserInfo.UserID, AppUtils.CheckSysStartDate(), billdate, "", "00001", "00002", "", 1, "1", billtype, priceid, stypeid);
                if (dt.Rows.Count == 0) return 0;
                // Only the first row is read, and the value is unboxed straight to decimal, so the
                // column must come back as a decimal.
                return (decimal)dt.Rows[0]["saleqty"];
            }
        }
    }

}
