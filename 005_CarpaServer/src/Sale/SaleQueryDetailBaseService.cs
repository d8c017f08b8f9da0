/*
 * Builds the sales quantity-and-amount detail page for one product type and stock. Initialize
 * looks up the product type named by parid and puts the stock name, type name, column heading and
 * a SaleQueryDetailDataSource into Context. It also sets qty, price and total visibility from the
 * operator's saleReport rights. The data source fills in fixed and renamed query parameters, hands
 * them to SaleQueryDetailHelper on each query, and declares which result columns are summed.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System;
using CarpaServer.Service;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale {
    /// <summary>
    /// 销售业务数量金额查询(按业务查询)
    /// </summary>
    [NeedLogin]
    public class SaleQueryDetailBaseService : PageService {
        public override void Initialize() {
            base.Initialize();

            HashObject obj = new HashObject();

            string ktypeid = PageParams["ktypeid"].ToString();

            string parid = PageParams["parid"].ToString();

            string ptypeName = string.Empty;

            int sonnum = 0;
            // A null row leaves ptypeName empty and sonnum at 0, so the heading falls back to the
            // product-name caption.
            System.Data.DataRow dr = getBase(parid);
            if (dr != null) {
                ptypeName = dr["fullname"].ToString();
                sonnum = Convert.ToInt16(dr["sonnum"]);
            }

            Context["SaleQueryDetailDataSource"] = new SaleQueryDetailDataSource(PageParams);
            Context["ktypeName"] = SaleCxZxCxDataSourceHelper.getStockName(ktypeid);
            Context["ptypeName"] = ptypeName;
            // sonnum 0 selects 商品名称 (product name); any other value, for example 3, selects 商品类别
            // (product category).
            Context["ptypeTitle"] = sonnum == 0 ? "商品名称" : "商品类别";
            
            Context["obj"] = obj;

            // CanShow is asked separately for qty, price and total under the saleReport authority
            // of the logged-in user, so each column group can be hidden on its own.
            OperatorBillAuthority obAuth = new OperatorBillAuthority(UserInfo.UserID, "saleReport");
            Context["qtyVisible"] = obAuth.CanShow("qty");
            Context["priceVisible"] = obAuth.CanShow("price");
            Context["totalVisible"] = obAuth.CanShow("total");
        }

        /// <summary>
        /// Reads sonnum and fullname for one ptype row by typeid, passing the id as a parameter.
        /// The db helper is disposed before the row is returned, and Initialize treats a null
        /// result as no matching type.
        /// </summary>
        public System.Data.DataRow getBase(string parid) {
            System.Data.DataRow dr = null;
            using (DbHelper db = AppUtils.CreateDbHelper()) {
                db.AddParameter("@typeid", parid);
                dr = db.ExecuteFirstRowSQL("select sonnum,fullname from ptype where typeid=@typeid");
            }
            return dr;
        }

    }

    [Serializable]
    public class SaleQueryDetailDataSource : XWDbPagerDataSource {
        public SaleQueryDetailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString) {
            queryParams = pageParams;
            queryParams["btypeid"] = "0";
            queryParams.CheckSetValue("sortfield", "");
            queryParams.CheckSetValue("sorttype", "");
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["atypeid"] = "0000100001"; //进销存的报表标准
            // Copies page keys into the names passed on to the helper: parid becomes ptypeid,
            // sorttype becomes orderby, and startdate and enddate become BeginDate and EndDate.
            queryParams["ptypeid"] = queryParams["parid"];
            queryParams["cmode"] = "S";
            queryParams["PreQty"] = 0.00M;
            queryParams["PreTotal"] = 0.00M;
            queryParams["inttype"] = 1;
            queryParams["orderby"] = queryParams["sorttype"];
            queryParams["BeginDate"] = queryParams["startdate"];
            queryParams["EndDate"] = queryParams["enddate"];
            // A missing or empty billType becomes "0". item_id and dtypeid are normalized the same
            // way, so null or empty becomes an empty string.
            queryParams["billtype"] = string.IsNullOrEmpty(queryParams.GetValue<string>("billType")) ? "0" : queryParams["billType"];
            queryParams["item_id"] = string.IsNullOrEmpty(queryParams.GetValue<string>("item_id")) ? "" : queryParams["item_id"];//关联多次记录的标识
            queryParams["iscombined"] = "";
            queryParams["dtypeid"] = string.IsNullOrEmpty(queryParams.GetValue<string>("dtypeid")) ? "" : queryParams["dtypeid"];
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper) {
            SaleQueryDetailHelper helper = new SaleQueryDetailHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// 添加统计项。
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items) {
            items.Add("inqty");
            items.Add("outqty");
            items.Add("total");
            items.Add("ninqty");
            items.Add("noutqty");
            items.Add("ntotal");
            items.Add("finqty");
            items.Add("foutqty");
        }
    }
}
