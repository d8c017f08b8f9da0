/*
 * Merges duplicate goods lines of a bill grid, imports selected products as new rows, and provides
 * bill-of-materials and barcode-date helpers. SaveData and SaveRowData share one pattern: clone
 * every row and fold matching rows' quantities into a target row. Order, serial-number and side
 * quantities are also merged in the matching editions. Each result goes into a map keyed by
 * __rowIndex, where null means delete, and a second pass replays the map onto the grid with an
 * offset for removed rows. SaveData compares each row with all later rows, while SaveRowData
 * compares each row only with the last row and reselects the surviving row. prod_BlockNo follows
 * rootsid links through FindRoot up to the level-1 row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaClient.Common;
using Galbenia.Common;

using Carpa.Net;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    using Bill = CarpaServer.Bill.Proxy;
    using Carpa.Collections;
    using System.Windows;

    /// <summary>
    /// Class GoodsPage.
    /// </summary>
    /// <typeparam name="S">WCF服务代理类型</typeparam>
    public abstract partial class GoodsPage<S> : BillPage<S>
       where S : WebServiceProxy
    {
        #region 页面事件方法
        /// <summary>
        /// Every non-empty row is checked against every later row. A match adds the later row's
        /// quantities into the earlier one, and the later row is scheduled for deletion.
        /// </summary>
        internal void SaveData(XWGrid grid)
        {
            // The in/out direction decides which batch fields must match for non-single-cost
            // products, since only inbound bills also compare costprice.
            string Indef = this.GetIndef();
            IList dataRowList = grid.SaveData();
            IHashObject rundata = new HashObject();
            //合并行初始化
            for (int i = 0; i < dataRowList.Count; i++)
            {
                if (dataRowList[i] != null)
                {
                    // Rows are cloned, so the grid stays unchanged until the final pass. This
                    // clone accumulates every later row it absorbs across the inner loop.
                    IHashObject data = ((IHashObject)dataRowList[i]).Clone();
                    //判断行的情况，为空值过去
                    if (data.Count == 0)
                    {
                        continue;
                    }

                    string ptypeID = data.GetValue<string>("ptypeid", string.Empty);
                    decimal unit = data.GetValue<decimal>("unit", 1);
                    decimal costPrice = data.GetValue<decimal>("costprice", 0);
                    decimal discount = data.GetValue<decimal>("discount", 1);
                    string prodate = data.GetValue<string>("prodate", string.Empty);//商品生产日期
                    string blockno = data.GetValue<string>("blockno", string.Empty);//商品生产批号
                    string pstutas = data.GetValue<string>("pstutas", string.Empty);//商品状态
                    string usefulenddate = data.GetValue<string>("usefulenddate", string.Empty);//有效期限
                    string kTypeId = data.GetValue<string>("ktypeid", string.Empty);
                    string kTypeId2 = data.GetValue<string>("ktypeid2", string.Empty);
                    string kWTypeId = data.GetValue<string>("kwtypeid", string.Empty);
                    string slTypeId = data.GetValue<string>("sltypeid", string.Empty);
                    string slTypeId2 = data.GetValue<string>("sltypeid2", string.Empty);
                    CostModel ptypeCostMode = (CostModel)AppUtilsClient.GetCostModel(ptypeID);
                    int ptypeType = (int)AppUtilsClient.GetBaseInfoCacheKeyValue(BaseInfoTableType.Ptype, ptypeID, "ptypetype");
                    // Product-type rows are never a merge target, although they can still be
                    // matched and absorbed as a later row.
                    if (ptypeType == (int)PtypeType.Product)
                        continue;
                    //循环数据行
                    for (int j = i + 1; j < dataRowList.Count; j++)
                    {
                        if (j != i && dataRowList[j] == null) continue;
                        IHashObject data2 = ((IHashObject)dataRowList[j]).Clone();
                        string kTypeId2ID2 = data2.GetValue<string>("ktypeid", string.Empty);
                        string kTypeId2ID22 = data2.GetValue<string>("ktypeid2", string.Empty);
                        string slTypeId2ID2 = data2.GetValue<string>("sltypeid", string.Empty);
                        string slTypeId22ID2 = data2.GetValue<string>("sltypeid2", string.Empty);

                        //判断是否符合可以数量叠加的情况
                        if (((this.VchModel.VchType == VchType.Quotation || this.VchModel.VchType == VchType.OrderList) && this.GoodsBillState.SelectGridName == "Grid")
                            || ptypeID == data2.GetValue<string>("ptypeid", string.Empty)
                            && unit == data2.GetValue<decimal>("unit", 1)
                            && ((kTypeId == kTypeId2ID2
                            && kTypeId2 == kTypeId2ID22
                            && slTypeId == slTypeId2ID2
                            && slTypeId2 == slTypeId22ID2)
                            || this.VchModel.VchType == VchType.Dismantle || this.VchModel.VchType == VchType.MRPBOM))
                        {
                        }
                        else
                            continue;                                              
                          
                        //判断商品状态
                        if (pstutas != data2.GetValue<string>("pstutas", string.Empty))
                            continue;
                        //判断仓位
                        if ((SysData.TraDevVersion == (decimal)TraDevVersion.专业密度) && kWTypeId != data2.GetValue<string>("kwtypeid", string.Empty))
                            continue;
                        //商品需进行成本df
                        if (ptypeCostMode == CostModel.SingleCost)
                        {
                            //发货单据行数量的商品进行折扣保存                    
                            if (discount != data2.GetValue<decimal>("discount", 1)
                                && data2.GetValue<decimal>("discount", 1) != 0
                                && !VchTypeHelper.NoDiscountVchTypes(this.VchModel.VchType) && !VchTypeHelper.PhysicalStocksVchtypes(this.VchModel.VchType))
                                continue;
                        }
                        else
                        {
                            // Other cost models also require the same production date, batch
                            // number and expiry. Inbound bills additionally require the same cost
                            // price.
                            if (Indef == VchInOutType.In)
                            {
                                if ((discount != data2.GetValue<decimal>("discount", 1)
                                    && !VchTypeHelper.NoDiscountVchTypes(this.VchModel.VchType))
                                    || prodate != data2.GetValue<string>("prodate", string.Empty)
                                    || blockno != data2.GetValue<string>("blockno", string.Empty)
                                    || costPrice != data2.GetValue<decimal>("costprice", 0)
                                    || usefulenddate != data2.GetValue<string>("usefulenddate", string.Empty))
                                    continue;
                            }
                            else
                            {
                                if ((discount != data2.GetValue<decimal>("discount", 1)
                                    && !VchTypeHelper.NoDiscountVchTypes(this.VchModel.VchType))
                                    || prodate != data2.GetValue<string>("prodate", string.Empty)
                                    || blockno != data2.GetValue<string>("blockno", string.Empty)
                                    || usefulenddate != data2.GetValue<string>("usefulenddate", string.Empty))
                                    continue;
                            }
                        }

                        decimal d_qty, d_qty2, d_qty_sum = 0;
                        d_qty = FormatData.FormatQty(Convert.ToDecimal(data["qty"]));
                        d_qty2 = FormatData.FormatQty(Convert.ToDecimal(data2["qty"]));
                        // Both quantities are formatted before adding. A sum beyond 1,000,000,000
                        // in magnitude skips the pair and leaves both rows as they are; for
                        // example, 600,000,000 + 500,000,000 = 1,100,000,000 is skipped.
                        d_qty_sum = d_qty + d_qty2;

                        if (Math.Abs(d_qty_sum) > decimal.Parse("1000000000"))
                            continue;
                        data["qty"] = d_qty_sum;

                        // In the order-merge edition, the two detail strings are joined with a
                        // single comma after trimming trailing commas from the first. When
                        // MeragePgDetail returns a non-empty string, its adjusted held quantities
                        // and qty replace the plain sums; otherwise the plain sums stay.
                        if (SysData.TraDevVersion == (decimal)TraDevVersion.订货合并)
                        {
                            decimal pgholqty = FormatData.FormatQty(data.GetValue<decimal>("pgholqty", 0));
                            decimal pgholqty2 = FormatData.FormatQty(data2.GetValue<decimal>("pgholqty", 0));
                            decimal pgholqty_sum = pgholqty + pgholqty2;
                            decimal pgholinqty = FormatData.FormatQty(data.GetValue<decimal>("pgholinqty", 0));
                            decimal pgholinqty2 = FormatData.FormatQty(data2.GetValue<decimal>("pgholinqty", 0));
                            decimal pgholinqty_sum = pgholinqty + pgholinqty2;
                            string pgDetailStr = data.GetValue<string>("pgdetailstr", string.Empty) ?? string.Empty;
                            string pgDetailStr2 = data2.GetValue<string>("pgdetailstr", string.Empty) ?? string.Empty;
                            string pgDetailStr_sum = string.Empty;
                            if (CustomString.Empty(pgDetailStr))
                            {
                                pgDetailStr_sum = pgDetailStr2;
                            }
                            else
                            {
                                pgDetailStr_sum = pgDetailStr.TrimEnd(',') + "," + pgDetailStr2;
                            }

                            decimal temd = 0;
                            decimal tempgholqty = pgholqty_sum;
                            decimal temholinqty = pgholinqty_sum;
                            string intemStr = ClientBillUtils.MeragePgDetail(ptypeID, pgDetailStr_sum, 3, ref tempgholqty, ref temholinqty, out temd);
                            if (!string.IsNullOrEmpty(intemStr))
                            {
                                pgholqty_sum = tempgholqty;
                                pgholinqty_sum = temholinqty;
                                d_qty_sum = temd;
                            }

                            data["pgholqty"] = pgholqty_sum;
                            data["pgholinqty"] = pgholinqty_sum;
                            data["qty"] = d_qty_sum;
                            data["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(intemStr, 3, "");
                            data["pgdetailstr"] = intemStr;
                        }
                        if (SysData.TraDevVersion == (decimal)TraDevVersion.专业序列号)
                        {
                            ArrayList sndetailslist1 = data.GetValue<ArrayList>("sndetails");
                            ArrayList sndetailslist2 = data2.GetValue<ArrayList>("sndetails");
                            // In the serial-number edition, the two rows' serial detail lists are
                            // combined into one list on the target.
                            ArrayList meragedDetailsList = ClientBillUtils.MerageSqDetail(sndetailslist1, sndetailslist2);
                            data["sndetails"] = meragedDetailsList;
                        }

                        if (SysData.TraDevVersion == (decimal)TraDevVersion.专业辅助数量)
                        {
                            data["sideqty"] = FormatData.FormatQty(data.GetValue<decimal>("sideqty", 0) + data2.GetValue<decimal>("sideqty", 0));
                        }

                        // The row is recomputed after all quantity fields change. Its price × qty
                        // is then checked against the same 1,000,000,000 limit, and on overflow
                        // key-press tracking is cleared and the error message is raised.
                        CalculateHandler.CalculateRowData(data);

                        if (Math.Abs(FormatData.FormatTotal(data.GetValue<decimal>("price", 0) * data.GetValue<decimal>("qty", 0))) > decimal.Parse("1000000000"))
                        {
                            this.Form.IsKeyPressed.Value = false;
                            UIUtils.CheckError(true, "运算结果金额列超出允许的值，系统将自动还原为修改前的值。");
                        }


                        //RowIndex为-1时不进行grid刷新状增加
                        string index = data.GetValue<string>("__rowIndex", "-1");
                        // A target already marked null, because an earlier row absorbed it, still
                        // runs the comparisons, but its results are dropped here. A later row is
                        // only marked null when it has no entry yet.
                        if (!rundata.ContainsKey(index) || rundata.GetValue<IHashObject>(index) != null)
                        {
                            rundata[index] = data;
                            if (!rundata.ContainsKey(data2.GetValue<string>("__rowIndex", "-1")))
                            {
                                rundata[data2.GetValue<string>("__rowIndex", "-1")] = null;
                            }
                        }


                    }
                }
            }


            // The second pass iterates a fresh clone of the current rows, so the grid can be
            // edited while iterating.
            List<IHashObject> rundataRowList = new List<IHashObject>();
            for (int i = 0; i < dataRowList.Count; i++)
            {
                if (dataRowList[i] != null)
                    rundataRowList.Add(((IHashObject)dataRowList[i]).Clone());
            }
            // __rowIndex is used as the grid position, and each deletion shifts later rows up by
            // one, which diff subtracts. Example: rows 0, 1, 2 with row 0 absorbing row 1 give
            // {"0": merged, "1": null}. Position 0 is modified, position 1 is deleted (diff
            // becomes 1), and row 2 is untouched.
            int diff = 0;
            //Update数据
            foreach (IHashObject row in rundataRowList)
            {
                string sRowIndex = row.GetValue<string>("__rowIndex");
                if (rundata.Keys.Contains(sRowIndex))
                {
                    if (rundata.GetValue<IHashObject>(sRowIndex) == null)
                    {
                        grid.DeleteRow(FormatData.StringToInt32(sRowIndex, 0) - diff);
                        diff++;
                    }
                    else
                    {
                        grid.ModifyRowData(FormatData.StringToInt32(sRowIndex, 0) - diff, rundata.GetValue<IHashObject>(sRowIndex), true);
                    }

                }
            }
        }


        /// <summary>
        /// Same merge rules as SaveData, but every row is compared only with the grid's last row,
        /// so a newly entered last line is folded into an earlier matching line and the surviving
        /// row is selected.
        /// </summary>
        internal void SaveRowData(XWGrid grid)
        {
            string Indef = this.GetIndef();
            IList dataRowList = grid.SaveData();
            // Set only when a merge is recorded in the map; the selection changes only then.
            bool isGridChang = false;//标示行数据是否发生变化，true则更新gird显示
            IHashObject rundata = new HashObject();
            for (int i = 0; i < dataRowList.Count; i++)
            {
                if (dataRowList[i] != null)
                {
                    IHashObject data = ((IHashObject)dataRowList[i]).Clone();
                    //判断行的情况，为空值过去
                    if (data.Count == 0)
                    {
                        continue;
                    }

                    string ptypeID = data.GetValue<string>("ptypeid", string.Empty);
                    decimal unit = data.GetValue<decimal>("unit", 1);
                    decimal costPrice = data.GetValue<decimal>("costprice", 0);
                    decimal discount = data.GetValue<decimal>("discount", 1);
                    string prodate = data.GetValue<string>("prodate", string.Empty);//商品生产日期
                    string blockno = data.GetValue<string>("blockno", string.Empty);//商品生产批号
                    string pstutas = data.GetValue<string>("pstutas", string.Empty);//商品状态 
                    string usefulenddate = data.GetValue<string>("usefulenddate", string.Empty);//有效期限
                    string kTypeId = data.GetValue<string>("ktypeid", string.Empty);
                    string kTypeId2 = data.GetValue<string>("ktypeid2", string.Empty);
                    string kWTypeId = data.GetValue<string>("kwtypeid", string.Empty);
                    string slTypeId = data.GetValue<string>("sltypeid", string.Empty);
                    string slTypeId2 = data.GetValue<string>("sltypeid2", string.Empty);
                    CostModel ptypeCostMode = (CostModel)AppUtilsClient.GetCostModel(ptypeID);
                    int ptypeType = (int)AppUtilsClient.GetBaseInfoCacheKeyValue(BaseInfoTableType.Ptype, ptypeID, "ptypetype");
                    if (ptypeType == (int)PtypeType.Product)
                        continue;
                    //循环数据行
                    for (int j = dataRowList.Count - 1; j < dataRowList.Count; j++)
                    {
                        if (j == i || dataRowList[j] == null) continue;
                        IHashObject data2 = ((IHashObject)dataRowList[j]).Clone();
                        string kTypeId2ID2 = data2.GetValue<string>("ktypeid", string.Empty);
                        string kTypeId2ID22 = data2.GetValue<string>("ktypeid2", string.Empty);
                        string slTypeId2ID2 = data2.GetValue<string>("sltypeid", string.Empty);
                        string slTypeId22ID2 = data2.GetValue<string>("sltypeid2", string.Empty);

                        //判断是否符合可以数量叠加的情况
                        if (((this.VchModel.VchType == VchType.Quotation || this.VchModel.VchType == VchType.OrderList) && this.GoodsBillState.SelectGridName == "Grid")
                            || ptypeID == data2.GetValue<string>("ptypeid", string.Empty)
                            && unit == data2.GetValue<decimal>("unit", 1)
                            && ((kTypeId == kTypeId2ID2
                            && kTypeId2 == kTypeId2ID22
                            && slTypeId == slTypeId2ID2
                            && slTypeId2 == slTypeId22ID2)
                            || this.VchModel.VchType == VchType.Dismantle || this.VchModel.VchType == VchType.MRPBOM))
                        {
                        }
                        else
                            continue;
                        //判断商品状态
                        if (pstutas != data2.GetValue<string>("pstutas", string.Empty))
                            continue;
                        //判断仓位
                        if ((SysData.TraDevVersion == (decimal)TraDevVersion.专业密度) && kWTypeId != data2.GetValue<string>("kwtypeid", string.Empty))
                            continue;
                        //商品需进行成本df
                        if (ptypeCostMode == CostModel.SingleCost)
                        {
                            //发货单据行数量的商品进行折扣保存
                            if (discount != data2.GetValue<decimal>("discount", 1)
                                && data2.GetValue<decimal>("discount", 1) != 0
                                && !VchTypeHelper.NoDiscountVchTypes(this.VchModel.VchType) && !VchTypeHelper.PhysicalStocksVchtypes(this.VchModel.VchType))
                                continue;
                        }
                        else
                        {
                            if (Indef == VchInOutType.In)
                            {
                                if ((discount != data2.GetValue<decimal>("discount", 1)
                                    && !VchTypeHelper.NoDiscountVchTypes(this.VchModel.VchType))
                                    || prodate != data2.GetValue<string>("prodate", string.Empty)
                                    || blockno != data2.GetValue<string>("blockno", string.Empty)
                                    || costPrice != data2.GetValue<decimal>("costprice", 0)
                                    || usefulenddate != data2.GetValue<string>("usefulenddate", string.Empty))
                                    continue;
                            }
                            else
                            {
                                if ((discount != data2.GetValue<decimal>("discount", 1)
                                    && !VchTypeHelper.NoDiscountVchTypes(this.VchModel.VchType))
                                    || prodate != data2.GetValue<string>("prodate", string.Empty)
                                    || blockno != data2.GetValue<string>("blockno", string.Empty)
                                    || usefulenddate != data2.GetValue<string>("usefulenddate", string.Empty))
                                    continue;
                            }
                        }

                        decimal d_qty, d_qty2, d_qty_sum = 0;
                        d_qty = FormatData.FormatQty(Convert.ToDecimal(data["qty"]));
                        d_qty2 = FormatData.FormatQty(Convert.ToDecimal(data2["qty"]));
                        d_qty_sum = d_qty + d_qty2;

                        if (Math.Abs(d_qty_sum) > decimal.Parse("1000000000"))
                            continue;
                        data["qty"] = d_qty_sum;


                        if (SysData.TraDevVersion == (decimal)TraDevVersion.订货合并)
                        {
                            decimal pgholqty = FormatData.FormatQty(data.GetValue<decimal>("pgholqty", 0));
                            decimal pgholqty2 = FormatData.FormatQty(data2.GetValue<decimal>("pgholqty", 0));
                            decimal pgholqty_sum = pgholqty + pgholqty2;
                            decimal pgholinqty = FormatData.FormatQty(data.GetValue<decimal>("pgholinqty", 0));
                            decimal pgholinqty2 = FormatData.FormatQty(data2.GetValue<decimal>("pgholinqty", 0));
                            decimal pgholinqty_sum = pgholinqty + pgholinqty2;
                            string pgDetailStr = data.GetValue<string>("pgdetailstr", string.Empty) ?? string.Empty;
                            string pgDetailStr2 = data2.GetValue<string>("pgdetailstr", string.Empty) ?? string.Empty;
                            string pgDetailStr_sum = string.Empty;
                            if (CustomString.Empty(pgDetailStr))
                            {
                                pgDetailStr_sum = pgDetailStr2;
                            }
                            else
                            {
                                pgDetailStr_sum = pgDetailStr.TrimEnd(',') + "," + pgDetailStr2;
                            }

                            decimal temd = 0;
                            decimal tempgholqty = pgholqty_sum;
                            decimal temholinqty = pgholinqty_sum;
                            string intemStr = ClientBillUtils.MeragePgDetail(ptypeID, pgDetailStr_sum, 3, ref tempgholqty, ref temholinqty, out temd);
                            if (!string.IsNullOrEmpty(intemStr))
                            {
                                pgholqty_sum = tempgholqty;
                                pgholinqty_sum = temholinqty;
                                d_qty_sum = temd;
                            }

                            data["pgholqty"] = pgholqty_sum;
                            data["pgholinqty"] = pgholinqty_sum;
                            data["qty"] = d_qty_sum;
                            data["pgdetail"] = ClientBillUtils.GetDisplaypgDetail(intemStr, 3, "");
                            data["pgdetailstr"] = intemStr;
                        }
                        if (SysData.TraDevVersion == (decimal)TraDevVersion.专业序列号)
                        {
                            ArrayList sndetailslist1 = data.GetValue<ArrayList>("sndetails");
                            ArrayList sndetailslist2 = data2.GetValue<ArrayList>("sndetails");
                            ArrayList meragedDetailsList = ClientBillUtils.MerageSqDetail(sndetailslist1, sndetailslist2);
                            data["sndetails"] = meragedDetailsList;
                        }

                        if (SysData.TraDevVersion == (decimal)TraDevVersion.专业辅助数量)
                        {
                            data["sideqty"] = FormatData.FormatQty(data.GetValue<decimal>("sideqty", 0) + data2.GetValue<decimal>("sideqty", 0));
                        }

                        CalculateHandler.CalculateRowData(data);

                        if (Math.Abs(FormatData.FormatTotal(data.GetValue<decimal>("price", 0) * data.GetValue<decimal>("qty", 0))) > decimal.Parse("1000000000"))
                        {
                            this.Form.IsKeyPressed.Value = false;
                            UIUtils.CheckError(true, "运算结果金额列超出允许的值，系统将自动还原为修改前的值。");
                        }

                        //RowIndex为-1时不进行grid刷新状增加
                        string index = data.GetValue<string>("__rowIndex", "-1");
                        if (!rundata.ContainsKey(index) || rundata.GetValue<IHashObject>(index) != null)
                        {
                            rundata[index] = data;
                            if (!rundata.ContainsKey(data2.GetValue<string>("__rowIndex", "-1")))
                            {
                                rundata[data2.GetValue<string>("__rowIndex", "-1")] = null;
                            }
                            isGridChang = true;
                        }


                    }
                }
            }


            List<IHashObject> rundataRowList = new List<IHashObject>();
            for (int i = 0; i < dataRowList.Count; i++)
            {
                if (dataRowList[i] != null)
                    rundataRowList.Add(((IHashObject)dataRowList[i]).Clone());
            }
            int diff = 0;
            // Ends as the adjusted position of the last row modified in row order; stays 0 when no
            // row is modified.
            int newSelectedRowIndex = 0;//修改后选中行
            //Update数据
            foreach (IHashObject row in rundataRowList)
            {
                string sRowIndex = row.GetValue<string>("__rowIndex");
                if (rundata.Keys.Contains(sRowIndex))
                {
                    if (rundata.GetValue<IHashObject>(sRowIndex) == null)
                    {
                        grid.DeleteRow(FormatData.StringToInt32(sRowIndex, 0) - diff);
                        diff++;
                    }
                    else
                    {
                        grid.ModifyRowData(FormatData.StringToInt32(sRowIndex, 0) - diff, rundata.GetValue<IHashObject>(sRowIndex), true);
                        // Example: rows 0 to 3 with row 1 matching row 3 give {"1": merged, "3":
                        // null}. Position 1 is modified and becomes the new selection, then
                        // position 3 is deleted.
                        newSelectedRowIndex = FormatData.StringToInt32(sRowIndex, 0) - diff;
                    }

                }
            }

            if (isGridChang)
            {
                grid.SelectedRowIndex = newSelectedRowIndex;
            }


        }
        #endregion

        /// <summary>
        /// 数量列编辑时保留用户输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ColumnInitEdit(object sender, ColumnInitEditEventArgs e)
        {
            // Runs at each edit start. A sender that is not an XWNumberColumn makes the cast throw
            // an InvalidCastException.
            XWNumberColumn numcol = (XWNumberColumn)sender;
            numcol.KeepUserInput = true;
        }


        #region ImportGridData
        /// <summary>
        /// 将选择的商品导入Grid
        /// </summary>
        /// <typeparam name="TControl"></typeparam>
        /// <param name="control"></param>
        /// <param name="list"></param>
        public override void ImportGridData<TControl>(TControl control, IList list, bool isImport)
        {
            // Adds one row per selected product, filling empty grid slots first and appending when
            // none remain.
            XWGrid grid = control as XWGrid;
            //item index        
            int index = 0;
            if (list.Count == 0)
            {
                return;
            }

            string Indef = this.GetIndef();
            // All products are fetched in one call and stored in the local cache. The loop then
            // reads each one back from that cache, and an item missing from it is skipped.
            var ptypeIds = (from item in list.Cast<IHashObject>()
                            select item.GetValue<string>("ptypeid"));
            var ptypeObjList = getPtypeList.Invoke(grid, ptypeIds.ToList());
            AppUtilsClient.InsertLocalData(BaseInfoTableType.Ptype, ptypeObjList);

            foreach (Hashtable item in list)
            {
                //商品基本信息缓存取值通过取值
                IHashObject ptypeObj = AppUtilsClient.GetBaseInfoCacheByPkey(BaseInfoTableType.Ptype, item["ptypeid"].ToString());
                if (ptypeObj == null) continue;
                IHashObject data = FormatData.ConvertHashObject(ptypeObj);
                // Each imported line starts at quantity 1, and RowComput fills the dependent
                // columns from it.
                data.Add("qty", 1);

                ClientBillUtils.RowComput(data, "qty");

                if (SysData.TraDevVersion == (decimal)TraDevVersion.专业辅助数量)
                {
                    data.Add("sideqty", 0);
                }

                // A fresh sid in "N" format, 32 hex digits without hyphens, gives the row the
                // identity that FindRoot matches on.
                data["sid"] = Guid.NewGuid().ToString("N");

                if (grid.Rows.Count == 0)
                {
                    grid.InsertRow(0, data);
                }
                else
                {
                    bool isNew = true;
                    // index carries over between items, so each empty slot is filled once and
                    // scanning resumes after the last filled slot. Example: rows [A, null, B,
                    // null] with three items fill positions 1 and 3, and the third item is
                    // appended at the end.
                    for (int i = index; i < grid.Rows.Count; i++)
                    {
                        if (grid.Rows[i] == null)
                        {
                            grid.Rows[i] = data;
                            isNew = false;
                            index = i + 1;
                            break;
                        }
                    }

                    if (isNew)
                    {
                        grid.InsertRow(grid.Rows.Count, data);
                    }

                }
            }
        }
        #endregion



        #region 物料清单
        /// <summary>
        ///物料清单中子件的生产批号根据母件计算，母件根据单品编号计算或按照设置的批次策略，如果是生产计划的工单，则按照工单号计算
        /// </summary>
        public string prod_BlockNo(IHashObject propData)
        {
            // A level-1 row returns its singleno, or the page's printblockno when singleno is
            // empty. Any other level recurses to the row named by rootsid. Example: a level-2 row
            // whose root row has singleno "S01" returns "S01"; a missing root gives "".
            string xx = "";
            string BomLevel = propData.GetValue<String>("bomlevel");
            if (BomLevel == "1")
            {
                string singleNo = propData.GetValue<String>("singleno");                
                if (CustomString.Empty(singleNo))
                {
                    xx = this.PageParams.GetValue<string>("printblockno", string.Empty); //打印的批号
                }
                else
                {
                    xx = singleNo;
                }
                return xx;                
            }
            string roodSid = propData.GetValue<String>("rootsid");
            var proParentData = FindRoot(roodSid);
            if (proParentData != null) xx = this.prod_BlockNo(proParentData);
            return xx;
        }

        /// <summary>
        /// Returns the last row of the page's goods grid whose "sid" matches. Null or empty sids give null.
        /// </summary>
        public IHashObject FindRoot(string sid)
        {
            IHashObject root = null;
            if (sid == null || sid == string.Empty)
            {
                return null;
            }
            // OfType skips null and non-hash rows. The loop never stops early, so the last match
            // is kept.
            foreach (var item in Form.Grid.Rows.OfType<IHashObject>())
            {
                if (sid == item.GetValue<string>("sid"))
                {
                    root = item;
                }
            }
            return root;
        }
        /// <summary>
        /// 物料清单中子件数量是否要跟着母件数量动态计算
        /// </summary>
        /// <param name="data"></param>
        public virtual void ComBomQty(IHashObject data)//商品编码，单位，数量
        {
            // Bills other than MRPBOM only scale quantities through ComBomQtyScale. MRPBOM sets
            // the no-calc flag, then hands the grid and row to any prodBomLoaded handler.
            if (this.VchModel.VchType != VchType.MRPBOM) { ComBomQtyScale(data); return; }
            this.PageParams[PageParamKeys.NoCalcFlag] = true;
            prodBomLoaded?.Invoke(Form.Grid, data);
        }
        #endregion

        internal void AutoInsQty(string ltype,string gtype,string ptypeid,string barcode)
        {

            //判断当前单据录入时需要商品自动带出日期列中的生产日期或有效期限的值            
            if (CarpaClient.SysData.GetSysCfgData(CarcdeSysCfg.BarCodeApplyMode).ToInt32(0) == 3
                 )
            {
                int inout = 0;
                // Only the listed purchase, sale and quotation types proceed, with 1 for inbound
                // and 2 for outbound. Any other bill type, or a direction that is neither, returns
                // without changing DateListClick.
                switch (this.VchModel.VchType)
                {
                    case VchType.QuotationVoucher:                   
                    case VchType.OrderVendor:                    
                    case VchType.PurchaseVoucher:                   
                    case VchType.OrderPurchase:                  
                    case VchType.SellVoucher:                  
                    case VchType.SaleOrder:                   
                    case VchType.SellOut:                  
                    case VchType.OrderAfterSale:
                        if (this.GetIndef() == VchInOutType.In)
                        {
                            inout = 1;
                        }
                        else if (this.GetIndef() == VchInOutType.Out)
                        {
                            inout = 2;
                        }
                        else
                        {
                            return;
                        }
                        break;
                    default:
                        return;
                }                             
                DateTime dt = DateTime.MinValue;
                // The callback writes the found date into dt. It is stored only when the lookup
                // returns true, so a failed lookup leaves the previous DateListClick in place.
                bool boo = CarpaClient.AppUtilsClient.AutoInsQty(ltype, gtype, ptypeid, barcode, e => dt = e, inout);
                if (boo)
                    PageParams[PageParamKeys.DateListClick] = dt; 
            }
            else
            {
                PageParams[PageParamKeys.DateListClick] = DateTime.MinValue; 
            }

        }
    }
}
