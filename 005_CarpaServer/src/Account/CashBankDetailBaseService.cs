/*
 * Prepares the cash and bank detail page. It sets the data source, bill types, opening total,
 * account name for parid, date range, an empty holder object, the category name for cid and the
 * currency column flags. Parid, startdate, enddate, cidsource and cid must be present and
 * non-null.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class CashBankDetailBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            HashObject other = new HashObject();
            string atypeid = PageParams["parid"].ToString();

            Context["CashBankDetailDataSource"] = new CashBankDetailDataSource(PageParams);
            Context["billTypes"] = AppUtils.GetBillTypeList();
            // GetTotal00 writes Flag, OperatorId and other keys into this same PageParams object,
            // which the data source above also holds. The data source's own query resets Flag and
            // orderby before it runs.
            Context["total"] = AppUtils.FormatNumberZero(CashBankDetailHelper.GetTotal00(PageParams), 2);
            Context["atypeName"] = AppUtils.GetBaseFullName("atype", atypeid);
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();
            Context["obj"] = other;
            Context["cidname"] = ((HashObject)PageParams["cidsource"])[PageParams["cid"].ToString()].ToString();
            if (SysData.IsForeignCurrency)//启用外币
            {
                Context["fvisible"] = true;
                Context["visible"] = false;
            }
            else
            {
                Context["fvisible"] = false;
                Context["visible"] = true;
            }
        }
    }
}
