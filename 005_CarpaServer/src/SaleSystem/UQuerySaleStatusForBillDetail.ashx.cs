/*
 * Runs the sales bill-detail query. DoQuery fills a default for ochildfullname, picks the
 * procedure mode and binds the filters plus the optional voucher and price-type parameters. It
 * then executes FN_SaleBillDetail. Unless ifshowred is true, FormatData drops the rows whose
 * RedOld is 'T' before the table is returned.
 */
using System.Web;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Common;
using Galbenia.Web.Ajax;

namespace CarpaServer.SaleSystem
{
    public class UQuerySaleStatusForBillDetailDataSourceHelper
    {
        private DbHelper dbHelper;

        public UQuerySaleStatusForBillDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }
            // ifshowred must be present and hold a boxed bool, or the cast throws.
            bool isred = (bool)queryParams["ifshowred"];
            // Only the presence of vchildtypeid decides the mode, not its value. With the key, the
            // mode is S_spxsfx and @vchtype is bound below; without it, the mode is S_xzzk.
            if (queryParams.ContainsKey("vchildtypeid"))
            {
                dbHelper.AddParameter("@Mode", "S_spxsfx");
            }
            else
            {
                dbHelper.AddParameter("@Mode", "S_xzzk");
            }
            dbHelper.AddParameter("@startdate", queryParams["startdate"]);
            dbHelper.AddParameter("@enddate", queryParams["enddate"]);
            dbHelper.AddParameter("@PtypeId", queryParams["ptypeid"]);
            dbHelper.AddParameter("@BtypeId", queryParams["btypeid"]);
            dbHelper.AddParameter("@EtypeId", queryParams["etypeid"]);
            dbHelper.AddParameter("@KtypeId", queryParams["ktypeid"]);
            dbHelper.AddParameter("@Branchid", queryParams["ctypeid"]);
            dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
            dbHelper.AddParameter("@dtypeId", queryParams["dtypeid"]);
            dbHelper.AddParameter("@SaleTraitname", queryParams["ochildfullname"]);
            if (queryParams.ContainsKey("vchildtypeid"))
            {
                dbHelper.AddParameter("@vchtype", queryParams["vchildtypeid"]);
            }
            // @pricetype is bound only when the iPriceType key is present.
            if (queryParams.ContainsKey("iPriceType"))
            {
                dbHelper.AddParameter("@pricetype", queryParams["iPriceType"]);
            }
            dbHelper.AddParameter("@IsStop", queryParams["ifstop"]);
            // A null or empty opid is sent as "0"; otherwise the opid string is passed through.
            dbHelper.AddParameter("@OpID", string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid","0"));

            dbHelper.AddParameter("@ifxiaopiao", 0);
            dbHelper.AddParameter("@ifdraft", 0);

            DataTable table = dbHelper.ExecuteProcedure("FN_SaleBillDetail");
            if (!(isred))
            {
                table = this.FormatData(table);
            }

            return table;
        }

        /// <summary>
        /// Setting RowFilter on DefaultView and calling ToTable returns a new table holding only
        /// rows whose RedOld is not 'T'. The procedure's own table keeps all its rows, but its
        /// default view keeps this filter.
        /// </summary>
        private DataTable FormatData(DataTable table)
        {
            System.Data.DataView dataView = table.DefaultView;
            dataView.RowFilter = "RedOld <>'T' ";
            table = dataView.ToTable();
            return table;
        }
    }
}
