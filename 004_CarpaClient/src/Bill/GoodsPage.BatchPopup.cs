/*
 * Fills the goods grid with one row per entry of a chosen location list, using the currently
 * selected row as the template for every row. LoopKwtypeList handles one entry per call and moves
 * to the next by calling itself with index + 1. For batch-tracked goods it instead hands off to
 * ShowBathPtype. ShowBathPtype either fills the batch at once or waits for the batch window's Ok
 * or Cancel, then resumes the loop, so rows are filled strictly in list order. When the index
 * reaches the list length, bill-type specific totals are recalculated once.
 */
#region Using Directives

using System;
using CarpaClient;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Bill;
using CarpaClient.Other;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using GraspControls;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

#endregion

namespace CarpaClient.Bill
{
    /// <summary>
    /// 商品单据页面类
    /// 所有存在商品数据的单据页面统一继承
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy
    {
        #region Ptype Logic

        /// <summary>
        /// 用户体验提出需要连续选择商品时，不停弹窗体的需求
        /// 特做此方法调用
        /// 商品批次窗口
        ///     判断依据：在以下选择商品的方法中
        ///                 1.查看，审核，添加，删除时，Processed方法
        ///                 2.编辑CheckingElementExit时 RowDataExitObj方法
        ///                 3.选择 processed 方法中全选的情况
        /// 不用按商品批次处理的情况
        ///     满足NoShowBatchProdate SelectNoBatchPtype方法
        /// </summary>
        private void LoopKwtypeList(IList gridOldList, IHashObjectList selectKwtypeList, int index)
        {
            DataGrid grid = Form.FindControl<DataGrid>(GoodsBillState.SelectGridName);
            // Reaching the end of the list is the only normal exit, so the per-bill follow-up
            // below runs once, after every row has been written.
            if (index == selectKwtypeList.Count)
            {
                //物品入库
                if (VchTypeHelper.IsItemBill(VchModel.VchType))
                {
                    DealExpenseGridData();
                }
                else if (VchModel.VchType == VchType.ESTIMATE_TRANSPORT_BILL)
                {//暂估单选择商品资料之后计算运费分担 
                    // Estimate transport bills recompute freight sharing over all rows as saved
                    // from the grid, starting at row 0.
                    IList gridChangeList = grid.SaveData();
                    DealGridRowData(gridChangeList, 0);
                }
                return;
            }
            int selectindex = grid.SelectedRowIndex;
            // The selected row is cloned, so edits to rowData reach the grid only through the
            // Modify/Insert calls below. Every entry starts from this same source row, because the
            // selection is put back to selectindex after each step except the last.
            IHashObject rowData = grid.SelectedRowData == null ? new HashObject() : grid.SelectedRowData.Clone();
            // A template row with no goods id ends the loop early, and the end-of-list follow-up
            // is skipped.
            if (string.IsNullOrEmpty(rowData.GetValue("ptypeid", string.Empty)))
            {
                return;
            }
            CostModel costModel = (CostModel)AppUtilsClient.GetCostModel(rowData.GetValue("ptypeid", string.Empty));
            // Only the location fields come from the list entry; everything else stays as it was
            // in the template row.
            IHashObject kwtemp = (IHashObject)selectKwtypeList[index];
            rowData["kwusercode"] = kwtemp.GetValue<string>("kwusercode", string.Empty);
            rowData["kwfullname"] = kwtemp.GetValue<string>("kwfullname", string.Empty);
            rowData["kwtypeid"] = kwtemp.GetValue("kwtypeid", string.Empty);
            ClientBillUtils.SetKwUcodeValue(rowData, kwtemp);

            // In mode "I" any batch id carried over from the template row is dropped.
            if (TradeversionManager.GetPgCMode(VchModel.VchType, grid.Name, Action.cmode) == "I")
            {
                rowData["goodsbatchid"] = string.Empty;
            }

            #region 根据商品类型判断保质期 商品合并方式 直接净销单商品
            // In mode "S", batch-tracked goods (CostModel.Other) have their batch fields cleared,
            // so they can be filled from the batch window later.
            if (TradeversionManager.GetPgCMode(VchModel.VchType, grid.Name, Action.cmode) == "S" && (CostModel)AppUtilsClient.GetCostModel(rowData.GetValue("ptypeid", string.Empty)) == CostModel.Other)
            {
                rowData["prodate"] = string.Empty;
                rowData["usefulenddate"] = string.Empty;
                rowData["blockno"] = string.Empty;
                rowData["goodsno"] = 0;
                rowData["goodsbatchid"] = string.Empty;
            }
            #endregion
            if (VchModel.VchType == VchType.CHGE_DRA)
            {
                ClientBillUtils.DealChangeBillQty(rowData, rowData.GetValue<string>("ptypeid", string.Empty), FormatData.ObjToString(Form.Ktype.Value));
            }
            /// 得到商品成本价，为批次窗口需求
            /// 
            GetBillCostPrice(rowData);
            // Recalculates the row's dependent amounts after the cost price has been set.
            ClientBillUtils.RowComput(rowData, "costprice");
            bool bNeedInsertRow = false;
            // Example: with row 3 selected and three locations, entries 0, 1 and 2 target rows 3,
            // 4 and 5.
            int rowindex = selectindex + index;
            // An empty row is added only when the target lies past the last row and the grid keeps
            // more than one default row.
            if (rowindex >= grid.RowCount && grid.DefaultRowCount > 1)
                bNeedInsertRow = true;
            if (VchTypeHelper.IsItemBill(VchModel.VchType))
            {
                int iMaxdlyOrder=0;
                rowData["isnewrow"]=true;//表示是新插入的这行数据，否则为编辑一行

                //计算每行最大的序列号
                if(index==0){
                   // Only the first entry keeps the template's own tmpdlyorder, when it is
                   // non-zero. The counter below is still raised for it, and later entries take
                   // the raised counter, e.g. counter 7 gives entries 1 and 2 the values 9 and 10.
                   iMaxdlyOrder= rowData.GetValue<int>("tmpdlyorder",0);
                }
                Form.FMaxdlyorder.Value = Convert.ToInt32(Form.FMaxdlyorder.Value) + 1;
                rowData["tmpdlyorder"] = iMaxdlyOrder == 0 ? Form.FMaxdlyorder.Value : iMaxdlyOrder;
            }
            // Rows added for later entries in an estimate transport bill take the next shared
            // up-number, and the counter is then advanced.
            if (VchModel.VchType == VchType.ESTIMATE_TRANSPORT_BILL && index > 0)
            {
                rowData["upnumber"] = GoodsBill.proFinUpNum;
                rowData["isnewrow"] = true;//表示是新插入的这行数据，否则为编辑一行
                GoodsBill.proFinUpNum++;
            }

            IHashObject currRowData = grid.FindRowData(rowindex);
            // Entry 0 always overwrites the selected row. Later entries overwrite only when no row
            // exists at the target; otherwise they are inserted before it, pushing the existing
            // rows down.
            if (index == 0 || currRowData == null)
            {
                if (bNeedInsertRow)
                {
                    ((GraspGrid)(object)grid).GridInsertRowAt(rowindex); 
                }
                grid.ModifyRowData(rowindex, rowData, true);
            }
            else
            {
                grid.InsertRowData(rowindex, rowData);
            }
            // Focus moves to the newly filled row only after the last entry; until then it goes
            // back to the source row for the next clone.
            if (index + 1 == selectKwtypeList.Count)
            { //最后一次加载数据后将焦点切换到最后一行
                grid.SelectedRowIndex = rowindex;
            }
            else
            {
                grid.SelectedRowIndex = selectindex;
            }
            #region 根据商品类型判断保质期 商品合并方式 直接净销单商品
            // For batch-tracked goods in mode "S", the next location is started from
            // ShowBathPtype, after a batch is chosen, instead of from the line below; the
            // HAPPEN_SALE_BILL_AF bill shows no batch window and goes on from the line below.
            if (TradeversionManager.GetPgCMode(VchModel.VchType, grid.Name, Action.cmode) == "S" && (CostModel)AppUtilsClient.GetCostModel(rowData.GetValue("ptypeid", string.Empty)) == CostModel.Other)
            {
                if (VchModel.VchType != VchType.HAPPEN_SALE_BILL_AF)
                {
                    ShowBathPtype(gridOldList, selectKwtypeList, index, grid, rowData, rowindex);
                    return;
                }
            }
            #endregion
            // Not reached for batch-tracked goods in mode "S" outside HAPPEN_SALE_BILL_AF, since
            // ShowBathPtype resumes the loop itself.
            LoopKwtypeList(gridOldList, selectKwtypeList, index + 1);
        }

        /// <summary>
        /// 判断窗体参数情况是否弹出商品批次窗口
        /// </summary>
        private void ShowBathPtype(IList gridOldList, IHashObjectList selectKwtypeList, int index, DataGrid grid, IHashObject rowData, int mIndex)
        {
            // Builds the batch query for one row and continues LoopKwtypeList once a batch is
            // known, either at once or from the window's Ok or Cancel.
            PtypeGoodsBacthAction BathPtypeAction = new PtypeGoodsBacthAction();
            
            IHashObject obj = new HashObject();
            obj["vchtype"] = VchModel.VchType;

            // The CR_PACKING_111 bill takes its stock location from the Ztype control; other bills
            // take it from Ktype. A missing control gives an empty id.
            if (VchModel.VchType == VchType.CR_PACKING_111)
                obj["ktypeid"] = Form.FindControl<GraspXWSelectorEdit>("Ztype") == null ? string.Empty : ((EditControl)Form.FindControl<GraspXWSelectorEdit>("Ztype")).Value;

            else
                obj["ktypeid"] = Form.FindControl<GraspXWSelectorEdit>("Ktype") == null ? string.Empty : ((EditControl)Form.FindControl<GraspXWSelectorEdit>("Ktype")).Value;

            obj["ktypeid2"] = Form.FindControl<GraspXWSelectorEdit>("Ktype2") == null ? string.Empty : ((EditControl)Form.FindControl<GraspXWSelectorEdit>("Ktype2")).Value;
            obj["billtype"] = Form.FindControl<HiddenField>("HidBillType") == null ? 0 : ((EditControl)Form.FindControl<HiddenField>("HidBillType")).Value;

            BathPtypeAction.PageParams["ptypeid"] = rowData["ptypeid"];
            // The location and the other id sent to the batch window are derived from the grid
            // name, the header values collected above and the row.
            BathPtypeAction.PageParams["ktypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetKtype(grid.Name, obj, rowData);
            BathPtypeAction.PageParams["sltypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetSLtype(grid.Name, obj, rowData);
            BathPtypeAction.PageParams["btypeid"] = Form.FindControl<GraspXWSelectorEdit>("Btype") == null ? string.Empty : ((EditControl)Form.FindControl<GraspXWSelectorEdit>("Btype")).Value;
            BathPtypeAction.PageParams["kwtypeid"] = rowData.GetValue("kwtypeid", string.Empty);
            BathPtypeAction.PageParams["pubmode"] = ClientBillUtils.GetBatchPubMode(VchModel.VchType);
            BathPtypeAction.PageParams["vchtype"] = (int)VchModel.VchType;
            BathPtypeAction.PageParams["kwmancode"] = rowData.GetValue("kwmancode", 0);
            // CUD_BILL looks up batches in its second stock location and sends no second location.
            if (VchModel.VchType == VchType.CUD_BILL)
            {
                BathPtypeAction.PageParams["ktypeid"] = Form.FindControl<GraspXWSelectorEdit>("Ktype2") == null ? string.Empty : ((EditControl)Form.FindControl<GraspXWSelectorEdit>("Ktype2")).Value;
                BathPtypeAction.PageParams["ktypeid2"] = "";
            }
            // Under this version the batch flag may settle the batch without showing the window. A
            // negative flag falls through to the modal window.
            if (SysData.TraDevVersion == 4)
            {
                // A positive flag applies the prepared batch data the same way as Ok does,
                // including refocusing the grid.
                int showType = BathPtypeAction.GetShowBatchFlag();
                if (showType > 0)
                {
                    Action.TargetPageAction.DealSelectPtypeInfo(rowData, BathPtypeAction.GoodsTemp);
                    grid.ModifyRowData(mIndex, rowData, true);
                    LoopKwtypeList(gridOldList, selectKwtypeList, index + 1);
                    SetGridRowFocus(grid);
                    return;
                }
                else if (showType == 0)
                {
                    // A zero flag copies only the batch fields (goodsorder becomes goodsno) and
                    // continues without refocusing.
                    rowData["prodate"] = BathPtypeAction.GoodsTemp.GetValue<string>("prodate", string.Empty);
                    rowData["usefulenddate"] = BathPtypeAction.GoodsTemp.GetValue<string>("usefulenddate", string.Empty);
                    rowData["blockno"] = BathPtypeAction.GoodsTemp.GetValue<string>("blockno", string.Empty);
                    rowData["goodsno"] = BathPtypeAction.GoodsTemp.GetValue<int>("goodsorder", 0);
                    rowData["goodsbatchid"] = BathPtypeAction.GoodsTemp.GetValue<string>("goodsbatchid", string.Empty);
                    grid.ModifyRowData(mIndex, rowData, true);
                    LoopKwtypeList(gridOldList, selectKwtypeList, index + 1);
                    return;
                }
            }
            BathPtypeAction.ExecuteModal();
            // Ok applies the chosen batch to the row at mIndex, continues with the next location,
            // then sets the grid focus.
            BathPtypeAction.Form.Ok += (sender1, e) =>
                {
                    Action.TargetPageAction.DealSelectPtypeInfo(rowData, BathPtypeAction.GoodsTemp);
                    grid.ModifyRowData(mIndex, rowData, true);
                    LoopKwtypeList(gridOldList, selectKwtypeList, index + 1);
                    SetGridRowFocus(grid); 
                };
            // Cancel still writes whatever batch fields GoodsTemp holds onto the row and continues
            // the loop, so cancelling one batch does not stop the remaining locations.
            BathPtypeAction.Form.Cancel += (sender2, e2) =>
                {
                    rowData["prodate"] = BathPtypeAction.GoodsTemp.GetValue<string>("prodate");
                    rowData["usefulenddate"] = BathPtypeAction.GoodsTemp.GetValue<string>("usefulenddate", string.Empty);
                    rowData["blockno"] = BathPtypeAction.GoodsTemp.GetValue<string>("blockno", string.Empty);
                    rowData["goodsno"] = BathPtypeAction.GoodsTemp.GetValue<int>("goodsorder", 0);
                    rowData["goodsbatchid"] = BathPtypeAction.GoodsTemp.GetValue<string>("goodsbatchid", string.Empty);
                    grid.ModifyRowData(mIndex, rowData, true);
                    LoopKwtypeList(gridOldList, selectKwtypeList, index + 1);
                };

        }
        #endregion
    }
}
