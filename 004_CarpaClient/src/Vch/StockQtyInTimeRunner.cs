using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 即时库存：把单据表格各行的商品、数量、仓库等按行以逗号连成一串，交给即时库存页
    /// (ShowSingleGridStockInTimeAction，服务端 ShowSingleGridStockInTimeService 读这些参数)；
    /// 确定后把页上改过的单据数量(bqty)按行写回单据并重算金额。
    /// </summary>
    public static class StockQtyInTimeRunner
    {
        public static void Run(GoodsBillUI pack, object sender, EventArgs e, GridCalcRunnerNew gridCalcRunner)
        {
            DataGrid grid = pack.Grid ?? pack.GridOut ?? pack.GridIn;
            if (grid == null) return;
            List<IHashObject> rows = StockRows(grid);
            if (rows.Count == 0) return;

            var action = ObjectFactory.Create<ShowSingleGridStockInTimeAction>(typeof(ShowSingleGridStockInTimeAction));
            IHashObject param = action.PageParams;
            param["usercode"] = Join(rows, "usercode");
            param["ptypeid"] = Join(rows, "typeid");
            param["qty"] = Join(rows, "qty");
            param["isunittwo"] = Join(rows, "isunittwo");
            param["ktypeid"] = KtypeOf(pack, grid, rows);
            param["billtype"] = ((int)pack.BillType).ToString();
            param["ifwx"] = (pack.IfWx != null && pack.IfWx.IsChecked).ToString();
            param["stypeid"] = pack.Subsite == null ? string.Empty : Convert.ToString(pack.Subsite.Value);
            param["cargoidin"] = Join(rows, "cargoid");
            param["cargofullnamein"] = Join(rows, "cargofullname");
            param["outcargoid"] = Join(rows, "outcargoid");
            param["outcargofullname"] = Join(rows, "outcargofullname");
            param["goodsnumbers"] = Join(rows, "goodsnumber");
            param["ProduceDates"] = Join(rows, "producedate");
            param["ValidDates"] = Join(rows, "validdate");
            param["ItemIDs"] = Join(rows, "itemid");
            param["IsCombineds"] = Join(rows, "iscombined");
            param["_auditFlag"] = pack._auditFlag;
            param["isCanModify"] = !grid.IsReadOnly;
            action.ExecuteModal();
            action.Form.Ok += (s, a) =>
            {
                IList result = action.Form.grid.SaveData();
                WriteBack(grid, rows, result, gridCalcRunner);
            };
        }

        /// <summary>表格中有商品的行(保留行号)</summary>
        internal static List<IHashObject> StockRows(DataGrid grid)
        {
            List<IHashObject> rows = new List<IHashObject>();
            IList data = grid.SaveData();
            for (int i = 0; i < data.Count; i++)
            {
                IHashObject row = data[i] as IHashObject;
                if (row == null || string.IsNullOrEmpty(row.GetValue<string>("typeid", string.Empty))) continue;
                row["__rowIndex"] = i;
                rows.Add(row);
            }
            return rows;
        }

        internal static string Join(List<IHashObject> rows, string field)
        {
            List<string> values = new List<string>();
            foreach (IHashObject row in rows)
                values.Add(row.GetValue<string>(field, string.Empty));
            return string.Join(",", values.ToArray());
        }

        /// <summary>各行的仓库；行上没有仓库时取表格对应的表头仓库</summary>
        internal static string KtypeOf(GoodsBillUI pack, DataGrid grid, List<IHashObject> rows)
        {
            string[] kinfo = GoodsBillUI._GetCurentKInfo(grid, pack);
            string headKtype = kinfo == null ? string.Empty : kinfo[1];
            List<string> values = new List<string>();
            foreach (IHashObject row in rows)
            {
                string ktypeid = row.GetValue<string>("ktypeid", string.Empty);
                values.Add(string.IsNullOrEmpty(ktypeid) ? headKtype : ktypeid);
            }
            return string.Join(",", values.ToArray());
        }

        /// <summary>页上的行与送去的行一一对应：改过的单据数量写回单据的行并重算</summary>
        internal static void WriteBack(DataGrid grid, List<IHashObject> rows, IList result, GridCalcRunnerNew gridCalcRunner)
        {
            if (result == null) return;
            for (int i = 0; i < result.Count && i < rows.Count; i++)
            {
                IHashObject stock = result[i] as IHashObject;
                IHashObject row = rows[i];
                if (stock == null || !stock.ContainsKey("bqty")) continue;
                if (stock.GetValue<decimal>("bqty", 0m) == row.GetValue<decimal>("qty", 0m)) continue;
                row["qty"] = stock["bqty"];
                if (gridCalcRunner != null)
                    gridCalcRunner.QtyChange(row);
                grid.ModifyRowData(row.GetValue<int>("__rowIndex"), row, true);
            }
        }
    }

    /// <summary>
    /// 第二即时库存：入库、出库两个表格的单据(调拨、组装拆分等)，两表各行的参数分别以 in/out 区分，
    /// 交给双表格即时库存页(ShowDoubleGridStockInTimeAction，服务端 ShowDoubleGridStockInTimeService 读这些参数)。
    /// </summary>
    public static class TwoStockQtyInTimeRunner
    {
        public static void Run(GoodsBillUI pack, object sender, EventArgs e)
        {
            DataGrid gridIn = pack.GridIn ?? pack.Grid;
            DataGrid gridOut = pack.GridOut ?? pack.Grid;
            if (gridIn == null || gridOut == null) return;
            List<IHashObject> rowsIn = StockQtyInTimeRunner.StockRows(gridIn);
            List<IHashObject> rowsOut = StockQtyInTimeRunner.StockRows(gridOut);
            if (rowsIn.Count == 0 && rowsOut.Count == 0) return;

            var action = ObjectFactory.Create<ShowDoubleGridStockInTimeAction>(typeof(ShowDoubleGridStockInTimeAction));
            IHashObject param = action.PageParams;
            param["usercodein"] = StockQtyInTimeRunner.Join(rowsIn, "usercode");
            param["qtyin"] = StockQtyInTimeRunner.Join(rowsIn, "qty");
            param["isunittwoin"] = StockQtyInTimeRunner.Join(rowsIn, "isunittwo");
            param["ktypeidin"] = pack.stockInEdit != null ? Convert.ToString(pack.stockInEdit.Value) : StockQtyInTimeRunner.KtypeOf(pack, gridIn, rowsIn);
            param["ptypeidin"] = StockQtyInTimeRunner.Join(rowsIn, "typeid");
            param["incargoid"] = StockQtyInTimeRunner.Join(rowsIn, "cargoid");
            param["incargofullname"] = StockQtyInTimeRunner.Join(rowsIn, "cargofullname");
            param["ingoodsnumbers"] = StockQtyInTimeRunner.Join(rowsIn, "goodsnumber");
            param["inProduceDates"] = StockQtyInTimeRunner.Join(rowsIn, "producedate");
            param["inValidDates"] = StockQtyInTimeRunner.Join(rowsIn, "validdate");
            param["inItemIDs"] = StockQtyInTimeRunner.Join(rowsIn, "itemid");
            param["inIsCombineds"] = StockQtyInTimeRunner.Join(rowsIn, "iscombined");
            param["usercodeout"] = StockQtyInTimeRunner.Join(rowsOut, "usercode");
            param["qtyout"] = StockQtyInTimeRunner.Join(rowsOut, "qty");
            param["isunittwoout"] = StockQtyInTimeRunner.Join(rowsOut, "isunittwo");
            param["ktypeidout"] = pack.stockOutEdit != null ? Convert.ToString(pack.stockOutEdit.Value) : StockQtyInTimeRunner.KtypeOf(pack, gridOut, rowsOut);
            param["ptypeidout"] = StockQtyInTimeRunner.Join(rowsOut, "typeid");
            param["outcargoid"] = StockQtyInTimeRunner.Join(rowsOut, "outcargoid");
            param["outcargofullname"] = StockQtyInTimeRunner.Join(rowsOut, "outcargofullname");
            param["outgoodsnumbers"] = StockQtyInTimeRunner.Join(rowsOut, "goodsnumber");
            param["outProduceDates"] = StockQtyInTimeRunner.Join(rowsOut, "producedate");
            param["outValidDates"] = StockQtyInTimeRunner.Join(rowsOut, "validdate");
            param["outItemIDs"] = StockQtyInTimeRunner.Join(rowsOut, "itemid");
            param["outIsCombineds"] = StockQtyInTimeRunner.Join(rowsOut, "iscombined");
            param["billtype"] = ((int)pack.BillType).ToString();
            param["stypeid"] = pack.Subsite == null ? string.Empty : Convert.ToString(pack.Subsite.Value);
            action.ExecuteModal();
        }
    }
}
