/*
 * Sets up the asset table page. Initialize reads cMode to choose the period, title and history
 * visibility, then writes the period back into the page parameters. It then passes those same
 * parameters to an AssetTableDataSource, which later queries through AssetTableDataSourceHelper.
 * It also builds the branch info shown on the page, and GetBranchIniOver passes a branch id
 * straight to AppUtils.
 */
using System;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    public class AssetTableService : PageService
    {
        private string cPub,fbtPeriod;

        public override void Initialize()
        {
            base.Initialize();
            cPub = PageParams["cMode"].ToString();
            // Only modes A and B are handled. With any other cMode, fbtPeriod stays null and null
            // is what gets added to the page parameters.
            if(cPub=="A")
            {
                fbtPeriod = AppUtils.CheckUserConfig("sysdata", "period", "1");
                Context["title"] = "资产负债表";
                Context["historyVisible"] = true;
            }
            else if(cPub=="B")
            {
                fbtPeriod = "0";
                Context["title"] = "期初资产负债表";
                Context["historyVisible"] = false;
            }
            // This must happen before the data source is built, because AssetTableDataSource keeps
            // these parameters and its helper reads fbtPeriod from them.
            PageParams.Add("fbtPeriod", fbtPeriod);
            Context["cMode"] = cPub;
            Context["AssetTableDataSource"] = new AssetTableDataSource(this.PageParams);
            Context["enablePrint"] = UserLimit.ZCFZB_DY;
            IHashObject Info = new HashObject();
            // Operators with IsJmOperator get their own branch id and its full name. Everyone else
            // gets the fixed branch 00001.
            Info["ctypeid"]=AppUtils.UserInfo.IsJmOperator?AppUtils.UserInfo.BranchID.ToString():"00001";
            Info["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            Context["info"] = Info;
        }
        [Galbenia.Web.Ajax.WebMethod]
        public bool GetBranchIniOver(string branchid)
        {
            return AppUtils.GetBranchIniOver(branchid);
        }
    }

    [Serializable, DelayQuery]
    public class AssetTableDataSource : XWDbPagerDataSource
    {
        public AssetTableDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            AssetTableDataSourceHelper helper = new AssetTableDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }
}
