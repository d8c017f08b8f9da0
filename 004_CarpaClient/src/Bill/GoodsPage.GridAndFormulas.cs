/*
 * Handles events and helpers for the goods bill page: the grid focus and tooltip, clearing or
 * deleting a selected grid row that has lost its goods identity, print hooks, the account detail
 * dialog, scaling detail quantities, the ten xw_dsf custom columns and their formulas, audit level
 * checks and a QR code popup. Most members read shared page state through Form, GoodsBillState,
 * VchModel and GoodsBill. ComBomQtyScale and ComBomQtyDetails form one chain: the first works out
 * the scale factors, and the second walks the detail list one index per call so that a message box
 * can pause the walk and resume it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Common;
using CarpaClient.Custom;
using CarpaClient.Utils;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaServer.Proxy;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using GraspControls;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using DSFDesignfmServiceProxy = CarpaServer.Custom.Proxy.DSFDesignfmServiceProxy;

namespace CarpaClient.Bill
{

    /// <summary>
    /// 货品单据页
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {

        internal void DoAfterResetConfig(object sender, EventArgs e)
        {
            // The listed voucher types keep their current bcode and pusercode column visibility.
            // Only the other types have the columns switched below.
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.PSDB, VchType.CGRK, VchType.XSCK,
                                                           VchType.CGTH, VchType.XSTH, VchType.DHCGRK, VchType.DHJHCGRK,
                                                           VchType.JGRK, VchType.JGCK,
                                                           VchType.CGYDEX, VchType.XSYDEX, VchType.YJBTL, VchType.YJBYS, VchType.KDRK, VchType.KDCK, VchType.BLGZRK, VchType.BLGZCK,
                                                           VchType.BLSL, VchType.BSJF, VchType.JFDH,
                                                            VchType.CGYTLAZSD,
                                                            VchType.CGYTLAZRK,
                                                            VchType.CGYTLAZSH,
                                                            VchType.CGYTLAZJH,
                                                            VchType.XSYTLAZDD,
                                                            VchType.XSYTLAZCK,
                                                            VchType.XSYTLAZSH,
                                                            VchType.XSYTLAZTH,
                                                            VchType.SCWL,
                                                            VchType.SCLL,
                                                            VchType.SCTL,
                                                            VchType.SCSL,
                                                            VchType.SCSF,
                                                            VchType.SCPF,
                                                            VchType.SCSH,
                                                            VchType.SCXZ,
                                                            VchType.SCCK,VchType.SCBZ,VchType.SCJB,VchType.SCSB,
                                                            VchType.CKD,
                                                            VchType.YFSD,
                                                            VchType.YDSD,
                                                            VchType.GYSQG
                                                           ))
            {
                return;
            }
            // The barcode column shows only when BPuserCodeState is 1, and the pusercode column
            // only when it is 0. Any other state value hides both.
            this.Form.Grid.Columns["bcode"].IsVisible = this.GoodsBillState.BPuserCodeState == 1;
            this.Form.Grid.Columns["pusercode"].IsVisible = this.GoodsBillState.BPuserCodeState == 0;
        }

        internal void Grid_GotFocus(object sender, EventArgs e)
        {
            // The focused grid's name is recorded. The sender must be an XWGrid, or the `as` cast
            // yields null and reading Name throws.
            this.GoodsBillState.SelectGridName = (sender as XWGrid).Name;
        }

        /// <summary>
        /// 关闭鼠标经过表体提示栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Grid_LostFocus(object sender, EventArgs e)
        {
            if (!GraspToolTipService.PopupIsOpen())
            {
                return;
            }
            // The tooltip is closed only when the mouse is outside every cell (a null position or
            // a negative row or column index). If the pointer is still over a cell, the open
            // tooltip stays.
            var position = this.Form.Grid.CurrentMousePosition;
            if (position == null || position.RowIndex < 0 || position.ColumnIndex < 0)
            {
                GraspToolTipService.DeInitTips();
            }
        }

        /// <summary>
        /// 表体滚动时影响到鼠标经过表体提示栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Grid_DealSrollBarTips(object sender, EventArgs e)
        {
            if (!GraspToolTipService.PopupIsOpen())
            {
                return;
            }
            // Once the tooltip is open, any scroll closes it unconditionally, whatever cell the
            // mouse is over.
            GraspToolTipService.DeInitTips();
        }

        /// <summary>
        /// 焦点设为表格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void SetGirdFocus(object sender, EventArgs e)
        {
            (this.Form as DependencyObject).Dispatcher.BeginInvoke(() =>
                {
                    // Focus is queued on the form's dispatcher, so it runs after the current event
                    // handling returns rather than inside it.
                    this.Form.Grid.Focus();
                });
        }

        internal virtual void GridRowDeleted(object sender, EventArgs e)
        {
            XWGrid grid = sender as XWGrid;
            ReportCommon.GridRowDeletedAddRow(grid);
            // The row count is read after ReportCommon.GridRowDeletedAddRow has run on the grid.
            IList rowData = grid.SaveData();
            // The bill type can be changed only when the grid has no saved rows and the VIP card
            // label is empty or "0". For example, one remaining row disables it.
            this.Form.BillType.IsEnabled = rowData.Count == 0 && (this.Form.lblVipCardID.Value.ObjToString().Empty() || this.Form.lblVipCardID.Value.ObjToString() == "0");

        }

        protected virtual void DoGridChange(object sender, EventArgs e)
        {
            // Events are bound only for a visible grid while no key press is in progress.
            // IsKeyPressed.Value is unboxed to bool, so it must hold a bool.
            if ((sender as GraspGrid).IsVisible && !(bool)this.Form.IsKeyPressed.Value)
            {
                CustomHelper.BindEventsForDepencyObject(Form, sender);
            }
        }

        protected virtual void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
           
            DataGrid grid = sender as DataGrid;
            IHashObject selectRowData = grid.SelectedRowData;
            // With no selected row, or an empty one, there is nothing to check.
            if (selectRowData == null || selectRowData.Count == 0)
            {
                return;
            }
            IHashObject rowData = grid.SelectedRowData;
            bool selectRow = rowData != null && rowData.Count != 0;
            IList<IHashObject> menuData = new List<IHashObject>();
            // The popup menu is locked for every open state except New and Copy.
            bool lockState = GoodsBillState.BillOpenState != BillOpenState.New && GoodsBillState.BillOpenState != BillOpenState.Copy;
            AddGridPopopMenu(menuData, selectRow, lockState, grid as XWGrid);
            string userCode = string.Empty;
            string fullName = string.Empty;
            VchType vchType = VchModel.VchType;
            // Service-item bills identify a row by its isusercode and isfullname fields. All other
            // bills use pusercode and pfullname.
            if (VchTypeHelper.IsItemBill(vchType))//helper判断是否服务类单据
            {
                userCode = selectRowData.GetValue<string>("isusercode", string.Empty);
                fullName = selectRowData.GetValue<string>("isfullname", string.Empty);

            }
            else
            {
                userCode = selectRowData.GetValue<string>("pusercode", string.Empty);
                fullName = selectRowData.GetValue<string>("pfullname", string.Empty);
            }
            string barCode = selectRowData.GetValue<string>("bcode", string.Empty);
            //先判断货品助记码是否为空
            if (string.IsNullOrEmpty(userCode) && string.IsNullOrEmpty(barCode) && string.IsNullOrEmpty(fullName))
            {
                grid.ClearSelectedRowData();
                this.Form.BillType.IsEnabled = (Form.Grid.SaveData().Count == 0) && (Convert.ToString(this.Form.lblVipCardID.Value).Empty() || Convert.ToString(this.Form.lblVipCardID.Value) == "0");
                return;
            }
            // For JGRK and JGCK, a missing code or name clears the selection. Both types always
            // return here, so the barcode rules below never apply to them.
            if (vchType == VchType.JGRK || vchType == VchType.JGCK)
            {
                if (string.IsNullOrEmpty(userCode) || string.IsNullOrEmpty(fullName))//和后台处理保持一致，2014-12-30修改
                {
                    grid.ClearSelectedRowData();
                    this.Form.BillType.IsEnabled = (Form.Grid.SaveData().Count == 0) && (Convert.ToString(this.Form.lblVipCardID.Value).Empty() || Convert.ToString(this.Form.lblVipCardID.Value) == "0");
                }
                return;
            }
            // For the remaining types, a missing code, name or barcode leads to the handling for
            // each entry mode. Example: code "A1", name "Bolt" and barcode "" enter this block.
            if (string.IsNullOrEmpty(userCode) || string.IsNullOrEmpty(fullName) || string.IsNullOrEmpty(barCode))
            {
                //条码录入系统
                if (GoodsBillState.BPuserCodeState == 1 && string.IsNullOrEmpty(barCode))
                {
                    //不删除数据
                    return;
                }
                //助记码录入模式下删除数据
                else if (GoodsBillState.BPuserCodeState == 0)
                {
                    //如果存在助记码或货品名称此次的空表示非法修改货品，直接删除
                    if (string.IsNullOrEmpty(userCode) || string.IsNullOrEmpty(fullName))
                    {
                        // On BYD bills, a row with a nonzero feetotal raises IsFeeEdit for the
                        // duration of the delete and the RowDeleting call. The flag is then reset.
                        if (VchType.BYD == vchType && rowData.GetValue<decimal>("feetotal", 0) != 0)
                        {
                            IsFeeEdit = true;
                        }
                        grid.DeleteSelectedRow();
                        RowDeleting(selectRowData);
                        if (IsFeeEdit)
                        {
                            IsFeeEdit = false;
                        }
                        this.Form.BillType.IsEnabled = (Form.Grid.SaveData().Count == 0) && (Convert.ToString(this.Form.lblVipCardID.Value).Empty() || Convert.ToString(this.Form.lblVipCardID.Value) == "0");
                    }
                    // In code-entry mode, a missing barcode alone keeps the row. In the example
                    // above the row stays, but with an empty name it would be deleted.
                    return;
                }
                //条码录入系统
                if (VchType.BYD == vchType && rowData.GetValue<decimal>("feetotal", 0) != 0)
                {
                    IsFeeEdit = true;
                }
                grid.DeleteSelectedRow();
                if (IsFeeEdit)
                {
                    IsFeeEdit = false;
                }
                this.Form.BillType.IsEnabled = (Form.Grid.SaveData().Count == 0) && (Convert.ToString(this.Form.lblVipCardID.Value).Empty() || Convert.ToString(this.Form.lblVipCardID.Value) == "0");
            }
        }

        /// <summary>
        /// Empty hook for derived pages. Only the code-entry delete path calls it, after the row
        /// has left the grid.
        /// </summary>
        protected virtual void RowDeleting(IHashObject rowData)
        {

        }


        /// <summary>
        /// 打印相关
        /// </summary>
        protected void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            // A new PrintRunner is made for each call, so no print state carries over between
            // events.
            PrintRunner reportRunner = new PrintRunner();
            reportRunner.DoGetReportMasterData(Form, e);
        }

        protected void doInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            PrintRunner reportRunner = new PrintRunner();
            reportRunner.DoInitDetailList(Form, e);
        }


        /// <summary>
        /// 查看单据的科目详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void AccountDetail(object sender, EventArgs e)
        {
            if (GoodsBillState.BillOpenState == BillOpenState.New)
            {
                this.Form.IsKeyPressed.Value = false;
                // The condition passed is always true on this branch, and IsKeyPressed is reset
                // before the message is reported.
                UIUtils.CheckError(GoodsBillState.BillOpenState == BillOpenState.New, "只有先保存数据后才能查看科目详情！");
            }
            // The detail table name comes from the open state, the voucher type and the table body
            // block. The server query uses it together with the voucher code.
            string dlyName = ClientBillUtils.GetDlyName(GoodsBillState.BillOpenState, (VchType)this.Form.VchType.Value, BillBlock.TableBody);
            Service.GetAccountDetail(dlyName, Convert.ToInt32(Form.VchCode.Value), (IList list) =>
                {
                    string strValue = string.Empty;
                    // The callback receives one row per affected account. An empty or null list
                    // reports that the bill produced no account changes.
                    if (list == null || list.Count == 0)
                    {
                        this.Form.IsKeyPressed.Value = false;
                        UIUtils.CheckError(list == null || list.Count == 0, "本张单据没有产生会计科目的变化");


                    }


                    // YFSD and YDSD always pass this gate, and other types need look permission
                    // 403. Sale-total voucher types also need permission 846, or nothing is shown.
                    if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.YFSD, VchType.YDSD) || LimitUtils.Limit(403, OperatorLimit.Look, 1))
                    {
                        if (VchTypeHelper.SaleTotalDisplayVchtypes(VchModel.VchType) && !LimitUtils.Limit(846, OperatorLimit.Look, 1))
                        {
                            return;
                        }
                        // subCount starts at 1 and grows by one per row. With 16 rows it ends at
                        // 17 and no border is shown, while 17 rows give 18 > 17 and the border is
                        // turned on.
                        int subCount = 1;
                        foreach (IHashObject rowData in list)
                        {
                            subCount++;
                            // Each line shows the account full name, looked up from the atype
                            // cache by atypeid, then the formatted total, followed by a blank
                            // line.
                            strValue += string.Format("{0}：{1}\n\n",
                                AppUtilsClient.GetBaseInfoCacheKeyValue("atype", rowData.GetValue<string>("atypeid"),
                                                                        "afullname"),
                                FormatData.FormatTotal(rowData.GetValue<decimal>("total", 0)));
                        }
                        BillAccountDetailAction act = new BillAccountDetailAction { textLbl = strValue, AutoShowBorder = subCount > 17 };
                        act.ExecuteModal();
                    }

                });
        }

        //数量成比例变化 (the rows of a bill that is no bill of materials; ComBomQty in GoodsPage.LineMerging hands them here)
        private void ComBomQtyScale(IHashObject rowData)
        {
            // The new quantity, the old quantity and the old unit's rate are read. tmpqty is the
            // new quantity converted to base units with the row's current urate.
            decimal newQty = FormatData.GetHashObject<decimal>(rowData, "qty", 0);
            decimal oldQty = FormatData.GetHashObject<decimal>(rowData, "oldqty", 0);
            decimal oldUrate = FormatData.StringToUnitRate(ClientBillUtils.GetUnitBaseInfo("urate", rowData.GetValue<string>("ptypeid"), FormatData.GetHashObject<int>(rowData, "oldunit", 0)), 0);//旧单位比率
            decimal tmpqty = CalcRunner.CalcBaseQty(newQty, rowData.GetValue<decimal>("urate"));

            bool modifyCurrentFlag = true;
            IHashObject currentRow = this.Form.Grid.SelectedRowData;//检查是否是表头当前行
            // The row counts as current only when the grid's selected row has the same upnumber.
            // Only then are the details read from Grid2 and the grid rows refreshed. Otherwise
            // GoodsBill.proFinDetails is changed in memory only.
            if (currentRow == null || currentRow.GetValue<int>("upnumber", 0) != rowData.GetValue<int>("upnumber", 0))
            {
                modifyCurrentFlag = false;
            }
            IList list = modifyCurrentFlag ? this.Form.Grid2.SaveData() : base.GoodsBill.proFinDetails;

            ComBomQtyDetails(0, list, tmpqty, oldQty, oldUrate, modifyCurrentFlag);
        }

        /// <summary>
        /// The method recurses by index instead of looping, so that after the overflow message the
        /// close callback can continue from i + 1. Every row adds one level of recursion.
        /// </summary>
        private void ComBomQtyDetails(int i, IList list, decimal tmpqty, decimal oldQty, decimal oldUrate, bool currentFlag)
        {
            MessageBoxShowClosedHandler messageBoxClosedHadnler = null;

            if (i >= list.Count)
                return;
            IHashObject data = list[i] as IHashObject;
            // Rows without a ptypeid are skipped.
            if (data == null || data.GetValue<string>("ptypeid", string.Empty).Empty())
            {
                ComBomQtyDetails(i + 1, list, tmpqty, oldQty, oldUrate, currentFlag);
                return;
            }
            // A zero new base quantity leaves every detail unchanged.
            if (tmpqty == 0)
            {
                ComBomQtyDetails(i + 1, list, tmpqty, oldQty, oldUrate, currentFlag);
                return;
            }
            decimal old_work_qty = oldQty * oldUrate;//旧生产数量
            // A zero old production quantity would divide by zero below, so the detail is skipped.
            if (old_work_qty == 0)
            {
                ComBomQtyDetails(i + 1, list, tmpqty, oldQty, oldUrate, currentFlag);
                return;
            }
            decimal c_qty = data.GetValue<decimal>("qty", 0);
            // Each detail keeps its share of the parent. For example, oldQty 10 with oldUrate 1
            // gives 10, and tmpqty 20 turns a detail qty of 3 into 20 / 10 * 3 = 6 before
            // FormatQty.
            decimal newQty = FormatData.FormatQty(tmpqty / old_work_qty * c_qty);//成比例计算后的新的数量
            // The result is clamped to the range -1000000000 to 1000000000.
            newQty = newQty > 1000000000 ? 1000000000 : newQty < -1000000000 ? -1000000000 : newQty;//2015-01-05添加防止计算公式导致生成数量异常

            // The detail's previous quantity is kept so that it can be restored if the amount
            // check below fails.
            decimal oldqty = FormatData.FormatQty(data.GetValue<decimal>("qty", 0));
            data["qty"] = newQty;
            // The unit name and rate are refreshed from the detail's own unit after the quantity
            // changes.
            data["uname"] = ClientBillUtils.GetUnitBaseInfo("name", data.GetValue<string>("ptypeid"), data.GetValue<int>("unit"));
            data["urate"] = FormatData.StringToUnitRate(ClientBillUtils.GetUnitBaseInfo("urate", data.GetValue<string>("ptypeid"), data.GetValue<int>("unit")), 0);


            PageParams["noCalcFlag"] = false;
            // The check is whether quantity times price exceeds 1000000000 in absolute value. For
            // example, 2000 × 600000 = 1.2e9 fails. The row is first shown with the new values,
            // then the message restores the old quantity when closed.
            if (Math.Abs(newQty*data.GetValue<decimal>("price",0))>1000000000)
            {
                //先把当前行刷新一次未结果数据
                if (currentFlag)
                    this.Form.Grid2.ModifyRowData(data.GetValue<int>("__rowIndex"), data, true);

                string text = "运算结果金额列超过允许的值，系统将自动还原为修改前的值！";
                if (messageBoxClosedHadnler == null)
                {
                    messageBoxClosedHadnler = delegate()
                    {
                        data["qty"] = oldqty;
                        //刷新单列下的其他列
                        ClientBillUtils.RowComput(data,"qty");
                        //刷新当前行
                        if (currentFlag)
                            this.Form.Grid2.ModifyRowData(data.GetValue<int>("__rowIndex"), data, true);
                        ComBomQtyDetails(i + 1, list, tmpqty, oldQty, oldUrate, currentFlag);
                    };
                }
                GraspMessageBox.Show(text, messageBoxClosedHadnler);
                // Returning here stops the walk until the message box is closed. Its handler
                // recomputes the row and moves on to the next index.
                return;
            }
            else
            {
                //刷新单列下的其他列
                ClientBillUtils.RowComput(data, "qty");
                //判断是否是当前行
                if (currentFlag)
                    this.Form.Grid2.ModifyRowData(data.GetValue<int>("__rowIndex"), data, true);
            }
            ComBomQtyDetails(i + 1, list, tmpqty, oldQty, oldUrate, currentFlag);
        }
        #region 在线系统

        /// <summary>
        /// 离线系统启动前需要和在线系统进行验证，通过后才可以登录
        /// </summary>
        public override void HHOnlineInterface()
        {
            // A non-empty HHMSG skips the online check. Otherwise the waiting indicator is off
            // during the call and is turned back on in its callback.
            if (!string.IsNullOrEmpty(SysData.HHMSG))
            {
                return;
            }
            else
            {
                BillComServiceProxy comService = new BillComServiceProxy();
                comService.EnableShowWaiting = false;
                comService.HHOnlineInterFace(() =>
                {
                    comService.EnableShowWaiting = true;
                });
            }
        }

        /// <summary>
        /// 在线系统直接退出功能
        /// </summary>
        public override bool OutSystemWindow()
        {
            // With no HHMSG, the window may close (true). Otherwise the message is shown, the
            // browser closes when it is dismissed, and false is returned.
            if (string.IsNullOrEmpty(SysData.HHMSG))
            {
                return true;
            }
            GraspMessageBox.Show(SysData.HHMSG, delegate
                {
                    SystemCommon.CloseBrowse(new MainServiceProxy());
                });
            return false;

        }
        #endregion

        /// <summary>
        /// 货品数据行已经由单位数量金额计算完成但还没有载入表格的时候
        /// 对货品数据进行处理计算的方法
        /// </summary>
        /// <param name="rowData">单行数据</param>
        internal virtual void CalPtypeDetail(IHashObject rowData,IList list=null)
        {

        }


        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            //自定义杂项字段计算 单据等计算完毕之后 在重新设置
            IHashObject oldDetail = detail.GetValue<IHashObject>("olddata");
            // The detail's olddata is passed with the grid so that the custom field values can be
            // set. The same detail object is returned.
            CustomHelper.GetDsfDetail(this.Form.Grid, detail, oldDetail);
            return detail;
        }
        //设置动态添加的杂项字段的LABEL
        public void DoAfterReset(object sender, EventArgs e)
        {
            XWGrid grid = (XWGrid)sender;
            Column col9 = grid.FindColumn("xw_dsf9");
            Column col10 = grid.FindColumn("xw_dsf10");
            // Blank captions of the xw_dsf9 and xw_dsf10 columns are filled from the showname in
            // the dsftype cache.
            if (col9 != null || col10 != null)
            {
                if (col9.Caption == "")
                {
                    col9.Caption = AppUtilsClient.GetBaseInfoCacheKeyValue("dsftype", "xw_dsf9", "showname").ToString();
                }
                if (col10.Caption == "")
                {
                    col10.Caption = AppUtilsClient.GetBaseInfoCacheKeyValue("dsftype", "xw_dsf10", "showname").ToString();
                }
            }
        }

        public void AddDcfColumn()
        {
            DSFDesignfmServiceProxy service = new DSFDesignfmServiceProxy();
            var temp = service.GetDSFAllCustomFields();
            IDictionary<string, IHashObject> dsfDatas = new Dictionary<string, IHashObject>();
            //处理单头和单身的杂项字段
            foreach (IHashObject col in temp)
            {
                // Server fields are keyed by columnname, and a later field with the same name
                // replaces an earlier one.
                dsfDatas[col.GetValue<string>("columnname", "")] = col;
            }
            // Exactly ten columns, xw_dsf1 to xw_dsf10, are added to Grid, and to Grid2 for
            // two-grid voucher types. A blank or missing showname gives "附加信息" plus TNumText[i -
            // 1], so TNumText needs at least ten entries.
            for (int i = 1; i <= 10; i++)
            {
                string colName = "xw_dsf" + i;
                if (dsfDatas.ContainsKey(colName))//如果存在此列 修改列名
                {
                    string context = dsfDatas[colName].GetValue<string>("showname", "");
                    string notes = context == "" ? "附加信息" + CustomHelper.TNumText[i - 1] : context;
                    this.Add(BillColumn.TextColumn(notes, colName, true, true), "Grid");

                    if (VchTypeHelper.TowGridVchtypes(VchModel.VchType))
                    {
                        this.AddGrid2(BillColumn.TextColumn(notes, colName, true, true), "Grid2");
                    }
                }
                else
                {
                    this.Add(BillColumn.TextColumn("附加信息" + CustomHelper.TNumText[i - 1], colName, true, true), "Grid");

                    if (VchTypeHelper.TowGridVchtypes(VchModel.VchType))
                    {
                        this.AddGrid2(BillColumn.TextColumn("附加信息" + CustomHelper.TNumText[i - 1], colName, true, true), "Grid2");
                    }
                }
            }
        }

        /// <summary>
        /// 设置单据计算公式（杂项字段）
        /// </summary>
        /// <param name="GridName">设置哪个grid的公式 Grid或Grid2</param>
        public void SetCustomFormula(string GridName)
        {
            int isBody;
            // isBody ends up equal to the bill type value, except that any grid not named "grid"
            // (case-insensitive) forces it to 1. Example: bill type 2 gives 2 for "Grid" and 1 for
            // "Grid2".
            int temp = (int)VchModel.BillType;
            //BSIndex=0表示单头 BSIndex=1表示单身
            if (temp == 0)
            {
                isBody = 0;
            }
            else
            {
                isBody = temp;
            }
            //如果不是表头Grid表格单身都是1
            if (GridName.ToLower() != "grid")
            {
                isBody = 1;
            }
            var grid = (GraspGrid)this.Form.FindControl(GridName);
            int decimalPlacesLen = 0;//小数位数
            Column column = grid.SelectedColumn;
            // Decimal places come from the selected column only when it is an
            // XWExpressionTextColumn or a GraspExpressionTextColumn. Other column types keep 0.
            if (column is XWExpressionTextColumn)
                decimalPlacesLen = (column as XWExpressionTextColumn).DecimalScale;
            else if (column is GraspExpressionTextColumn)
                decimalPlacesLen = (column as NumberColumn).DecimalScale;
   
            DSFDesignfmServiceProxy service = new DSFDesignfmServiceProxy();
            // The stored expression is looked up by voucher type, column data field and isBody. A
            // null result becomes an empty expression.
            var tmpresult = service.GetExpression((int)VchModel.VchType, column.DataField, isBody);
            string expression = tmpresult == null ? "" : tmpresult.GetValue<string>("expression", "");
            var tmpAction=new Galbenia.Windows.Controls.XiWa.UI.ColumnExpressionAction(grid);
            // The stored expression is converted to readable form for this grid before the editor
            // opens with it.
            string tmpStr = tmpAction.ConvertToReadable(expression);
            new CarpaClient.Custom.CalmebexColumnExpressionAction(grid, column.DataField, column.ColumnName, tmpStr, decimalPlacesLen) { vchtype = (int)VchModel.VchType, billType = temp, columnName = column.DataField, xwGrid = grid }.ExecuteModal();
        }
        /// <summary>
        /// 删除单据杂项字段公式
        /// </summary>
        /// <param name="GridName">设置哪个grid的公式 Grid或Grid2</param>
        public void DeleteFormult(string GridName)
        {
            // isBody is derived the same way as in SetCustomFormula, so deleting targets the same
            // stored formula.
            int isBody;
            int temp = (int)VchModel.BillType;
            //BSIndex=0表示单头 BSIndex=1表示单身
            if (temp == 0)
            {
                isBody = 0;
            }
            else
            {
                isBody = temp;
            }
            //如果不是表头Grid表格单身都是1
            if (GridName.ToLower() != "grid")
            {
                isBody = 1;
            }
            var grid = (GraspGrid)this.Form.FindControl(GridName);
            // The selected column must be an XWNumberColumn. Its local expression is cleared only
            // in the callback, after the server has stored the empty expression.
            var selectColumn = grid.SelectedColumn as XWNumberColumn;
            DSFDesignfmServiceProxy service = new DSFDesignfmServiceProxy();
            service.SetExpression((int)VchModel.VchType, selectColumn.DataField, "", isBody, delegate
                {
                    selectColumn.Expression = "";
                });
        }


        /// <summary>
        /// 检查高级审核状态，看下级总账的审批情况
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override bool CheckHightAudit(IHashObject data, int level)
        {
            bool auditCheckResult = true;
            AuditFinishValidate finish = new AuditFinishValidate(base.GoodsBill);
            // A filled label P{level+1}Name means the reverse direction. For example, level 1 with
            // P2Name filled checks levels 3, 4 and 5 in "desc" mode. If level + 2 is above 5,
            // nothing is checked.
            if (!this.Form.FindControl<Label>("P" + (level + 1) + "Name").Text.Empty())//初审后的审查不进行检查
            {
                level = level + 2;
                if (level <= 5)
                {
                    for (int i = level; i <= 5; i++)
                    {
                        auditCheckResult = finish.GetCheckResult(base.GoodsBill.BillModel, i, "desc");
                        UIUtils.CheckError(!auditCheckResult, string.Format("第{0}级审查人还没审核完，不能反核！", AppUtilsClient.NumberToChinese(i)));
                    }
                }
                else
                {
                    return true;
                }
            }
            else if (level <= 1)
            {
                return true;
            }
            else
            {
                //初审和复审的审查
                for (int i = level; i > 1; i--)
                {
                    auditCheckResult = finish.GetCheckResult(base.GoodsBill.BillModel, i, "asc");
                    UIUtils.CheckError(!auditCheckResult, string.Format("第{0}级审查人还没审核完，不能审核！", AppUtilsClient.NumberToChinese(i)));
                }
            }
            return auditCheckResult;
        }
        /// <summary>
        /// 单据流程设置
        /// </summary>
        /// <param name="level">单据顺序审核或逆序审核</param>
        /// <returns></returns>
        public override bool CheckHightAuditFlow(IHashObject hightData, int level)
        {
            bool returnValue = false;
            AuditFinishValidate finish = new AuditFinishValidate(base.GoodsBill);
            IBillClientModel data = base.GoodsBill.BillModel;
            // When high audit is on and inputn is above 1, true means HightAuditCheck failed.
            // Otherwise, true means the forward audit flow check failed.
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1 && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                //上级单据审核简化反核
                if (!finish.HightAuditCheck(data, HightAuditData, true))
                {
                    returnValue = true;
                }
            }

            else if (!ClientBillUtils.CheckAuditFlow(Form, 0, "asc"))//审查流程正序检查
            {
                returnValue = true;
            }
            return returnValue;
        }
        #region 二维码

        internal void QRCode_Click(object sender, EventArgs e)
        {
            CarpaClient.QRPanelAction qRPanelAction = new CarpaClient.QRPanelAction();
            string strcontent = VchModel.VchCode + "@" + ((int)VchModel.VchType) + "@" + VchModel.BillNumber;
            qRPanelAction.PageParams["strcontent"] = strcontent;
            qRPanelAction.ExecuteModal();
        }
        /// <summary>
        /// 把二维码的提示内容转换成ImageSource作为Form界面上的提示信息二维码的内容同CarpaCilent.QRPanelAction类中传递的strcontent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void QRCode_MouseEnter(object sender, EventArgs e)
        {
            // A 200 by 200 code image is built and shown at the QR control's position, only when
            // the popup is not already open.
            if (!QRPopup.PopupIsOpen())
            {
                string strcontent = VchModel.VchCode + "@" + ((int)VchModel.VchType) + "@" + VchModel.BillNumber;
                Point point = this.Form.QRCode.Position;
                var content = QRHandler.GetInstance().makeCode(strcontent, 200, 200);
                QRPopup.Start((sender as FrameworkElement), point, content);
            }
        }
        /// <summary>
        /// 鼠标离开提示消失
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void QRCode_MouseLeave(object sender, EventArgs e)
        {
            if (QRPopup.PopupIsOpen())
            {
                QRPopup.deinit();
            }
        }


        internal void ProductSlelectClick(object sender, EventArgs e)
        {
            // Clicks are ignored while the bill is in the Audit or Check state.
            if (GoodsBillState.BillCurrentState == BillCurrentState.Audit || GoodsBillState.BillCurrentState == BillCurrentState.Check)
            {
                return;
            }
            SelectTemplate();

        }
        #endregion
    }

}
