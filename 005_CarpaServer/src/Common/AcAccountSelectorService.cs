/*
 * Account selector page. Initialize publishes a paged AccountPageerDataSource, the filter text,
 * and the parent-account tree from VoucherBillUtils. GetAssistItems returns the assist check items
 * linked to one account (typeid) within one stypeid.
 */
using System.Text;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.AC;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class AcAccountSelectorService  : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["sysCount"] = 5;
            Context["AccountPageerDataSource"] = new AccountPageerDataSource (this.PageParams);
            // The filter falls back to an empty string when the page sends none.
            Context["filter"] = PageParams.GetValue<string>("filter", "");
            // The DbHelper is used only for the parent-list call and is disposed when the using
            // block ends.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                Context["accountparnetlist"] = VoucherBillUtils.GetAccountParentList(dbHelper,PageParams.GetValue<string>("stypeid"));
            }
            
        }

        /// <summary>
        /// 返回核算项目
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.WebMethod]
        public IHashObjectList GetAssistItems(IHashObject row)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                StringBuilder sb = new StringBuilder();

                // DISTINCT keeps each check item once, even when several link rows join to it.
                sb.Append(" SELECT distinct a.ascids,a.usercode,a.fullname FROM AC_ASSIST_CHECKITEMS a  ");
                sb.Append(" INNER JOIN Ac_Account_Assist_CheckItems  i ON a.AscIds=i.Ascids ");
                sb.Append(" WHERE i.STypeId=@stypeid AND i.ATypeId=@typeid");

                // A missing stypeid or typeid is sent as an empty string, which matches only link
                // rows with empty ids.
                dbHelper.AddParameter("@stypeid", row.GetValue<string>("stypeid") ?? string.Empty);
                dbHelper.AddParameter("@typeid", row.GetValue<string>("typeid") ?? string.Empty);

                return dbHelper.Select(sb.ToString());
            }

        }


    }
}
