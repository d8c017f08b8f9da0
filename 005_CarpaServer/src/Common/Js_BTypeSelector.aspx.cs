/*
 * Backs a selector page for Btype entries: the service sets defaults and visibility flags in
 * Initialize and gives the page a pager source that fetches rows through the Web_SearchOneB stored
 * procedure. The pager source copies page parameters into its query parameters when built. DoQuery
 * adds paging fields, runs the procedure and keeps its output parameters in data. DoSum then reads
 * the row count from those outputs, so it relies on an earlier DoQuery call.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Base;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class BtypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // On V3 and QP products, a missing or empty stypeid is set to "00001" before the flags
            // and pager source below read it.
            if (AppUtils.productName == "V3" || AppUtils.productName == "QP")
            {
                if(!PageParams.ContainsKey("stypeid") || PageParams["stypeid"].ToString() == "")
                    PageParams["stypeid"] = "00001";
            }
            Context["Mbty"] = UserInfo.PublicManBty;    
            Context["Mbty2"] = UserInfo.PublicManBty2;
            // Each balance column shows only when the user holds the matching limit and stypeid is
            // non-empty.
            Context["isVisibleArtatal"] = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL && !String.IsNullOrEmpty(PageParams.GetValue<String>("stypeid", String.Empty));
            Context["isVisibleAptotal"] = Limit.LIMIT_PTYPE_PAYBALANCE_BILL && !string.IsNullOrEmpty(PageParams.GetValue<String>("stypeid", String.Empty));     
            Context["btypeDataSource"] = new BtypeSelectorPagerSource(PageParams);            
            Context["sysCount"]= 5;
            Context["AddBtypeVisible"] = AddBtypeVisible();
        }

        private bool AddBtypeVisible()
        {
            // Adding a new entry is offered only with supplier or client add-new rights and an
            // empty filter parameter.
            return (Limit.LIMIT_SUPPLY_BASE_ADDNEW || Limit.LIMIT_CLIENT_BASE_ADDNEW) && PageParams["filter"].ToString() == "";
        }

        /// <summary>
        /// 获取所有往来单位的信息
        /// </summary>
        /// <param name="pageParams"></param>
        /// <returns></returns>
        [WebMethod]
        public DataTable GetBtypeAll(IHashObject pageParams)
        {
            DataTable dt = SelectorUtilsService.GetBaseBInfoAll(pageParams);
            return dt;
        }
    }

    [Serializable]
    public class BtypeSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// DoQuery fills this from the procedure's output parameters. It is not serialized, so it
        /// is null after deserialization until DoQuery runs again.
        /// </summary>
        [NonSerialized]
        private IHashObject data;
        public BtypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            
            this.queryParams = pageParams;
            this.queryParams["chrBTypeLx"] = BtypeClass(pageParams);
            this.queryParams["parid"] = pageParams.GetValue<string>("parId", String.Empty);
            this.queryParams["filter"] = pageParams.GetValue<string>("FilterStr", String.Empty);
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        /// <summary>
        /// 判断传递的往来分类
        /// 首先判断传递的客户类型是否为空;
        /// 为空==> 取 系统数据库中是否新增往来单位==>3(默认参数全部往来单位)
        /// 不为空==> 传递进来的类型
        /// </summary>
        /// <param name="_params"></param>
        /// <returns></returns>
        private string BtypeClass(IHashObject _params)
        {
            // Returns "3" when no BTypeLx is passed or the BtypeAll setting is on; otherwise it
            // returns the passed value unchanged.
            if (String.IsNullOrEmpty(_params.GetValue<String>("BTypeLx", String.Empty)) || UserConfig.BtypeAll)
                return "3";
            else
                return _params.GetValue<String>("BTypeLx");     
        }

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // Reads the row count that the procedure wrote back during the last DoQuery call.
            itemCount =(int)data["intRowCount"];
            return new HashObject(); 
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // A non-empty filter switches the procedure into name-or-code search mode.
            queryParams["Mode"] = !String.IsNullOrEmpty(queryParams.GetValue<string>("filter", String.Empty)) ? "FullNameOrUserCode" : "";
            // Turns the zero-based offset into a one-based page number: first 20 with count 10
            // gives ceiling(21/10) = 3, and first 0 gives page 1.
            queryParams["intPageNo"] = Math.Ceiling((decimal)(++first) / count);
            queryParams["intPageSize"] = count;
            // Starts at 0 and comes back from the procedure as an output parameter in data.
            queryParams["intRowCount"] = 0;
            queryParams["iftype"] = 0;
            // cid is set to empty when the caller gave none.
            if(!queryParams.ContainsKey("cid"))
                queryParams["cid"] = "";
            return AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneB", queryParams, out data);
        }
    }
}
