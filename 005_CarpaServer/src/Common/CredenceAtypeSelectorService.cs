/*
 * Builds the data behind a selector page with three paged lists: one filled from the
 * Web_SearchOneACarpa or Web_SearchAtypeByFilterCarpa procedures, one of btype rows and one of
 * stype rows, plus flags that show or hide add buttons and an ArAp total. Initialize reads the
 * page parameters, combines them with Limit and UserConfig switches, and stores each pager source
 * in Context. Each source works the same way. DoQuery runs a stored procedure with an intRowCount
 * output parameter and keeps the outputs in a non-serialized field. DoSum later reads the row
 * count from that field, so on any instance DoQuery must run before DoSum.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;


namespace CarpaServer.Common
{
    #region Service

    /// <summary>
    /// Login-protected page service that fills Context once, in Initialize; everything the page
    /// shows comes from the keys set there.
    /// </summary>
    [NeedLogin]
    public class CredenceAtypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["sysCount"]=5;
            // The page must supply a non-null filter value, since ToString is called on it here
            // and again in the branch below.
            bool filteFlag = (base.PageParams["filter"].ToString()==""?false:true);

            // Both branches build the same source; the source itself decides between browsing and
            // filtering when DoQuery runs.
            if (base.PageParams["filter"].ToString() == "")
            {
                base.Context["atypeDataSource"] = new CredenceAtypeSelectorPagerSource(base.PageParams);
            }
            else
            {
                filteFlag = true;
                base.Context["atypeDataSource"] = new CredenceAtypeSelectorPagerSource(base.PageParams);
            }
            // Later in this method filterQuery is reassigned from the filter alone, so this
            // combined value is not the one the page ends with.
            base.Context["filterQuery"] = string.IsNullOrEmpty(Convert.ToString(base.PageParams.GetValue<string>("filter"))) && base.PageParams["isfilterflag"].ToString() == "0";
            // The add button needs the add permission and is hidden whenever a filter is active.
            base.Context["AddAtypeVisible"] = Limit.LIMIT_ITEMS_SUMMARY_ADDNEW && !filteFlag;
            base.Context["mAty"] = UserInfo.PublicManAty;

            //============================往来单位======================
            base.Context["IfBtypeAll"] = false;

            IHashObject obj = new HashObject();

            string str = string.Empty;

            string strfilter = base.PageParams.GetValue<string>("filter");
            string strkhgy = base.PageParams.GetValue<string>("BtypeLx");
            string billtype = base.PageParams.GetValue<string>("billtype");
            // stypeid falls back to "00001" when the page does not send one; it is passed on to
            // the btype source.
            string stypeid = base.PageParams.GetValue<string>("stypeid", "00001");

            // billtype must parse as a 16-bit integer: a null value converts to 0, but an empty or
            // non-numeric string throws. The same holds for the Convert.ToInt32 checks below.
            string canUseType = AppUtils.CheckBillInfo(Convert.ToInt16(billtype), 2, 4) ;
            // This turns a null result into an empty string so the IndexOf checks below cannot
            // throw.
            if (string.IsNullOrEmpty(canUseType)) canUseType = "";
            if (string.IsNullOrEmpty(strkhgy))
            {
                strkhgy = "3";
            }
            // When the user setting BtypeAll is on, the requested BtypeLx is ignored and "3" is
            // always used.
            if (UserConfig.BtypeAll)
            {
                base.Context["IfBtypeAll"] = true;
                strkhgy = "3";
            }

            base.Context["sysCount"] = 5;
            base.Context["filterQuery"] = string.IsNullOrEmpty(strfilter);
            //是否控制往来单位新增
            base.Context["kbtypelimit"] = Limit.LIMIT_CLIENT_BASE_ADDNEW; //客户是否显示新增按钮
            base.Context["gbtypelimit"] = Limit.LIMIT_SUPPLY_BASE_ADDNEW;//供应商是否显示新增按钮
            base.Context["AddBtypeVisible"] = (Limit.LIMIT_SUPPLY_BASE_ADDNEW || Limit.LIMIT_CLIENT_BASE_ADDNEW);

            
            // obj hands the page the chosen type plus the user's PublicMan values in a single
            // hash.
            obj["BTypeLx"] = strkhgy;
            obj["Mbty"] = UserInfo.PublicManBty;
            obj["Mbty2"] = UserInfo.PublicManBty2;
            obj["mAty"] = UserInfo.PublicManAty;
            obj["mSty"] = UserInfo.PublicManSty;
            base.Context["obj"] = obj;

            // Visibility is decided by checks that override one another in order, so the last
            // matching rule wins. For example, if canUseType contains "B1B2", the sale switch is
            // on and the buy switch is off, the first check sets true and the B1B2 block then
            // resets it to false.
            base.Context["ArApTotalVisible"] = false;

            if ((canUseType.IndexOf("B1") >= 0 || Convert.ToInt32(billtype) == 116
                || Convert.ToInt32(billtype) == 115) && UserConfig.IFSaleOrderShowArAp) 
            {
                base.Context["ArApTotalVisible"] = true;
            }

            if ((canUseType.IndexOf("B2") >= 0 || Convert.ToInt32(billtype) == 128 || Convert.ToInt32(billtype) == 129) && UserConfig.IFBuyOrderShowArAp)
            {
                base.Context["ArApTotalVisible"] = true;
            }

            // A B1B2 result needs both the sale and buy switches on, whatever the earlier checks
            // set.
            if (canUseType.IndexOf("B1B2") >= 0) 
            {
                if (UserConfig.IFSaleOrderShowArAp && UserConfig.IFBuyOrderShowArAp)
                {
                    base.Context["ArApTotalVisible"] = true;
                }
                else
                {
                    base.Context["ArApTotalVisible"] = false;
                }
            }

            //生产入切库（取样）、生产入切库应收单位是不显示应收应付款项
            if (Convert.ToInt32(billtype) == 162 || Convert.ToInt32(billtype) == 163)
            {
                base.Context["ArApTotalVisible"] = false;
            }

            // The btype source gets an empty parid and an empty filter, so its DoQuery takes the
            // Web_SearchOneB branch with an empty Mode.
            base.Context["btypeDataSource"] = new CredenceBtypeSelectorPagerSource(UserInfo.ConnectionString,
                str, strkhgy,"", stypeid);
            base.Context["Mbty"] = UserInfo.PublicManBty;
            base.Context["Mbty2"] = UserInfo.PublicManBty2;

            //商品业态
            base.Context["stypeDataSource"] = new CredenceStypeSelectorPagerSource(base.PageParams);
            base.Context["AddStypeVisible"] = Limit.LIMIT_GOODS_BASE_ADDNEW && Limit.LIMIT_GOODS_BASE; //是否控制商品新增


            // The OK-button spacers follow the visibility of the matching add buttons, so the
            // layout stays aligned.
            base.Context["btnOkAtypeSpacer"] = Convert.ToBoolean(base.Context["AddAtypeVisible"]);
            base.Context["btnOkSpacer"] = Convert.ToBoolean(base.Context["AddBtypeVisible"]);
        }
    }
    #endregion

    #region 数据源

    /// <summary>
    /// Keeps the whole page-parameter hash as its query parameters, so later changes to that hash
    /// reach the query.
    /// </summary>
    [Serializable]
    public class CredenceAtypeSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// The output hash is not serialized; it is only valid between a DoQuery call and the DoSum
        /// call that follows on the same instance.
        /// </summary>
        [NonSerialized]
        private IHashObject data;

        public CredenceAtypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        /// <summary>
        /// No summary values are produced. itemCount is the intRowCount output of the last DoQuery,
        /// and the cast requires the stored value to be a boxed int.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // The browse procedure runs only when isfilterflag is "0" and filter is empty. Any
            // other combination runs the filter procedure, so on this branch chvPOS always
            // receives an empty filter.
            if (queryParams["isfilterflag"].ToString() == "0" &&  queryParams["filter"].ToString() == "")
            {
                dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
                dbHelper.AddOutputParameter("intRowCount",  0);
                dbHelper.AddParameter("chvQueryType", queryParams["type"]);
                dbHelper.AddParameter("chvParid", queryParams["nparid"]);
                dbHelper.AddParameter("chvPOS", queryParams["filter"]);
                // The zero-based row offset becomes a one-based page number. With count 20, first
                // 0 gives ceil(1/20) = 1 and first 20 gives ceil(21/20) = 2. A count of zero would
                // throw a divide-by-zero.
                dbHelper.AddParameter("intPageNo",  Math.Ceiling(((decimal)first + 1) / count));
                dbHelper.AddParameter("intPageSize",  count);
                // 前置类别是否允许查询
                dbHelper.AddParameter("preType", queryParams.GetValue<string>("prektype", ""));
                dbHelper.AddParameter("stypeid", queryParams["stypeid"]);
                dbHelper.AddParameter("typeName","");
                dbHelper.AddParameter("denominated", "");
                dbHelper.AddParameter("balButton", "");
                dbHelper.AddParameter("isStypePack", "");

                return dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchOneACarpa",out data);
            }
            else
            {
                dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
                dbHelper.AddParameter("chvfilter", queryParams["filter"]);
                dbHelper.AddParameter("intPageNo",  Math.Ceiling(((decimal)first + 1) / count));
                dbHelper.AddParameter("intPageSize",  count);
                dbHelper.AddOutputParameter("intRowCount", 0);

                return dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchAtypeByFilterCarpa", out data);
            }
        }
    }

    /// <summary>
    /// Always runs the filter procedure, with the same parameters as the filter branch of
    /// CredenceAtypeSelectorPagerSource.
    /// </summary>
    [Serializable]
    public class CredenceAtypeSelectorFilterPagerSource : XWSpPagerDataSource
    {
        [NonSerialized]
        private IHashObject data;

        public CredenceAtypeSelectorFilterPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            dbHelper.AddParameter("chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("chvfilter", queryParams["filter"]);
            dbHelper.AddParameter("intPageNo",  Math.Ceiling(((decimal)first + 1) / count));
            dbHelper.AddParameter("intPageSize", count);
            dbHelper.AddOutputParameter("intRowCount", 0);
            return dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchAtypeByFilterCarpa", out data);
        }


    }

    #endregion

    #region 往来单位数据源

    /// <summary>
    /// Typed query parameters for the btype source. The field defaults keep every value non-null
    /// until the constructor sets it.
    /// </summary>
    [Serializable]
    public class CredenceBtypeSelectorParams
    {
        public string dbname = "btype";
        public string parid = "";
        public string btypelx = "";
        public string filter = "";
        public string stypeid = "";
    }

    [Serializable]
    public class CredenceBtypeSelectorPagerSource : XWSpPagerDataSource<CredenceBtypeSelectorParams>
    {
        [NonSerialized]
        private IHashObject data;

        public CredenceBtypeSelectorPagerSource(string connectionString, string parId, string chrBTypeLx, string filter, string stypeid)
            : base(connectionString)
        {
            this.queryParams = new CredenceBtypeSelectorParams();
            this.queryParams.dbname = "btype";
            this.queryParams.btypelx = chrBTypeLx;
            this.queryParams.parid = parId;
            this.queryParams.filter = filter;
            this.queryParams.stypeid = stypeid;
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // The recent-entries procedure is used only when parid is "9999" and the filter is
            // empty; any other parid, or a non-empty filter, goes to Web_SearchOneB.
            if (queryParams.parid == "9999" && queryParams.filter == "")//查询最近使用的往来单位
            {
                //快捷显示最近三条往来单位数据
                dbHelper.AddParameter("chrBTypeLx", queryParams.btypelx);//往来单位类型        
                dbHelper.AddParameter("intPageNo", Math.Ceiling(((decimal)first + 1) / count));
                dbHelper.AddParameter("intPageSize", count);
                dbHelper.AddOutputParameter("intRowCount", 0);
                dbHelper.AddParameter("OperatorID", UserInfo.UserID);
                //最近客户 查询
                dbHelper.AddParameter("stypeid", queryParams.stypeid);//包含 00001 和 具体商品业态
                return dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchLatestBtypeCarpav2", out data);
            }
            else//查询客户
            {
                dbHelper.AddParameter("parid", queryParams.parid);//父级节点
                dbHelper.AddParameter("stypeid", queryParams.stypeid);//包含 00001 和 具体商品业态
                dbHelper.AddParameter("filter", queryParams.filter);//名称模糊数据
                // Mode becomes FullNameOrUserCode only for a non-empty filter; a null or empty
                // filter sends an empty Mode.
                if (queryParams.filter != "" && queryParams.filter != null)
                {
                    dbHelper.AddParameter("Mode", "FullNameOrUserCode");//按照名称模糊查询
                }
                else
                {
                    dbHelper.AddParameter("Mode", "");
                }
                dbHelper.AddParameter("chrBTypeLx", queryParams.btypelx);//往来单位类型        
                dbHelper.AddParameter("intPageNo", Math.Ceiling(((decimal)first + 1) / count));
                dbHelper.AddParameter("intPageSize", count);
                dbHelper.AddParameter("OperatorID", UserInfo.UserID);
                dbHelper.AddOutputParameter("intRowCount", 0);
                //往来单位选择器对 Web_SearchOneB 存储过程 做了修改 按照商品查询往来单位部分 查询方式修改 默认为 == 所有商品
                return dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchOneB", out data);
            }
        }

    }

    #endregion

    #region 商品数据源
    /// <summary>
    /// Unlike the atype source, this one builds its own parameter set from parid and filter instead
    /// of keeping the page hash, and it fixes OperatorID to "00001".
    /// </summary>
    [Serializable]
    public class CredenceStypeSelectorPagerSource : XWSpPagerDataSource
    {
        [NonSerialized]
        private IHashObject datas;

        public CredenceStypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams["parid"] = pageParams.GetValue<string>("parid", string.Empty);
            queryParams["nparid"] = "";
            queryParams["filter"] = pageParams.GetValue<string>("filter", string.Empty);
            queryParams["OperatorID"] = "00001";
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)datas["intRowCount"];
            return new HashObject();
        }


        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {

            // These keys are rewritten on every page request, so Mode and the paging values always
            // match the current filter and page. With count 10, first 30 gives page ceil(31/10) =
            // 4.
            queryParams["Mode"] = (!string.IsNullOrEmpty(queryParams.GetValue<string>("filter", string.Empty)) ? "FullNameOrUserCode" : "");
            queryParams["intPageNo"] = Math.Ceiling(((decimal)first + 1) / count);
            queryParams["intPageSize"] = count;
            queryParams["intRowCount"] = 0;
            queryParams["billtype"] = "";

            //预存逻辑修改 
            queryParams["denominated"] = queryParams.GetValue<string>("denominated", string.Empty);
            queryParams["balButton"] =  queryParams.GetValue<string>("balButton", string.Empty);
            queryParams["isStypePack"] = queryParams.GetValue<string>("isStypePack", string.Empty);

            // The procedure's outputs come back through datas, which DoSum reads for the row
            // count.
            return AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneS", queryParams, out datas);
        }
    }
    #endregion

}
