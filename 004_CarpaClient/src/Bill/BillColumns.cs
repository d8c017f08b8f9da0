/*
 * Handles edits to the two secondary-unit quantity columns of a bill's goods grid. The typed
 * secondary quantity is converted into the unit the row already uses, the row is recomputed, and
 * the result is either written back or replaced by a pre-edit copy when a limit error appears. On
 * bill-of-materials bills it then either recalculates child quantities or re-enables detail
 * recalculation, depending on which grid was edited. Two static helpers derive a short alias from
 * comma-separated display captions.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient;
using CarpaServer.Common.Proxy;
using GraspControls;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    partial class GoodsPage<S>
    {
        /// <summary>
        /// 单据子表格常见列处理事件和方法
        /// </summary>
        public partial class BillColumns : IDisposable
        {
            /// <summary>
            /// 表格第二单位
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            internal void SecColumnChange(object sender, ColumnChangeEventArgs e)
            {
                DataGrid grid = ((Column)sender).OwningGrid;

                IHashObject data = e.RowData as IHashObject;

                // A row that is not an IHashObject, or has no keys, ends the handler without
                // touching the grid.
                if (data == null || data.Count == 0)
                {
                    return;                       
                }

                // The backup is the row as it was before the edit: a clone with the edited column
                // set back to its old value. It restores the grid when validation fails and, on
                // BOM bills, supplies the previous qty and unit.
                IHashObject rowDataBack = data.Clone();
                rowDataBack[e.Column.DataField] = e.OldValue;

                //得到商品类型
                string ptypeID = data.GetValue<string>("ptypeid", string.Empty);


                int modifiedUnit = 0;
                int oldUnit = 0;
                decimal qty = 0;
                // Only secqty1 and secqty2 set a unit number; for any other field modifiedUnit and
                // qty stay 0.
                switch (e.Column.DataField)
                {
                    case "secqty1":
                        modifiedUnit = 1;
                        qty = FormatData.GetHashObject<decimal>(data, "secqty1", 0);
                        break;
                    case "secqty2":
                        modifiedUnit = 2;
                        qty = FormatData.GetHashObject<decimal>(data, "secqty2", 0);
                        break;
                }

                oldUnit = FormatData.GetHashObject<int>(data, "unit", 0);
                string unitRate = ClientBillUtils.GetUnitBaseInfo("urate", ptypeID);

                //这个转换要在inotify相关的调用之前
                if (Convert.ToDecimal(CustomString.Empty(unitRate) ? "0" : unitRate) == 0)
                {
                    // With an empty or zero rate, the edited cell is zeroed and qty is recomputed
                    // with unit set to the edited secondary unit for that call only, then unit is
                    // put back so the row keeps its own unit.
                    data[e.Column.DataField] = 0;
                    data["unit"] = modifiedUnit;
                    ClientBillUtils.RowComput(data, "qty");
                    data["unit"] = oldUnit;
                    grid.ModifySelectedRowData(data);
                    return;
                }


                // The conversion result carries baseqty, secqty1 and secqty2 for the entered
                // amount.
                IHashObject c = ClientBillUtils.GetBillMixSecQty(ptypeID, modifiedUnit, qty);


                // qty takes the value matching the row's current unit, so the row's unit never
                // changes. For example, with the row on the base unit, entering 3 in secqty1 sets
                // qty to the converted baseqty. An unit value outside the three cases leaves qty
                // as it was.
                switch (oldUnit)
                {
                    case (int)UnitType.BaseUnit:
                        data["qty"] = FormatData.GetHashObject<decimal>(c, "baseqty", 0);
                        break;
                    case (int)UnitType.SecondaryUnit1:
                        data["qty"] = FormatData.GetHashObject<decimal>(c, "secqty1", 0);
                        break;
                    case (int)UnitType.SecondaryUnit2:
                        data["qty"] = FormatData.GetHashObject<decimal>(c, "secqty2", 0);
                        break;

                }

                ClientBillUtils.RowComput(data, "qty");

                //验证数量
                if (!CustomString.Empty(data.GetValue<string>("maxerrorvalue")))
                {
                   
                    // The backup goes into the grid before the error is raised, so the edit is
                    // discarded rather than kept.
                    grid.ModifySelectedRowData(rowDataBack);
                    UIUtils.CheckError(!CustomString.Empty(data.GetValue<string>("maxerrorvalue")),
                             data.GetValue<string>("maxerrorvalue"));
                    return;
                }

                //物料清单(订货商品是父子件)，同步或计算子商品数量
                if (this.GoodsPageAction.VchModel.VchType == VchType.MRPBOM)
                {

                    //Grid形态，设置子件数量
                    if (grid.Name == "Grid")
                    {
                        // ComBomQty receives the pre-edit qty and unit alongside the new values in
                        // the same row.
                        data["oldqty"] = rowDataBack.GetValue<decimal>("qty", 0.00M);
                        data["oldunit"] = rowDataBack.GetValue<int>("unit", 0);
                        this.GoodsPageAction.ComBomQty(data);
                    }
                    else
                    {
                        // Any grid other than "Grid" does not recalculate children here; it only
                        // clears the page's noCalcFlag.
                        this.GoodsPageAction.PageParams["noCalcFlag"] = false;//改为false,主要用于修改信息之后，明细重新计算
                    }

                }
                grid.ModifySelectedRowData(data);


            }

            /// <summary>
            /// Only suppresses finalization; no resources are released.
            /// </summary>
            public void Dispose()
            {
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// An alias that differs from defaltStr wins. Otherwise only the first comma-separated
            /// caption counts: "商品编号,商品全名" gives "商品"; a first caption without 编号 or 全名 gives "".
            /// </summary>
            public static string GetAlias(string displayCaptions, string alias)
            {
                if (alias != defaltStr) return alias; 

                if (string.IsNullOrEmpty(displayCaptions)) return "";

                string firstCaption = displayCaptions.Split(',')[0];
                if (firstCaption.Contains("编号") || firstCaption.Contains("全名"))
                {
                    return firstCaption.Replace("编号", "").Replace("全名", "");
                }
                else
                {
                    return "";
                }
            }

            /// <summary>
            /// Same as GetAlias, except that a stripped caption equal to "商品" also gives "", so
            /// "商品编号" yields "" while "仓库编号" yields "仓库".
            /// </summary>
            public static string GetAliasP(string displayCaptions, string alias)
            {
                if (alias != defaltStr) return alias;

                if (string.IsNullOrEmpty(displayCaptions)) return ""; 
                string firstCaption = displayCaptions.Split(',')[0];
                if (firstCaption.Contains("编号") || firstCaption.Contains("全名"))
                {
                    firstCaption = firstCaption.Replace("编号", "").Replace("全名", "");
                    if (firstCaption == "商品") return "";
                    else return firstCaption;
                }
                else
                {
                    return "";
                }
            }
        } 
    }
}
