/*
 * Places a list of selected goods rows into a bill grid one entry at a time, so that each entry
 * can stop at a modal dialog such as batch entry, a storage-location picker, or serial or
 * batch-number entry. When such a dialog finishes, its Ok, Cancel or Closed handler resumes the
 * walk by calling AgainLoop. The instance fields samwise (position in the list) and rowIndex
 * (target grid row) carry the walk's state between these steps. Run disables the form and stores
 * the instance in the static runner field, so the static DealBillSnData and DealBillpgDetailData
 * can resume the walk from their dialog handlers. AgainLoop re-enables the form when the walk
 * stops.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaClient.Other;
using Galbenia.Windows.Common;
using CarpaClient.Bill;
using GraspControls;

using CarpaClient;

using hc = Galbenia.Windows.Controls.HiddenField;

using CarpaClient.Tc;

using CarpaClient.Other.VipCard;

using CarpaClient.Other.VipGift;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.BillRunner
{

    /// <summary>
    /// 修改商品的数量所用的循环体
    /// </summary>
    public class LoopGoodsNumberRunner
    {
        /// <summary>
        /// Goods entries to place. Loop reads the entry at position samwise and expects it to be an
        /// IHashObject, so Run needs at least one entry.
        /// </summary>
        private IList multData;
        /// <summary>
        /// Position in multData of the entry being placed. It starts at 0, and only AgainLoop
        /// advances it, by one each time.
        /// </summary>
        private int samwise;
        /// <summary>
        /// Form that hosts the grid. The type of its Action decides which page action handles
        /// serial entry, batch numbers, batch selection and row focus.
        /// </summary>
        private Form form;

        /// <summary>
        /// Grid row the current entry is written to. After each entry it moves to the next empty
        /// row past the current one, found by GetGridNullRow.
        /// </summary>
        private int rowIndex;

        /// <summary>
        /// When true, each entry goes into the next empty row and all cost-model and dialog steps
        /// are skipped.
        /// </summary>
        private bool isImport = false;

        /// <summary>
        /// Instance created by the most recent Run. The static serial and batch-number methods
        /// resume the walk through it when isRowClick is false, so they depend on Run having set
        /// it.
        /// </summary>
        public static LoopGoodsNumberRunner runner;

        /// <summary>
        /// An import starts scanning for empty rows at row 0. Otherwise the walk starts at the row
        /// the user has selected.
        /// </summary>
        public LoopGoodsNumberRunner(IHashObjectList multdata, Form form, DataGrid grid, bool isimport)
        {
            samwise = 0;

            multData = multdata;

            this.form = form;

            rowIndex = isimport ? 0 : grid.SelectedRowIndex;

            this.isImport = isimport;

        }

        /// <summary>
        /// 商品循环体调用
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="multidata"></param>
        public static void Run(DataGrid grid, IHashObjectList multidata, Form form, bool isImport = false)
        {

            // Blocks the form while entries and their dialogs are processed. AgainLoop clears the
            // flag when the walk stops, and so does Loop's catch block if CheckCanAppend throws.
            form.IsTemporaryDisabled = true;

            // The instance is stored before Loop runs, because dialogs opened during the first
            // Loop may already call runner.AgainLoop from their Closed handlers.
            runner = new LoopGoodsNumberRunner(multidata, form, grid, isImport);
            runner.Loop(grid);

        }

        /// <summary>
        /// 获得当前空的。
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <returns></returns>
        public int GetGridNullRow(DataGrid grid, int row)
        {
            // Scans forward from row until FindRowData returns null or an empty object, and
            // returns that index. For example, if rows 3 and 4 hold data and row 5 is empty,
            // GetGridNullRow(grid, 3) returns 5. If row is already empty, it is returned
            // unchanged.
            IHashObject tempData = grid.FindRowData(row);
            while (tempData != null && tempData.Count != 0)
            {
                row += 1;
                tempData = grid.FindRowData(row);
            }
            return row;
        }

        /// <summary>
        /// 核心处理代码
        /// </summary>
        /// <param name="grid"></param>
        private void Loop(DataGrid grid)
        {
            // Handles the entry at samwise. Every branch either advances the walk itself or
            // returns after starting a dialog whose handler advances it, so each entry is counted
            // exactly once.
            IHashObject rowData = multData[samwise] as IHashObject;


            #region
            // If CheckCanAppend throws, the catch block re-enables the form before rethrowing, so
            // a failure does not leave the form blocked.
            try
            {
                //修改自动添加行。
                grid.CheckCanAppend();
            }
            catch (Exception)
            {
                form.IsTemporaryDisabled = false;
                throw;
            }
            #endregion

            // Barcode-entry entries are appended as new grid rows instead of being written at
            // rowIndex. They skip every dialog, and rowIndex does not move.
            if (rowData.GetValue<string>("operatetype", string.Empty) == "entryBarcode")
            {
                grid.AppendRowData(rowData);
                AgainLoop(grid);
                return;
            }

            if (isImport)
            {
                // Imports write into the first empty row at or after rowIndex, then drop to the
                // common step at the end of the method, which moves on.
                rowIndex = GetGridNullRow(grid, rowIndex);// 活动的行
                grid.ModifyRowData(rowIndex, rowData, true);
            }
            else
            {
                // The entry is written before the cost-model checks, so the grid already holds the
                // goods when later steps read or rewrite the row. The bill type comes from the
                // form's VchType hidden field.
                grid.ModifyRowData(rowIndex, rowData, true);
                VchType vchType = (VchType)Convert.ToInt32(grid.Form.FindControl<HiddenField>("VchType").Value);
                CostModel costType = CostModel.Null;
                // The cost model is looked up only when ptypeid is present; otherwise it stays
                // CostModel.Null. It is then stored on the row as an int under costmode.
                costType = !CustomString.Empty(rowData.GetValue<string>("ptypeid", string.Empty)) ? AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty)) : CostModel.Null;

                rowData["costmode"] = (int)costType;

                // Batch-costed goods and VchType.彩妆盒 bills take the batch path. All other goods
                // try serial entry, then batch-number entry.
                if (costType == CostModel.Batch || vchType == VchType.彩妆盒)
                {
                    // The batch dialog opens only for goods with a ptypeid and a non-Null cost
                    // model, on bill types accepted by SelectJobVchtypes, and not for the three
                    // excluded bill-type and grid-name pairs. When this test fails there is no
                    // else branch, so control reaches the common step and moves to the next entry
                    // without a dialog.
                    if (!CustomString.Empty(rowData.GetValue<string>("ptypeid", string.Empty)) && costType != CostModel.Null && VchTypeHelper.SelectJobVchtypes(vchType)
                         && !(vchType == VchType.调拨入库单 && grid.Name == "Grid") && !(vchType == VchType.采购退货入库单 && grid.Name == "Grid2") && !(vchType == VchType.采购验货单 && grid.Name == "Grid2"))
                    {
                        #region 盘点单/调拨单商品录入的数量

                        // For VchType.盘点单, the batch fields and cost price are blanked and the row
                        // is rewritten. The walk then moves on without asking for a batch.
                        if (vchType == VchType.盘点单)
                        {
                            rowData["prodate"] = "";
                            rowData["usefulenddate"] = "";
                            rowData["blockno"] = "";
                            rowData["goodsno"] = 0;
                            rowData["costprice"] = 0;
                            grid.ModifyRowData(rowIndex, rowData, true);
                            rowIndex = GetGridNullRow(grid, rowIndex + 1);
                            AgainLoop(grid);
                            return;
                        }

                        #endregion


                        #region 开启课位管理功能后
                        // With TraDevVersion 4, VchType.退货入库单 goods that IsKwManCode accepts are
                        // handed to DealSelectKwtypeInfo, which resumes the walk itself. The
                        // return here keeps the entry from being advanced twice.
                        if (SysData.TraDevVersion == 4 && vchType == VchType.退货入库单 && ClientBillUtils.IsKwManCode(rowData.GetValue<string>("ptypeid", string.Empty)))
                        {
                            DealSelectKwtypeInfo(vchType, grid, rowData);
                            return;
                        }
                        #endregion
                        // Builds the batch dialog's parameters. The warehouse comes from the Ztype
                        // selector for VchType.彩妆盒 and from Ktype otherwise. A missing control
                        // gives an empty string, or 0 for HidBillType. The ClientBillUtils helpers
                        // use args and the grid name to pick the warehouse and storage location.
                        PtypeGoodsBacthAction goodsBathAction = new PtypeGoodsBacthAction();
                        IHashObject args = new HashObject();
                        args["vchtype"] = vchType;
                        if (vchType == VchType.彩妆盒)
                        {
                            args["ktypeid"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Ztype") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Ztype").Value;
                        }
                        else
                        {
                            args["ktypeid"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Value;
                        }
                        args["ktypeid2"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype2") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype2").Value;
                        args["billtype"] = form.FindControl<Galbenia.Windows.Controls.HiddenField>("HidBillType") == null ? 0 : form.FindControl<Galbenia.Windows.Controls.HiddenField>("HidBillType").Value;
                        goodsBathAction.PageParams["ptypeid"] = rowData["ptypeid"];
                        goodsBathAction.PageParams["ktypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetKtype(grid.Name, args, rowData, false);
                        goodsBathAction.PageParams["sltypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetSLtype(grid.Name, args, rowData, false);
                        goodsBathAction.PageParams["btypeid"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Value;
                        // Passes pubmode G for every bill type except VchType.彩妆盒, which gets an
                        // empty string.
                        goodsBathAction.PageParams["pubmode"] = vchType != VchType.彩妆盒 ? "G" : "";
                        goodsBathAction.PageParams["vchtype"] = (int)vchType;
                        goodsBathAction.PageParams["kwmancode"] = rowData.GetValue<int>("kwmancode", 0);
                        goodsBathAction.ExecuteModal();

                        // On Ok, GetBathData applies the chosen batch to the row and continues the
                        // walk. Focus then returns to the grid through whichever page action the
                        // form uses.
                        goodsBathAction.Form.Ok += (sender1, e1) =>
                        {

                            GetBathData(grid, goodsBathAction, rowData);

                            if (grid.Form.Action is GoodsBasePageAction)
                            {
                                (grid.Form.Action as GoodsBasePageAction).TargetPageAction.SetGridRowFocus(grid);
                            }
                            else if (grid.Form.Action is VipCardIntegrationChangePtypeAction)
                            {
                                (grid.Form.Action as VipCardIntegrationChangePtypeAction).SetGridRowFocus(grid);
                            }
                            else if (grid.Form.Action is VipGiftUseAction)
                            {
                                (grid.Form.Action as VipGiftUseAction).SetGridRowFocus(grid);
                            }

                        };

                        goodsBathAction.Form.Cancel += (sender1, e1) =>
                        {
                            // On Cancel, the row keeps what was already written, and the walk
                            // skips to the next empty row after it.
                            rowIndex = GetGridNullRow(grid, rowIndex + 1);
                            AgainLoop(grid);
                        };
                        // Returns without advancing, because only the dialog's Ok or Cancel
                        // handler continues the walk.
                        return;
                    }
                }
                else
                {
                    // A true result means the page action took over serial entry. Only rowIndex is
                    // moved here, and the walk continues from that dialog's handler, as in
                    // DealBillSnData's Closed handler.
                    if (SetSn(rowIndex, grid, rowData))
                    {
                        rowIndex = GetGridNullRow(grid, rowIndex + 1);
                        return;
                    }
                    else if (SetPG(rowIndex, grid, (int)vchType))
                    {
                        rowIndex = GetGridNullRow(grid, rowIndex + 1);
                        return;
                    }
                    else
                    {
                        // On bill types accepted by SelectJobVchtypes, any batch fields carried by
                        // the entry are blanked, goodsno is set to 0, and the row is rewritten.
                        if (VchTypeHelper.SelectJobVchtypes(vchType))
                        {
                            rowData["prodate"] = "";
                            rowData["usefulenddate"] = "";
                            rowData["blockno"] = "";
                            rowData["goodsno"] = 0;
                            grid.ModifyRowData(rowIndex, rowData, true);
                        }
                        #region 开启课位管理功能后
                        if (SysData.TraDevVersion == 4 && vchType == VchType.退货入库单 && ClientBillUtils.IsKwManCode(rowData.GetValue<string>("ptypeid", string.Empty)))
                        {
                            DealSelectKwtypeInfo(vchType, grid, rowData);
                            return;
                        }
                        #endregion
                    }
                }
            }

            // Common exit for entries that needed no dialog: move to the next empty row after the
            // current one and place the next entry.
            rowIndex = GetGridNullRow(grid, rowIndex + 1);
            AgainLoop(grid);
            return;
        }

        /// <summary>
        /// 调用批发属性录入。
        /// </summary>
        /// <param name="vchType"></param>
        /// <param name="rowData"></param>
        /// <param name="grid"></param>
        /// <param name="selectKwtypeList">多课位时，点选中商品名称时弹出的科位信息</param>
        public void ShowBathPtype(VchType vchType, IHashObject rowData, DataGrid grid, IHashObjectList selectKwtypeList = null, int index = 0, int mIndex = 0)
        {
            // Opens or bypasses batch selection for one storage-location copy of a batch-costed
            // row. mIndex is that copy's grid row and index is its position in selectKwtypeList.
            // Every path continues LoopKwtypeList at index + 1, except the Ok and Cancel paths on
            // other versions, which resume the outer walk instead.
            PtypeGoodsBacthAction goodsBathAction = new PtypeGoodsBacthAction();



            IHashObject args = new HashObject();
            args["vchtype"] = vchType;
            if (vchType == VchType.彩妆盒)
            {
                args["ktypeid"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Ztype") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Ztype").Value;
            }
            else
            {
                args["ktypeid"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Value;
            }
            args["ktypeid2"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype2") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype2").Value;
            args["billtype"] = form.FindControl<Galbenia.Windows.Controls.HiddenField>("HidBillType") == null ? 0 : form.FindControl<Galbenia.Windows.Controls.HiddenField>("HidBillType").Value;
            goodsBathAction.PageParams["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
            goodsBathAction.PageParams["ktypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetKtype(grid.Name, args, rowData, false);
            goodsBathAction.PageParams["sltypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetSLtype(grid.Name, args, rowData, false);
            // Unlike the batch dialog in Loop, this one also receives the storage location already
            // set on the row.
            goodsBathAction.PageParams["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
            goodsBathAction.PageParams["btypeid"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Value;
            goodsBathAction.PageParams["pubmode"] = vchType != VchType.彩妆盒 ? "G" : "";
            goodsBathAction.PageParams["vchtype"] = (int)vchType;
            goodsBathAction.PageParams["kwmancode"] = rowData.GetValue<int>("kwmancode", 0);
            #region 开启课位管理功能后
            if (SysData.TraDevVersion == 4)
            {
                int showBatchFlag = goodsBathAction.GetShowBatchFlag();//0---班次、生产日期都为空，不弹出选择界面  1 --- 班次为空   2 -- 批次班次都不为空 3 --- 班次不为空，批次为空
                // A positive flag applies GoodsTemp through the page action. A flag of 0 copies
                // GoodsTemp's batch fields directly. A negative flag falls through to the dialog.
                if (showBatchFlag > 0)
                {
                    DealSelectPtypeInfo(goodsBathAction, rowData);
                    // Writes to mIndex rather than rowIndex, because each storage-location copy
                    // sits on its own row below the original.
                    grid.ModifyRowData(mIndex, rowData, true);
                    #region 调用科位信息选择。
                    LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, index + 1);
                    #endregion
                    if (grid.Form.Action is GoodsBasePageAction)
                    {
                        (grid.Form.Action as GoodsBasePageAction).TargetPageAction.SetGridRowFocus(grid);
                    }
                    return;//不弹出批发录入界面
                }
                else if (showBatchFlag == 0)
                {
                    rowData["prodate"] = goodsBathAction.GoodsTemp.GetValue<string>("prodate", string.Empty);
                    rowData["usefulenddate"] = goodsBathAction.GoodsTemp.GetValue<string>("usefulenddate", string.Empty);
                    rowData["blockno"] = goodsBathAction.GoodsTemp.GetValue<string>("blockno", string.Empty);
                    rowData["goodsno"] = goodsBathAction.GoodsTemp.GetValue<int>("goodsorder", 0);
                    rowData["goodsbatchid"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsbatchid", string.Empty);
                    grid.ModifyRowData(mIndex, rowData, true);
                    #region 调用科位信息选择。
                    LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, index + 1);
                    #endregion
                    return;//不弹出批发录入界面
                }
            }
            #endregion
            goodsBathAction.ExecuteModal();
            // On Ok, version 4 applies the batch to this location's row and moves to the next
            // location. Other versions use GetBathData, which writes at rowIndex and resumes the
            // outer walk.
            goodsBathAction.Form.Ok += (sender1, e1) =>
            {
                if (SysData.TraDevVersion == 4)
                {
                    DealSelectPtypeInfo(goodsBathAction, rowData);
                    grid.ModifyRowData(mIndex, rowData, true);
                    #region 调用科位信息选择。
                    LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, index + 1);
                    #endregion
                }
                else
                {
                    GetBathData(grid, goodsBathAction, rowData);
                }

                if (grid.Form.Action is GoodsBasePageAction)
                {
                    (grid.Form.Action as GoodsBasePageAction).TargetPageAction.SetGridRowFocus(grid);
                }
            };
            goodsBathAction.Form.Cancel += (sender1, e1) =>
            {
                // On Cancel, version 4 still copies GoodsTemp's batch fields and continues with
                // the next location. Other versions skip to the next empty row and the next entry.
                if (SysData.TraDevVersion == 4)
                {

                    rowData["prodate"] = goodsBathAction.GoodsTemp.GetValue<string>("prodate", string.Empty);
                    rowData["usefulenddate"] = goodsBathAction.GoodsTemp.GetValue<string>("usefulenddate", string.Empty);
                    rowData["blockno"] = goodsBathAction.GoodsTemp.GetValue<string>("blockno", string.Empty);
                    rowData["goodsno"] = goodsBathAction.GoodsTemp.GetValue<int>("goodsorder", 0);
                    rowData["goodsbatchid"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsbatchid", string.Empty);
                    grid.ModifyRowData(mIndex, rowData, true);
                    #region 调用科位信息选择。
                    LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, index + 1);
                    #endregion
                }
                else
                {
                    rowIndex = GetGridNullRow(grid, rowIndex + 1);
                    AgainLoop(grid);
                }
            };
        }

        /// <summary>
        /// 多课位时处理课位
        /// </summary>
        /// <param name="vchType"></param>
        /// <param name="grid"></param>
        /// <param name="selectedData"></param>
        public void DealSelectKwtypeInfo(VchType vchType, DataGrid grid, IHashObject selectedData)
        {
            // A row that already names a storage location yields a one-item list built from the
            // cached kwtype record. Its barcode field is chosen by unit: 1 gives barcode1, 2 gives
            // barcode2, anything else gives barcode. Without a location, a kwtype picker filtered
            // by the goods and the Ktype warehouse lets the user choose one or more locations.
            if (!string.IsNullOrEmpty(selectedData.GetValue<string>("kwtypeid")))
            {
                IHashObjectList selectKwtypeList = new HashObjectList();
                IHashObject kwtypeInfo = AppUtilsClient.GetbaseInfoCach("kwtype", selectedData.GetValue<string>("kwtypeid", string.Empty));
                switch (selectedData.GetValue<int>("unit", 0))
                {
                    case 1:
                        kwtypeInfo["barcode1"] = selectedData.GetValue<string>("ubarcode");
                        break;
                    case 2:
                        kwtypeInfo["barcode2"] = selectedData.GetValue<string>("ubarcode");
                        break;
                    default:
                        kwtypeInfo["barcode"] = selectedData.GetValue<string>("ubarcode");
                        break;
                }
                // After the switch, the plain barcode field is also set from ubarcode, whatever
                // the unit.
                kwtypeInfo["barcode"] = selectedData.GetValue<string>("ubarcode");
               

                selectKwtypeList.Add(kwtypeInfo);
                LoopKwtypeList(grid, selectedData, vchType, selectKwtypeList, 0);
            }
            else
            {
                // The selector control is created only to carry the kwtype mode and its query
                // parameters. It reaches the picker dialog through Form.Tag.
                TcBasePageAction selectKwtypeListAction = new TcBasePageAction();
                GraspControls.GraspXWSelectorEdit graspXWEditSelectorEdit = new GraspControls.GraspXWSelectorEdit();
                graspXWEditSelectorEdit.TypeName = "kwtype";
                GraspControls.Tc.SelectorMode mode = GraspSelectorManager.FindSelector("kwtype", "kwtype");
                mode.Units.Add(GraspControls.Tc.SelectorUnit.查询);
                mode.Param["ptypeid"] = selectedData.GetValue<string>("ptypeid", string.Empty);
                mode.Param["ktypeid"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype").Value;

                graspXWEditSelectorEdit.Mode = mode;
                selectKwtypeListAction.Form.Tag = graspXWEditSelectorEdit;
                selectKwtypeListAction.PageParams["basetype"] = "kw";
                selectKwtypeListAction.ExecuteModal();
                selectKwtypeListAction.Form.Ok += (sender1, e1) =>
                {
                    // Each row the picker returns becomes one storage-location copy of the goods
                    // row, placed from index 0.
                    IHashObjectList selectKwtypeList = (selectKwtypeListAction.Form.Action as TcBasePageAction).ReturnRowDataList;
                    LoopKwtypeList(grid, selectedData, vchType, selectKwtypeList, 0);

                    if (grid.Form.Action is VipCardIntegrationChangePtypeAction)
                    {
                        (grid.Form.Action as VipCardIntegrationChangePtypeAction).SetGridRowFocus(grid);
                    }
                    else if (grid.Form.Action is VipGiftUseAction)
                    {
                        (grid.Form.Action as VipGiftUseAction).SetGridRowFocus(grid);
                    }
                };
                // Cancelling the picker leaves the row as written and moves on to the next empty
                // row and entry.
                selectKwtypeListAction.Form.Cancel += (sender2, e2) =>
                {
                    rowIndex = GetGridNullRow(grid, rowIndex + 1);
                    AgainLoop(grid);
                    return;
                };
            }
        }

        /// <summary>
        /// 多课位情况下循环显示课位。
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        /// <param name="vchType"></param>
        /// <param name="selectKwtypeList"></param>
        /// <param name="index"></param>
        private void LoopKwtypeList(DataGrid grid, IHashObject rowData, VchType vchType, IHashObjectList selectKwtypeList, int index)
        {
            //初始化批号等信息.

            if (index == selectKwtypeList.Count)
            {
                rowIndex = GetGridNullRow(grid, rowIndex + 1);
                AgainLoop(grid);
                return;
            }

            // rowIndex stays on the first copy while the copies are placed, so GetGridNullRow
            // later starts just below that first copy.
            int inithIndex = rowIndex;

            // Each location gets its own clone, so the copies on the grid do not share one object.
            IHashObject ptypeData = rowData == null ? new HashObject() : rowData.Clone();
            // Goods without a ptypeid end the location loop here without resuming the walk.
            if (string.IsNullOrEmpty(ptypeData.GetValue<string>("ptypeid", string.Empty)))
            {
                return;
            }
            CostModel costType = AppUtilsClient.GetCostModel(ptypeData.GetValue<string>("ptypeid", string.Empty));


            IHashObject kwTypeData = selectKwtypeList[index];
            ptypeData["kwusercode"] = kwTypeData.GetValue<string>("kwusercode", string.Empty);
            ptypeData["kwfullname"] = kwTypeData.GetValue<string>("kwfullname", string.Empty);
            ptypeData["kwtypeid"] = kwTypeData.GetValue<string>("kwtypeid", string.Empty);
            ClientBillUtils.SetKwUcodeValue(ptypeData, kwTypeData);


            // Batch-costed copies start with blank batch fields, because the batch is chosen again
            // for each location.
            if (AppUtilsClient.GetCostModel(ptypeData.GetValue<string>("ptypeid", string.Empty)) == CostModel.Batch)
            {
                ptypeData["prodate"] = string.Empty;
                ptypeData["usefulenddate"] = string.Empty;
                ptypeData["blockno"] = string.Empty;
                ptypeData["goodsno"] = 0;
                ptypeData["goodsbatchid"] = string.Empty;
            }
            #region 为了多课位时，批次管理时没有自动添加行所做的辅件。
            //遍历gird中的所有行，看下一个要添加的行是否是新行multidata.Count.

            //找到过滤课位之后的数据。由于已经其他行的课位信息也是当前的。
            //所以要从当前行获得课位，比较.
            bool isAutoaddrow = false;
            // Copy number index lands at inithIndex + index. For example, with rowIndex 4 and
            // three locations: copy 0 overwrites row 4, and copies 1 and 2 are inserted at rows 5
            // and 6 when those rows hold data. They are written in place when FindRowData returns
            // null there.
            int kwRowIndex = inithIndex + index;
            // When the target row is beyond RowCount and the grid keeps more than one default row,
            // a row is inserted first so the write has a row to land on.
            if (kwRowIndex >= grid.RowCount && grid.DefaultRowCount > 1)
            {
                isAutoaddrow = true;
            }

            IHashObject gridData = grid.FindRowData(kwRowIndex);
            if (index == 0 || gridData == null)
            {
                if (isAutoaddrow)
                {
                    (grid as GraspControls.GraspGrid).GridInsertRowAt(kwRowIndex);
                }
                grid.ModifyRowData(kwRowIndex, ptypeData, true);//再插入数据。
            }
            else
            {
                // Later copies are inserted, so rows already holding data are pushed down rather
                // than overwritten.
                grid.InsertRowData(kwRowIndex, ptypeData);
                grid.SelectedRowIndex = inithIndex;//保证_rowi--不出现异常.
            }

            #endregion
            #region 调用批次录入界面。
            // Batch-costed copies go through ShowBathPtype, which continues the recursion after a
            // batch is chosen. Other copies continue at once.
            if (AppUtilsClient.GetCostModel(ptypeData.GetValue<string>("ptypeid", string.Empty)) == CostModel.Batch)
            {
                ShowBathPtype(vchType, ptypeData, grid, selectKwtypeList, index, kwRowIndex);
            }
            else
            {
                LoopKwtypeList(grid, ptypeData, vchType, selectKwtypeList, index + 1);
            }
            #endregion
        }
        /// <summary>
        /// 获得批发录入界面返回的信息。
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="goodsBathAction"></param>
        /// <param name="rowData"></param>
        private void GetBathData(DataGrid grid, PtypeGoodsBacthAction goodsBathAction, IHashObject rowData)
        {


            // Applies the batch chosen in the dialog to rowData through the form's page action,
            // then writes the row at rowIndex.
            DealSelectPtypeInfo(goodsBathAction, rowData);

            grid.ModifyRowData(rowIndex, rowData, true);

            // As in Loop, serial entry and then batch-number entry may take over. In that case
            // only rowIndex moves, and their dialogs resume the walk.
            if (SetSn(rowIndex, grid, rowData))
            {
                rowIndex = GetGridNullRow(grid, rowIndex + 1);
                return;
            }


            VchType vchType = (VchType)Convert.ToInt32(grid.Form.FindControl<HiddenField>("VchType").Value);
            if (SetPG(rowIndex, grid, (int)vchType))
            {
                rowIndex = GetGridNullRow(grid, rowIndex + 1);
                return;
            }

            // This continues the walk before the focus is set below, so the focus goes to the
            // grid's selected row as it stands once the walk has returned.
            rowIndex = GetGridNullRow(grid, rowIndex + 1);

            AgainLoop(grid);


            if (vchType == VchType.彩妆盒)
            {
                // VchType.彩妆盒 bills focus the production-date column, but only if the grid has
                // one. Other bills focus the quantity column.
                if (grid.FindColumn("prodate") != null)
                {
                    grid.FocusSelectedRowColumn("prodate");
                }
            }
            else
            {
                grid.FocusSelectedRowColumn("qty");
            }
        }

        /// <summary>
        /// 批发和批次商品选中。
        /// </summary>
        /// <param name="goodsBathAction"></param>
        /// <param name="rowData"></param>
        private void DealSelectPtypeInfo(PtypeGoodsBacthAction goodsBathAction, IHashObject rowData)
        {
            // Dispatches on the type of the form's action. If none of the three types matches,
            // rowData is left unchanged.
            if (form.Action is VipCardIntegrationChangePtypeAction)
            {
                (form.Action as VipCardIntegrationChangePtypeAction).DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
            }
            else if (form.Action is VipGiftUseAction)
            {
                (form.Action as VipGiftUseAction).DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
            }
            else if (form.Action is GoodsBasePageAction)
            {
                (form.Action as GoodsBasePageAction).TargetPageAction.DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
            }
        }


        /// <summary>
        /// Looks for a saved row with the same ptypeid and unit as the batch dialog's GoodsTemp,
        /// blank prodate, usefulenddate and blockno, and goodsno equal to -9999. It returns the
        /// first match, or a new empty HashObject if there is none. Rows without a ptypeid are
        /// skipped.
        /// </summary>
        private IHashObject FindDupRow(DataGrid grid, PtypeGoodsBacthAction goodsBathAction)
        {

            IList data = grid.SaveData();
            string ptypeid = string.Empty;
            int unit = 0;
            string prodate = string.Empty;
            string blockNo = string.Empty;
            string enddate = string.Empty;
            int goodsno = 0;
            IHashObject row = new HashObject();
            string findptypeid = goodsBathAction.GoodsTemp.GetValue<string>("ptypeid", string.Empty);
            int findunit = goodsBathAction.GoodsTemp.GetValue<int>("unit", 0);

            foreach (IHashObject detailData in data)
            {

                ptypeid = detailData.GetValue<string>("ptypeid", string.Empty);
                unit = detailData.GetValue<int>("unit", 0);
                prodate = detailData.GetValue<string>("prodate", string.Empty);
                enddate = detailData.GetValue<string>("usefulenddate", string.Empty);
                blockNo = detailData.GetValue<string>("blockno", string.Empty);
                goodsno = detailData.GetValue<int>("goodsno", 0);
                if (ptypeid == string.Empty)
                {
                    continue;
                }

                if (ptypeid == findptypeid && unit == findunit && prodate == string.Empty
                    && enddate == string.Empty && blockNo == string.Empty && goodsno == -9999)
                {
                    row = detailData;
                    break;
                }
            }
            return row;
        }

        /// <summary>
        /// 再次循环。
        /// </summary>
        /// <param name="grid"></param>
        private void AgainLoop(DataGrid grid)
        {
            // Moves to the next entry. The walk continues only while entries remain and rowIndex
            // is inside the grid. For example, with three entries, samwise becomes 3 after the
            // third, and the form is re-enabled. If the grid runs out of rows first, the remaining
            // entries are not placed.
            samwise = samwise + 1;
            if (samwise < multData.Count && rowIndex < grid.RowCount)
            {
                Loop(grid);
            }
            else
            {
                form.IsTemporaryDisabled = false;
            }

            GraspXWSelectorEdit ktyle = form.FindControl<GraspControls.GraspXWSelectorEdit>("Ktype");
        }

        /// <summary>
        /// 调用序列号录入
        /// </summary>
        /// <param name="rowindex"></param>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        /// <returns></returns>
        private bool SetSn(int rowindex, DataGrid grid, IHashObject rowData)
        {
            bool value = false;



            // Only the two VIP page actions handle serial entry. For any other action this returns
            // false, and callers go on to batch-number entry.
            if (form.Action is VipCardIntegrationChangePtypeAction)
            {
                value = (form.Action as VipCardIntegrationChangePtypeAction).SnInput(1, grid, rowData, rowindex, -9999999999m, string.Empty, string.Empty, string.Empty, false);
            }
            else if (form.Action is VipGiftUseAction)
            {
                value = (form.Action as VipGiftUseAction).SnInput(1, grid, rowData, rowindex, -9999999999m, string.Empty, string.Empty, string.Empty, false);
            }


            return value;
        }

        public static bool DealBillSnData(DataGrid Agrid, int Arow, string state, string cMode, BillCurrentState ABCurrState, int AVchcode, int AVchtype, int ADlyOrder,
                string Aktypeid, int ABillType, decimal costprice, string blockNo, string prodate, string enddate, string calssName = "", string methodName = "", bool isRowClick = false)
        {
            bool result = false;

            #region 控制
            if (SysData.TraDevVersion != 3)//判断商品明细序列号管理是否有权限
                return result;
            IHashObject gridData = Agrid.FindRowData(Arow);//取当前行商品信息
            if (string.IsNullOrEmpty(gridData.GetValue<string>("ptypeid", string.Empty)))
                return result;
            result = true;
            #endregion

            #region Args
            IHashObject vArgs = new HashObject();
            vArgs.Add("ptypeid", gridData.GetValue<string>("ptypeid", string.Empty));
            if (ABCurrState == BillCurrentState.已审 || ABCurrState == BillCurrentState.未审)
            {
                vArgs.Add("view", "V");
            }
            else
            {
                vArgs.Add("view", "E");
            }
            vArgs.Add("state", state);
            vArgs.Add("vchcode", AVchcode);
            vArgs.Add("dlyorder", ADlyOrder);
            vArgs.Add("vchtype", AVchtype);
            vArgs.Add("ktypeid", Aktypeid);
            vArgs.Add("sltypeid", gridData.GetValue<string>("sltypeid", string.Empty));
            vArgs.Add("sndetails", gridData.GetValue<IList>("sndetails", null));
            if ((string)cMode == "I")
                vArgs.Add("mode", "I");
            else
            {
                vArgs.Add("mode", "S");
                if (AVchtype == 100 || AVchtype == 101)
                    vArgs.Add("type", "2");
                else
                    vArgs.Add("type", "1");
                vArgs.Add("costprice", costprice);
                vArgs.Add("blockno", blockNo);
                vArgs.Add("prodate", prodate);
                vArgs.Add("usefulenddate", enddate);
            }
            #endregion

            GetSnEditAction action = new GetSnEditAction();
            vArgs.CopyTo(action.PageParams);
            action.ExecuteModal();
            // On Ok, the quantity, serial details, mixed quantity for bill type 0 and stock
            // location are written to the row. The row is then stored and focused.
            action.Form.Ok += (sender1, e1) =>
            {

                #region 非入库单无序列号商品，录入序列号个数与输入数量不符合时，默认原本的输入数量。自动修改单身录入的。
                // For serial-managed goods outside SntoNosn bill types, qty becomes ReturnQty.
                // Because qty was just set to ReturnQty, the check below is true only when
                // ReturnQty formats as negative. For example, -2 gives 2 > -2, and the handler
                // then returns without storing the serial details.
                if (gridData.GetValue<int>("snmancode", 0) == 1 && !VchTypeHelper.SntoNosn((VchType)AVchtype))
                {
                    gridData["qty"] = action.ReturnQty;
                    if (FormatData.FormatQty(Math.Abs(gridData.GetValue<decimal>("qty", 0))) > FormatData.FormatQty(action.ReturnQty))
                    {
                        return;
                    }
                }
                #endregion

                gridData["sndetails"] = action.ReturnData;
                if (ABillType == 0)//如果是单据类型是0的需要插入混款数据
                {
                    string vPtypeID = gridData.GetValue<string>("ptypeid", string.Empty);
                    int vUcode = (int)gridData.GetValue<int>("ucode", 0);
                    ClientBillUtils.SetMixQty(gridData, vPtypeID, action.ReturnQty, vUcode, 1);
                }
                ClientBillUtils.RowComput(gridData, "qty");
                if (SysCon.UseStockLocation)
                {
                    ClientBillUtils.SetSLtypeValue(gridData, action.OtherInfo.GetValue<string>("sltypeid", ""));
                }
                Agrid.ModifyRowData(Arow, gridData, true);
                if (Agrid.Form.Action is VipCardIntegrationChangePtypeAction)
                {
                    (Agrid.Form.Action as VipCardIntegrationChangePtypeAction).SetGridRowFocus(Agrid);
                }
                else if (Agrid.Form.Action is VipGiftUseAction)
                {
                    (Agrid.Form.Action as VipGiftUseAction).SetGridRowFocus(Agrid);
                }

            };
            // The walk resumes from Closed rather than Ok, through the static runner, unless this
            // was opened by a row click.
            action.Form.Closed += (sender1, e1) =>
            {
                if (!isRowClick)
                {
                    runner.AgainLoop(Agrid);
                }
            };
            return result;
        }



        /// <summary>
        /// 调用批号录入
        /// </summary>
        /// <param name="rowindex"></param>
        /// <param name="grid"></param>
        /// <param name="vchtype"></param>
        /// <returns></returns>
        private bool SetPG(int rowindex, DataGrid grid, int vchtype)
        {
            bool value = false;

            // Only the two VIP page actions handle batch numbers. Bill types accepted by
            // SelectJobVchtypes use outbound mode O, all others inbound mode I.
            if (form.Action is VipCardIntegrationChangePtypeAction)
            {
                if (VchTypeHelper.SelectJobVchtypes((VchType)vchtype))
                {
                    value = (form.Action as VipCardIntegrationChangePtypeAction).DealpgDetailData(grid, rowindex, "O", false, false);
                }
                else
                {
                    value = (form.Action as VipCardIntegrationChangePtypeAction).DealpgDetailData(grid, rowindex, "I", false, false);
                }
            }
            else if (form.Action is VipGiftUseAction)
            {
                if (VchTypeHelper.SelectJobVchtypes((VchType)vchtype))
                {
                    value = (form.Action as VipGiftUseAction).DealpgDetailData(grid, rowindex, "O", false, false);
                }
                else
                {
                    value = (form.Action as VipGiftUseAction).DealpgDetailData(grid, rowindex, "I", false, false);
                }
            }
            return value;
        }

        /// <summary>
        /// Opens batch-number entry for row Arow, but only when TraDevVersion is 2, the row has
        /// goods, and pgmancode passes IspgManCode with 0. A double-click opens it only from the
        /// four listed columns. Unlike serial entry, audited bills get view mode V and unaudited
        /// bills get A.
        /// </summary>
        public static bool DealBillpgDetailData(DataGrid Agrid, int Arow, string cMode, bool bDBClick, BillCurrentState ABCurrState, string AKtypeID, int ABillType, bool isRowClick = false)
        {
            bool result = false;
            #region 控制
            if (SysData.TraDevVersion != 2)//判断是不是属于批次管理的版本
                return result;
            IHashObject gridData = Agrid.FindRowData(Arow);
            if (string.IsNullOrEmpty(gridData.GetValue<string>("ptypeid", string.Empty)))
                return result;
            if (!ClientBillUtils.IspgManCode(gridData.GetValue<int>("pgmancode"), 0))//判断商品是否需要批号管理
                return result;

            if (bDBClick && Agrid.FocusedColumn.DataField != "qty" && Agrid.FocusedColumn.DataField != "pgholqty"
                && Agrid.FocusedColumn.DataField != "pgdetail" && Agrid.FocusedColumn.DataField != "pgholinqty")//非双击数量、持批数量、批号明细、持批数量栏不调用批号录入
                return result;
            result = true;
            if (ClientBillUtils.IspgManCode(gridData.GetValue<int>("pgmancode"), 2))//批号管理为批内所有数量登记时
            {
                if (cMode=="I")
                    return result;
                else if (cMode =="O"||cMode =="S")
                    cMode = "X";
            }
            #endregion

            #region Args
            IHashObject vArgs = new HashObject();
            vArgs.Add("ptypeid", gridData.GetValue<string>("ptypeid", string.Empty));
            vArgs.Add("ktypeid", AKtypeID);
            if (ABCurrState == BillCurrentState.已审)
            {
                vArgs.Add("view", "V");
            }
            else if (ABCurrState == BillCurrentState.未审)
            {
                vArgs.Add("view", "A");
            }
            else
                vArgs.Add("view", "E");

            vArgs.Add("pgqty", gridData.GetValue<decimal>("pgholinqty"));
            vArgs.Add("qty", gridData.GetValue<decimal>("qty"));
            vArgs.Add("holqty", gridData.GetValue<decimal>("pgholqty"));//单据上可持批的商品数目
            vArgs.Add("pgmancode", gridData.GetValue<int>("pgmancode"));
            vArgs.Add("pgdetail", gridData.GetValue<string>("pgdetail"));//单据上的批号
            vArgs.Add("pgdetailstr", gridData.GetValue<string>("pgdetailstr", string.Empty));//批号字符串
            vArgs.Add("blockno", gridData.GetValue<string>("blockno", string.Empty));
            vArgs.Add("prodate", gridData.GetValue<string>("prodate", string.Empty));
            vArgs.Add("usefulenddate", gridData.GetValue<string>("usefulenddate", string.Empty));
            vArgs.Add("costprice", gridData.GetValue<decimal>("costprice", 0));
            #endregion

            if (cMode == "I")
            {
                #region args
                vArgs.Add("mode", "I");
                #endregion

                MxmInputAction action = new MxmInputAction();
                vArgs.CopyTo(action.PageParams);
                action.Form.Ok += (sender1, e1) =>
                {
                    // qty and retailtotal are set from the dialog first. As in serial entry, the
                    // check that follows returns early only when the quantity formats as negative,
                    // and the batch-number fields are then left unchanged.
                    gridData["qty"] = action.Qty;
                    gridData["retailtotal"] = action.Qty * gridData.GetValue<decimal>("retailprice", 0);
                    if (FormatData.FormatQty(Math.Abs(gridData.GetValue<decimal>("qty", 0))) > FormatData.FormatQty(action.Qty))
                    {
                        return;
                    }
                    Agrid.FindRowData(Arow)["pgdetail"] = action.pgDetailStr;
                    Agrid.FindRowData(Arow)["pgholqty"] = action.HolQty;
                    Agrid.FindRowData(Arow)["pgholinqty"] = action.PgQty;
                    if (ABillType == 0)//如果是单据类型是0的需要插入混款数据
                    {
                        string vPtypeID = gridData.GetValue<string>("ptypeid", string.Empty);
                        int vUcode = (int)gridData.GetValue<int>("ucode", 0);
                        ClientBillUtils.SetMixQty(gridData, vPtypeID, (decimal)action.Qty, vUcode, 1);
                    }
                    Agrid.ModifyRowData(Arow, gridData, true);
                };
                action.Form.Closed += (sender1, e1) =>
                {
                    if (!isRowClick)
                    {
                        runner.AgainLoop(Agrid);
                    }
                };
                action.ExecuteModal();
            }
            else if (cMode == "X")
            {
                #region args
                vArgs.Add("mode", "X");
                #endregion

                MxmMangeInputAction action = new MxmMangeInputAction();
                vArgs.CopyTo(action.PageParams);
                action.Form.Ok += (sender1, e1) =>
                {
                    gridData["qty"] = action.Qty;
                    gridData["retailtotal"] = action.Qty * gridData.GetValue<decimal>("retailprice", 0);
                    if (FormatData.FormatQty(Math.Abs(gridData.GetValue<decimal>("qty", 0))) > FormatData.FormatQty(action.Qty))
                    {
                        return;
                    }
                    gridData["pgdetail"] = action.pgDetailStr;
                    gridData["pgholqty"] = action.HolQty;
                    gridData["pgholinqty"] = action.PgQty;
                    gridData["pgdetailstr"] = action.returnValue;
                    if (ABillType == 0)//如果是单据类型是0的需要插入混款数据
                    {
                        string vPtypeID = gridData.GetValue<string>("ptypeid", string.Empty);
                        int vUcode = (int)gridData.GetValue<int>("ucode", 0);
                        ClientBillUtils.SetMixQty(gridData, vPtypeID, (decimal)action.Qty, vUcode, 1);
                    }
                    Agrid.ModifyRowData(Arow, gridData, true);
                };
                action.Form.Closed += (sender1, e1) =>
                {
                    if (!isRowClick)
                    {
                        runner.AgainLoop(Agrid);
                    }
                };
                action.ExecuteModal();
            }
            else
            {
                #region args
                vArgs.Add("mode", "S");
                #endregion

                MxmMangeInputAction action = new MxmMangeInputAction();
                vArgs.CopyTo(action.PageParams);
                action.Form.Ok += (sender1, e1) =>
                {
                    gridData["qty"] = action.Qty;
                    gridData["retailtotal"] = action.Qty * gridData.GetValue<decimal>("retailprice", 0);
                    if (FormatData.FormatQty(Math.Abs(gridData.GetValue<decimal>("qty", 0))) > FormatData.FormatQty(action.Qty))
                    {
                        return;
                    }
                    Agrid.FindRowData(Arow)["pgdetail"] = action.pgDetailStr;
                    Agrid.FindRowData(Arow)["pgholqty"] = action.HolQty;
                    Agrid.FindRowData(Arow)["pgholinqty"] = action.PgQty;
                    Agrid.FindRowData(Arow)["pgdetaildata"] = action.returnData;
                    Agrid.FindRowData(Arow)["pgdetailstr"] = action.returnValue;
                    if (ABillType == 0)//如果是单据类型是0的需要插入混款数据
                    {
                        string vPtypeID = gridData.GetValue<string>("ptypeid", string.Empty);
                        int vUcode = (int)gridData.GetValue<int>("ucode", 0);
                        ClientBillUtils.SetMixQty(gridData, vPtypeID, (decimal)action.Qty, vUcode, 1);
                    }
                    Agrid.ModifyRowData(Arow, gridData, true);
                };
                action.Form.Closed += (sender1, e1) =>
                {
                    if (!isRowClick)
                    {
                        runner.AgainLoop(Agrid);
                    }
                };
                action.ExecuteModal();
            }
            return result;
        }
    }
}
