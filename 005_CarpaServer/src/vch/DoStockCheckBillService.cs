/*
 * Serves the stock-check bill page on top of GoodsBillService. Initialize sets read-only state,
 * per-column visibility for operator authority "306", the default warehouse with its branch and
 * default cargo space, and the print-count option. GetStockQty and GetRowStockQty sum book stock
 * for each grid row, from GOODSSTOCKS_QTY or Wx_goodsstocks. They match on warehouse, product,
 * batch, production date and expiry date, and add optional cargo-space, free-item and cost-price
 * filters. They then set the count differences as entered quantity minus book quantity.
 * GetDetailsFilter turns grid rows into an inline VALUES table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class DoStockCheckBillService : GoodsBillService
    {
        public override void Initialize()
        {
            base.Initialize();
            // GridReadOnly is 1 only when the bill holds a "pass" key whose value is true. A
            // missing key or a false value gives 0.
            Context["GridReadOnly"] = (((HashObject)Context["bill"]).ContainsKey("pass") ? IsPass(Context) : 0);
            OperatorBillAuthority authority = new OperatorBillAuthority(UserInfo.UserID, "306");
            Context["stockqtyVisible"] = authority.CanShow("stockqty");
            Context["qtyVisible"] = authority.CanShow("qty");
            Context["countqtyVisible"] = authority.CanShow("countqty");
            Context["stocknqtyVisible"] = authority.CanShow("stocknqty");
            Context["stockmqtyVisible"] = authority.CanShow("stockmqty");
            Context["nqtyVisible"] = authority.CanShow("nqty");
            Context["mqtyVisible"] = authority.CanShow("mqty");
            Context["countnqtyVisible"] = authority.CanShow("countnqty");
            Context["countmqtyVisible"] = authority.CanShow("countmqty");
            Context["IfNotQP"] = !(AppUtils.productName == "QP");
            Context["DefauultStockAndStype"] = GetStockAndStype(this.PageParams);
            // User id "00001" never gets the print-count option. Every other user needs a positive
            // FullPrintCount and LIMIT_BILL_ADDPRINTCOUNT.
            if (UserInfo.UserID != "00001") 
                Context["IsCanPrintCount"] = UserConfig.FullPrintCount > 0 && Limit.LIMIT_BILL_ADDPRINTCOUNT;
            else
                Context["IsCanPrintCount"] = false;
        }

        private int IsPass(ServerContext context) 
        {
            return ((HashObject)Context["bill"]).GetValue<bool>("pass", false) ? 1 : 0;
        }

        private IHashObject GetStockAndStype(IHashObject _params)
        {
            IHashObject ret = new HashObject();
            // An empty or missing ktypeid returns an empty hash without opening a connection.
            if (string.IsNullOrEmpty(_params.GetValue<string>("ktypeid", ""))) return ret;
            DbHelper dbhelper = AppUtils.CreateDbHelper();
            try
            {
                dbhelper.AddParameter("@typeid", _params.GetValue<string>("ktypeid", ""));
                StringBuilder stb = new StringBuilder();
                // The inner join to stype means the warehouse must have a matching branch. The
                // left join adds only the cargo space flagged IsDefault = 1, and TOP 1 keeps a
                // single row.
                stb.Append(" SELECT TOP 1 t.FullName as kfullname,t.typeId as ktypeid,s.TypeId as stypeid,s.FullName sfullname,ct.CargoID as cargoid,ct.FullName  as cargofullname");
                stb.Append(" FROM stock  t INNER JOIN stype s ON t.STypeID=s.TypeId ");
                stb.Append("               LEFT JOIN CargoType ct ON t.typeId=ct.KtypeID AND IsDefault=1");
                stb.Append(" WHERE t.typeId=@typeid ");
                return dbhelper.SelectFirstRow(stb.ToString());
            }
            finally
            {
                // The helper is created outside a using block, so it is disposed here on both the
                // return and the exception path.
                if (dbhelper != null) dbhelper.Dispose();
            }
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new DoStockCheckBillHelper(dbHelper);
        }

        /// <summary>
        /// 商品查询
        /// </summary>
        /// <param name="queryParam"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject StockCheckQueryPtype(HashObject queryParam)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.StockCheckQueryPtype(dbhelper, queryParam);
            }
        }

        /// <summary>
        /// 商品数据转换工作内存表
        /// </summary>
        /// <param name="details"></param>
        /// <returns></returns>
        private string GetDetailsFilter(IList details, string ktypeid, bool ifwx)
        {
            // A null or empty list gives an empty string rather than an empty VALUES clause.
            if ((details ?? new ArrayList()).Count <= 0) return string.Empty;
            StringBuilder stb = new StringBuilder();
            stb.AppendLine(" SELECT * FROM ( VALUES");
            for (int i = 0; i < details.Count; i++)
            {
                IHashObject rowdata = details[i] as IHashObject;
                string temStr = "('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')";
                // Each row becomes one quoted tuple. A missing batch number or date becomes an
                // empty string, a missing cargoid or itemid becomes -1, and iscombined and
                // __rowIndex default to 0.
                stb.AppendFormat(temStr, ktypeid, rowdata["typeid"], rowdata.GetValue<string>("goodsnumber", ""),
                                                    rowdata.GetValue<string>("producedate", ""), rowdata.GetValue<string>("validdate", ""),
                                                    rowdata.GetValue<long>("cargoid", -1), rowdata.GetValue<long>("itemid", -1), rowdata.GetValue<long>("iscombined", 0), rowdata.GetValue<long>("__rowIndex", 0));
                // Commas go between tuples only. Two rows produce "(…),\n(…)" followed by the
                // alias line.
                if (i < details.Count - 1) stb.AppendLine(",");
            }
            stb.AppendLine(") filter(ktypeid,ptypeid,GoodsNumber,ProduceDate,ValidDate,CargoID,ItemID,Iscombined,gridindex)");
            return stb.ToString();
        }

        [WebMethod]
        public IList GetStockQty(IList details, string ktypeid, bool ifwx)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                IList retList = new ArrayList();
                // One connection serves every row, and the output keeps the input order. Rows with
                // an empty typeid are added back unchanged, while every other row is replaced by a
                // new hash that carries the stock figures.
                for (int i = 0; i < details.Count; i++)
                {
                    if ((details[i] as IHashObject).GetValue<string>("typeid", "") ==""){
                        retList.Add(details[i]);
                        continue;
                    }
                    retList.Add(GetRowStockQty(dbhelper, details[i] as IHashObject, ktypeid, ifwx));
                }
                return retList;
            }
        }
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetRowStockQty(IHashObject rowData, string ktypeid, bool ifwx)
        {
            // The public Ajax entry opens its own connection for a single row, then uses the
            // shared private overload.
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                return GetRowStockQty(dbhelper, rowData, ktypeid, ifwx);
            }
        }
        private IHashObject GetRowStockQty(DbHelper dbhelper, IHashObject rowData, string ktypeid, bool ifwx)
        {
            string stocktable = "GOODSSTOCKS_QTY";
            // ifwx switches the source to Wx_goodsstocks. For that table the cargo-space and
            // cost-price filters are skipped.
            if (ifwx) stocktable = "Wx_goodsstocks";
            IHashObject newRowData = new HashObject();
            StringBuilder stb = new StringBuilder();
            // Wrapping each sum in isnull makes a row with no matching stock give 0 instead of
            // NULL.
            stb.AppendFormat(" SELECT   isnull(sum(gq.qty),0) as stockqty,isnull(sum(gq.nqty),0) as nqty  FROM {0} gq ", stocktable);
            stb.Append(" WHERE gq.ktypeid =@ktypeid and gq.ptypeid=@ptypeid");
            stb.Append(" AND gq.goodsnumber = @goodsnumber");
            stb.Append(" AND gq.producedate=@producedate  ");
            stb.Append("  AND gq.validdate=@validdate ");
            // The optional filters are appended to the SQL before the query runs. CostingFilter's
            // return value decides whether @goodsnumberprice is also bound.
            AddMngCargospace(dbhelper, rowData, ref stb, ifwx);
            AddFreeItem(dbhelper, rowData, ref stb);


            dbhelper.AddParameter("@ktypeid", ktypeid);
            dbhelper.AddParameter("@ptypeid", rowData.GetValue<string>("typeid", ""));
            dbhelper.AddParameter("@goodsnumber", rowData.GetValue<string>("goodsnumber", ""));
            // The value is a string, so the yyyy-MM-dd format is not applied, and the date text
            // goes to the query exactly as the row holds it.
            dbhelper.AddParameter("@producedate", string.Format("{0:yyyy-MM-dd}", rowData.GetValue<string>("producedate", "")));
            dbhelper.AddParameter("@validdate", string.Format("{0:yyyy-MM-dd}", rowData.GetValue<string>("validdate", "")));
            if(CostingFilter(rowData, ref stb, ifwx)) 
                dbhelper.AddParameter("@goodsnumberprice", rowData.GetValue<string>("goodsnumberprice", ""));

            IHashObject stockData = dbhelper.SelectFirstRow(stb.ToString());
            // The new row starts as a copy of the input row, so any field not set below keeps its
            // value from the grid.
            rowData.CopyTo(newRowData);
            newRowData["stockqty"] = stockData.GetValue<decimal>("stockqty", 0);
            // When the row has no nunit and the summed nqty is 0 or less, stocknqty is null.
            // Otherwise it is the summed nqty.
            newRowData["stocknqty"] = IsNunit(rowData) && stockData.GetValue<decimal>("nqty", 0) <= 0 ? null : stockData.GetValue<decimal?>("nqty", 0);
            // The big-unit stock is stockqty divided by munitrate, which defaults to 1. For
            // example, 24 with a rate of 12 gives 2.
            newRowData["stockmqty"] = (newRowData.GetValue<decimal?>("stockqty", null)) / (rowData.GetValue<decimal>("munitrate", 1));
            ModifyCountNqty(rowData, newRowData);
            ModifyCountmqty(rowData, newRowData);
            ModifyCountqty(rowData, newRowData);
            return newRowData;
        }
        private bool IsNunit(IHashObject rowData)
        {
            // Returns true when the row has no "nunit" key or its value is null.
            return !rowData.ContainsKey("nunit") || rowData["nunit"] == null; 
        }
        private void ModifyCountNqty(IHashObject rowData, IHashObject newRowData)
        {
            if (!rowData.ContainsKey("nqty") || rowData["nqty"] == null)
            {
                newRowData["countnqty"] = null;
                return;
            }
            // The count difference is entered minus book quantity. A null stocknqty converts to 0,
            // so in that case countnqty equals the entered nqty.
            newRowData["countnqty"] = Convert.ToDecimal(rowData["nqty"]) - Convert.ToDecimal(newRowData["stocknqty"]);
        }

        private void ModifyCountmqty(IHashObject rowData, IHashObject newRowData)
        {
            if (!rowData.ContainsKey("mqty") || rowData["mqty"] == null)
            {
                newRowData["countmqty"] = null;
                return;
            }
            // The entered mqty is read from newRowData, which holds the value copied from rowData.
            newRowData["countmqty"] = Convert.ToDecimal(newRowData["mqty"]) - Convert.ToDecimal(newRowData["stockmqty"]);
        }

        private void ModifyCountqty(IHashObject rowData, IHashObject newRowData)
        {
            if (!rowData.ContainsKey("qty") || rowData["qty"] == null)
            {
                newRowData["countqty"] = null;
                return;
            }
            // For example, an entered qty of 10 against a stockqty of 12 gives a countqty of -2.
            // With no entered qty, countqty is null.
            newRowData["countqty"] = Convert.ToDecimal(rowData["qty"]) - Convert.ToDecimal(newRowData["stockqty"]);
        }

        //根据成本核算标记是否加过滤加字段
        private bool CostingFilter(IHashObject rowData,ref StringBuilder stb, bool ifwx)
        {
            // The cost-price match applies only when SysData.Costing equals 3 and the query reads
            // GOODSSTOCKS_QTY.
            if (SysData.Costing != 3 || ifwx) return false;

            // The ABS check gives a 0.001 tolerance when matching the cost price.
            stb.Append(" AND ABS(ISNULL(gq.GoodsCostPrice,0)-ISNULL(@goodsnumberprice,0))<=0.001");

            return true;
        }
        /// <summary>
        /// Adds a CargoID filter only for the regular stock table, and only when cargo-space
        /// management is on.
        /// </summary>
        private void AddMngCargospace(DbHelper dbhelper,IHashObject rowData,ref StringBuilder stb, bool ifwx)
        {
            if (ifwx) return;
            if (!UserConfig.mngcargospace) return;
            int cargoid = 0;
            // A cargoid that is missing or not an integer is matched as 0.
            if (!int.TryParse(rowData.GetValue<string>("cargoid"), out cargoid))
            {
                cargoid = 0;
            }
            stb.Append(" AND gq.CargoID=@cargoid ");
            dbhelper.AddParameter("@cargoid", cargoid);
        }

        /// <summary>
        /// When free items are enabled, each row is matched on both ItemID and Iscombined. An
        /// itemid that does not parse as an integer becomes 0, and iscombined defaults to 0.
        /// </summary>
        private void AddFreeItem(DbHelper dbhelper, IHashObject rowData, ref StringBuilder stb)
        {
            if (!SysData.IsFreeItem) return;
            int itemid = 0;
            if (!int.TryParse(rowData.GetValue<string>("itemid"), out itemid))
            {
                itemid = 0;
            }
            stb.AppendFormat(" AND gq.ItemID=@itemid");
            stb.AppendFormat(" AND gq.Iscombined=@iscombined");
            dbhelper.AddParameter("@iscombined", rowData.GetValue<int>("iscombined", 0));
            dbhelper.AddParameter("@itemid", itemid);
        }
    }
}
