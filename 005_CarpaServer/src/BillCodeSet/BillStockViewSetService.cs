/*
 * Configures which stock quantities are shown for each voucher type. The page service exposes a
 * data source that reads BillStockViewConfig joined to vchtype names and reshapes it into a
 * grouped list. A web method updates one flag column in a single transaction, for all rows, for
 * one voucher type or for one group. A flag cell holds 0, 1 or 2. Updates for all rows or for a
 * group leave cells holding 2 untouched, and the list shows both 1 and 2 as a check mark.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
namespace CarpaServer.BillCodeSet
{
    public class BillStockViewSetService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "单据库存查询配置";
            Context["DataSource"] = new BillStockViewSetDataSource(PageParams);
        }

        /// <summary>
        /// Returns 1 on success. A failed update is rolled back and the exception passes to the
        /// caller. The value i is an int, so it is concatenated directly, while the column name and
        /// text values go through SqlColumn and SqlLiteral first.
        /// </summary>
        [WebMethod]
        public int ModifyStatus(string flag, string vchtype, string vchgroupname, string columnname, int i)
        {
            string sql = "";
            string column = SqlColumn(columnname);
            if (flag == "all")
            {
                // Sets the column to i in every row where it does not already hold 2.
                sql = "update BillStockViewConfig set " + column + " = " + i + " where " + column +
                      "<>2";
            }
            else if (flag == "single")
            {
                // Sets the column for one voucher type only, including a row where it holds 2.
                sql = "update BillStockViewConfig set " + column + " = " + i + " where vchtype ='" +
                      SqlLiteral(vchtype) + "'";
            }
            else
            {
                // Any other flag, null included, toggles a whole group. It takes v from the first
                // non-2 row the server returns for the group and writes ABS(v-1) to all of that
                // group's non-2 rows: v=1 gives 0 and v=0 gives 1. Parameter i plays no part here.
                sql = "update BillStockViewConfig set " + column + " = ABS(0+(select top 1 " +
                      column +
                      " from BillStockViewConfig where vchgroupname='" + SqlLiteral(vchgroupname) + "' and " + column +
                      "<>2)-1) where vchgroupname ='" + SqlLiteral(vchgroupname) + "' and " + column + "<>2";
            }
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.BeginTransaction();
                    db.ExecuteNonQuerySQL(sql);
                    db.CommitTransaction();
                    return 1;
                }
                catch
                {
                    db.RollbackTransaction();
                    throw;
                }
            } 
        }

        private static string SqlColumn(string name)
        {
            // Wraps the name in brackets and doubles any closing bracket, so a]b becomes [a]]b]
            // and null becomes [].
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        private static string SqlLiteral(string value)
        {
            // Doubles single quotes for use inside a quoted SQL literal, so O'K becomes O''K and
            // null becomes an empty string.
            return (value ?? "").Replace("'", "''");
        }
    }

    [Serializable]
    public class BillStockViewSetDataSource : DbPagerDataSource
    {
        public BillStockViewSetDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            BillStockViewSetDataSourceHelper helper = new BillStockViewSetDataSourceHelper(dbHelper);

            return helper.DoQuery(queryParams);
        }
    }

    public class BillStockViewSetDataSourceHelper
    {
        private DbHelper dbHelper;

        public BillStockViewSetDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IHashObject queryParams)
        {
            // The b.deleted=0 test sits in WHERE, so config rows with no matching vchtype row are
            // dropped, as are deleted types. Ordering by VchGroupName lets GetResultDataTable see
            // each group as one run.
            return GetResultDataTable(dbHelper.ExecuteSQL("select a.*,b.Name from BillStockViewConfig a left join vchtype b on a.vchtype=b.vchtype where b.deleted=0 order by a.VchGroupName"));
        }

        /// <summary>
        /// Adds five text columns, clones that widened schema, then copies rows in order, putting a
        /// header row before each run of a new VchGroupName. For groups A,A,B the result is header
        /// A, two A rows, header B, one B row. A group split into two runs gets two headers, and a
        /// first row whose group is empty gets none, since strVchGroupName starts empty.
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            dt.Columns.Add("strViewGoodsQty", typeof (string));
            dt.Columns.Add("strViewDraftQty", typeof (string));
            dt.Columns.Add("strViewUsableQty", typeof (string));
            dt.Columns.Add("strViewOrderQty", typeof (string));
            dt.Columns.Add("strViewVirtualQty", typeof (string));

            string strVchGroupName = "";

            DataTable dtResult = dt.Clone();
            DataRow drAdd;

            foreach (DataRow dr in dt.Rows)
            {
                if (dr["VchGroupName"].ToString() != strVchGroupName)//vchtype分组行
                {
                    drAdd = dtResult.NewRow();

                    // Header rows carry Vchtype 0 and the value 3 in every flag column; their five
                    // text columns stay null.
                    drAdd["Vchtype"] = 0;
                    drAdd["vchgroupname"] = dr["VchGroupName"].ToString();
                    drAdd["name"] = dr["VchGroupName"].ToString();
                    drAdd["ViewGoodsQty"] = 3;
                    drAdd["ViewDraftQty"] = 3;
                    drAdd["ViewUsableQty"] = 3;
                    drAdd["ViewOrderQty"] = 3;
                    drAdd["ViewVirtualQty"] = 3;

                    dtResult.Rows.Add(drAdd);

                    strVchGroupName = dr["VchGroupName"].ToString();
                }

                drAdd = dtResult.NewRow();
                // The item arrays line up because dtResult was cloned after the five columns were
                // added to dt.
                drAdd.ItemArray = dr.ItemArray;

                // Member rows are indented with sixteen spaces so they appear beneath their group
                // header.
                drAdd["name"] = "                " + dr["Name"].ToString();
                drAdd["strViewGoodsQty"] = ProcViewCell(dr["ViewGoodsQty"].ToString());
                drAdd["strViewDraftQty"] = ProcViewCell(dr["ViewDraftQty"].ToString());
                drAdd["strViewUsableQty"] = ProcViewCell(dr["ViewUsableQty"].ToString());
                drAdd["strViewOrderQty"] = ProcViewCell(dr["ViewOrderQty"].ToString());
                drAdd["strViewVirtualQty"] = ProcViewCell(dr["ViewVirtualQty"].ToString());

                dtResult.Rows.Add(drAdd);
            }
            return dtResult;
        }

        private string ProcViewCell(string ViewFlag)
        {
            // Both 1 and 2 show as a check mark; 0 and any other text show blank.
            switch (ViewFlag)
            {
                case "2":
                    return "√";
                case "1":
                    return "√";
                case "0":
                    return "";
                default:
                    return "";
            }
        }
    }
}
