/*
 * Places one item of a scanned, barcode-entered or imported list into a bill grid row, then runs
 * the dialogs that row needs (batch selection, SN entry, mxm entry, weight, kw selection) before
 * moving to the next item. Run disables the form, builds a BillLoopRunner holding the row data,
 * the item list and the item's position, picks the starting row and calls Loop. Loop writes the
 * row and chooses a path from TraDevVersion, the bill's VchType and the product's cost model. Most
 * paths end in AgainLoop, either directly or from a dialog's Ok, Cancel or Closed handler attached
 * after ExecuteModal. AgainLoop either passes TcList and the next position to the page's
 * RowDataToGrid, or, at the end of the list, restores focus using the grid Tag marker and
 * isShowKwTc and re-enables the form.
 */
using System;
using System.Collections;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient;
using CarpaClient.Other;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Bill;
using CarpaServer.Common.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.BillRunner
{
    ///<summary>
    ///票据单据循环类
    ///</summary>
    public class BillLoopRunner
    {
        /// <summary>
        /// Set to true by PopUpSnCodeWindow, PopUpMxmInput, PopUpMxmMange and the kw selector
        /// dialog in ShowKwTcSelecter. At the end of the list AgainLoop clears it and focuses the
        /// column it captured before its deferred call.
        /// </summary>
        bool isShowKwTc = false;
        /// <summary>
        /// The item list being worked through. This runner handles the entry at index, and
        /// AgainLoop passes the list on with index + 1. When the list is null, AgainLoop returns at
        /// once, so its end-of-list focus and re-enable steps do not run.
        /// </summary>
        IList TcList;
        /// <summary>
        /// Only the first element is read, in Loop, as the row data to place into the grid.
        /// </summary>
        IList multData;
        /// <summary>
        /// Position of this runner's item in TcList, zero for the first item. Run uses it to decide
        /// how the starting row is found. LoopKwtypeList has a parameter of the same name that
        /// shadows this field.
        /// </summary>
        int index;
        /// <summary>
        /// The bill form. Run sets its IsTemporaryDisabled and AgainLoop clears it. The batch and
        /// item-bill code reads the Ktype, Ztype, Ktype2, Btype, HidBillType and FMaxdlyorder
        /// controls from it. PopUpSnCodeWindow and PopUpMxmWindow declare locals of the same name
        /// that shadow it.
        /// </summary>
        Form form;
        //grid当前行
        public int rowIndex;
        /// <summary>
        /// True when the list comes from an import. Loop then fills the first empty row without any
        /// dialog, and the flag is passed on to RowDataToGrid for the next item.
        /// </summary>
        bool isImport;

        ///<summary>
        ///构造函数
        ///</summary>
        public BillLoopRunner()
        {
        }

        /// <summary>
        /// Stores the inputs without checking them. grid is dereferenced here only when isimport is
        /// false.
        /// </summary>
        public BillLoopRunner(IHashObjectList multdata, Form form, DataGrid grid, bool isimport, IList tcList = null, int index = 0)
        {
            this.multData = multdata;
            this.form = form;
            // rowIndex is the grid row the current item is written to, and most methods below move
            // it forward to an empty row. Run replaces this first value in every case except a
            // non-import with a negative index.
            rowIndex = isimport == true ? 0 : grid.SelectedRowIndex;
            this.isImport = isimport;
            this.TcList = tcList;
            this.index = index;
        }

        ///<summary>
        ///运行入口
        ///</summary>
        public static void Run(IList tcList, DataGrid grid, IHashObjectList multidata, Form form, int index = 0, bool isImport = false)
        {
            // The form stays disabled across every dialog the chain opens. It is re-enabled in
            // Loop when CheckCanAppend throws, and in AgainLoop once the list is finished.
            form.IsTemporaryDisabled = true;
            BillLoopRunner br = new BillLoopRunner(multidata, form, grid, isImport, tcList, index);

            // Starting row is 0 for an import; Loop then searches forward from it for an empty
            // row. For later items it is the first empty row at or after the selection. Example:
            // selection 3, rows 3 and 4 filled, index 1 gives row 5.
            if (isImport == true)
            {
                br.rowIndex = 0;
            }
            else
            {
                if (index > 0)
                    br.rowIndex = GetGridNullRow(grid, grid.SelectedRowIndex);

                // For the first item a negative SelectedRowIndex becomes 0. For index > 0,
                // GetGridNullRow receives the selection unchanged.
                if (index == 0)
                    br.rowIndex = grid.SelectedRowIndex < 0 ? 0 : grid.SelectedRowIndex;
            }

            // Loop writes the first row and starts the chain. Control may come back here before
            // the chain ends, with the rest run from dialog handlers.
            br.Loop(grid);
        }

        ///<summary>
        ///获取grid空行
        ///</summary>
        public static int GetGridNullRow(DataGrid grid, int row)
        {
            // Walks forward from row while that row's data exists and has at least one key, and
            // returns the first index whose data is null or empty. Example: rows 0 to 2 filled and
            // row 3 empty, so starting at 1 returns 3. If FindRowData yields null past the end,
            // the result can reach RowCount, which AgainLoop checks.
            IHashObject rowHo = grid.FindRowData(row);
            while (rowHo != null && rowHo.Count != 0)
            {
                row++;
                rowHo = grid.FindRowData(row);
            }
            return row;
        }
        /// <summary>
        /// 循环入口
        /// </summary>
        /// <param name="grid"></param>
        void Loop(DataGrid grid)
        {
            // Only the first element of multData is used. This same object is written into the
            // grid and is changed further below.
            var operHashData = multData[0] as IHashObject;
            // The bill type is read from the form's VchType hidden field, converted to int and
            // cast. Every branch below depends on it.
            VchType vchType = (VchType)Convert.ToInt32(((EditControl)grid.Form.FindControl<HiddenField>("VchType")).Value);
            try
            {
                // If the grid refuses new rows, the form is re-enabled and the exception rethrown,
                // so the caller gets the failure with the form usable again.
                grid.CheckCanAppend();
            }
            catch (Exception)
            {
                form.IsTemporaryDisabled = false;
                throw;
            }
            // A barcode-entry item is appended as a new row instead of being written into
            // rowIndex. rowIndex then takes the grid's SelectedRowIndex before the PG or SN dialog
            // step.
            if (operHashData.GetValue<string>("operatetype", string.Empty) == "entryBarcode")
            {
                grid.AppendRowData(operHashData);
                rowIndex = grid.SelectedRowIndex;
                ShowPGorSNLoop(grid, operHashData, vchType);
                return;
            }
            //导入票据
            if (isImport == true)
            {
                // An import writes the row into the first empty row at or after rowIndex and goes
                // straight to the next item. No batch, SN or kw dialog is shown.
                rowIndex = GetGridNullRow(grid, rowIndex);
                grid.ModifyRowData(rowIndex, operHashData, true);
                AgainLoop(grid);
            }
            else//扫描
            {
                // -1 is the "no cost model" value, used when the row has no ptypeid. The else
                // branch sets the same value again.
                CostModel ptypeCostModel = (CostModel)(-1); //商品核算方式  -1为无核算方式
                if (!CustomString.Empty(operHashData.GetValue<string>("ptypeid", string.Empty)))
                {
                    ptypeCostModel = (CostModel)AppUtilsClient.GetCostModel(operHashData.GetValue<string>("ptypeid", string.Empty));
                }
                else
                {
                    ptypeCostModel = (CostModel)(-1);
                }

                // The cost model is stored on the row as costmode. PopUpMxmWindow and
                // PopUpMxmMange later compare it with CostBatch for xsckd bills.
                operHashData["costmode"] = (int)ptypeCostModel;
                operHashData["showbatch"] = false;

                // For bill types accepted by SelectJobVchtypes, the batch fields are blanked
                // before the first write, so the grid row carries no batch values from the item.
                if(VchTypeHelper.SelectJobVchtypes(vchType))
                {
                    operHashData["prodate"] = "";
                    operHashData["usefulenddate"] = "";
                    operHashData["blockno"] = "";
                    operHashData["goodsno"] = 0;
                }

                // This write happens before any dialog, so the grid already holds the item when a
                // dialog below opens.
                grid.ModifyRowData(rowIndex, operHashData, true);

                // showbatch is set on the row object only after the row has been written to the
                // grid with false.
                if (ptypeCostModel == CostModel.CostBatch || vchType == VchType.showusd) //如操作票据核算方式为批次核算或票据为存量批次
                {
                    operHashData["showbatch"] = true;

                    // With TraDevVersion 4, kwmancode 1, a bill type allowing kw and
                    // SelectJobVchtypes, kw selection runs first. The batch overload of
                    // ShowBathPtype may then run for each selected kw row inside LoopKwtypeList.
                    // Otherwise BathPtype decides.
                    if ((SysData.TraDevVersion == 4) && (operHashData.GetValue<int>("kwmancode", 0) == 1) && (!VchTypeHelper.NoKwTypeVchtypes(vchType))
                        && VchTypeHelper.SelectJobVchtypes(vchType))
                    {
                        ShowKwTcSelecter(grid, operHashData, vchType);
                    }
                    else
                    {
                        BathPtype(grid, operHashData, vchType, ptypeCostModel);
                    }
                    return;
                }
                else if (SysData.TraDevVersion == 2 && TradeversionManager.GetPgCMode(vchType, ((FrameworkElement)grid).Name, ((GoodsBasePageAction)grid.Form.Action).cmode) == "I"
                    && ClientBillUtils.IspgManCode(operHashData.GetValue<int>("pgmancode"), 2))
                {
                    // TraDevVersion 2 with cmode "I" and a pgmancode accepted by IspgManCode skips
                    // every dialog and moves to the next item.
                    AgainLoop(grid);
                }
                else if (SysData.TraDevVersion == 4)
                {
                    // TraDevVersion 4 rows without batch costing go to kw selection, which calls
                    // AgainLoop itself when kw does not apply.
                    ShowKwTcSelecter(grid, operHashData, vchType);
                }
                else
                {
                    // All other rows go to the PG or SN dialog check.
                    ShowPGorSNLoop(grid, operHashData, vchType);
                }
            }
        }

        void ShowPGorSNLoop(DataGrid grid, IHashObject rowData, VchType vchType)
        {
            // Chooses between the mxm window (TraDevVersion 2 with a nonzero pgmancode), the SN
            // window (TraDevVersion 3 with further bill-type checks) and moving on. The barcode
            // flag is passed so the dialog can reopen barcode entry when it closes.
            bool entryBarcode = rowData.GetValue<string>("operatetype", string.Empty) == "entryBarcode";
            if (rowData.GetValue<int>("pgmancode", 0) != 0 && SysData.TraDevVersion == 2)
            {
                bool isEntry = entryBarcode ? true : false;
                PopUpMxmWindow(grid, rowData, vchType, rowIndex, null, isEntry);
            }
            //sn 编号序列号  判断是否是销售 之类的单据
            else if (rowData.GetValue<int>("snmancode", 0) != 0 && SysData.TraDevVersion == 3 && VchTypeHelper.SNInPutVchtypes(vchType)
                && !(((FrameworkElement)grid).Name == "Grid" && vchType == VchType.pookrk)
                && !(vchType == VchType.xsckd && (CostModel)CarpaClient.AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid")) != CostModel.CostBatch))
            {
                // The SN branch excludes the Grid of a pookrk bill and xsckd rows whose product is
                // not batch-costed. When the row already has sndetails, neither the SN window nor
                // AgainLoop is called here, so the chain stops at this row.
                IList snDetails = rowData.GetValue<IList>("sndetails", null);
                if (snDetails == null || snDetails.Count == 0)
                {
                    PopUpSnCodeWindow(grid, rowData, vchType, rowIndex, null, entryBarcode);
                }
            }
            else
            {
                AgainLoop(grid);
            }
        }

        /// <summary>
        /// 选择商品核算框
        /// </summary>
        /// <param name="grid"></param>
        void BathPtype(DataGrid grid, IHashObject rowData, VchType vchType, CostModel ptypeCostModel)
        {
            //商品与核算方式都不为空且是出入库单
            if (!CustomString.Empty(rowData.GetValue<string>("ptypeid", string.Empty)) == true && ptypeCostModel != (CostModel)(-1) && VchTypeHelper.SelectJobVchtypes(vchType))
            {
                // Each nested test has the form !(type) || !(grid name). Batch selection is
                // therefore skipped only for the pgather Grid, the prepair Grid2 and the kcsypd
                // Grid2. Those rows fall through to the plain write below.
                if (!(vchType == VchType.pgather) || !(((FrameworkElement)grid).Name == "Grid"))
                {
                    if (!(vchType == VchType.prepair) || !(((FrameworkElement)grid).Name == "Grid2"))
                    {
                        if (!(vchType == VchType.kcsypd) || !(((FrameworkElement)grid).Name == "Grid2"))
                        {
                            // For movbill, batch selection is shown only when the SN code
                            // (TraDevVersion 3) or PG code (TraDevVersion 2) is exactly 1. Other
                            // movbill rows have their batch fields and costprice cleared instead.
                            if (vchType == VchType.movbill)
                            {
                                if (SysData.TraDevVersion == 3 && rowData.GetValue<int>("snmancode", 0) == 1)
                                {
                                    ShowBathPtype(grid, rowData, vchType, ptypeCostModel);
                                }
                                else if (SysData.TraDevVersion == 2 && rowData.GetValue<int>("pgmancode", 0) == 1)
                                {
                                    ShowBathPtype(grid, rowData, vchType, ptypeCostModel);
                                }
                                else
                                {
                                    rowData["prodate"] = "";
                                    rowData["usefulenddate"] = "";
                                    rowData["blockno"] = "";
                                    rowData["goodsno"] = 0;
                                    rowData["costprice"] = 0;
                                    grid.ModifyRowData(rowIndex, rowData, true);

                                    // A movbill row cleared this way still opens the mxm window
                                    // when pgmancode is nonzero under TraDevVersion 2.
                                    if (SysData.TraDevVersion == 2 && rowData.GetValue<int>("pgmancode", 0) != 0)
                                    {
                                        PopUpMxmWindow(grid, rowData, vchType, rowIndex, null, false);

                                    }
                                    else
                                    {
                                        // Moves rowIndex to the next empty row past this one
                                        // before AgainLoop. AgainLoop then searches again from
                                        // rowIndex + 1.
                                        rowIndex = GetGridNullRow(grid, rowIndex + 1);
                                        AgainLoop(grid);
                                    }
                                }
                                return;
                            }
                            // Every other bill type that passed the checks shows batch selection.
                            // GetBathData continues the chain from there.
                            ShowBathPtype(grid, rowData, vchType, ptypeCostModel);
                            return;
                        }
                    }
                }
            }

            // This part handles rows without a ptypeid, without a known cost model, outside
            // SelectJobVchtypes, or in the excluded grids. Each is written as it is, then sent to
            // the SN window if that applies, else the mxm window, else the next item.
            grid.ModifyRowData(rowIndex, rowData, true);
            // Unlike ShowPGorSNLoop, this SN test does not look at sndetails or at the xsckd cost
            // model.
            if (rowData.GetValue<int>("snmancode", 0) != 0 && SysData.TraDevVersion == 3 && VchTypeHelper.SNInPutVchtypes(vchType)
                && !(((FrameworkElement)grid).Name == "Grid" && vchType == VchType.pookrk))
            {
                PopUpSnCodeWindow(grid, rowData, vchType, rowIndex, null, false);
                return;
            }
            if (rowData.GetValue<int>("pgmancode", 0) != 0 && SysData.TraDevVersion == 2)
            {
                bool entryBarcode = false;
                PopUpMxmWindow(grid, rowData, vchType, rowIndex, null, entryBarcode);
                return;
            }
            rowIndex = GetGridNullRow(grid, rowIndex + 1);
            AgainLoop(grid);
        }

        ///<summary>
        ///核算框
        ///</summary>
        void ShowBathPtype(DataGrid grid, IHashObject rowData, VchType vchType, CostModel ptypeCostModel)
        {
            // Builds the batch selection page's parameters from the row and the form's header
            // controls. Under TraDevVersion 4 it may resolve the batch without a dialog; otherwise
            // it shows the dialog. GetBathData handles both outcomes and continues the chain.
            PtypeGoodsBacthAction goodsBathAction = new PtypeGoodsBacthAction();
            Carpa.Collections.IHashObject hoPag = new Carpa.Collections.HashObject();
            hoPag["vchtype"] = vchType;
            // showusd bills take ktypeid from the Ztype control, others from Ktype. A missing
            // control gives an empty string.
            if (vchType == VchType.showusd)
            {
                hoPag["ktypeid"] = (form.FindControl<GraspXWSelectorEdit>("Ztype") == null) ? string.Empty : ((EditControl)form.FindControl<GraspXWSelectorEdit>("Ztype")).Value;
            }
            else
            {
                hoPag["ktypeid"] = (form.FindControl<GraspXWSelectorEdit>("Ktype") == null) ? string.Empty : ((EditControl)form.FindControl<GraspXWSelectorEdit>("Ktype")).Value;
            }
            hoPag["ktypeid2"] = (form.FindControl<GraspXWSelectorEdit>("Ktype2") == null) ? string.Empty : ((EditControl)form.FindControl<GraspXWSelectorEdit>("Ktype2")).Value; 
            // billtype falls back to 0 when the HidBillType control is missing.
            hoPag["billtype"] = form.FindControl<HiddenField>("HidBillType") == null ? 0 : ((EditControl)form.FindControl<HiddenField>("HidBillType")).Value;
            goodsBathAction.PageParams["ptypeid"] = rowData["ptypeid"];
            // hoPag is only an input to the ClientBillUtils helpers that pick ktypeid and sltypeid
            // for this grid name and row. It is not handed to the page.
            goodsBathAction.PageParams["ktypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetKtype(((FrameworkElement)grid).Name, hoPag, rowData, false);
            goodsBathAction.PageParams["sltypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetSLtype(((FrameworkElement)grid).Name, hoPag, rowData, false);
            goodsBathAction.PageParams["btypeid"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Value;
            goodsBathAction.PageParams["kwtypeid"] = (rowData.GetValue<string>("kwtypeid", string.Empty));
            goodsBathAction.PageParams["pubmode"] = ClientBillUtils.GetBatchPubMode(vchType);
            goodsBathAction.PageParams["vchtype"] = (int)vchType;   //计算单据标识
            goodsBathAction.PageParams["kwmancode"] = rowData.GetValue<int>("kwmancode", 0); //库位

            // For kcdbd, the page's ktypeid is replaced with the Ktype2 value after the helper has
            // set it, and ktypeid2 is blanked.
            if (vchType == VchType.kcdbd)
            {
                goodsBathAction.PageParams["ktypeid"] = (form.FindControl<GraspXWSelectorEdit>("Ktype2") == null) ? string.Empty : ((EditControl)form.FindControl<GraspXWSelectorEdit>("Ktype2")).Value;
                goodsBathAction.PageParams["ktypeid2"] = string.Empty;
            }

            // GetShowBatchFlag is consulted only under TraDevVersion 4, for bill types that allow
            // kw. A positive flag is treated like Ok and zero like Cancel. A negative value falls
            // through to the dialog.
            if ((SysData.TraDevVersion == 4) && (!VchTypeHelper.NoKwTypeVchtypes(vchType)))
            {
                int flag = goodsBathAction.GetShowBatchFlag();
                if (flag > 0)
                {
                    GetBathData(grid, goodsBathAction, rowData, true);
                    if (grid.Form.Action is GoodsBasePageAction)
                        ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.SetGridRowFocus(grid);
                    return;
                }
                else if (flag == 0)
                {
                    GetBathData(grid, goodsBathAction, rowData, false);
                    return;
                }
            }

            // The handlers are attached after ExecuteModal, and there is no Closed handler, so
            // this method continues only from Ok or Cancel. The page's GoodsTemp carries the
            // chosen values to GetBathData.
            goodsBathAction.ExecuteModal();

            goodsBathAction.Form.Ok += (sender1, e) =>
            {
                GetBathData(grid, goodsBathAction, rowData, true);
                if (grid.Form.Action is GoodsBasePageAction)
                    ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.SetGridRowFocus(grid);
            };

            // Cancel still calls GetBathData with isOkClick false. The row is then updated from
            // GoodsTemp and the chain goes on without the SN or mxm follow-up.
            goodsBathAction.Form.Cancel += (sender2, e2) =>
            {
                GetBathData(grid, goodsBathAction, rowData, false);
            };
        }

        /// <summary>
        /// 序列号录入检查函数
        /// </summary>
        /// <param name="grid">表格</param>
        /// <param name="rowData">列</param>
        /// <param name="vchtype">票据类型</param>
        /// <param name="selectedIndex">选定编号</param>
        /// <param name="param">参数</param>
        public void PopUpSnCodeWindow(DataGrid grid, IHashObject rowData, VchType vchtype, int selectedIndex,
             Carpa.Collections.IHashObject param = null, bool entryBarcode = false)
        {
            // This vchType comes from the form's hidden field and can differ from the vchtype
            // parameter. The pookrk test uses the parameter; NoDetailVchtypes and the xsckd
            // exception use the form value.
            VchType vchType = (VchType)Convert.ToInt32(((EditControl)grid.Form.FindControl<HiddenField>("VchType")).Value);
            // The Grid of a pookrk bill and no-detail bill types skip the SN window. The exception
            // is a form type of xsckd under TraDevVersion 3, which still gets the window.
            if ((vchtype == VchType.pookrk && ((FrameworkElement)grid).Name == "Grid") || VchTypeHelper.NoDetailVchtypes(vchType))
            {
                if (!(CarpaClient.SysData.TraDevVersion == 3 && vchType == VchType.xsckd))
                {
                    AgainLoop(grid);
                    return;
                }
            }
            // Any open barcode-entry popup is closed before the SN window opens. The Closed
            // handler can reopen barcode entry afterwards.
            var form = PageManager.FindPopupForm("Other/BarCodeEntry.gaml");
            if (form != null)
            {
                form.Close();
            }

            GetSnEditAction snAddPage = new GetSnEditAction();
            snAddPage.PageParams["ptypeid"] = rowData.GetValue<string>("ptypeid");

            IHashObject hoPara = new HashObject();

            // When the caller supplies param, that same object becomes hoPara. ktypeid, gridName
            // and mode are therefore written into the caller's object. GetBathData passes its
            // GoodsTemp-based object this way.
            if (param != null)
            {
                hoPara = param;
                param["ktypeid"] = TradeversionManager.GetSNKtypeid(vchtype, grid, rowData);
            }
            else
            {
                hoPara["sndetails"] = rowData.GetValue<IList>("sndetails", null);
                hoPara["qty"] = rowData.GetValue<decimal>("qty", 0);
                hoPara["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);
                hoPara["ktypeid"] = TradeversionManager.GetSNKtypeid(vchtype, grid, rowData);
                hoPara["sltypeid"] = TradeversionManager.GetSNSLtypeid(vchtype, grid, rowData);
                hoPara["vchtype"] = rowData.GetValue<int>("vchtype", 0);
                hoPara["costprice"] = rowData.GetValue<decimal>("costprice", 0);
                hoPara["blockno"] = rowData.GetValue<string>("blockno", string.Empty);
                hoPara["prodate"] = rowData.GetValue<string>("prodate", string.Empty);
                hoPara["usefulenddate"] = rowData.GetValue<string>("usefulenddate", string.Empty);

                // type is 2 for pubin_out and showusd, 0 for Take_back, and 1 for every other bill
                // type. GetBathData sets the same key on the param it passes.
                if(VchTypeHelper.CheckExists(vchtype, VchType.pubin_out, VchType.showusd))
                    hoPara["type"] = 2;
                else if (vchtype == VchType.Take_back)
                    hoPara["type"] = 0;
                else
                    hoPara["type"] = 1;

                hoPara["operatorid"] = UserInfo.UserID;
                hoPara["snno"] = "";
            }
            hoPara["gridName"] = ((FrameworkElement)grid).Name;
            hoPara["mode"] = TradeversionManager.GetCModeByVchtype(vchtype, ((FrameworkElement)grid).Name, ((GoodsBasePageAction)grid.Form.Action).cmode);

            // gridName and mode are added for both sources, and the collected values are then
            // copied into the page parameters in one step.
            hoPara.CopyTo(snAddPage.PageParams);

            snAddPage.ExecuteModal();

            // Marks that a dialog was shown. AgainLoop's final refocus then uses the column it
            // captures before deferring.
            isShowKwTc = true;

            // rho is the same object as rowData, so every write to rho also changes rowData.
            snAddPage.Form.Ok += (sender1, e1) =>
            {
                var rho = rowData;
                decimal returnQty = System.Convert.ToDecimal(snAddPage.ReturnQty);
                // For Take_back, an iniType of 1 in the returned page parameters makes the
                // quantity negative. Example: ReturnQty 3 becomes -3.
                if (vchtype == VchType.Take_back)
                {
                    if (snAddPage.PageParams.GetValue<int>("iniType", 0) == 1)
                    {
                        returnQty = returnQty * (-1);
                    }
                }

                rho["qty"] = returnQty;

                // The retail amount is quantity times retailprice, with an empty retailprice
                // counted as 0. Example: 2000 at 600,000 gives 1,200,000,000, which exceeds the
                // limit. In that case the message is shown and ModifySelectedRowData runs instead
                // of the recompute.
                decimal money = returnQty * (CustomString.Empty(rho.GetValue<string>("retailprice", string.Empty)) ? 0 : rho.GetValue<decimal>("retailprice", 0));
                if (money > 1000000000)
                {
                    rho["qty"] = rowData.GetValue<decimal>("qty", 0);
                    grid.ModifySelectedRowData(rho);
                    GraspMessageBox.Show(string.Format("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!"));
                }
                else
                {
                    // pookrk rows get SetMixQty with empty and zero arguments, then a recompute
                    // keyed on total. Other bills recompute keyed on qty.
                    if(vchtype == VchType.pookrk)
                    {
                        ClientBillUtils.SetMixQty(rho,"" ,0 ,0 ,0);
                        ClientBillUtils.RowComput(rho, "total");
                    }
                    else
                    {
                        ClientBillUtils.RowComput(rho, "qty");
                    }

                    // sndetails is replaced with the page's ReturnData. ShowPGorSNLoop checks this
                    // value to decide whether the window is needed for a row.
                    rho["sndetails"] = snAddPage.ReturnData;

                    // The row is written back as it is when the page action is not a
                    // GoodsBasePageAction, or when the returned quantity is zero or less.
                    // Otherwise SetKAndSltype first fills it from OtherInfo, and grids for which
                    // IsOutGrid holds get their row focus reset.
                    if (!((bool)(grid.Form.Action is GoodsBasePageAction)) || snAddPage.ReturnQty <= 0)
                        grid.ModifyRowData(selectedIndex, rho, true);
                    else
                    {
                        //回填k2 和批次信息
                        GetSnEditAction.SetKAndSltype(vchtype, rho, snAddPage.OtherInfo, true);
                        grid.ModifyRowData(selectedIndex, rho, true);
                        if (ShowBillHelper.IsOutGrid(vchtype, ((FrameworkElement)grid).Name)
                           && grid.Form.Action is GoodsBasePageAction)
                        {
                            ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.SetGridRowFocus(grid);
                        }
                    }
                }
            };

            snAddPage.Form.Cancel += (sender2, e2) =>
            {
                // Cancel writes ReturnOldQty back as the quantity. The chain continues from
                // Closed.
                rowData["qty"] = System.Convert.ToDecimal(snAddPage.ReturnOldQty);
                grid.ModifyRowData(selectedIndex, rowData, true);
            };

            // Closed runs the follow-up steps in order. Barcode entry is reopened first, then the
            // Tag marker is set so AgainLoop restores focus. A BarCodeCombine row triggers
            // DoPtypeMergerLast, and only then does AgainLoop move on.
            snAddPage.Form.Closed += (sender3, e3) =>
            {
                if (entryBarcode || rowData.GetValue<string>("operatetype") == "entryBarcode")
                {
                    (grid.Form.Action as GoodsBasePageAction).TargetPageAction.DoBarCodeEntry();//返回条码录入

                }
                ((FrameworkElement)grid).Tag = "ModalFormShowed";

                if (rowData.GetValue<bool>("BarCodeCombine", false))
                    ((GoodsBasePageAction)(grid.Form.Action)).TargetPageAction.DoPtypeMergerLast();

                AgainLoop(grid);
            };
        }

        /// <summary>
        /// 称重
        /// </summary>
        /// <param name="grid">表格</param>
        /// <param name="rowData">列</param>
        /// <param name="vchtype">票据类型</param>
        /// <param name="selectedIndex">选定编号(datafield)</param>
        public void PopUpWight(DataGrid grid, IHashObject rowData, VchType vchtype, int selectedIndex)
        {
            // The weight dialog opens only when SysGetWeight is on, the cached ptype info marks
            // the product isweight, and the bill is collect or pograte. Otherwise the chain moves
            // on at once.
            string ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
            var ptypeInfo = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
            bool isWeight = ptypeInfo.GetValue<Boolean>("isweight", false);
            bool volume = SysCon.SysGetWeight;
            if ((!CarpaClient.SysCon.SysGetWeight) ||
                !isWeight ||
                !VchTypeHelper.CheckExists(vchtype, VchType.collect, VchType.pograte))
            {
                AgainLoop(grid);
                return;
            }
            Carpa.Collections.IHashObject hoParam = new Carpa.Collections.HashObject();
            hoParam["ptypeid"] = ptypeid;
            FrmGetWeightAction getWeightAction = new FrmGetWeightAction();
            // As with the other dialogs, Ok writes the row and Closed continues the chain.
            getWeightAction.ExecuteModal();

            getWeightAction.Form.Ok += (sender1, e1) =>
            {
                var rho = rowData;
                // The weight becomes qty. The same 1,000,000,000 retail amount limit applies
                // before RowComput.
                decimal weight = Convert.ToDecimal(getWeightAction.Weight);
                rho["qty"] = weight;
                decimal money = weight * (CustomString.Empty(rho.GetValue<string>("retailprice", string.Empty)) ? 0 : rho.GetValue<decimal>("retailprice", 0));
                if (money > 1000000000)
                {
                    rho["qty"] = rowData.GetValue<decimal>("qty", 0);
                    grid.ModifySelectedRowData(rho);
                    GraspMessageBox.Show(string.Format("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!"));
                }
                else
                {
                    ClientBillUtils.RowComput(rho, "qty");
                    grid.ModifyRowData(selectedIndex, rho, true);
                }
            };

            getWeightAction.Form.Closed += (sender2, e2) =>
            {
                AgainLoop(grid);
            };
        }

        /// <summary>
        /// On showusd bills, focus moves to prodate if that column exists; on all other bills it
        /// moves to price. BeginInvoke queues the move on the dispatcher, so it happens after the
        /// current call returns.
        /// </summary>
        private void SetFocusOnPrice(DataGrid grid)
        {
            var vchType = (VchType)Convert.ToInt32(((EditControl)grid.Form.FindControl<HiddenField>("VchType")).Value);
            this.form.Dispatcher.BeginInvoke(() =>
            {

                if (vchType == VchType.showusd)
                {
                    if (grid.FindColumn("prodate") != null)
                        grid.FocusSelectedRowColumn("prodate");
                }
                else
                {
                    grid.FocusSelectedRowColumn("price");
                }
            });
        }

        /// <summary>
        /// 录入检查函数
        /// </summary>
        public void PopUpMxmWindow(Galbenia.Windows.Controls.DataGrid grid, IHashObject rowData, VchType vchtype, int rowIndex, Carpa.Collections.IHashObject param = null, bool entryBarcode = false)
        {
            // The mode comes from the grid's GraspDetailCodeColumn. If several exist, the last
            // one's MxmType wins. With none, the mode stays empty and the chain moves on.
            string mxmType = "";
            foreach (Column gridC in grid.Columns)
            {
                if (gridC.GetType().Name.Equals("GraspDetailCodeColumn"))
                    mxmType = (gridC as GraspDetailCodeColumn).MxmType;
            }

            // "input" mode needs pgmancode exactly 1 and opens PopUpMxmInput. "mange" mode accepts
            // any nonzero pgmancode and opens PopUpMxmMange. param reaches only the "mange" page.
            if (mxmType.Equals("input") && rowData.GetValue<int>("pgmancode", 0) == 1)
            {
                Form form = PageManager.FindPopupForm("Other/BarCodeEntry.gaml");
                if (form != null)
                {
                    form.Close();
                }
                PopUpMxmInput(grid, rowData, vchtype, rowIndex, entryBarcode);
            }
            else if (mxmType.Equals("mange") && rowData.GetValue<int>("pgmancode", 0) != 0)
            {
                // Two cases skip the window and move on: xsckd rows without batch costing, and
                // psplit rows with pgmancode 2.
                if (vchtype == VchType.xsckd && rowData.GetValue<int>("costmode", 0) != (int)CostModel.CostBatch)
                {
                    AgainLoop(grid);
                    return;
                }
                if (rowData.GetValue<int>("pgmancode", 0) == 2 && vchtype == VchType.psplit)
                {
                    AgainLoop(grid);
                    return;
                }
                Form form = PageManager.FindPopupForm("Other/BarCodeEntry.gaml");
                if (form != null)
                {
                    form.Close();
                }
                PopUpMxmMange(grid, rowData, vchtype, rowIndex, entryBarcode,param);
            }
            else
                AgainLoop(grid);

           
            
        }

        /// <summary>
        /// Opens the "input" mxm page with the row's pg values and the ktypeid from
        /// TradeversionManager. Ok writes the result back to the row, and Closed continues the
        /// chain.
        /// </summary>
        public void PopUpMxmInput(DataGrid grid, IHashObject rowData, VchType vchtype, int rowIndex, bool entryBarcode = false)
        {
            MxmInputAction serialNoAddPage = new MxmInputAction(); ; 
            serialNoAddPage.PageParams["ptypeid"] = (rowData.GetValue<string>("ptypeid"));
            serialNoAddPage.PageParams["mode"] = TradeversionManager.GetPgCMode(vchtype, ((FrameworkElement)grid).Name, ((GoodsBasePageAction)grid.Form.Action).cmode);
            serialNoAddPage.goodsPageAction = (grid.Form.Action as GoodsBasePageAction).TargetPageAction; //用于自动列表返回时处理
            serialNoAddPage.PageParams["pgdetailstr"] = (rowData.GetValue<string>("pgdetailstr", string.Empty));
            serialNoAddPage.PageParams["pgdetail"] = (rowData.GetValue<string>("pgdetail", string.Empty));
            serialNoAddPage.PageParams["qty"] = (rowData.GetValue<decimal>("qty", 0));
            serialNoAddPage.PageParams["pgholinqty"] = (rowData.GetValue<decimal>("pgholinqty", 0));
            serialNoAddPage.PageParams["holqty"] = (rowData.GetValue<decimal>("pgholqty", 0));
            serialNoAddPage.PageParams["ktypeid"] = (TradeversionManager.GetPGKtypeid(vchtype, grid, rowData));
            serialNoAddPage.PageParams["unit"] = (rowData.GetValue<string>("unit", string.Empty)); //单位
            serialNoAddPage.ExecuteModal();
            // curRowindex keeps the row index as it was when the page opened. Every write in the
            // Ok handler uses it.
            int curRowindex = rowIndex;

            isShowKwTc = true;

            serialNoAddPage.Form.Ok += (sender1, e1) =>
            {

                var rho = rowData;
                // This assigns the method's rowIndex parameter captured by the lambda, not the
                // class field. The handler does not read it afterwards.
                rowIndex = grid.SelectedRowIndex;

                // The quantity is the text of the page's Qty label, converted to decimal and
                // passed through FormatData.FormatQty.
                decimal qty = FormatData.FormatQty(Convert.ToDecimal(((LabelBase)serialNoAddPage.Form.Qty).Text));
                decimal money = qty * (CustomString.Empty(rho.GetValue<string>("retailprice", string.Empty)) ? 0 : rho.GetValue<decimal>("retailprice", 0));
                decimal amount = qty * (CustomString.Empty(rho.GetValue<string>("price", string.Empty)) ? 0 : rho.GetValue<decimal>("price", 0));
                // The retail amount is checked first, then the price amount. Either one above
                // 1,000,000,000 keeps the row as it was; the piece details are written only with
                // the accepted quantity.
                if (money > 1000000000)
                {
                    rho["qty"] = rowData.GetValue<decimal>("qty", 0);

                    grid.ModifyRowData(curRowindex, rowData, true);
                    GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值！");
                    ((GoodsBasePageAction)(grid.Form.Action)).TargetPageAction.GoodsBill.gridChangeStatus = false;   //gridChangeStatus=true 会导致清理不了串码
                }
                else if (amount > 1000000000)
                {
                    rho["qty"] = rowData.GetValue<decimal>("qty", 0);
                    grid.ModifyRowData(curRowindex, rowData, true);
                    GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值！");
                    ((GoodsBasePageAction)(grid.Form.Action)).TargetPageAction.GoodsBill.gridChangeStatus = false;
                }
                else
                {
                    // Only an accepted quantity writes the pg detail fields. pgholinqty comes from
                    // the PgQty label text and pgholqty from the HolQty control value.
                    rho["pgdetail"] = serialNoAddPage.pgDetailStr;
                    rho["pgholinqty"] = ((LabelBase)serialNoAddPage.Form.PgQty).Text;
                    rho["pgholqty"] = ((EditControl)serialNoAddPage.Form.HolQty).Value;
                    rho["pgdetailstr"] = serialNoAddPage.returnValue;
                    rho["qty"] = qty;
                    // pookrk rows are recomputed keyed on total and then on qty. Other bills are
                    // recomputed only on qty.
                    if (vchtype == VchType.pookrk)
                    {
                        ClientBillUtils.RowComput(rho, "total");
                    }
                    ClientBillUtils.RowComput(rho, "qty");
                    grid.ModifyRowData(curRowindex, rowData, true);
                }



            };

            // Closed sets the Tag marker and calls AgainLoop before reopening barcode entry. This
            // is the reverse of the SN window's order.
            serialNoAddPage.Form.Closed += (sender3, e3) =>
            {
                ((FrameworkElement)grid).Tag = "ModalFormShowed";
                AgainLoop(grid);
                if (entryBarcode)
                {
                    (grid.Form.Action as GoodsBasePageAction).TargetPageAction.DoBarCodeEntry();//返回条码录入
                }
            };


        }

        /// <summary>
        /// For an xsckd row without batch costing, this returns without continuing the chain.
        /// PopUpMxmWindow makes the same test first and calls AgainLoop instead.
        /// </summary>
        public void PopUpMxmMange(DataGrid grid, IHashObject rowData, VchType vchtype, int rowIndex, bool entryBarcode,Carpa.Collections.IHashObject param =null)
        {
            if (vchtype == VchType.xsckd && rowData.GetValue<int>("costmode", 0) != (int)CostModel.CostBatch)
            {
                return;
            }
            MxmMangeInputAction hsDetailCodeAP = new MxmMangeInputAction();
            hsDetailCodeAP.PageParams["ptypeid"] = rowData.GetValue<string>("ptypeid");
            hsDetailCodeAP.PageParams["mode"] = TradeversionManager.GetPgCMode(vchtype, ((FrameworkElement)grid).Name, ((GoodsBasePageAction)grid.Form.Action).cmode);
            hsDetailCodeAP.goodsPageAction = (grid.Form.Action as GoodsBasePageAction).TargetPageAction;//用于自动列表返回时处理
            hsDetailCodeAP.PageParams["pgdetail"] = rowData.GetValue<string>("pgdetail", string.Empty);
            hsDetailCodeAP.PageParams["qty"] = rowData.GetValue<decimal>("qty", 0);
            hsDetailCodeAP.PageParams["pgholinqty"] = rowData.GetValue<decimal>("pgholinqty", 0);
            hsDetailCodeAP.PageParams["holqty"] = rowData.GetValue<decimal>("pgholqty", 0);   //规格相关

            string ktypeid = TradeversionManager.GetPGKtypeid(vchtype, grid, rowData);
            hsDetailCodeAP.PageParams["unit"] = rowData.GetValue<string>("unit", string.Empty);
            hsDetailCodeAP.PageParams["ktypeid"] = ktypeid;
            hsDetailCodeAP.PageParams["pgmancode"] = (rowData.GetValue<int>("pgmancode", 0));
            hsDetailCodeAP.PageParams["pgdetailstr"] = (rowData.GetValue<string>("pgdetailstr", string.Empty));
            hsDetailCodeAP.PageParams["view"] = TradeversionManager.GetPgView((grid.Form.Action as GoodsBasePageAction).GoodsBillState.BillCurrentState);
            // costprice, blockno, prodate and usefulenddate come from param when one is given,
            // else 0 or empty. For a barcode entry they are taken from the row instead, overriding
            // param.
            hsDetailCodeAP.PageParams["costprice"] = (param == null ? 0 : param.GetValue<decimal>("costprice"));
            hsDetailCodeAP.PageParams["blockno"] = (param == null ? "" : param.GetValue<string>("blockno"));
            hsDetailCodeAP.PageParams["prodate"] = (param == null ? "" : param.GetValue<string>("prodate"));
            hsDetailCodeAP.PageParams["usefulenddate"] = (param == null ? "" : param.GetValue<string>("usefulenddate"));
            if (entryBarcode)
            {
                hsDetailCodeAP.PageParams["costprice"] = rowData.GetValue<decimal>("costprice", 0);
                hsDetailCodeAP.PageParams["blockno"] = rowData.GetValue<string>("blockno", string.Empty);
                hsDetailCodeAP.PageParams["prodate"] = rowData.GetValue<string>("prodate", string.Empty);
                hsDetailCodeAP.PageParams["usefulenddate"] = rowData.GetValue<string>("usefulenddate", string.Empty);
            }
            hsDetailCodeAP.PageParams["vchtype"] = vchtype;

            hsDetailCodeAP.ExecuteModal();
            int curRowindex = rowIndex;
            bool okFlag = false;
            isShowKwTc = true;

            // All pg and accept fields from the page are written into the row object before the
            // retail amount check. The over-limit branch does not clear them.
            hsDetailCodeAP.Form.Ok += (sender1, e1) =>
            {
                var rho = rowData;
                rowIndex = grid.SelectedRowIndex;
                rho["pgdetail"] = hsDetailCodeAP.pgDetailStr;
                rho["pgholinqty"] = hsDetailCodeAP.PgQty;
                rho["qty"] = hsDetailCodeAP.Qty;
                rho["pgholqty"] = hsDetailCodeAP.HolQty;
                rho["acceptqty"] = hsDetailCodeAP.AcceptQty;
                rho["acceptpgholqty"] = hsDetailCodeAP.AcceptHolQty;
                rho["acceptpgholinqty"] = hsDetailCodeAP.AcceptPgQty;
                rho["pgdetailstr"] = hsDetailCodeAP.returnValue;
                decimal qty = Convert.ToDecimal(hsDetailCodeAP.Qty);
                decimal money = qty * (CustomString.Empty(rho.GetValue<string>("retailprice", string.Empty)) ? 0 : rho.GetValue<decimal>("retailprice", 0));
                // The over-limit branch writes to rowIndex, which the handler has just set to the
                // grid's current selection. The accepted branch writes to curRowindex, the row
                // when the page opened.
                if (money > 1000000000)
                {
                    rho["qty"] = rowData.GetValue<decimal>("qty", 0);
                    grid.ModifyRowData(rowIndex, rowData, true);
                    GraspMessageBox.Show(string.Format("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!"));
                    ((GoodsBasePageAction)(grid.Form.Action)).TargetPageAction.GoodsBill.gridChangeStatus = false;  //gridChangeStatus=true 会导致清理不了串码
                }
                else
                {
                    // An accepted result is recomputed keyed on qty, and the page's returnData is
                    // stored as pgdetaildata.
                    ClientBillUtils.RowComput(rho, "qty");
                    rho["pgdetaildata"] = hsDetailCodeAP.returnData;
                    grid.ModifyRowData(curRowindex, rho, true);
                    okFlag = true;
                }
            };

            // Same order as the input page: set the marker, call AgainLoop, then reopen barcode
            // entry.
            hsDetailCodeAP.Form.Closed += (sender3, e3) =>
            {
                ((FrameworkElement)grid).Tag = "ModalFormShowed";

                AgainLoop(grid);
                if (entryBarcode)
                {
                    (grid.Form.Action as GoodsBasePageAction).TargetPageAction.DoBarCodeEntry();//返回条码录入
                }
            };
        }

        /// <summary>
        /// Applies the batch page's GoodsTemp to the row through DealSelectPtypeInfo and writes it
        /// at rowIndex. After Ok only, it may open the SN or mxm window with the batch values.
        /// Otherwise the chain advances to the next empty row.
        /// </summary>
        private void GetBathData(Galbenia.Windows.Controls.DataGrid grid, PtypeGoodsBacthAction goodsBathAction, IHashObject rowData, bool isOkClick)
        {
            VchType vchType = (VchType)Convert.ToInt32(((EditControl)grid.Form.FindControl<HiddenField>("VchType")).Value);
            //根据rawID在data源中更改需要更改的货品信息
            if (form.Action is GoodsBasePageAction)
            {
                ((GoodsBasePageAction)form.Action).TargetPageAction.DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);
            }

            //更新grid呈现数据
            grid.ModifyRowData(rowIndex, rowData, true);
            ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.SetGridRowFocus(grid);

            // The SN follow-up needs all of these: TraDevVersion 3, an SN-input bill type other
            // than pubin_out and showusd, a grid other than the pookrk Grid, a nonzero snmancode,
            // and an Ok click.
            if (!VchTypeHelper.CheckExists(vchType, VchType.pubin_out, VchType.showusd)
                && SysData.TraDevVersion == 3
                && VchTypeHelper.SNInPutVchtypes(vchType))
            {
                if (!(((FrameworkElement)grid).Name == "Grid" && vchType == VchType.pookrk) && rowData.GetValue<int>("snmancode", 0) != 0)
                {
                    if (isOkClick)
                    {
                        // afterBatchRow is the object GoodsTemp returns, with mode (computed for
                        // the "Grid" name), vchtype and type added. PopUpSnCodeWindow then uses it
                        // as its parameter set.
                        var afterBatchRow = goodsBathAction.GoodsTemp;
                        afterBatchRow["mode"] = TradeversionManager.GetCModeByVchtype(vchType, "Grid", ((GoodsBasePageAction)grid.Form.Action).cmode);
                        afterBatchRow["vchtype"] = (int)vchType;
                        if (VchTypeHelper.CheckExists(vchType, VchType.pubin_out, VchType.showusd))
                        {
                            afterBatchRow["type"] = 2;
                        }
                        else
                        {
                            if (vchType == VchType.Take_back) afterBatchRow["type"] = 0; else afterBatchRow["type"] = 1;//出入库填 1 ，pos 填 2
                        }
                        PopUpSnCodeWindow(grid, rowData, vchType, rowIndex, afterBatchRow, false);
                        return;
                    }
                }
            }

            // Under TraDevVersion 2, a nonzero pgmancode after Ok opens the mxm window with type
            // 1. Its "mange" page reads costprice, blockno, prodate and usefulenddate from this
            // object.
            if (SysData.TraDevVersion == 2 && rowData.GetValue<int>("pgmancode", 0) != 0)
            {
                if (isOkClick)
                {
                    var afterBatchRow = goodsBathAction.GoodsTemp;
                    afterBatchRow["mode"] = TradeversionManager.GetCModeByVchtype(vchType, "Grid", ((GoodsBasePageAction)grid.Form.Action).cmode);
                    afterBatchRow["vchtype"] = (int)vchType;
                    afterBatchRow["type"] = 1;
                    PopUpMxmWindow(grid, rowData, vchType, rowIndex, afterBatchRow, false);
                    return;
                }
            }

            // With no follow-up dialog, rowIndex moves past this row and the Tag marker is set
            // before AgainLoop.
            rowIndex = GetGridNullRow(grid, rowIndex + 1);

            ((FrameworkElement)grid).Tag = "ModalFormShowed";
            AgainLoop(grid);
        }

        /// <summary>
        /// Scans the grid's saved data for the first row matching GoodsTemp. A match has the same
        /// non-empty ptypeid and the same unit, empty prodate, usefulenddate and blockno, and
        /// goodsno equal to -9999. Returns that row, or a new empty HashObject when none matches.
        /// </summary>
        private IHashObject FindDupRow(DataGrid grid, PtypeGoodsBacthAction goodsBathAction)
        {
            IList saveData = grid.SaveData();
            string ptypeid = string.Empty;
            int unit = 0;
            string proDate = string.Empty;
            string blockNo = string.Empty;
            string useFulEndDate = string.Empty;
            int goodsNo = 0;
            IHashObject afterBatchRow = new HashObject();

            string newPtypeid = goodsBathAction.GoodsTemp.GetValue<string>("ptypeid", string.Empty);
            int newUnit = goodsBathAction.GoodsTemp.GetValue<int>("unit", 0);
            foreach (IHashObject hoData in saveData)
            {
                ptypeid = hoData.GetValue<string>("ptypeid", string.Empty);
                unit = hoData.GetValue<int>("unit", 0);
                proDate = hoData.GetValue<string>("prodate", string.Empty);
                blockNo = hoData.GetValue<string>("blockno", string.Empty);
                useFulEndDate = hoData.GetValue<string>("usefulenddate", string.Empty);
                goodsNo = hoData.GetValue<int>("goodsno", 0);
                if (ptypeid != string.Empty && ptypeid == newPtypeid && unit == newUnit && proDate == string.Empty && useFulEndDate == string.Empty && blockNo == string.Empty && goodsNo == -9999)
                {
                    afterBatchRow = hoData;
                    break;
                }
            }
            return afterBatchRow;
        }

        #region 库位多选
        /// <summary>
        /// 库位-多选处理
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="rowData"></param>
        public void ShowKwTcSelecter(DataGrid grid, IHashObject rowData, VchType vchType)
        {
            //是否启用库位
            if (rowData.GetValue<int>("kwmancode", 0) == 0 || VchTypeHelper.NoKwTypeVchtypes(vchType))
            {
                // kw handling is skipped when the row's kwmancode is 0 or the bill type is in
                // NoKwTypeVchtypes.
                AgainLoop(grid);
                return;
            }            
            //查询或者是来自对例单的拷贝、复制 不控制
              if (!(grid.Form.Action is GoodsBasePageAction))
              {
                  // When the page action is not a GoodsBasePageAction, the kw column's tab stop is
                  // set from the row and the chain moves on.
                  kwColTabStop(grid, rowData);
                  AgainLoop(grid);
                  return;
              }

            //本机+进
            if (TradeversionManager.GetPgCMode(vchType, ((FrameworkElement)grid).Name, ((GoodsBasePageAction)grid.Form.Action).cmode) == "I"
                    || vchType==VchType.movbill)
            {
                // cmode "I" and movbill bills are handled the same way, with no kw dialog.
                kwColTabStop(grid, rowData);
                AgainLoop(grid);
                return;
            }

            //如果已经自动带出库位且库位是有效值
            if (!string.IsNullOrEmpty(rowData.GetValue<string>("kwtypeid", string.Empty)))
            {
                // A row that already has a kwtypeid becomes a one-entry list built from the cached
                // kwtype info. LoopKwtypeList then runs once for it without a dialog.
                kwColTabStop(grid, rowData);
                IHashObjectList selectKwtypeList = new HashObjectList();
                IHashObject hoKwType = AppUtilsClient.GetbaseInfoCach("kwtype", rowData.GetValue<string>("kwtypeid", string.Empty));
                // The row's ubarcode is stored as kwbarcode1 for unit 1, kwbarcode2 for unit 2,
                // and kwbarcode for any other unit.
                if (rowData.GetValue<int>("unit", 0) == 1)
                {
                    hoKwType["kwbarcode1"] = rowData.GetValue<string>("ubarcode");
                }
                else if (rowData.GetValue<int>("unit", 0) == 2)
                {
                    hoKwType["kwbarcode2"] = rowData.GetValue<string>("ubarcode");
                }
                else
                {
                    hoKwType["kwbarcode"] = rowData.GetValue<string>("ubarcode");
                }
                selectKwtypeList.Add(hoKwType);
                LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, 0);
            }
            else  //弹出多选框
            {
                // Without a kwtypeid, the multi-select dialog opens. The kw column loses its tab
                // stop while the dialog is open and gets it back only if the dialog closes without
                // Ok.
                GraspXWSelectorColumn kwSelecterColumn = grid.FindColumn("kwusercode") as GraspXWSelectorColumn;
                kwSelecterColumn.IsTabStop = false;
                ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.UpdateTcMode(kwSelecterColumn, false);

                TcBasePageAction kwTCForm = new TcBasePageAction();

                var kwSelecterEdit = new GraspXWSelectorEdit();

                kwSelecterEdit.TypeName = "kwtype";
                // ptypeid is set on the clone of the column's Mode.Param. The cloned Mode goes to
                // a new GraspXWSelectorEdit, which reaches the dialog through Form.Tag.
                var kwMode = kwSelecterColumn.Mode.Clone();
                kwMode.Param = kwSelecterColumn.Mode.Param.Clone();
                kwMode.Param["ptypeid"] = rowData.GetValue<string>("ptypeid", string.Empty);

                bool okFlag = false;
                kwSelecterEdit.Mode = kwMode;
                kwTCForm.Form.Tag = kwSelecterEdit;
                kwTCForm.PageParams["basetype"] = "kw";
                kwTCForm.ExecuteModal();
                isShowKwTc = true;

                // Ok hands the returned rows to LoopKwtypeList. It writes one grid row per
                // selected kw and continues the chain when it finishes.
                kwTCForm.Form.Ok += (sender1, e1) =>
                {
                    okFlag = true;
                    var selectKwtypeList = (kwTCForm.Form.Action as TcBasePageAction).ReturnRowDataList;
                    LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, 0);
                };

                // Closed acts only when Ok did not set okFlag. It then restores the tab stop,
                // focuses the kw column, sets the Tag marker and moves on.
                kwTCForm.Form.Closed += (sender2, e2) =>
                {
                    if (!okFlag)
                    {
                        kwSelecterColumn.IsTabStop = true;
                        grid.FocusedColumn = kwSelecterColumn;
                        ((FrameworkElement)grid).Tag = "ModalFormShowed";
                        AgainLoop(grid);
                    }
                };
            }
        }

        /// <summary>
        /// If the kwusercode column is missing, nothing changes.
        /// </summary>
        private static void kwColTabStop(DataGrid grid, IHashObject rowData)
        {
            //该列不可Tab，原因：前面初始化自动带出库位时undered在bindingcell会修改kwusercode导致事件触发而异常(缺货单)
            GraspXWSelectorColumn kwSelecterColumn = grid.FindColumn("kwusercode") as GraspXWSelectorColumn;
            if (kwSelecterColumn != null)
            {
                // The column takes Tab only while the row has no kwtypeid.
                kwSelecterColumn.IsTabStop = string.IsNullOrEmpty(rowData.GetValue<string>("kwtypeid", string.Empty));
                ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.UpdateTcMode(kwSelecterColumn, false);
            }
        }

        /// <summary>
        /// Recursively writes one grid row per entry of selectKwtypeList, starting at the field
        /// rowIndex. Entry 0 replaces the current row and later entries are inserted after it. A
        /// step may open a batch dialog whose handler calls the next step. Here index is the
        /// parameter, not the field.
        /// </summary>
        private void LoopKwtypeList(DataGrid grid, IHashObject rowData, VchType vchType, IHashObjectList selectKwtypeList, int index)
        {
            //如果循环新增完毕，则结束
            if (index == selectKwtypeList.Count)
            {
                ((FrameworkElement)grid).Tag = "ModalFormShowed";
                // index == Count ends the list through AgainLoop. An empty selection reaches this
                // branch on the first call.
                AgainLoop(grid);
                return;
            }

            // The field rowIndex is not changed during the recursion, so every step measures from
            // the same starting row.
            int startRowIndex = rowIndex;
            // Each step works on a Clone of the row passed in. After the first step, that is the
            // previous step's row, so values set earlier carry forward unless overwritten.
            IHashObject afterRow = rowData == null ? new HashObject() : rowData.Clone();
            if (string.IsNullOrEmpty(afterRow.GetValue<string>("ptypeid", string.Empty)))
            {
                // A row without ptypeid ends the recursion here without calling AgainLoop.
                return;
            }
            var costModel = (CostModel)(CarpaClient.AppUtilsClient.GetCostModel(afterRow.GetValue<string>("ptypeid", string.Empty)));

            IHashObject hoKwType = selectKwtypeList[index];
            afterRow["kwusercode"] = hoKwType.GetValue<string>("kwusercode", string.Empty);
            afterRow["kwfullname"] = hoKwType.GetValue<string>("kwfullname", string.Empty);
            afterRow["kwtypeid"] = hoKwType.GetValue<string>("kwtypeid", string.Empty);
            ClientBillUtils.SetKwUcodeValue(afterRow, hoKwType);

            //如果获得焦点的库位，就是本机模式+  !=I则是R 默认做收货
            if (TradeversionManager.GetPgCMode(vchType, ((FrameworkElement)grid).Name, ((GoodsBasePageAction)grid.Form.Action).cmode) == "I")
            {
                // cmode "I" clears goodsbatchid. cmode "S" with batch costing clears all batch
                // fields, and the batch dialog below then fills them.
                afterRow["goodsbatchid"] = string.Empty;
            }
            //客户端本机+模式下，选择多库位,且costmode=I  goodsbatchid=null 
            if (TradeversionManager.GetPgCMode(vchType, ((FrameworkElement)grid).Name, ((GoodsBasePageAction)grid.Form.Action).cmode) == "S"
                && costModel == CostModel.CostBatch)
            {
                afterRow["prodate"] = String.Empty;
                afterRow["usefulenddate"] = String.Empty;
                afterRow["blockno"] = String.Empty;
                afterRow["goodsno"] = 0;
                afterRow["goodsbatchid"] = string.Empty;
            }

            //票据变化需要判断是否需要修改行的成本单价
            if (VchTypeHelper.BillChanges(vchType) && vchType.Equals(VchType.xsckd))
            {
                // For xsckd bills where BillChanges holds, DealChangeBillQty gets the row, its
                // ptypeid and the Ktype control value. The cost price is then fetched and the row
                // recomputed keyed on costprice.
                ClientBillUtils.DealChangeBillQty(afterRow, afterRow.GetValue<string>("ptypeid", string.Empty),FormatData.ObjToString(((EditControl)form.FindControl<GraspXWSelectorEdit>("Ktype")).Value));
            }

            (grid.Form.Action as GoodsBasePageAction).TargetPageAction.GetBillCostPrice(afterRow);

            ClientBillUtils.RowComput(afterRow, "costprice");

            bool isAdd = false;
            // The target row is the start plus the position. Example: starting at row 5, the third
            // selected kw (index 2) goes to row 7.
            int inserRow = startRowIndex + index;
            //如果单据已到最后一行
            if (inserRow >= grid.RowCount && grid.DefaultRowCount > 1)
            {
                // At or past the last row, and only when DefaultRowCount exceeds 1, a blank row is
                // inserted first so the write below has a row to land on.
                isAdd = true;
            }

            //终端出库单TmpOperId字段，id只给第一个新增kwtypeid的行填，后面的都为0
            int tmpOperId;

            //调拨单单据行号只给第一个新增库位的行填，其余新增行为0
            if (VchTypeHelper.IsItemBill(vchType))
            {
                // For item bills, FMaxdlyorder rises by one on every step. The first entry keeps
                // its own tmpdlyorder when it is nonzero; later entries take the new maximum.
                // Example: FMaxdlyorder 4 and tmpdlyorder 3 give 3 for index 0 (maximum 5) and 6
                // for index 1.
                tmpOperId = 0;
                afterRow["isnewrow"] = true; //调拨单、领料单新增行需标记，用于行号赋值
                if (index == 0)
                {
                    tmpOperId = afterRow.GetValue<int>("tmpdlyorder", 0);
                    
                }
                ((EditControl)form.FindControl<HiddenField>("FMaxdlyorder")).Value = Convert.ToInt32(((EditControl)form.FindControl<HiddenField>("FMaxdlyorder")).Value) + 1;
                afterRow["tmpdlyorder"] = tmpOperId == 0 ? ((EditControl)form.FindControl<HiddenField>("FMaxdlyorder")).Value : tmpOperId;
            }
            //成品入库单行标记
            if ((vchType.Equals(VchType.proFinProductCSl)) && index > 0)
            {
                // For proFinProductCSl, every entry after the first takes the bill's current
                // proFinUpNum as upnumber, then advances that counter by one.
                afterRow["upnumber"] = ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.GoodsBill.proFinUpNum;
                afterRow["isnewrow"] = true;
                ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.GoodsBill.proFinUpNum = ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.GoodsBill.proFinUpNum + 1;
            }

            IHashObject tempRowData = grid.FindRowData(inserRow);

            // Entry 0, or a target with no row data, overwrites the row at inserRow. Other entries
            // are added with InsertRowData at inserRow.
            if ((index == 0 || tempRowData == null))
            {
                if (isAdd)
                {
                    (grid as GraspGrid).GridInsertRowAt(inserRow);
                }
                grid.ModifyRowData(inserRow, afterRow, true);
            }
            else
            {
                grid.InsertRowData(inserRow, afterRow);
            }
            //商品核算方式为批次的需选择批次核算框
            if ((TradeversionManager.GetPgCMode(vchType, ((FrameworkElement)grid).Name, ((GoodsBasePageAction)grid.Form.Action).cmode) == "S"
                && (CostModel)(CarpaClient.AppUtilsClient.GetCostModel(afterRow.GetValue<string>("ptypeid", string.Empty)))
                == CostModel.CostBatch))
            {
                // Under cmode "S", a batch-costed product goes through the batch overload of
                // ShowBathPtype, which calls the next step itself. Otherwise the next step runs at
                // once.
                ShowBathPtype(grid, afterRow, vchType, selectKwtypeList, index, inserRow);
            }
            else
            {
                LoopKwtypeList(grid, afterRow, vchType, selectKwtypeList, index + 1);
            }
        }

        /// <summary>
        /// Uses the same page parameters as the single-row ShowBathPtype. Each outcome, however,
        /// writes to inserRow and calls LoopKwtypeList for index + 1 instead of GetBathData.
        /// </summary>
        private void ShowBathPtype(DataGrid grid, IHashObject rowData, VchType vchType, IHashObjectList selectKwtypeList, int index, int inserRow)
        {
            PtypeGoodsBacthAction goodsBathAction = new PtypeGoodsBacthAction();
            Carpa.Collections.IHashObject hoPag = new Carpa.Collections.HashObject();
            hoPag["vchtype"] = vchType;
            //调拨有特殊处理
            if (vchType == VchType.showusd)
            {
                hoPag["ktypeid"] = (form.FindControl<GraspXWSelectorEdit>("Ztype") == null) ? string.Empty : ((EditControl)form.FindControl<GraspXWSelectorEdit>("Ztype")).Value;
            }
            else
            {
                hoPag["ktypeid"] = (form.FindControl<GraspXWSelectorEdit>("Ktype") == null) ? string.Empty : ((EditControl)form.FindControl<GraspXWSelectorEdit>("Ktype")).Value;
            }
            hoPag["ktypeid2"] = (form.FindControl<GraspXWSelectorEdit>("Ktype2") == null) ? string.Empty : ((EditControl)form.FindControl<GraspXWSelectorEdit>("Ktype2")).Value; 
            hoPag["billtype"] = form.FindControl<HiddenField>("HidBillType") == null ? 0 : ((EditControl)form.FindControl<HiddenField>("HidBillType")).Value;
            goodsBathAction.PageParams["ptypeid"] = rowData["ptypeid"];
            goodsBathAction.PageParams["ktypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetKtype(((FrameworkElement)grid).Name, hoPag, rowData, false);
            goodsBathAction.PageParams["sltypeid"] = ClientBillUtils.SelectPtypeGoodsBatchGetSLtype(((FrameworkElement)grid).Name, hoPag, rowData, false);
            goodsBathAction.PageParams["btypeid"] = form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype") == null ? string.Empty : form.FindControl<GraspControls.GraspXWSelectorEdit>("Btype").Value;
            goodsBathAction.PageParams["kwtypeid"] = rowData.GetValue<string>("kwtypeid", string.Empty);
            goodsBathAction.PageParams["pubmode"] = ClientBillUtils.GetBatchPubMode(vchType);
            goodsBathAction.PageParams["vchtype"] = (int)vchType;   //计算单据标识
            goodsBathAction.PageParams["kwmancode"] = rowData.GetValue<int>("kwmancode", 0);

            if (vchType == VchType.kcdbd)
            {
                goodsBathAction.PageParams["ktypeid"] = (form.FindControl<GraspXWSelectorEdit>("Ktype2") == null) ? string.Empty : ((EditControl)form.FindControl<GraspXWSelectorEdit>("Ktype2")).Value;
                goodsBathAction.PageParams["ktypeid2"] = string.Empty;
            }
            // Here only TraDevVersion is tested, not NoKwTypeVchtypes.
            if (SysData.TraDevVersion == 4)
            {
                int flag = goodsBathAction.GetShowBatchFlag();
                // A positive flag applies GoodsTemp through DealSelectPtypeInfo and goes on
                // without a dialog. The row focus is set after the recursive call returns.
                if (flag > 0)
                {
                    ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);

                    grid.ModifyRowData(inserRow, rowData, true);
                    LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, index + 1);

                    if (grid.Form.Action is GoodsBasePageAction)
                        ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.SetGridRowFocus(grid);
                    return;
                }
                else if (flag == 0)
                {
                    // A zero flag, like Cancel below, copies only prodate, usefulenddate, blockno,
                    // goodsno (taken from goodsorder) and goodsbatchid from GoodsTemp.
                    rowData["prodate"] = goodsBathAction.GoodsTemp.GetValue<string>("prodate", string.Empty);
                    rowData["usefulenddate"] = goodsBathAction.GoodsTemp.GetValue<string>("usefulenddate", string.Empty);
                    rowData["blockno"] = goodsBathAction.GoodsTemp.GetValue<string>("blockno", string.Empty);
                    rowData["goodsno"] = goodsBathAction.GoodsTemp.GetValue<int>("goodsorder", 0);
                    rowData["goodsbatchid"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsbatchid", string.Empty);

                    grid.ModifyRowData(inserRow, rowData, true);
                    LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, index + 1);
                    return;
                }
            }

            // There is no Closed handler here. The recursion continues from Ok or Cancel.
            goodsBathAction.ExecuteModal();

            goodsBathAction.Form.Ok += (sender1, e) =>
            {
                ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.DealSelectPtypeInfo(rowData, goodsBathAction.GoodsTemp);

                grid.ModifyRowData(inserRow, rowData, true);
                LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, index + 1);

                if (grid.Form.Action is GoodsBasePageAction)
                    ((GoodsBasePageAction)grid.Form.Action).TargetPageAction.SetGridRowFocus(grid);
            };

            goodsBathAction.Form.Cancel += (sender2, e2) =>
            {
                rowData["prodate"] = goodsBathAction.GoodsTemp.GetValue<string>("prodate", string.Empty);
                rowData["usefulenddate"] = goodsBathAction.GoodsTemp.GetValue<string>("usefulenddate", string.Empty);
                rowData["blockno"] = goodsBathAction.GoodsTemp.GetValue<string>("blockno", string.Empty);
                rowData["goodsno"] = goodsBathAction.GoodsTemp.GetValue<int>("goodsorder", 0);
                rowData["goodsbatchid"] = goodsBathAction.GoodsTemp.GetValue<string>("goodsbatchid", string.Empty);

                grid.ModifyRowData(inserRow, rowData, true);
                LoopKwtypeList(grid, rowData, vchType, selectKwtypeList, index + 1);
            };
        }
        #endregion

        /// <summary>
        /// 再次由本类循环自动化单据（hardcode）添加行
        /// </summary>
        /// <param name="grid"></param>
        void AgainLoop(DataGrid grid)
        {
            // Continues the chain after an item is done. Without a list or a grid it returns at
            // once.
            if (TcList == null || grid == null)
                return;
            var goodsBillPage = (grid.Form.Action as GoodsBasePageAction).TargetPageAction;
            VchType vchType = (VchType)Convert.ToInt32(((EditControl)grid.Form.FindControl<HiddenField>("VchType")).Value);
            // rowIndex moves to the first empty row after the current one.
            rowIndex = GetGridNullRow(grid, rowIndex + 1);
            // The next item is handed on only while items remain and that empty row lies inside
            // the grid. Example: with three items, index 1 continues to index 2, and index 2 ends
            // the list. A grid with no empty row left also ends it.
            if (index + 1 < TcList.Count && rowIndex < grid.RowCount)
                goodsBillPage.RowDataToGrid(TcList, index + 1, grid, isImport);
            else
            {
                // Finishing step: item bills get DealExpenseGridData.
                if (VchTypeHelper.IsItemBill(vchType))
                {
                    goodsBillPage.DealExpenseGridData();
                }

                // The Tag marker set by the dialog handlers asks for a deferred refocus of the
                // selected row. It is cleared here so a later pass does not repeat the refocus.
                if (FormatData.ObjToString(grid.Tag) == "ModalFormShowed")
                {
                    grid.Tag = null;
                    if (isShowKwTc)
                    {
                        isShowKwTc = false;
                        // After a dialog flagged by isShowKwTc, the focused column is captured
                        // now, before BeginInvoke. In the other branch it is read only when the
                        // deferred call runs.
                        string colDatafield = grid.FocusedColumn.DataField;
                        grid.Dispatcher.BeginInvoke(() =>
                        {
                            grid.FocusSelectedRowColumn(colDatafield);
                        });
                    }
                    else
                    {
                        grid.Dispatcher.BeginInvoke(() =>
                        {
                            grid.FocusSelectedRowColumn(grid.FocusedColumn.DataField);
                        });
                    }
                }

                // The form disabled in Run is enabled again only here, at the end of the list, or
                // in Loop when CheckCanAppend fails.
                form.IsTemporaryDisabled = false;
            }
        }
    }
}
