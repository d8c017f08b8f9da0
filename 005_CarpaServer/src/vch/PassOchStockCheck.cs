/*
 * Saves a stock-check bill: it checks the header, checks and completes the detail lines, then
 * writes the StockCheckIndex header, the StockCheck lines and the custom columns. The overrides
 * share the bill, dbHelper and utils members inherited from PassVch. Save must assign
 * bill.billnumberid before BillDetailSave runs, because every line is inserted under that id. An
 * existing bill (id other than -1) has all its rows deleted and rewritten under the same id, while
 * a new bill takes the next free id. CheckDetails fills default cargo ids through
 * GetDefaultCargoid and stores the line totals on the bill.
 */
#region 盘点单
using System;
using System.Data;
using System.Text;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    public class PassOchStockCheck : PassVch
    {
        #region 重载部分
        /// <summary>
        /// 检查单据索引
        /// </summary>
        protected override void CheckBillIndex()
        {
            // Rejects bills dated before the current period's start date, which
            // AppUtils.CheckSysStartDate returns and Convert.ToDateTime parses.
            VchUtils.CheckError(bill.billdate < Convert.ToDateTime(AppUtils.CheckSysStartDate()), "录单日期小于本期开始日期，不能保存盘点单！");

            //分支机构必须
            utils.CheckSType();
            //业务员
            utils.CheckEType();
            //仓库
            utils.CheckKType();

            // Looks for another header with the same code. Excluding the bill's own StockCheckID
            // lets an edited bill keep its code. The collation makes the comparison
            // case-insensitive but accent- and width-sensitive.
            string sql = "SELECT BillCode FROM StockCheckIndex WHERE StockCheckID<>@StockCheckID AND BillCode=@BillCode COLLATE CHINESE_PRC_CI_AS_WS";
            dbHelper.AddParameter("@StockCheckID", bill.billnumberid);
            dbHelper.AddParameter("@BillCode", bill.billcode);

            IHashObject row = dbHelper.SelectFirstRow(sql);
            // A matching row stops the save only when repeats are not allowed and the repeat alert
            // is on. In every other case it is ignored.
            utils.CheckReCode(row != null && !UserConfig.BillCodeAllowRepeat && UserConfig.AlertBillCodeRepeat, "系统数据库中已经存在与 [ {0} ] 相同编号的单据，不允许保存！", bill.billcode);
        }

        protected override void BillDetailSave()
        {
            try
            {
                // Inserts one row per detail line, each tagged with the bill's StockCheckID. The
                // GoodsCostPrice column takes the line's goodsnumberprice.
                string sql = @"INSERT INTO StockCheck(StockCheckID,PTypeID,Qty,GoodsNumber,ProduceDate,ValidDate,GoodsCostPrice,StockQty,CargoID,ItemID,IsCombined,nqty,stocknqty)
                    VALUES(@StockCheckID,@PTypeID,@Qty,@GoodsNumber,@ProduceDate,@ValidDate,@GoodsCostPrice,@StockQty,@CargoID,@ItemID,@IsCombined,@nqty,@stocknqty)";
                for (int i = 0; i < bill.Details.Count; i++)
                {
                    Detail item = (Detail)bill.Details[i];
                    // Every parameter is added again for each line before that line's insert runs.
                    dbHelper.AddParameter("@StockCheckID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", item.typeid);
                    dbHelper.AddParameter("@Qty", item.qty);
                    dbHelper.AddParameter("@GoodsNumber", item.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", item.producedate);
                    dbHelper.AddParameter("@ValidDate", item.validdate);
                    dbHelper.AddParameter("@GoodsCostPrice", item.goodsnumberprice);
                    dbHelper.AddParameter("@StockQty", item.stockqty);
                    dbHelper.AddParameter("@CargoID", item.CargoId);
                    dbHelper.AddParameter("@ItemID", item.ItemId);
                    dbHelper.AddParameter("@IsCombined", item.IsCombined);
                    dbHelper.AddParameter("@nqty", item.NQty);
                    dbHelper.AddParameter("@stocknqty", item.stocknqty);
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                
            }
            catch (System.Exception e)
            {
                // A failure on any line is reported through CheckError with the caught exception.
                // Lines inserted before it are not removed here.
                VchUtils.CheckError(true, e, "创建盘点单明细失败，请确认后重试！");
            }
        }

        protected override void Save()
        {
            string sql = string.Empty;
            #region 转换单据对象
            // The warehouse must belong to the bill's branch. With both ids set, a missing Stock
            // row for the pair stops the save; if either id is empty, the check is skipped.
            if (bill.ktypeid != "" && bill.stypeid != "")
            {
                sql = "SELECT TypeID FROM Stock WHERE TypeID=@KTypeID AND STypeID=@STypeID";
                dbHelper.AddParameter("@KTypeID", bill.ktypeid);
                dbHelper.AddParameter("@STypeID", bill.stypeid);

                IHashObjectList dt = dbHelper.Select(sql);
                if (dt.Count == 0)
                {
                    VchUtils.CheckError(true, "单据的分支机构属性与仓库的分支机构属性不一致，请确认后重试！");
                }
            }
            #endregion

            #region 保存单据索引
            try
            {
                // Editing deletes the old header, the lines and both custom-column rows for this
                // id. They are then rewritten below under the same id.
                if (bill.billnumberid != -1)
                {
                    sql = "DELETE FROM StockCheckIndex WHERE StockCheckID=@StockCheckID";
                    dbHelper.AddParameter("@StockCheckID", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL(sql);

                    sql = "DELETE FROM StockCheck where StockCheckID=@StockCheckID";
                    dbHelper.AddParameter("@StockCheckID", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL(sql);

                    sql = "DELETE FROM CustomBillColumns WHERE billnumberid=@StockCheckID AND BillType=306";
                    dbHelper.AddParameter("@StockCheckID", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL(sql);

                    sql = "DELETE FROM CustomBillDetailColumns WHERE billnumberid=@StockCheckID AND BillType=306";
                    dbHelper.AddParameter("@StockCheckID", bill.billnumberid);
                    dbHelper.ExecuteNonQuerySQL(sql);
                }
                else
                {
                    // A new bill gets one past the highest id in use, or 1 when the table is empty
                    // because ISNULL turns the empty MAX into 0. For example, a highest id of 41
                    // gives 42.
                    sql = "SELECT ISNULL(MAX(StockCheckID),0) AS MaxID FROM StockCheckIndex";
                    IHashObject rowMaxID = dbHelper.SelectFirstRow(sql);
                    bill.billnumberid = ((int)rowMaxID["maxid"] + 1);
                }
                sql = @"INSERT INTO StockCheckIndex(StockCheckID,BillDate,BillCode,ETypeID,KTypeID,Comment,ifWX)
                    VALUES(@StockCheckID,@BillDate,@BillCode,@ETypeID,@KTypeID,@Comment,@ifWX)";
                dbHelper.AddParameter("@StockCheckID", bill.billnumberid);
                dbHelper.AddParameter("@BillDate", bill.billdate);
                dbHelper.AddParameter("@BillCode", bill.billcode);
                dbHelper.AddParameter("@ETypeID", bill.etypeid);
                dbHelper.AddParameter("@KTypeID", bill.ktypeid);
                dbHelper.AddParameter("@Comment", bill.comment);
                dbHelper.AddParameter("@ifWX", bill.ifWX);
                dbHelper.ExecuteNonQuerySQL(sql);

            }
            catch (Exception e)
            {
                VchUtils.CheckError(true, e, "创建盘点单索引失败，请确认后重试！");
            }
            #endregion

            // Runs after the header insert so that the lines share its id.
            BillDetailSave();

            #region 自定义列保存
            utils.CustomColumnsSave(temphashBill);
            #endregion

            // Code settings "0" and "2" save the numbering seed at this step; other settings do
            // not save it here.
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
            {//录单时生成编号 需要存储单据编号
                utils.SaveSeed();
            }
        }

        /// <summary>
        /// 获取默认仓位
        /// </summary>
        private int GetDefaultCargoid(int ifwx, string ktypeid)
        {
            // Repair bills (ifwx 1) never get a default cargo and return 0.
            if (ifwx == 1) // 是维修单据
                return 0;

            StringBuilder sql = new StringBuilder();

            // Takes one cargo marked isdefault for the warehouse. When no row is found, the result
            // is 0.
            sql.AppendLine("SELECT top 1 cargoid FROM dbo.CargoType WHERE KtypeID=@ktypeid AND isdefault=1");

            dbHelper.AddParameter("@KtypeID", ktypeid);

            IHashObject row = dbHelper.SelectFirstRow(sql.ToString());

            if (row == null)
                return 0;

            return row.GetValue<int>("cargoid", 0);
        }
        #endregion

        #region 其他部分
        /// <summary>
        /// Empty override: no audit work is done for a stock-check bill, and the base Auditing is
        /// not called.
        /// </summary>
        protected override void Auditing()
        {
        }
        #endregion

        protected override void CheckDetails()
        {
            base.CheckDetails();
            decimal Qty = 0;
            decimal totalMoney = 0;
            decimal nTotalMoney = 0;

            // The default cargo is looked up once per bill, and only for non-repair bills. It
            // fills lines that have no cargo while cargo-space management is off.
            int tmpcargoid = 0;
            if (bill.ifWX == 0)
                tmpcargoid = GetDefaultCargoid(bill.ifWX, bill.ktypeid);

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail d = (Detail)bill.Details[i];

                // Repair bills clear every line's cargo, while non-repair lines keep any cargo
                // they already have.
                if (bill.ifWX == 1)
                    d.CargoId = 0;
                if (bill.ifWX == 0 && d.CargoId == 0 && !UserConfig.mngcargospace)
                    d.CargoId = tmpcargoid;

                if (UserConfig.IfUseGoodsNumber)
                    utils.CheckGoodsNumber(d, 0);

                bool[] ifUseProduceDate;
                // Only the third flag varies: non-repair bills pass true and repair bills pass
                // false.
                ifUseProduceDate = new bool[3] { false, false, bill.ifWX == 0 };

                // A line's own warehouse is used when it is set; otherwise the bill's warehouse is
                // used.
                utils.CheckDetailNewCol(d, ifUseProduceDate, string.IsNullOrEmpty(d.ktypeid) ? bill.ktypeid : d.ktypeid);
                utils.CheckDetailsPType(d);

                // The flag is set inside the loop, so a bill with no lines keeps its previous
                // flag.
                bill.flag = 1;
                // With cargo-space management on, non-repair lines are validated against the
                // bill's warehouse instead of being defaulted.
                if (UserConfig.mngcargospace && bill.ifWX != 1)
                    utils.CheckCargo(d, bill.ktypeid);

                if (SysData.IsFreeItem)
                    utils.CheckItemId(d);

                Qty += d.qty;
                totalMoney += d.taxtotal;
                nTotalMoney += d.NTaxTotal;
            }
            // Totals are sums over the lines: quantities 3 and 5 give a totalQty of 8. The
            // taxtotal and NTaxTotal sums go to totalMoney and ntotalmoney.
            bill.Ext.totalQty = Qty;
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = nTotalMoney;
        }
    }
}
#endregion
