/*
 * Prepares the sales goods statistics page and runs its report query. Initialize copies each
 * filter pair from PageParams into "info", defaulting to empty strings, and sets the start date,
 * end date and price type "0" when they are missing. It also stores the assist type list, the data
 * source and the retail price mask. The data source keeps the raw PageParams as its query
 * parameters. On each query it passes them to the helper, which normalizes the customer attribute
 * name, binds every filter and runs the stored procedure FZrepGoodsCountList.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using CarpaServer.vch;
using System.Data;
using Galbenia.Web.Ajax;
namespace CarpaServer.SaleSystem
{
    /// <summary>
    /// 销售商品统计--按条件的页面服务类
    /// </summary>
    public class UGoodsCountForListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            //设置默认日期
            string startDate = PageParams.ContainsKey("startdate") && PageParams["startdate"] != null ? PageParams["startdate"].ToString() : AppUtils.CheckMonthProcDate();
            string endDate = PageParams.ContainsKey("enddate") && PageParams["enddate"] != null ? PageParams["enddate"].ToString() : AppUtils.GetCruDate();
            //传递参数
            IHashObject info = new HashObject();
            //商品
            info["ptypeid"] = PageParams.ContainsKey("ptypeid") && PageParams["ptypeid"] != null ? PageParams["ptypeid"].ToString() : "";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            //业务员
            info["etypeid"] = PageParams.ContainsKey("etypeid") && PageParams["etypeid"] != null ? PageParams["etypeid"].ToString() : "";
            info["efullname"] = PageParams.ContainsKey("efullname") && PageParams["efullname"] != null ? PageParams["efullname"].ToString() : "";
            //仓库
            info["ktypeid"] = PageParams.ContainsKey("ktypeid") && PageParams["ktypeid"] != null ? PageParams["ktypeid"].ToString() : "";
            info["kfullname"] = PageParams.ContainsKey("kfullname") && PageParams["kfullname"] != null ? PageParams["kfullname"].ToString() : "";
            //往来
            info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
            info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
            //部门
            info["dtypeid"] = PageParams.ContainsKey("dtypeid") && PageParams["dtypeid"] != null ? PageParams["dtypeid"].ToString() : "";
            info["dfullname"] = PageParams.ContainsKey("dfullname") && PageParams["dfullname"] != null ? PageParams["dfullname"].ToString() : "";

            info["startdate"] = startDate;
            info["enddate"] = endDate;

            //客户属性大类
            info["oparenttypeid"] = PageParams.ContainsKey("oparenttypeid") && PageParams["oparenttypeid"] != null ? PageParams["oparenttypeid"].ToString() : "";
            info["oparentfullname"] = PageParams.ContainsKey("oparentfullname") && PageParams["oparentfullname"] != null ? PageParams["oparentfullname"].ToString() : "";
            //客户属性
            info["ochildtypeid"] = PageParams.ContainsKey("ochildtypeid") && PageParams["ochildtypeid"] != null ? PageParams["ochildtypeid"].ToString() : "";
            info["ochildfullname"] = PageParams.ContainsKey("ochildfullname") && PageParams["ochildfullname"] != null ? PageParams["ochildfullname"].ToString() : "";
            //销售价格类型
            info["iPriceType"] = PageParams.ContainsKey("iPriceType") && PageParams["iPriceType"] != null ? PageParams["iPriceType"].ToString() : "0"; 

            Context["info"] = info;
            
            Context["AssisttypeList"] = AppUtils.GetAssisttype();
            // The data source receives PageParams itself, not the defaulted "info" hash.
            Context["UGoodsCountForListDataSource"] = new UGoodsCountForListDataSource(PageParams);
            // Users without the SJQX_LSJ limit get "****" as the retail price mask, and others get
            // an empty string.
            Context["ShowRetail"] = UserLimit.SJQX_LSJ ? "" : "****";
            
           
        }
    }

    [Serializable]
    [DelayQuery]
    public class UGoodsCountForListDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The page parameter object is stored unchanged as queryParams for later queries.
        /// </summary>
        public UGoodsCountForListDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }
        /// <summary>
        /// Each query builds a fresh helper on the DbHelper it is given.
        /// </summary>
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            UGoodsCountForListDataSourceHelper helper = new UGoodsCountForListDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    /// <summary>
    /// Binds the goods count report filters to a caller-supplied DbHelper and runs the report
    /// procedure.
    /// </summary>
    public class UGoodsCountForListDataSourceHelper
    {
        private DbHelper dbHelper;
        public UGoodsCountForListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        /// <summary>
        /// ochildfullname is normalized first because its value is bound below as SaleTraitname.
        /// </summary>
        public DataTable DoQuery(IHashObject queryParams)
        {
            // A missing, null or empty ochildfullname is written back into queryParams as "全部", so
            // the change stays in the caller's hash.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            //表达式中的参数依次修改
            dbHelper.AddParameter("beginDate", queryParams["startdate"]); //开始日期
            dbHelper.AddParameter("EndDate", queryParams["enddate"]);		//结束日期
            dbHelper.AddParameter("BtypeId", queryParams["btypeid"]);	//往来单位(客户，供应商)
            dbHelper.AddParameter("KtypeId", queryParams["ktypeid"]);	//仓库
            dbHelper.AddParameter("PtypeID", queryParams["ptypeid"]); //商品

            // An empty otypeid value is sent as -1, and any other value is passed as is. Each key
            // must hold a non-null value, since ToString is called on it.
            dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);	//原辅料分类1
            dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);	//原辅料分类2
            dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);	//原辅料分类3
            dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);	//原辅料分类4

            // The parent type filters use "0" rather than "" as their empty value: otypeParentId1
            // = "0" sends -1, while "12" is sent unchanged.
            dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);	//原辅料分类大类1
            dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);	//原辅料分类大类2
            dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);	//原辅料分类大类3
            dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);	//原辅料分类大类4

            // The mode parameter is fixed at "dl" for this report.
            dbHelper.AddParameter("sMode", "dl");
            dbHelper.AddParameter("Etypeid", queryParams["etypeid"]);

            dbHelper.AddParameter("Deptid", queryParams["dtypeid"]);	//部门

            dbHelper.AddParameter("SaleTraitname", queryParams["ochildfullname"]);	//客户属性
            dbHelper.AddParameter("pricetype", queryParams["iPriceType"]);       //价格类型
            dbHelper.AddParameter("CustType", queryParams["oparenttypeid"]);

            dbHelper.AddParameter("branchid", queryParams["branchid"]);       //门店Id

            // The operator comes from the logged-in user, not from the query parameters.
            dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            DataTable table = dbHelper.ExecuteProcedure("FZrepGoodsCountList");
            return table;
        }

    }
}
