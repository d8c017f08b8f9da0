/*
 * Two page services for price maintenance. RemotePriceEditService fills the promotion price form
 * from the page parameters. On save it checks that the stock, handler and business unit lie within
 * the user's range through PriceProtectUtils, then writes the row with Gp_DealPromotePrice. Its
 * Search method looks up base records by a one-letter kind. PTypeDbmSetService lists product
 * multi-code rows through PTypeDbmSetDataSource and deletes a single mapping straight from
 * pusercode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
namespace CarpaServer.PriceProtect
{
    /// <summary>
    /// 促销价格维护
    /// </summary>
    [NeedLogin]
    public class RemotePriceEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            //基础资料权限
            this.Context["btypeall"] = UserConfig.BtypeAll ? "3" : "1";
            this.Context["intBtypeall"] = UserConfig.BtypeAll ? "1" : "0";

            IHashObject pds = new HashObject();
            bool read;
            // Mode a opens an empty form dated today with nid 0 and read set to true. Any other
            // mode fills every field from PageParams, which must then carry every key read below.
            if (PageParams["mode"].ToString() == "a")
            {
                pds["startdate"] = AppUtils.GetCruDate();
                pds["enddate"] = AppUtils.GetCruDate();
                pds["nid"] = "0";
                pds["mode"] = PageParams["mode"].ToString();
                this.Context["nid"] = "0";
                this.Context["hnew"] = false;
                this.Context["hmod"] = true;
                read = true;
            }
            else
            {
                pds["ptypeid"] = PageParams["ptypeid"].ToString();
                pds["pfullname"] = PageParams["pfullname"].ToString();
                pds["price"] = PageParams["promoteprice"].ToString();
                pds["btypeid"] = PageParams["btypeid"].ToString();
                pds["bfullname"] = PageParams["bfullname"].ToString();
                pds["etypeid"] = PageParams["etypeid"].ToString();
                pds["efullname"] = PageParams["efullname"].ToString();
                pds["ktypeid"] = PageParams["ktypeid"].ToString();
                pds["kfullname"] = PageParams["kfullname"].ToString();
                // The dates are parsed with Convert.ToDateTime, so text the current culture cannot
                // read throws FormatException.
                pds["startdate"] = Convert.ToDateTime(PageParams["startdate"].ToString());
                pds["enddate"] = Convert.ToDateTime(PageParams["enddate"].ToString());
                pds["nid"] = PageParams["promoteid"].ToString();
                pds["mode"] = PageParams["mode"].ToString();
                this.Context["nid"] = PageParams["promoteid"].ToString();
                this.Context["hnew"] = true;
                this.Context["hmod"] = false;
                read = false;
            }
            this.Context["readonly"] = read;
            this.Context["pds"] = pds;
            this.Context["mode"] = PageParams["mode"].ToString();
            this.Context["typename"] = UserConfig.BtypeAll ? "rsbtype" : "rsjtype";
        }
        [WebMethod]
        public int SaveData(Galbenia.Web.Script.HashObject obj)
        {
            int result = 0;
            string nid="0";
            // Only mode m sends the existing nid; every other mode saves with nid 0.
            if (obj["mode"].ToString() == "m")
               nid= obj["nid"].ToString();

                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        string managerBtyM = UserInfo.PublicManBtyM;
                        string managerBty2M = UserInfo.PublicManBty2M;
                        string managerKtyM = UserInfo.PublicManKtyM;
                        string managerEtyM = UserInfo.PublicManEtyM;
                        // CheckError receives the negated permission test, so its message is
                        // raised when the stock lies outside the user's range. The check runs only
                        // when the user's stock range code is not 00000.
                        if (managerKtyM != "00000")
                        {
                            AppUtils.CheckError(
                            !PriceProtectUtils.IsInUserManagerBaseAllInfo(obj["ktypeid"].ToString(), "stock", ""),
                            "仓库名称错误或不在您的权限范围内！", "");
                        }
                        if (managerEtyM != "00001")
                        {
                            // The handler check follows the same pattern and is skipped when the
                            // handler range code is 00001.
                            AppUtils.CheckError(
                                !PriceProtectUtils.IsInUserManagerBaseAllInfo(obj["etypeid"].ToString(), "employee", ""),
                                "经手人错误或不在您的权限范围内！", "");
                        }
                        // Business-unit codes are checked in layers. 00000 requires both manager
                        // codes to equal 00001 and 00002, 00001 requires the first, and 00002
                        // requires the second. Longer codes are tested within the subtree named by
                        // their first five characters.
                        if (obj["btypeid"].ToString() == "00000")
                        {
                            //允许的往来单位权限，下级已经包括上级，所以只有上级为全部才会为空
                            //区分大小类，然后判断子节点编码
                            if (managerBtyM != "00001" || managerBty2M != "00002")
                            {
                                AppUtils.CheckError(true, "往来单位名称错误或不在您的权限范围内！", "");
                            }
                        }
                        else if (obj["btypeid"].ToString() == "00001")
                        {
                            if (managerBtyM != "00001")
                            {
                                AppUtils.CheckError(true, "往来单位名称错误或不在您的权限范围内！", "");
                            }
                        }
                        else if (obj["btypeid"].ToString() == "00002")
                        {
                            if (managerBty2M != "00002")
                            {
                                AppUtils.CheckError(true, "往来单位名称错误或不在您的权限范围内！", "");
                            }
                        }
                        else
                        {
                            string s = obj["btypeid"].ToString();
                            // The extra SQL limits the count to the subtree named by the prefix,
                            // so a code is accepted only inside its own branch.
                            if (AppUtils.Left(s,5) == "00001")
                            {
                                //判断是否在权限中
                                AppUtils.CheckError(
                                    !PriceProtectUtils.IsInUserManagerBaseAllInfo(s, "btype", " and typeid like '00001%'"),
                                    "往来单位名称错误或不在您的权限范围内！", ""
                                    );
                            }
                            if (AppUtils.Left(s,5) == "00002")
                            {
                                //判断是否在权限中
                                AppUtils.CheckError(
                                    !PriceProtectUtils.IsInUserManagerBaseAllInfo(s, "btype", " and typeid like '00002%'"),
                                    "往来单位名称错误或不在您的权限范围内！", ""
                                    );
                            }
                        }
                        dbHelper.AddParameter("@nid", nid);//单据序号
                        dbHelper.AddParameter("@btypeid", obj["btypeid"].ToString());//供应商ID
                        dbHelper.AddParameter("@ptypeid", obj["ptypeid"].ToString());//商品ID
                        dbHelper.AddParameter("@etypeid", obj["etypeid"].ToString());//经营员ID
                        dbHelper.AddParameter("@ktypeid", obj["ktypeid"].ToString());//仓库编码01
                        dbHelper.AddParameter("@price", obj["price"].ToString());//价格
                        dbHelper.AddParameter("@startdate", obj["startdate"].ToString());//起始日期
                        dbHelper.AddParameter("@enddate", obj["enddate"].ToString());//结束日期
                        // All values are sent as strings, and the procedure's return value is what
                        // the page receives.
                        result = dbHelper.ExecuteReturnValueProcedure("Gp_DealPromotePrice");
                    }
            return result;
        }

        /// <summary>
        /// Maps the flag P, B, K or E to the kind code that BillUtils.QueryBaseInfo expects and
        /// passes the user's code-or-name text through unchanged.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public IHashObject Search(string usercodeOrfullname, string flag)
        {
            string vipTypeBasicFlag = "";  //商品基础资料
            string objTable = flag;//为“P”时，是查询商品资料！ 为“B”时，是查询供应商资料！为“K”时，是查询仓库资料！为“E”时，是查询经手人资料！
            switch (objTable)
            {
                case "P":
                    vipTypeBasicFlag = "14";
                    break;
                case "B":
                    vipTypeBasicFlag = "2";
                    break;
                case "K":
                    vipTypeBasicFlag = "4";
                    break;
                case "E":
                    vipTypeBasicFlag = "1";
                    break;
                default:
                    break;
            }
            return CarpaServer.Vch.BillUtils.QueryBaseInfo(vipTypeBasicFlag, usercodeOrfullname);
        }
    }
    [NeedLogin]
    public class PTypeDbmSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["PTypeDbmSetDataSource"] = new PTypeDbmSetDataSource(PageParams);
            // showset and mqx both mirror the multi-code edit permission.
            this.Context["showset"] = Limit.LIMIT_PTYPE_MULTICODE_EDIT ? true : false;
            this.Context["mqx"] = Limit.LIMIT_PTYPE_MULTICODE_EDIT ? true : false;
        }
        [WebMethod]
        public int DelData(HashObject obj)
        {
            // The permission is checked again on the server, in addition to the flag sent to the
            // page in Initialize.
            AppUtils.CheckError(!Limit.LIMIT_PTYPE_MULTICODE_EDIT, "您没有商品多编码编辑的权限！", "");
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("ptypeid", obj["typeid"].ToString());
                dbHelper.AddParameter("btypeid", obj["btypeid"].ToString());
                // Deletes every pusercode row for the given product and business-unit pair, and
                // the count from ExecuteNonQuerySQL goes back to the page.
                result = dbHelper.ExecuteNonQuerySQL("delete from pusercode where ptypeid=@ptypeid and btypeid=@btypeid");
            }
            return result;
        }
    }

    [Serializable]
    public class PTypeDbmSetDataSource : XWDbPagerDataSource
    {
        public PTypeDbmSetDataSource(IHashObject pageParams) :
            base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // pptypeid limits the query to the user's product range. The filters below are reset
            // on every construction, which overwrites any values the page sent, and querytype is
            // set to 1.
            queryParams["pptypeid"] = UserInfo.PublicManPty;
            queryParams["btypeid"] = "";
            queryParams["ptypeid"] = "";
            queryParams["bfullname"] = "";
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            queryParams["querytype"] = 1;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            PTypeDbmSetDataSourceHelper helper = new PTypeDbmSetDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class PTypeDbmSetDataSourceHelper
    {
        private DbHelper dbHelper;

        public PTypeDbmSetDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(System.Collections.Generic.IDictionary<string, object> queryParams)
        {
            // Arguments are passed by position as user, product range, business unit, product, a
            // fixed fifth value, name, user code, full name and query type, so their order must
            // match the procedure's parameters.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_QueryPtypeMultiCode", new object[]{
						UserInfo.UserID,
						queryParams["pptypeid"],
						queryParams["btypeid"],
						queryParams["ptypeid"],
						"",
						queryParams["bfullname"],
						queryParams["usercode"],
						queryParams["fullname"],
						queryParams["querytype"]
						}));
        }
        /// <summary>
        /// 获取显示数据表（在查询结果的基础上添加显示需要的列）
        /// </summary>
        /// <param name="dt">查询结果数据表</param>
        /// <returns>添加除了后的新建数据表</returns>
        public DataTable GetResultDataTable(DataTable dt)
        {
            // Returns the query table as it is.
            return dt;
        }
    }
}
