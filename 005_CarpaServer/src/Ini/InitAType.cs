/*
 * Prepares the page context for an opening-balance view and supplies a delayed pager data source
 * that loads its rows from a stored procedure. Initialize reads "parid" and "mode" from the page
 * parameters and bundles them with operator and branch details into an object for the page. The
 * mode value also decides the edit, print, visibility and title settings. The data source keeps
 * the page parameters and passes them by position to FZGetAtypeInfo when it is queried.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Ini
{
    public class IniAtypeService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = new IniAtypePagerSource(PageParams);
            string parId = PageParams.GetValue<string>("parid","");
            string mode = PageParams.GetValue<string>("mode", "");
            IHashObject obj = new HashObject();
            obj["parid"] = parId;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");

            // Operators with IsJmOperator use their own branch ID and branch full name; all other
            // operators get the fixed ID "00001" and its fixed label.
            obj["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            obj["cfullname"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            obj["mode"] = mode;
            Context["obj"] = obj;

            // Only modes "C" and "Z" check an edit permission; every other mode, including "B",
            // turns editing off.
            Context["enableEdit"] = (mode == "C" ? UserLimit.XJYXQC_XG : (mode == "Z" ? UserLimit.ZWQC_XG : false));
            // Modes other than "C" and "Z" fall back to the QCZCFZB_DY print permission.
            Context["enablePrint"] = (mode == "C" ? UserLimit.XJYXQC_DY : (mode == "Z" ? UserLimit.ZWQC_DY : UserLimit.QCZCFZB_DY));
            // Only mode "B" hides the element; every other mode, including an empty mode, shows
            // it.
            Context["isVisible"] = mode == "B" ? false : true;
            Context["title"] = (mode == "C" ? "现金银行期初" : (mode == "Z" ? "账务期初" : "期初资产负债表"));

        }
        [WebMethod]
        public int IniOver(string branchid)
        {
            return IniGoodsPageHelper.GetIniOver(branchid);
        }
    }

    [Serializable]
    [DelayQuery]
    public class IniAtypePagerSource : XWDbPagerDataSource
    {
        public IniAtypePagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        /// <summary>
        /// 查询单据数据
        /// </summary>
        /// <param name="dbHelper"></param>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;

            // The arguments are positional, so they must stay in the procedure's parameter order;
            // the keys are read from the page parameters given to the constructor.
            DataTable table = dbHelper.ExecuteProcedure("FZGetAtypeInfo", new object[] {

			queryParams ["mode"],
			queryParams ["parid"],
            queryParams ["period"],
            queryParams["startdate"],
            queryParams ["enddate"],
            queryParams["ctypeid"],  
			AppUtils.UserInfo.UserID});

            return table;

        }
    }

}
