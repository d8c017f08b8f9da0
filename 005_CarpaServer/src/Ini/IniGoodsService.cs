/*
 * Backs a paged goods listing. Initialize fills the page context with filter defaults, a branch
 * restriction for branch-bound operators, permission flags and masking text. It then builds an
 * IniGoodsPagerSource over the page parameters. On query that source runs the FZGetBaseIni
 * procedure with those parameters and the current user, and marks three result columns for totals.
 * The web methods pass path lookups, saves and the per-store check straight to helper classes.
 */
namespace CarpaServer.Ini
{
    using Galbenia.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;
    using CarpaServer.Base;

    public class IniGoodsService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // A missing parid becomes an empty string, and that is the value that reaches the
            // client through obj.
            string parId = this.PageParams.GetValue<string>("parid", "");
            IHashObject PageParams_Temp = new HashObject();
            PageParams_Temp["parid"] = parId;
            PageParams_Temp["operaterid"] = AppUtils.UserInfo.UserID;
            PageParams_Temp["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            // A branch-bound operator is tied to their own branch. For example, BranchID 7 gives
            // ctypeid "7", that branch's full name and BranchIsEnabled false. Any other operator
            // gets an empty ctypeid and cfullname, and BranchIsEnabled true.
            bool isJmOperator = AppUtils.UserInfo.IsJmOperator;
            string opration_Branch = AppUtils.UserInfo.BranchID.ToString();
            string cfullname = isJmOperator ? AppUtils.GetBaseFullName("Branch", opration_Branch) : "";
            PageParams_Temp["ctypeid"] = isJmOperator ? opration_Branch : "";
            PageParams_Temp["cfullname"] = cfullname;
            base.Context["BranchIsEnabled"] = !isJmOperator;
            base.Context["obj"] = PageParams_Temp;
            // An empty full name, which is the non-branch case, is shown as a fixed placeholder
            // text instead.
            base.Context["BranchName"] = (cfullname == "") ? "无" : cfullname;
            // This must run before the data source is built, because DoQuery reads ctypeid from
            // these same page parameters.
            this.PageParams["ctypeid"] = PageParams_Temp["ctypeid"];
            base.Context["dataSource"] = new IniGoodsPagerSource(this.PageParams);
            base.Context["enableEdit"] = UserLimit.KCQC_XG;
            base.Context["enablePrint"] = UserLimit.KCQC_DY;
            // Users without the matching UserLimit flag see "****" in place of the values, and
            // users with it get an empty replacement text.
            base.Context["ReplaceText"] = (UserLimit.KCQC_CBCK) ? "" : "****";
            base.Context["ShowRetail"] = (UserLimit.SJQX_LSJ) ? "" : "****";

            

        }

        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }


        [WebMethod]
        public bool Save(string ptypeid, string ktypeid, decimal price, decimal total, decimal qty, IHashObject[] list)
        {
            return IniGoodsPageHelper.Save(ptypeid, ktypeid, price, total, qty, list);
        }

        [WebMethod]
        public int IniOver(string ktypeid)
        {
            return IniGoodsPageHelper.GetKtypeIniOver(ktypeid);
        }
    }

    /// <summary>
    /// Holds the page parameters and turns them into the listing's rows through FZGetBaseIni.
    /// </summary>
    [Serializable, DelayQuery]
    public class IniGoodsPagerSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public IniGoodsPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;

        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            // Passes nine page-parameter values in this fixed order and then the current user ID,
            // so the order must stay in step with the procedure.
            DataTable table = dbHelper.ExecuteProcedure("FZGetBaseIni",
                this.queryParams["mode"],
                this.queryParams["ktypeid"],
                this.queryParams["btypeid"],
                this.queryParams["parid"],
                this.queryParams["stop"],
                this.queryParams["fullname"],
                this.queryParams["usercode"],
                this.queryParams["barcode"],
                (this.queryParams["ctypeid"]),
                AppUtils.UserInfo.UserID);
            return table;
        }

        /// <summary>
        /// Marks the qty, Total and retailTotal columns for summary totals.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("retailTotal");
            
        }
    }
}
