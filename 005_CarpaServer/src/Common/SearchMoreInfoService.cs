/*
 * Drives a lookup dialog for base records of many kinds, such as units, stock or accounts,
 * selected by strflag and btype. Initialize works out the base id and the user id to query under,
 * writes both back into the page parameters, and then builds the paged data source from them. The
 * data source renames those parameters for one of four procedures, chosen by flags. For the
 * cashbankday page it removes three fixed user codes from the result. CheckStockCount is a
 * separate web method that joins a stock list's names and ids.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Auditing;
using Galbenia.XiWa.Script;
namespace CarpaServer.Common
{
    [NeedLogin]
    public class SearchMoreInfoService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // returnBaseIdAndUserId runs twice here, once for each value. Each run repeats its
            // lookups and also writes both keys into PageParams directly.
            PageParams.CheckSetValue("strbaseid", returnBaseIdAndUserId(PageParams)["strbaseid"]);
            PageParams.CheckSetValue("userid", returnBaseIdAndUserId(PageParams)["userid"]);
            Context["SearchMoreInfoDataSource"] = new SearchMoreInfoDataSource(PageParams);
            SetContextValue(PageParams);
        }
        //得到BaseId 和 UserId
        private IHashObject returnBaseIdAndUserId(IHashObject PageParams)
        {
            IHashObject retRes = new HashObject();
            // A missing strflag defaults to "E". Flags are uppercased, so later comparisons use
            // capital letters.
            string strflag = !string.IsNullOrEmpty(PageParams["strflag"].ToString())
                                ? PageParams["strflag"].ToString().ToUpper() : "E";
            string userid = UserInfo.UserID;
            string filter = string.IsNullOrEmpty(PageParams["filterstr"].ToString())
                                ? "" : PageParams["filterstr"].ToString();
            string btypelx = PageParams["btypelx"].ToString();
            string durl = PageParams["durl"].ToString();
            string dbilltypeflag = PageParams["dbilltypeflag"].ToString();
            PageParams.CheckSetValue("strbaseid", "");
            PageParams.CheckSetValue("userid", UserInfo.UserID);
            PageParams["strbaseid"] = new CommonUtils().GetBaseTypeInfo(btypelx, strflag)["strbaseid"];
            // Only stock-type flags K and S go through ReturnBidAndUId, which may replace the base
            // id taken from GetBaseTypeInfo.
            if (strflag == "K" || strflag == "S")
            {
                //检查一下库往来的注册表是否配有资料,如果只配有一只库则和供往来一样
                PageParams["strbaseid"] =
                    CommonUtils.ReturnBidAndUId(PageParams["strbaseid"].ToString(), PageParams["userid"].ToString()
                        , durl, dbilltypeflag)["strbaseid"].ToString();
                // isallktype defaults to 2. For 0 or 1 the logged-in user's id is kept; any other
                // value takes the user id from ReturnBidAndUId.
                if (PageParams.GetValue<int>("isallktype",2) == 0 || PageParams.GetValue<int>("isallktype", 2) == 1)
                    PageParams["userid"] = UserInfo.UserID;
                else
                    PageParams["userid"] =
                        CommonUtils.ReturnBidAndUId(PageParams["strbaseid"].ToString(), PageParams["userid"].ToString()
                            , durl, dbilltypeflag)["userid"].ToString();
            }
            // A durl of "00001" overrides the user id chosen above, whatever the flag.
            if(durl=="00001")
            {
                PageParams["userid"]="00001";
            }
            retRes["strbaseid"] = PageParams["strbaseid"].ToString();
            retRes["userid"] = PageParams["userid"].ToString();
            return retRes;
        }
        //设置Context的值
        private void SetContextValue(IHashObject PageParams)
        {
            //得到时间戳和时间段
            AuditingInfo aInfo = AuditingUtils.getClientInfo();
            string strflag = !string.IsNullOrEmpty(PageParams["strflag"].ToString())
                                ? PageParams["strflag"].ToString().ToUpper() : "E";
            // These values feed the dialog's page layout and are fixed, not derived from the
            // parameters.
            Context["userDeRowCount"] = 14;
            Context["strUserCode"] = new CommonUtils().GetBaseTypeInfo(PageParams["btypelx"].ToString(), strflag)["strUserCode"];
            Context["strFullName"] = new CommonUtils().GetBaseTypeInfo(PageParams["btypelx"].ToString(), strflag)["strFullName"];
            Context["strReportName"] = new CommonUtils().GetBaseTypeInfo(PageParams["btypelx"].ToString(), strflag)["strReportName"];
            Context["showLeveal"] = PageParams["filterstr"].ToString() == "" ? true : false;
            // Unlike showptype, this compares the raw strflag, so a lowercase "p" does not set it.
            Context["showUnit"] = PageParams["strflag"].ToString() == "P" ? true : false;
            Context["userid"] = PageParams["userid"].ToString();
            Context["sysCount"] = 5;          
            Context["sysInputCount"] = 30;
            // The product column and the wider grid are shown only for flag P under the QP
            // product.
            Context["showptype"] = strflag == "P" && AppUtils.productName == "QP"?true:false;
            Context["gridwidth"] = strflag == "P" && AppUtils.productName == "QP" ? "700" : "580";
            Context["hint"] = string.Format("可以输入{0}进行快速查找",GetHint(strflag)); 
        }

        //获取查询提示
        private string GetHint(string strflag)
        {
            // This is a substring test on the literal, so "B", "J", "G" or any other part of the
            // string such as "J、G" takes the phone hint.
            if ("B、J、G".IndexOf(PageParams["btype"].ToString()) != -1)
                return "编号、名称、拼音码或者联系电话";
            else
                return strflag == "WCI"?"车牌号":"编号、名称或拼音码";
        }

        [WebMethod]
        public IHashObject CheckStockCount(string strStockList,string etypeid)
        {
            string kname = "";
            string ktypeId = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The procedure receives the raw list string and the employee id. More than 99,999
                // rows raises an error instead of building the strings.
                DataTable result = dbHelper.ExecuteProcedure("Web_QueryStockListCount", strStockList, etypeid);
                if (result.Rows.Count >= 100000)
                {
                    throw new Exception("选中仓库不能超过100000个！");
                }
                // Names and ids are joined with ";", and the trailing separator is trimmed.
                // Example: rows (A, 01) and (B, 02) give "A;B" and "01;02". An empty result gives
                // two empty strings.
                foreach (DataRow row in result.Rows)
                {
                    kname += row["fullname"] + ";";
                    ktypeId += row["typeid"] +";";
                }
            }
            return
                new HashObject(new string[]
                    {
                        "kname",
                        "ktypeid"
                    }, kname.Length > 0 ? kname.Substring(0, kname.Length-1) : kname,
                    ktypeId.Length > 0 ? ktypeId.Substring(0, ktypeId.Length - 1) : ktypeId);

        }
    }

    [Serializable]
    public class SearchMoreInfoDataSource : XWDbPagerDataSource
    {
        public SearchMoreInfoDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // operatorid comes from userid as set by Initialize, which may be "00001" or a
            // ReturnBidAndUId value rather than the logged-in user.
            this.queryParams["operatorid"] = this.queryParams["userid"];
            this.queryParams["btype"] = this.queryParams["strflag"];
            this.queryParams["typeid"] = this.queryParams["strbaseid"];
            this.queryParams["filter"] = this.queryParams["filterstr"];
            this.queryParams["ntype"] = "0";
            this.queryParams["usercode"] = "";
            this.queryParams["fullname"] = "";
            this.queryParams["entrycode"] = "";
            // ntypeid starts as the base id but is overwritten below with the final typeid, which
            // is ktypeid when btype is CARsGO.
            this.queryParams["ntypeid"] = this.queryParams["strbaseid"];
            this.queryParams["dwgno"] = "";
            this.queryParams["area"] = "";
            this.queryParams["type"] = "";
            this.queryParams["generaltype"] = "";
            this.queryParams["generaldwgno"] = "";
            this.queryParams["ifmultlimit"] = queryParams.GetValue<int>("ifmultlimit", 0);
            // frombill is 1 only when durl equals RepairCombBill.gaml, ignoring case.
            this.queryParams["frombill"] = this.queryParams["durl"].ToString().ToLower() == "RepairCombBill.gaml".ToLower() ? 1 : 0;//是否是维修单据
            this.queryParams["isallktype"] = this.queryParams.GetValue<int>("isallktype", 2);
            if (queryParams.GetValue<string>("btype") == "CARsGO")
                this.queryParams["typeid"] = this.queryParams.GetValue<string>("ktypeid","");
            this.queryParams["ntypeid"] = this.queryParams["typeid"];
        }
        //返回存储过程名称
        private string GetProcedureName()
        {   
            // Checked in order: tag "del" wins over accountassiststype, which wins over isverify
            // 1. Anything else uses the general search procedure.
            if(queryParams.GetValue<string>("tag","") == "del")
                return "Web_QuerySearchMoreInfoDelete";
            else if (!string.IsNullOrEmpty(queryParams.GetValue<string>("accountassiststype", string.Empty)))
                return "Web_AccountReportAssistStypeQuery";
            else if (queryParams.GetValue<int>("isverify", 0) == 1)
                return "Web_IsVerifyStype";
            else
                return "Web_QuerySearchMoreInfo";
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Runs on every query, so for the account-type codes typeid always mirrors ntypeid at
            // query time.
            if (IsNtypeidToTypeid())
            {
                this.queryParams["typeid"] = this.queryParams["ntypeid"];
            }
            if (queryParams["btype"].ToString() == "CARGO")
            {
                queryParams["typeid"] = queryParams["ktypeid"];
            }
            DataTable dataTable = new DataTable();
            dataTable = AppUtilsFunction.ExecuteProcedure(GetProcedureName(), queryParams);

            //排除这三个客户
            if (queryParams.GetValue<string>("durl").Equals("cashbankday"))
            {
                // Clone copies only the schema. Rows passing the Usercode filter are copied in, so
                // the returned table holds no removed rows.
                DataTable clone = dataTable.Clone();
                foreach (DataRow row in dataTable.Select("Usercode NOT IN('2181','2131','1151')"))
                {
                    DataRow addRow = clone.NewRow();
                    addRow.ItemArray = row.ItemArray;
                    clone.Rows.Add(addRow);
                }
                return clone;
            }
            else
                return dataTable;
        }

        //判断是否是 ntypeid转为typeid的情况针对二级科目简码查询
        private bool IsNtypeidToTypeid()
        {
            // Reports whether btype is one of the codes in the comma list passed to
            // AppUtils.ListContains; a missing btype key returns false.
            return this.queryParams.ContainsKey("btype") &&
                   AppUtils.ListContains("A,FY,FYB,SR,SRB,GDZC,ZC", this.queryParams["btype"].ToString());
        }
    }
}
