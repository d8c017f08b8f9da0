/*
 * Prepares the detail page for internal distribution statistics and supplies its paged data.
 * Initialize puts a clone of the page parameters under "info" and builds the data source from the
 * same PageParams object. The data source constructor then writes empty strings into seven filter
 * keys of that object. It also registers product, color and size columns and the fields that get
 * subtotals. Each query is handed to a helper that receives the stored parameters.
 */
using System;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.vch;
namespace CarpaServer.PH
{
    /// <summary>
    /// 内部配货统计--明细
    /// </summary>
    public class PtypeQrySendDetailService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["title"] = "内部配货统计--明细";
            IHashObject info = new HashObject();

            // The clone is taken before the data source is constructed, because that constructor
            // writes empty filter values into PageParams.
            info = PageParams.Clone();
            
            Context["info"] = info;
            Context["PtypeQrySendDetailDataSource"] = new PtypeQrySendDetailDataSource(PageParams);
            Context["enablePrint"]= UserLimit.NBPHTJ_DY;
            // Users with the NBPHTJ_CBCK limit get an empty replacement text; everyone else gets
            // "****" as the mask string.
            Context["ReplaceText"] = UserLimit.NBPHTJ_CBCK ? "" : "****";


            Context["Opid1"] = VchServiceUtils_Config.GetOperationInfos(222, "00001");
            Context["Opid3"] = VchServiceUtils_Config.GetOperationInfos(224, "00001");
        }
    }


    /// <summary>
    /// 内部配货统计--明细
    /// </summary>
    [Serializable]
    [DelayQuery]
    public class PtypeQrySendDetailDataSource : DressDbPagerDataSource
    {
        public PtypeQrySendDetailDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            // The received hash is kept as queryParams, so the assignments below land on the
            // caller's parameter object.
            queryParams = pageParams;


            // These filters are reset to empty strings whatever the page sent, so only keys not
            // listed here carry through to the query.
            queryParams["ptypeid"] = "";
            queryParams["btypeid"] = "";
            queryParams["etypeid"] = "";
            queryParams["ktypeid"] = "";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            queryParams["ctypeid"] = "";

            // Maps the product, color and size id columns of the result so the base class can
            // group quantity detail by them.
            FieldSettings.PtypeIdField = "ptypeid";
            FieldSettings.ColorIdField = "pctypeid";
            FieldSettings.SizeIdField = "pstypeid";

            // Each quantity column is paired with the name of its expanded per-color/size field.
            AddQtyField("qtyin", "qtyinExpand");
            AddQtyField("QtyOut", "QtyOutExpand");
            AddQtyField("SpQty", "SpQtyExpand");

            // Quantity and amount columns for in, out and the Sp pair receive group subtotals.
            NeedSubtotalFields.Add("qtyin");
            NeedSubtotalFields.Add("totalin");
            NeedSubtotalFields.Add("QtyOut");
            NeedSubtotalFields.Add("TotalOut");
            NeedSubtotalFields.Add("SpQty");
            NeedSubtotalFields.Add("SpTotal");
        }
        /// <summary>
        /// A new helper is created for every query and gets this data source's queryParams.
        /// </summary>
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            PtypeQrySendDetailDataSourceHelper helper = new PtypeQrySendDetailDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }

        /// <summary>
        /// Summary totals cover the same six in, out and Sp columns that get subtotals.
        /// </summary>
        public override void AddSummaryItems(SummaryItemCollection items)
        {

            items.Add("qtyin");
            items.Add("TotalIn");
            items.Add("QtyOut");
            items.Add("TotalOut");

            items.Add("SpQty");
            items.Add("SpTotal");
        }
    }
}
