/*
 * Page services here fill the Context values a page reads, and the paged data sources they create
 * run stored procedures with the page parameters. Each service's Initialize calls base.Initialize
 * first, then stores Context values, which can include a data source and the IsForeignCurrency
 * flag. Each data source constructor takes the page parameter hash as its queryParams and sets the
 * keys the procedure expects. DoQuery then hands queryParams to AppUtilsFunction.ExecuteProcedure.
 * AddSummaryItems names the result columns to total, and adds the n-prefixed columns only when cid
 * is nonzero or foreign currency is off.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Base;

namespace CarpaServer.Account {
    /// <summary>
    /// Serves the page that needs PTypeJsCxListDataSource, the foreign currency flag, and the
    /// captions and dates that SetContext sets from ntype.
    /// </summary>
    [NeedLogin]
    public class PTypeJsCxListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["PTypeJsCxListDataSource"] = new PTypeJsCxListDataSource(PageParams);
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;

            SetContext(PageParams);
        }
        /// <summary>
        /// Picks the caption and report name by ntype. An ntype of "0" gives the first pair and
        /// always shows cost. Any other value gives the second pair, and cost is masked with "****"
        /// unless the cost-price limit is on.
        /// </summary>
        private void SetContext(IHashObject PageParams)
        {
            //进入实销模式才有显示不显示成本
            bool byCpCostPrice = Limit.LIMIT_CHECKCOSTPRICE;//是否启用成本限
            if (PageParams["ntype"].ToString() == "0")
            {
                Context["caption"] = "发货";

                Context["repname"] = "商品收款结算分析";
                // Cost is left unmasked here whatever the limit says, because the mask applies
                // only in the other branch.
                Context["showCostPrice"] = "";
            }
            else
            {
                Context["caption"] = "收货";

                Context["repname"] = "商品付款结算分析";
                if (byCpCostPrice)
                    Context["showCostPrice"] = "";
                else
                {
                    Context["showCostPrice"] = "****";
                }
            }

            // ntype and both dates go back to the page as strings, so the page reads them exactly
            // as it sent them.
            Context["ntype"] = PageParams["ntype"].ToString();
            Context["startdate"] = PageParams["startdate"].ToString();
            Context["enddate"] = PageParams["enddate"].ToString();

        }

    }

    /// <summary>
    /// Paged data source over the Web_QueryGoodCompleteTotal procedure, built from the page's
    /// parameters.
    /// </summary>
    [Serializable]
    public class PTypeJsCxListDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        /// <summary>
        /// Works on the page parameter hash it is given and adds the keys the procedure reads.
        /// OperatorId is always the logged-in user, and usercode and fullname are always blanked,
        /// so any page values for them are replaced.
        /// </summary>
        public PTypeJsCxListDataSource(IHashObject pageParams) :
            base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            queryParams["usercode"] = "";
            queryParams["fullname"] = "";
            AppUtils.setDefaultValue(queryParams, "ptypeid", UserInfo.PublicManPty);
            //拆分后兼容代码  往来单位Id传两个
            queryParams["GBTypeId"] = queryParams["btypeid"];//往来单位Id
            queryParams["QueryType"] = queryParams["ntype"];//obj.description  0 发货单  1其他收款单      1 收货    2 其他付款单
            queryParams["BillTypeId"] = queryParams["billtypes"];// "on" : "billTypes" 是否选了billTypes格式：1,-3,-2,100,101,25
            queryParams["OrderField"] = "BillDate";//BillDate-日期 BillType-单据大类
            queryParams["OrderType"] = "ASC";//ASC 升序，DESC 降序
            // isinclueinit is read as a bool and sent as a number, so true gives IncludeInit = 1
            // and false gives 0.
            queryParams["IncludeInit"] = queryParams.GetValue<bool>("isinclueinit") ? 1 : 0;
        }

        /// <summary>
        /// The dbHelper argument is not used. The procedure runs through AppUtilsFunction with
        /// queryParams as the constructor left it.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dt=AppUtilsFunction.ExecuteProcedure("Web_QueryGoodCompleteTotal", queryParams);
            return dt;
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("completegoodqty");
            items.Add("uncompletegoodqty");
            items.Add("total");
            items.Add("completetotal");
            items.Add("uncompletetotal");
            // The n-prefixed totals are added only when cid is nonzero or foreign currency is off.
            // For example, with foreign currency on and no cid (read as 0), only the six base
            // columns are summed.
            if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
            {
                items.Add("ntotal");
                items.Add("ncompletetotal");
                items.Add("nuncompletetotal");
            }
        }
    }




 /// <summary>
 /// Only runs base.Initialize and sets no Context values of its own.
 /// </summary>
 [NeedLogin]
    public class OutDatePayLjInputService : PageService
    {
        /// <summary>
        /// 日结选择界面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
    }




 [NeedLogin]
 public class OutDateGetLjInputService : PageService
 {
     /// <summary>
     /// 日结选择界面
     /// </summary>
     public override void Initialize()
     {
         base.Initialize();
         // The date range starts at AppUtils.CheckMonthProcDate and ends at AppUtils.GetCruDate.
         Context["startdate"] = AppUtils.CheckMonthProcDate();
         Context["enddate"] = AppUtils.GetCruDate();
         Context["btypeall"] = 3;
         Context["btypename"] = "往来单位：";

     }
   }



 /// <summary>
 /// Builds the list of sort columns for the order-by picker and marks the current choice.
 /// </summary>
 [NeedLogin]
 public class OrderByService : PageService
 {
     /// <summary>
     /// The list always starts with four fixed entries (income, name, outcome, profit), followed by
     /// one entry per EmpIncSet row of the logged-in user.
     /// </summary>
     public override void Initialize()
     {
         base.Initialize();
         string orderCol = PageParams.GetValue<string>("orderCol");
         string orderType = PageParams.GetValue<string>("orderType");
         // When orderCol or orderType is missing, the defaults are income and asc, so the first
         // fixed entry is selected and checked is true.
         if (string.IsNullOrEmpty(orderCol)) {
             orderCol="income";
         }
         if (string.IsNullOrEmpty(orderType)) {
             orderType = "asc";
         }
         IHashObjectList list = new HashObjectList();
         IHashObject obj = new HashObject();
         obj["dvalue"]="income";
         obj["dtext"]="  收入类小计";
         list.Add(obj);
         IHashObject obj1 = new HashObject();
         obj1["dvalue"] = "name";
         obj1["dtext"] = "  职员名称";
         list.Add(obj1);
         IHashObject obj2 = new HashObject();
         obj2["dvalue"] = "outcome";
         obj2["dtext"] = "  费用类小计";
         list.Add(obj2);
         IHashObject obj3 = new HashObject();
         obj3["dvalue"] = "profit";
         obj3["dtext"] = "  利润";
         list.Add(obj3);
         using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
         {
             dbHelper.AddParameter("@etypeid", UserInfo.UserID);
             // The query returns the user's EmpIncSet rows ordered by atypeid. Payed and UnPayed
             // get fixed names, and any other id takes the fullname of the ac_items row whose nid
             // as text equals it. Deleted items are dropped, while rows with no matching item pass
             // because isnull turns their null deleted into 0.
             System.Data.DataTable dt = dbHelper.ExecuteSQL("select e.etypeid,e.atypeid,case when e.atypeid='Payed' then '收回赊货金额' when e.atypeid='UnPayed' then '未收赊货金额' else  a.fullname end as fullname  from \r\n                                    EmpIncSet e left join ac_items a on cast(a.nid as varchar)=e.atypeID where e.etypeid=@etypeid and isnull(a.deleted,0)=0  order by atypeid");
             foreach (System.Data.DataRow dr in dt.Rows)
             {
                 // obj gets a new HashObject before each row is written, so the first fixed entry
                 // already in the list is not changed.
                 obj = new HashObject();
                 obj["dvalue"] = dr["atypeid"].ToString();
                 obj["dtext"] = "  " + dr["fullname"].ToString();
                 list.Add(obj);
             }
         }
         string selectValue = orderCol;
         Context["selectValue"] = selectValue; ;
         // The comparison is case-sensitive, so checked is true only for exactly "asc"; "ASC" or
         // "desc" give false.
         Context["checked"] = orderType == "asc" ? true : false;
         Context["list"] = list;
     }
   }



    /// <summary>
    /// Serves the page that reads DwHkFxLineDataSource and the foreign currency flag.
    /// </summary>
    [NeedLogin]  
    public class DwHkFxLineService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["DwHkFxLineDataSource"] = new DwHkFxLineDataSource(PageParams);
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
    }

    [Serializable]
    public class DwHkFxLineDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        /// <summary>
        /// Blanks the code, name and order keys, and sends ifUnite as "1" or "0" from
        /// UserConfig.BtypeAll. It also copies cstartdate and cenddate into the create-date keys
        /// the procedure reads.
        /// </summary>
        public DwHkFxLineDataSource(IHashObject pageParams) :
            base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["BTypeCode"] = "";
            queryParams["BTypeName"] = "";
            queryParams["szOrderBy"] = "";
            queryParams["ifUnite"] = UserConfig.BtypeAll ? "1" : "0";
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["datSCreateDate"] = queryParams["cstartdate"];
            queryParams["datECreateDate"] =queryParams["cenddate"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {       
            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryMoneyBtypeLine", queryParams);         
            return dt;
        }

        /// <summary>
        /// Nine base totals are always summed. Seven n-prefixed ones are added under the same cid
        /// and foreign currency rule as above. arlimit and times have no n-prefixed counterpart.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("xs");
            items.Add("othertotal");
            items.Add("hk");
            items.Add("preferencemoney");
            items.Add("adar");
            items.Add("ar");
            items.Add("arp");
            items.Add("arlimit");
            items.Add("times");
            if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
            {
                items.Add("nxs");
                items.Add("nothertotal");
                items.Add("nhk");
                items.Add("npreferencemoney");
                items.Add("nadar");
                items.Add("nar");
                items.Add("narp");
            }


        }
    }
    [NeedLogin]
    public class DwHkFxDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The Context key DwHkFxDetailDataSource holds a DwHkFxFbDataSource.
            Context["DwHkFxDetailDataSource"] = new DwHkFxFbDataSource(PageParams);
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
    }


    [Serializable]
    public class DwHkFxFbDataSource : Galbenia.XiWa.Script.XWDbPagerDataSource
    {
        public DwHkFxFbDataSource(IHashObject pageParams) :
            base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["szOrderBy"] = "";
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // When expensetoar is 1, ",36" is appended to BillTypeId and written back into
            // queryParams before the procedure runs. For example, "1,4" becomes "1,4,36".
            if (SysData.expensetoar == 1)
            {
                string billtypeid = queryParams.GetValue<string>("BillTypeId");
                billtypeid += ",36";
                queryParams["BillTypeId"] = billtypeid;
            }

            DataTable dt = AppUtilsFunction.ExecuteProcedure("Web_QueryMoneyBtypeDetail", queryParams);
            return dt;
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("sum_total");
            // nsum_total follows the same cid and foreign currency rule as the other n-prefixed
            // totals.
            if (queryParams.GetValue<int>("cid", 0) != 0 || !SysData.IsForeignCurrency)
                items.Add("nsum_total");
        }
    }

    [NeedLogin]
    public class BillJsConfigService : PageService
    {
       
        /// <summary>
        /// sk is true only when ntype is "1", and fk is its opposite, so any other ntype, "0"
        /// included, sets fk. showV3 is true for the V3 or A8 product names.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            string ntype = PageParams["ntype"].ToString();
            Context["sk"] = ntype == "1" ? true : false;
            Context["fk"] = ntype == "1" ?  false : true;
            Context["showV3"] = (AppUtils.productName == "V3" || AppUtils.productName == "A8");
            Context["expensetoar"] = SysData.expensetoar == 1 ? true : false;
        }

    }

    /// <summary>
    /// Only runs base.Initialize, so the page gets no extra Context values.
    /// </summary>
    [NeedLogin]
    public class BillDzCxGcSpXsHhService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

        }

    }
}
