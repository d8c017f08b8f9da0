/*
 * Pages an employee money list through Web_QueryMoneyEtypeList. The data source defaults an empty
 * unit to "00000", forces the operator id and an empty ordering, and builds a comma-separated bill
 * type list. Bill type 36 is appended when expense carry-over (expensetoar) is 1. The summary adds
 * the n-prefixed columns unless foreign currency is on and no currency id was chosen.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class EmpHkListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["EmpHkListDataSource"] = new EmpHkListDataSource(PageParams);
            // This context list never includes 36, whereas the data source's list gains ",36" when
            // expensetoar is 1.
            Context["BillTypeids"] = "4,11,305,45,141,115,116,148,149,93,85,159,160,167,168,172,189,181";
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
    }

    [Serializable]
    public class EmpHkListDataSource : XWDbPagerDataSource
    {
        public EmpHkListDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // An empty btypeid is replaced with the "00000" unit id.
            if (string.IsNullOrEmpty(queryParams["btypeid"].ToString()))
            {
                queryParams["btypeid"] = "00000";
            }
            
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["szOrderBy"] = "";

            //费用单结转
            string billtypeids = "4,11,305,45,141,115,116,148,149,93,85,159,160,167,168,172,189,181";
            if (SysData.expensetoar == 1)
            {
                billtypeids += ",36";
            }

            queryParams["BillTypeId"] = billtypeids;            
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryMoneyEtypeList", queryParams);
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("xs");
            items.Add("othertotal");
            items.Add("hk");
            items.Add("preferencemoney");
            items.Add("adar");
            items.Add("ar");

            // The n-prefixed totals are added when a cid was chosen or foreign currency is off.
            // They are left out only when foreign currency is on and cid is 0 or missing.
            if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
            {
                items.Add("nxs");
                items.Add("nothertotal");
                items.Add("nhk");
                items.Add("npreferencemoney");
                items.Add("nadar");
                items.Add("nar");
            }
        }
    }
}
