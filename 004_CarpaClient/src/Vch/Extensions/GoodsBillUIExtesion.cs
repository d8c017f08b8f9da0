/*
 * Adds extension methods to GoodsBillUI for inventory bills. One sets fixed widths on the header
 * controls. One fills the batch number, production date and expiry date of a goods row from the
 * bill date. CompareGoodsDimension decides whether a grid row and an edited goods row share the
 * same extra dimensions: warehouse, cargo space, auxiliary item, batch, dates and cost price.
 * CopyGoodsDimension then copies those values across. The last method decides, from audit state,
 * promotion, coupon and serial inputs, whether a serial-tracked row may be changed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch.Extensions {
    /// <summary>
    /// 进销存分录界面扩展方法
    /// </summary>
    public static class GoodsBillUIExtesion {

        /// <summary>
        /// 进销存更改商品行
        /// </summary>
        public static void FixedPageHeaderControlWith(this GoodsBillUI ui) {

            // Both groups get a width of 148 through SetControlWidth on the form's action;
            // Discount and Tax are narrowed to 50 only when the bill has them.
            PageActionExtension.SetControlWidth(ui.Form.Action, new System.Windows.Controls.Control[] {
                                                                                               ui.BillDate, ui.BillCode, ui.Employee, ui.Subsite, ui.Department, ui.Btype,
                                                                                                ui.stockEdit, ui.stockInEdit, ui.stockOutEdit, ui.AlertDay,ui.WayBillcode,ui.PackWay,ui.Tel,ui.GoodsNumber,
                                                                                                ui.JieJianCode,ui.WxMan,ui.ErrDes,ui.BuyDate,ui.Ptype,ui.Serial,ui.Stock3,ui.LinkMan,ui.LinkTel,ui.BaoXiuCode,ui.Atype,ui.ReachDate
                                                                                            }, 148);
            PageActionExtension.SetControlWidth(ui.Form.Action, new System.Windows.Controls.Control[] {
                                                                                               ui.Comment,ui.Explain,ui.LinkAddr,ui.FaPiaoCode,ui.TransCompany,
                                                                                                ui.FreightAddr,ui.FreightTel,ui.Transport,ui.FreightPerson
                                                                                            }, 148);
            if (ui.Discount!=null) ui.Discount.Width = 50;
            if (ui.Tax != null) ui.Tax.Width = 50;
        }

        /// <summary>
        /// 进销存的日期赋值到商品批次
        /// </summary>
        /// <param name="ui"></param>
        /// <param name="ptypeInfo"></param>
        /// <param name="ownGrid"></param>
        public static void ComputeBuyBillPTypeDateDimension(this GoodsBillUI ui, 
                                                            IHashObject ptypeInfo, DataGrid ownGrid) {
            int billType = (int)ui.BillType;
            // The method does nothing for a missing goods row or grid, for the GridOut grid, for a
            // bill with no date, or for bill types whose numeric code is not in the listed set.
            if (ptypeInfo == null || ownGrid == null || ownGrid.Name == "GridOut"
                || ui.BillDate == null || ui.BillDate.Value == null || 
                !AppUtils.CheckExists(billType.ToString(), "34,144,126,400,161,403,215,45,160,142,188,201,306,14,16,301,174"))
                return;

            // All derived values come from the bill date, not from the current clock.
            DateTime toDayDate = Convert.ToDateTime(ui.BillDate.Value);

            // With the option on and a goods row that uses batch numbers, the batch number becomes
            // the six-digit yyMMdd text of the bill date.
            if (UserConfig.BuybillNumUseBilldate && ptypeInfo.GetValue<int>("ifusegoodsnum") == 1) {
                ptypeInfo["goodsnumber"] = toDayDate.ToString("yyMMdd");
            }
            // The production date is written only when both production-date options are enabled;
            // otherwise the method stops before any date field is set.
            if (!UserConfig.BuybillProdateUseBilldate || !UserConfig.IfUseProduceDate) return;
            ptypeInfo["producedate"] = toDayDate.ToString("yyyy-MM-dd");
            // An usefullifeday of 0, or no value, leaves validdate untouched. Otherwise, when
            // valid dates are enabled, validdate is the bill date plus that many days; for
            // example, 30 gives the bill date plus 30 days in yyyy-MM-dd form.
            int eff = ptypeInfo.GetValue("usefullifeday", 0);
            if (eff == 0 || !UserConfig.IfUseValidDate) return;
            ptypeInfo["validdate"] = toDayDate.AddDays(eff).ToString("yyyy-MM-dd");

        }


        /// <summary>
        /// 比较商品的附加维度是否一致
        /// 包括仓位,辅助属性
        /// </summary>
        /// <param name="gridRowData">从表网格所选择的当前行的数据</param>
        /// <param name="selectedRowData">从表所编辑商品行的数据</param>
        /// <param name="parameters"></param>
        /// <returns>Equal 一致  Mismatch 不一致 Cover 覆盖</returns>
        public static string CompareGoodsDimension(this GoodsBillUI ui, 
                                                  IHashObject gridRowData, IHashObject selectedRowData, 
                                                  HashObject parameters) {

            IDictionary<string, string> keyValues = new Dictionary<string, string>();
            IDictionary<string, string> decKeyValues = new Dictionary<string, string>();

            // Warehouse and cargo space join the comparison only for bill types that have an
            // out-location; the listed adjustment, goods-in out side, repack and split bills skip
            // both keys.
            if (ui.BillType != BillType.InventoryAdjustOut //库存调整单没有出仓位这个属性
                && ui.BillType != BillType.InventoryAdjust //库存调整没有出仓位这个属性
                && !(ui.BillType == BillType.GoodsIn && parameters.GetValue<string>("gridid") == "2") //进仓单的出方没有出仓位这个属性
                && ui.BillType != BillType.GoodsBillAddPack  //二次包装单没有出仓位这个属性
                && ui.BillType != BillType.BarRelieveBill    //拆零单没有出仓位这个属性
                ) {
                keyValues["ktypeid"] = gridRowData.GetValue<string>("ktypeid", "") ?? "";
                //仓位编号
                if (UserConfig.mngcargospace) { //参数仓位
                    // Buy-change bills take the grid row's cargo space from outcargoid; all other
                    // bills use cargoid. A value of "0" is treated as empty.
                    if (ui.BillType != BillType.BuyChange)  {
                        keyValues["cargoid"] = gridRowData.GetValue<string>("cargoid", "")=="0"?"": (gridRowData.GetValue<string>("cargoid", "") ?? "");

                    } else {
                        keyValues["cargoid"] = gridRowData.GetValue<string>("outcargoid", "") == "0" ? "" : (gridRowData.GetValue<string>("outcargoid", "") ?? "");
                    }
                }
            }
            //辅助属性
            keyValues["itemid"] = gridRowData.GetValue<string>("itemid", "") == "0" ?"": (gridRowData.GetValue<string>("itemid", "") ?? "");
            //商品批号 
            keyValues["goodsnumber"] = gridRowData.GetValue<string>("goodsnumber", "") ?? "";
            //生产日期
            keyValues["producedate"] = gridRowData.GetValue<string>("producedate", "") ?? "";
            //有效日期
            keyValues["validdate"] = gridRowData.GetValue<string>("validdate", "") ?? "";
            // The cost price joins the key set only when SysData.Costing is 3, and a grid value of
            // -1 is treated as empty.
            if (SysData.Costing == 3) keyValues["costprice"] = gridRowData.GetValue<decimal>("costprice") == -1 ? "" : (gridRowData.GetValue<string>("costprice", "") ?? "");



            // If the grid row has no serial and all of its dimension values are empty, for example
            // itemid "0" with no batch or dates, the result is "Cover" and no comparison is made.
            if (string.IsNullOrEmpty(gridRowData.GetValue<string>("serial", string.Empty)) && keyValues.Values.Where(item => item != "").Count() == 0) {
                return "Cover";
            } else {


                if (ui.BillType != BillType.InventoryAdjustOut //库存调整单没有出仓位这个属性
                    && ui.BillType != BillType.InventoryAdjust //库存调整没有出仓位这个属性
                    && !(ui.BillType == BillType.GoodsIn && parameters.GetValue<string>("gridid") == "2") //进仓单的出方没有出仓位这个属性
                    && ui.BillType != BillType.GoodsBillAddPack  //二次包装单没有出仓位这个属性
                    && ui.BillType != BillType.BarRelieveBill    //拆零单没有出仓位这个属性
                    ) {
                    // The edited row's keys are built in the same way, except that its cargo space
                    // always comes from cargoid, even on buy-change bills, and its cost price has
                    // no -1 rule.
                    decKeyValues["ktypeid"] = selectedRowData.GetValue<string>("ktypeid", "") ?? "";
                    if (UserConfig.mngcargospace) decKeyValues["cargoid"] = selectedRowData.GetValue<string>("cargoid", "") == "0" ? "" : (selectedRowData.GetValue<string>("cargoid", "") ?? "");
                }

                decKeyValues["itemid"] = selectedRowData.GetValue<string>("itemid", "") == "0" ? "" : (selectedRowData.GetValue<string>("itemid", "") ?? "");
                decKeyValues["goodsnumber"] = selectedRowData.GetValue<string>("goodsnumber", "") ?? "";
                decKeyValues["producedate"] = selectedRowData.GetValue<string>("producedate", "") ?? "";
                decKeyValues["validdate"] = selectedRowData.GetValue<string>("validdate", "") ?? "";
                if (SysData.Costing == 3) decKeyValues["costprice"] = selectedRowData.GetValue<string>("costprice", "") ?? "";

                /* 独立序列号启用后 不进行维度 【批号 生产 有效期 仓位 暂不考虑小养的】比较*/
                foreach (KeyValuePair<string, string> kvp in keyValues) {
                    //当前操作商品为有序列号 且 主表网格选中行没有独立的序列号的行时 不进行维度比较
                    //当前操作商品为有序列号 且 主表网格选中行有独立的序列号 且两个商品的序列号不一样的行时  不进行维度比较
                    if ((gridRowData.GetValue<int>("ifserial", 0) == 1 || selectedRowData.GetValue<int>("ifserial", 0) == 1) && string.IsNullOrEmpty(gridRowData.GetValue<string>("serial", string.Empty)) && string.IsNullOrEmpty(kvp.Value)) {
                        //什么都不处理
                    } else if (!decKeyValues.ContainsKey(kvp.Key) || kvp.Value != decKeyValues[kvp.Key]) {
                        // Only keys from the grid row are checked. An empty grid value is skipped
                        // when either row is serial-tracked and the grid row has no serial. Any
                        // other key that is missing from the edited row, or differs from it, gives
                        // "Mismatch"; for example, batch "A1" against "A2".
                        return "Mismatch";
                    }
                }
                // Reached only when every checked key matched or was skipped; keys that exist only
                // on the edited row never affect the result.
                return "Equal";
            }
        }

        /// <summary>
        /// 进销存维度属性复制
        /// </summary>
        /// <param name="gridRowData"></param>
        /// <param name="selectedRowData"></param>
        public static void CopyGoodsDimension(this GoodsBillUI ui, IHashObject gridRowData, IHashObject selectedRowData) {

            // Copies the item, batch and dates from the edited row onto the grid row, with empty
            // text as the default. Warehouse and cargo space are not copied.
            gridRowData["itemid"] = selectedRowData.GetValue<string>("itemid", string.Empty);
            gridRowData["itemname"] = selectedRowData.GetValue<string>("itemname", string.Empty);
            gridRowData["goodsnumber"] = selectedRowData.GetValue<string>("goodsnumber", string.Empty);
            gridRowData["producedate"] = selectedRowData.GetValue<string>("producedate", string.Empty);
            gridRowData["validdate"] = selectedRowData.GetValue<string>("validdate", string.Empty);
            // The cost price is copied only when Costing is 3, and defaults to 0 when the edited
            // row has no value.
            if (SysData.Costing == 3) gridRowData["costprice"] = selectedRowData.GetValue<decimal>("costprice", 0M);
        }

        /// <summary>
        /// 判定当前型号是否不能进行修改
        /// </summary>
        /// <param name="Pack"></param>
        /// <param name="panl"></param>
        /// <param name="PageParams"></param>
        /// <param name="selectedRowData"></param>
        /// <param name="rowSerial"></param>
        /// <returns></returns>
        public static bool IsCannotModifySerialRowData(this GoodsBillUI Pack,
                                SerialPanelRunner panl, IHashObject PageParams, IHashObject selectedRowData,
                                string rowSerial = "noexsits") {

            // True only when all four hold: the bill is not flagged as audited, or isallchange is
            // 1; rowSerial is not empty, and the default "noexsits" counts as not empty; there is
            // no SerialPanelRunner, or it reports no promotion; and the bill has no coupon info,
            // or this row has no couponcode.
            return (!Pack._auditFlag || PageParams.GetValue<int>("isallchange", 0) == 1)
                   && !string.IsNullOrEmpty(rowSerial)
                   && (panl == null || !panl.CheckIsPromo())
                    && (!Pack.IsHasCouponInfo() || string.IsNullOrEmpty(selectedRowData.GetValue<string>("couponcode", string.Empty)));
        }

    }

}
