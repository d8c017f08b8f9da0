/*
 * Prepares the bill-audit query form with a default date range from SysData and a bill type list
 * read from billname. GetBillTypeNames builds a list of bill types to exclude, widened by
 * SysData.FxOrNet and AppUtils.productName. It selects the remaining types by sortid and prepends
 * an entry with an empty billtype as the all-types choice.
 */
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Auditing
{
    [NeedLogin]
    public class AuditingBillCxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["startdate"] = SysData.MonthProcDate;
            Context["enddate"] = SysData.CruDate;
            Context["billTypes"] = GetBillTypeNames();
        }

        public IHashObjectList GetBillTypeNames()
        {
            string billtype = "71,72,87,88,306,160,161,176,177,179,180,181,182,184,185";
            if (!SysData.FxOrNet) billtype += ",148,149,150,151";
            if (AppUtils.productName == "QP") billtype += ",149,151,165,166,167,168,169,170,171,172,173,174,175";      //配货还有其它单据
            if (AppUtils.productName == "V3" || AppUtils.productName == "A8") billtype += ",177,178,179,180,181,182,186";

            // The list is joined into the SQL text. Numbers repeated across branches do not change
            // the NOT IN result.
            string sql = "select * from billname where billtype not in (" + billtype +") order by sortid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList result = dbHelper.Select(sql);
                IHashObject item = new HashObject();
                item["billtype"] = "";
                item["billname"] = "所有单据类型";

                result.Insert(0, item);

                return result;
            }
        }
    }

}
