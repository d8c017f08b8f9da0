/*
 * Runs an opening-stock entry page for one warehouse. It shows a grid of products, and each chosen
 * product gets a quantity and total through modal dialogs before the rows are sent to the server.
 * Picking a product in the code or name column goes through TcSearch or ATcSelectorSelected into
 * TcSearchPtype. That method fills the selected row, or a row already holding the same product,
 * and then opens a quantity dialog for cost mode "0" or a batch dialog for other modes, sometimes
 * after a storage-location picker. Dialog Ok or Closed handlers write their results back with
 * ModifyRowData. Saving and switching warehouse walk the grid and call WriteDataWithSN per filled
 * row, after a CheckError on the "iniover" system setting.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Threading;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Tc;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Other;
using CarpaClient;
using Galbenia.Windows.Common;
using GraspControls;
using GraspControls.Tc;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using CarpaServer.Base.Proxy;
using System.Windows.Browser;
using System.Windows.Controls;
using CarpaClient.Vch;


namespace CarpaClient.Init
{
    /// <summary>
    /// 单品录入期初业务逻辑类
    /// </summary>
    public class PtypeEditInputPhysicalAction : PageAction<PtypeEditInputPhysicalForm, PtypeEditInputPhysicalServiceProxy>
    {
        /// <summary>
        /// These fields belong to each instance of this page. IniForm and KtypeTC set szKRecno, and
        /// WriteDataBak sets lMode and szPRecno. BatchDetailsShowBak and WriteDataWithSN read them
        /// later, so they must be set before those run.
        /// </summary>
        int lMode;                   //写
        string szPRecno;             //商品
        string szKRecno;             //仓库
        /// <summary>
        /// Set to 'P' by IniForm; WriteDataWithSN sends a row to the server only while this holds
        /// 'P'.
        /// </summary>
        char cMychar;

        /// <summary>
        /// Captured by MainGrid_CellBeginEdit from the previously selected row so MainGrid_Change
        /// can put the code and name back; TcSearchPtype also overwrites sOldPID with each chosen
        /// product.
        /// </summary>
        string sOldPID;
        string sOldPName;
        string sOldPCode;
        /// <summary>
        /// Refers to the same row object that sits in the grid's DataSource, so MainGrid_Change
        /// writes the restored values straight into that row before redrawing it.
        /// </summary>
        IHashObject OldRowData;
        int oldRowIndex;
        string sNewPID;
        string sNewPName;
        string sNewPCode;

        /// <summary>
        /// 重写以实现具体的初始化逻辑
        /// </summary>
        public override void Initialize()
        {
            // The order matters: IniForm reads ktypeid from the page parameters and fills the grid
            // with blank rows, and InitOther then hooks the selector columns of that grid.
            base.Initialize();
            Form.MainGrid.AllowReorder = false;
            this.IniForm();
            this.InitOther();
            // Every delete request is cancelled by the handler below, so rows leave the grid only
            // by being overwritten or by the whole DataSource being replaced.
            Form.MainGrid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(MainGrid_SelectedRowDeleting);
        }

        void MainGrid_SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //禁用移除期初查询结果
            e.Cancel = true;
        }

        /// <summary>
        /// Records the id, code and name of the previously selected row when editing of the code or
        /// name column starts. It returns early when there is no such row (-1) or the row has no
        /// product id; in that case OldRowData has already been set while sOldPID is empty.
        /// </summary>
        void MainGrid_CellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.Column.DataField == "pusercode" || e.Column.DataField == "pfullname")
            {
                oldRowIndex = Form.MainGrid.OldSelectedRowIndex;
                if (oldRowIndex == -1)
                {
                    return;
                }
                try
                {
                    // Both rowData and OldRowData point at the same item of the data source.
                    IHashObject rowData = (IHashObject)Form.MainGrid.DataSource[oldRowIndex];
                    OldRowData = (IHashObject)Form.MainGrid.DataSource[oldRowIndex];
                    sOldPID = rowData.GetValue<String>("ptypeid", string.Empty);
                    if (sOldPID == string.Empty)
                    {
                        return;
                    }
                    sOldPCode = rowData.GetValue<String>("pusercode", string.Empty);
                    sOldPName = rowData.GetValue<String>("pfullname", string.Empty);
                }
                catch (Exception em)
                {
                    // Any exception ends the capture silently, leaving the fields as far as they
                    // were set.
                    return;
                }
            }
        }
        /// <summary>
        /// Restores the previously selected row's code and name when either has become empty, using
        /// values captured by MainGrid_CellBeginEdit. For example, a row with code "A01" and name
        /// "Bolt" whose name is cleared gets "A01" and "Bolt" back and is redrawn. Rows without a
        /// product id are left alone.
        /// </summary>
        void MainGrid_Change(object sender, EventArgs e)
        {
            oldRowIndex = Form.MainGrid.OldSelectedRowIndex;
            if (oldRowIndex == -1)
            {
                return;
            }
            try
            {
                IHashObject rowData = Form.MainGrid.GetRowData(oldRowIndex);
                String NewPID = rowData.GetValue<String>("ptypeid", string.Empty);
                if (NewPID == string.Empty)
                {
                    return;
                }
                // These locals hide the fields of the same name, so those fields are not
                // changed here.
                String sNewPCode = rowData.GetValue<String>("pusercode", string.Empty);
                String sNewPName = rowData.GetValue<String>("pfullname", string.Empty);
                // Only a blank code or a blank name triggers the restore; non-empty new values
                // stay as typed.
                if (sNewPCode == string.Empty || sNewPName == string.Empty)
                {
                    OldRowData["pusercode"] = sOldPCode;
                    OldRowData["pfullname"] = sOldPName;
                    // Writes the restored object back at the same index so the grid shows the old
                    // values again.
                    Form.MainGrid.ModifyRowData(oldRowIndex, OldRowData, true);
                    return;
                }

            }
            catch (Exception em)
            {
                return;
            }
        }
        /// <summary>
        /// 初始化form
        /// </summary>
        internal void IniForm()
        {
            cMychar = 'P';
            // The warehouse id comes from the page parameters; BatchDetailsShowBak and
            // WriteDataWithSN later use szKRecno rather than re-reading it.
            szKRecno = Form.PageParams["ktypeid"].ToString();
            IList list = new ArrayList();
            // Builds DefaultRowCount blank rows. An empty ptypeid is how the rest of the class
            // tells an unused row from a filled one, and totalqty starts as "0".
            for (int i = 0; i < Form.MainGrid.DefaultRowCount; i++)
            {
                IHashObject editor = new HashObject();
                editor["ptypeid"] = "";
                editor["pusercode"] = "";
                editor["pfullname"] = "";
                editor["produte"] = "";
                editor["costmode"] = "";
                editor["iniqty"] = "";
                editor["total"] = "";
                editor["totalqty"] = "0";
                list.Add(editor);
            }
            // Replacing DataSource discards every existing row, so each call to IniForm (KtypeTC
            // makes one) empties the page.
            Form.MainGrid.DataSource = list;
        }

        /// <summary>
        /// 初始化其他业务逻辑，比如查询等
        /// </summary>
        protected void InitOther()
        {

            // Both columns are cast with 'as'; if either is not a GraspXWSelectorColumn the result
            // is null and the following lines throw.
            GraspXWSelectorColumn pUserCodeColumn = Form.MainGrid.Columns["pusercode"] as GraspXWSelectorColumn;
            GraspXWSelectorColumn pFullNameColumn = Form.MainGrid.Columns["pfullname"] as GraspXWSelectorColumn;
            // Tab navigation skips the name column.
            pFullNameColumn.IsTabStop = false;
            foreach (GraspXWSelectorColumn column in new GraspXWSelectorColumn[] { pUserCodeColumn, pFullNameColumn })
            {
                // A row picked from the selector's popup goes to ATcSelectorSelected, while Enter
                // in the selector goes to TcSearch; both end in TcSearchPtype.
                column.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(ATcSelectorSelected);
                GraspSelector aImageCodeSelector = (GraspSelector)column.Selector;
                // Delegate.Combine appends TcSearch after any handler already assigned instead of
                // replacing it.
                aImageCodeSelector.AfterEnterPress = (GraspSelector.AfterSelectorEnterPress)Delegate.Combine(aImageCodeSelector.AfterEnterPress, new GraspSelector.AfterSelectorEnterPress(TcSearch));
            }

        }

        /// <summary>
        /// Handles Enter in the selector. It fills costmode from the product's cost model as an
        /// integer and reshapes the selector data with the "p" prefix before passing it to
        /// TcSearchPtype.
        /// </summary>
        private void TcSearch(GraspXWSelectorEdit edit, IHashObject data)
        {
            data["costmode"] = Convert.ToInt32(AppUtilsClient.GetCostModel(data.GetValue<string>("ptypeid", string.Empty)));
            TcSearchPtype(SelectorUtils.ConverData(data, "p"));
        }

        void ATcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Only the first returned row is used, even when the selector returns several.
            IHashObjectList ReturnRowDataList = ((TcBasePageAction)e.Form.Action).ReturnRowDataList;
            IHashObject RowData = ReturnRowDataList[0]; //返回来的商品的信息
            TcSearchPtype(RowData);

            //不移动焦点
            e.FocusNext = false;

        }

        /// <summary>
        /// Puts a chosen product into the grid and opens the entry dialog for it. If another row
        /// already holds the product, that row becomes the target and its current quantity and
        /// total are the starting values. Otherwise, the selected row is the target and the
        /// server's current opening totals are fetched. Cost mode "0" leads to quantity dialogs,
        /// and any other mode leads to batch dialogs.
        /// </summary>
        private void TcSearchPtype(IHashObject data)
        {
            // Captured before any dialog opens; it is the target row when no other row holds the
            // product.
            int rowIndex = Form.MainGrid.SelectedRowIndex;
            string ktypeid = Form.PageParams["ktypeid"].ToString();
            // These three keys are read without defaults, unlike the optional ones below.
            string pTypeID = data.GetValue<string>("ptypeid").ToString();
            string pUserCode = data.GetValue<string>("pusercode").ToString();
            string pFullName = data.GetValue<string>("pfullname").ToString();
            string costmode = data.GetValue<string>("costmode", "0").ToString();
            // Area and cost-mode name come from the cached base information of the product, not
            // from the selector data.
            string szXJ = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", pTypeID, "area").ToString();
            string szMemo = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", pTypeID, "costmodename").ToString();
            string pgmancode = data.GetValue<string>("pgmancode", string.Empty).ToString();
            string snmancode = data.GetValue<string>("snmancode", string.Empty).ToString();
            string kwmancode = data.GetValue<string>("kwmancode", string.Empty).ToString();
            string szkwstr = string.Empty;
            var Rowdata = Form.MainGrid.SelectedRowData;
            // The location string is reused from the selected row only if that row already holds
            // the same product; otherwise it is fetched from the service for this product and
            // warehouse.
            if (Rowdata != null && Rowdata.GetValue<string>("ptypeid", string.Empty) == pTypeID)
            {
                szkwstr = Rowdata.GetValue<string>("szkwstr", string.Empty);
            }
            if (string.IsNullOrEmpty(szkwstr))
            {
                szkwstr = Service.GetKWStr(pTypeID, ktypeid, "IniPhysicalStocks b");
            }
            var goodsorderid = data.GetValue<int>("goodsorderid", 0);

            // Products with pgmancode "1" or "2" are rejected with a message, and the grid is not
            // touched.
            if (pgmancode == "1" || pgmancode == "2")
            {
                GraspMessageBox.Show("不能选择明细码或大码进细码出商品！", () =>
                {
                });
                return;
            }

            // Products with snmancode "1" are likewise rejected before any row changes.
            if (snmancode == "1")
            {
                GraspMessageBox.Show("不能选择严格序列号商品！", () =>
                    {
                    });
                return;
            }
            sOldPID = pTypeID;
            IHashObject objInput = new HashObject();
            objInput["costmode"] = costmode;
            objInput["ktypeid"] = ktypeid;
            // The search skips the selected row itself. For example, with product X already in row
            // 2 and X picked on row 5, existRowIndex is 2, so AppendRowIndex is 2 and row 5 is
            // only rewritten with its own data.
            var existRowIndex = GetRowIndexById(pTypeID, rowIndex);
            int AppendRowIndex = existRowIndex == -1 ? rowIndex : existRowIndex;
            if (existRowIndex == -1)
            {
                // The service returns the current opening quantity and total as "@dqty" and
                // "@dtotal", which seed the dialog.
                var totalData = Service.GetInitQtyTotal(pTypeID, ktypeid);
                objInput["dQtyBak"] = totalData.GetValue<Decimal>("@dqty");
                objInput["dTotalBak"] = totalData.GetValue<Decimal>("@dtotal");
            }
            else
            {
                var selDataBak = Form.MainGrid.SelectedRowData;
                // The selected row is written back with its own current data, and the product then
                // lands in the existing row instead.
                Form.MainGrid.ModifyRowData(rowIndex, selDataBak, true);

                var rowdataTotal = Form.MainGrid.GetRowData(existRowIndex);
                // Starting values come from the existing row's iniqty and total, so entries not
                // yet saved are carried over.
                objInput["dQtyBak"] = rowdataTotal["iniqty"];
                objInput["dTotalBak"] = rowdataTotal["total"];
            }

            // A fresh row object replaces whatever the target row held; szkwstr, goodsorderid and
            // sldetails are only added by the dialog Ok handlers.
            IHashObject rowData = new HashObject();
            rowData["ptypeid"] = pTypeID;
            rowData["pusercode"] = pUserCode;
            rowData["pfullname"] = pFullName;
            rowData["area"] = szXJ;
            rowData["costmodename"] = szMemo;
            rowData["costmode"] = costmode;
            rowData["iniqty"] = objInput.GetValue<double>("dQtyBak");
            rowData["total"] = objInput.GetValue<double>("dTotalBak");
            rowData["totalqty"] = "0";
            // Cost mode "0" goes to the quantity dialogs below, and every other cost mode goes to
            // the batch path in the else branch.
            if (costmode == "0")
            {

                // Fixed zero or empty values are sent for the serial-number and holding keys, with
                // the product's own location data added at the end.
                objInput["tempptypeid"] = pTypeID;
                objInput["CFlag"] = 1;
                objInput["lMode"] = System.Convert.ToInt32(costmode);
                objInput["pgmancode"] = 0;
                objInput["mxm"] = string.Empty;
                objInput["dholqty"] = string.Empty;
                objInput["dholInqty"] = string.Empty;
                objInput["SnDetail"] = string.Empty;
                objInput["SnDemo"] = string.Empty;
                objInput["snmancode"] = 0;
                objInput["ptypetype"] = 0;
                objInput["kwmancode"] = kwmancode;
                objInput["szkwstr"] = szkwstr;
                objInput["goodsorderid"] = goodsorderid;
                // The row is written before the dialog opens, so the grid shows the product even
                // if the dialog is cancelled.
                Form.MainGrid.ModifyRowData(AppendRowIndex, rowData, true);
                //订单开启时弹出数量录入页面
                this.Form.Dispatcher.BeginInvoke(() =>
                {
                    // Runs after the current selector event has finished; selection and focus move
                    // to the target row's total column before any dialog opens.
                    Form.MainGrid.SetSelectedRowIndex(AppendRowIndex, false);
                    Form.MainGrid.FocusSelectedRowColumn("total");
                    // With TraDevVersion 4 and a location-managed product, entry goes through
                    // KwTypeDetailAction with its own parameter set instead of the quantity
                    // dialogs.
                    if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(pTypeID))
                    {
                        var psUseState = Convert.ToInt32(AppUtilsClient.GetCostModel(pTypeID));
                        var wrS = "";
                        wrS = "IP";
                        IHashObject objParam = new HashObject();
                        objParam["goodsorderid"] = goodsorderid;
                        objParam["ptypeid"] = pTypeID;
                        objParam["ktypeid"] = Form.PageParams.GetValue<string>("ktypeid", string.Empty);
                        objParam["cmode"] = wrS;
                        objParam["szkwstr"] = szkwstr;
                        objParam["writeState"] = "W";
                        objParam["pdmode"] = "PY";
                        objParam["isordermode"] = true;

                        // For a warehouse with stock locations, a location must be picked first.
                        // The picker is limited to this warehouse and product, and the chosen id
                        // is stored in Form.PageParams["sltypeid"] and objParam before
                        // ShowKwDetail runs.
                        if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(Form.PageParams.GetValue<string>("ktypeid")))
                        {
                            TcBasePageAction actionTC = new TcBasePageAction();
                            GraspXWSelectorEdit editor = new GraspXWSelectorEdit();
                            editor.TypeName = "sltype";
                            SelectorMode tcselector = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
                            tcselector.Units.Add(SelectorUnit.Required);
                            tcselector.Units.Remove(SelectorUnit.TrackStockType);
                            tcselector.KtypeId = Form.PageParams.GetValue<string>("ktypeid", string.Empty);
                            tcselector.Param["ptypeid"] = pTypeID;
                            editor.Mode = tcselector;
                            actionTC.Form.Tag = editor;
                            actionTC.PageParams["basetype"] = "sl";

                            actionTC.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                            {
                                IHashObjectList list = ((TcBasePageAction)actionTC.Form.Action).ReturnRowDataList;
                                Form.PageParams["sltypeid"] = list[0].GetValue<string>("sltypeid").ToString();
                                objParam["sltypeid"] = Form.PageParams.GetValue<string>("sltypeid", string.Empty);
                                ShowKwDetail(goodsorderid, AppendRowIndex, rowData, objParam);
                            };

                            actionTC.ExecuteModal();
                            // Returning here means ShowKwDetail runs only from the picker's Ok
                            // handler; cancelling the picker leaves the row with its seeded
                            // values.
                            return;
                        }
                        ShowKwDetail(goodsorderid, AppendRowIndex, rowData, objParam);
                        return;
                    }
                    // Products that are not location-managed, in a warehouse with stock locations,
                    // use the location variant of the quantity dialog, which also returns
                    // per-location details.
                    if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(Form.PageParams.GetValue<string>("ktypeid", string.Empty)))
                    {
                        ModifyinitQtySLPhysicalAction actionSL = new ModifyinitQtySLPhysicalAction();
                        // objInput itself becomes the dialog's PageParams, so the Ok handler reads
                        // the results back from the same object that was sent in.
                        actionSL.PageParams = objInput;
                        actionSL.PageParams["ptypeid"] = pTypeID;
                        actionSL.ExecuteModal();
                        actionSL.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            rowData["iniqty"] = actionSL.PageParams["dQtyBak"];
                            rowData["total"] = actionSL.PageParams["dTotalBak"];
                            // The row's product id is replaced by the dialog's tempptypeid, which
                            // was seeded with pTypeID.
                            rowData["ptypeid"] = actionSL.PageParams["tempptypeid"];
                            rowData["szkwstr"] = actionSL.PageParams["szkwstr"];
                            rowData["goodsorderid"] = actionSL.PageParams["goodsorderid"];
                            // Keeping sldetails on the row makes WriteDataWithSN use the location
                            // save call for it.
                            rowData["sldetails"] = actionSL.PageParams.GetValue<IList>("sldetails", null);
                            Form.MainGrid.ModifyRowData(AppendRowIndex, rowData, true);
                        };
                    }
                    else
                    {

                        // All other cases use the plain quantity dialog, which returns quantity,
                        // total, location string and order id.
                        ModifyInitQtyPhysicalAction action2 = new ModifyInitQtyPhysicalAction();
                        action2.PageParams = objInput;
                        action2.ExecuteModal();
                        action2.Form.Ok += delegate(object sender2, CancelEventArgs e2)
                        {
                            rowData["iniqty"] = action2.PageParams["dQtyBak"];
                            rowData["total"] = action2.PageParams["dTotalBak"];
                            rowData["ptypeid"] = action2.PageParams["tempptypeid"];
                            rowData["szkwstr"] = action2.PageParams["szkwstr"];
                            rowData["goodsorderid"] = action2.PageParams["goodsorderid"];
                            Form.MainGrid.ModifyRowData(AppendRowIndex, rowData, true);
                        };
                    }
                });
                // Runs at once, before the deferred dialog. When a new target row at index 16 or
                // above was used, AppendRowData(null, true) adds another row; reusing an existing
                // row never appends.
                if (AppendRowIndex >= 16 && existRowIndex == -1)
                {
                    Form.MainGrid.AppendRowData(null, true);
                }
            }
            else
            {
                objInput["ptypeid"] = pTypeID;
                objInput["btypeid"] = string.Empty;
                objInput["lmode"] = System.Convert.ToInt32(costmode);
                // cmode is "W" when the iniover setting is "0", and "R" otherwise.
                objInput["cmode"] = SysData.GetSysData("iniover").ToString() == "0" ? "W" : "R";
                objInput["clib"] = "I";
                objInput["pdmode"] = "PY";

                // Builds a two-character rights string: the first character is "1" when discount
                // editing is allowed and the second when amount editing is allowed under 736. For
                // example, discount allowed and amount not gives "10".
                string szRight = (CarpaClient.Common.LimitUtils.Limit(736, CarpaServer.Common.Proxy.OperatorLimit.CanEditDiscount, 0) ? "1" : "0");
                szRight += (CarpaClient.Common.LimitUtils.Limit(736, CarpaServer.Common.Proxy.OperatorLimit.CanEditAmount, 0) ? "1" : "0");
                objInput["szrightmodify"] = szRight;
                objInput["fcflag"] = 1;



                // As in the quantity path, the row is written before the deferred dialog opens.
                Form.MainGrid.ModifyRowData(AppendRowIndex, rowData, true);
                this.Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.MainGrid.SetSelectedRowIndex(AppendRowIndex, false);
                    Form.MainGrid.FocusSelectedRowColumn("total");
                    // Unlike the location-managed branch above, this picker is not given the
                    // product id, and its choice feeds the batch dialog.
                    if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(Form.PageParams.GetValue<string>("ktypeid")))
                    {
                        TcBasePageAction actionTC = new TcBasePageAction();
                        GraspXWSelectorEdit editor = new GraspXWSelectorEdit();
                        editor.TypeName = "sltype";
                        SelectorMode tcselector = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
                        tcselector.Units.Add(SelectorUnit.Required);
                        tcselector.KtypeId = Form.PageParams.GetValue<string>("ktypeid", string.Empty);
                        editor.Mode = tcselector;
                        actionTC.Form.Tag = editor;
                        actionTC.PageParams["basetype"] = "sl";

                        actionTC.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            IHashObjectList list = ((TcBasePageAction)actionTC.Form.Action).ReturnRowDataList;
                            Form.PageParams["sltypeid"] = list[0].GetValue<string>("sltypeid").ToString();
                            objInput["sltypeid"] = Form.PageParams.GetValue<string>("sltypeid", string.Empty);
                            BatchDetailsShow(pTypeID, objInput, AppendRowIndex, rowData);
                        };

                        actionTC.ExecuteModal();
                        return;
                    }

                    BatchDetailsShow(pTypeID, objInput, AppendRowIndex, rowData);
                });
                // Same rule as in the quantity path: an extra row is appended only for a new
                // target row at index 16 or above.
                if (AppendRowIndex >= 16 && existRowIndex == -1)
                {
                    Form.MainGrid.AppendRowData(null, true);
                }

            }
         
        }


        /// <summary>
        /// Opens the batch dialog for a newly chosen product. With TraDevVersion 4 and a
        /// location-managed product, CheckGoodsBatchKWAction is used and read when it closes.
        /// Otherwise, CheckGoodsBatchPhysicalAction is used and read on Ok. Neither branch changes
        /// the row's total.
        /// </summary>
        private void BatchDetailsShow(String pTypeID, IHashObject objInput, Int32 rowIndex, IHashObject rowData)
        {
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(pTypeID))
            {
                CheckGoodsBatchKWAction GoodsBatchKWAction = new CheckGoodsBatchKWAction();
                // CopyTo copies the entries into the dialog's own PageParams, while the other
                // branch hands over objInput itself.
                objInput.CopyTo(GoodsBatchKWAction.PageParams);

                // Closed fires however the dialog is closed, so a dialog that leaves no allQty
                // writes 0 into iniqty.
                GoodsBatchKWAction.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    rowData["iniqty"] = GoodsBatchKWAction.PageParams.GetValue<Decimal>("allQty", 0);
                    Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                };
                GoodsBatchKWAction.ExecuteModal();
            }
            else
            {
                CheckGoodsBatchPhysicalAction action3 = new CheckGoodsBatchPhysicalAction();
                action3.PageParams = objInput;
                action3.ExecuteModal();
                action3.Form.Ok += delegate(object sender3, CancelEventArgs e3)
                {
                    // The physical batch dialog returns the summed quantity as allQty and may
                    // change the row's product id.
                    rowData["iniqty"] = action3.PageParams["allQty"];
                    rowData["ptypeid"] = action3.PageParams["ptypeid"];
                    Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                };
            }


        }


        /// <summary>
        /// 显示批次录入界面
        /// </summary>
        /// <param name="goodsorderid">订单id</param>
        /// <param name="rowIndex">正确行索引</param>
        /// <param name="rowData">正确行数据</param>
        /// <param name="objParam">进入批次界面所需参数</param>
        private void ShowKwDetail(int goodsorderid, int rowIndex, IHashObject rowData, IHashObject objParam)
        {
            // Opens the location-detail dialog. On Ok, the row takes quantity, total and location
            // string from the dialog's Return properties, along with the given order id, and is
            // rewritten at rowIndex.
            KwTypeDetailAction actionKw = new KwTypeDetailAction();

            objParam.CopyTo(actionKw.PageParams);
            actionKw.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The location id is taken from the page parameters, where the location picker
                // stores its choice; when no picker ran for this product, whatever value is
                // already there is used.
                rowData["sltypeid"] = Form.PageParams.GetValue<string>("sltypeid", string.Empty);
                rowData["iniqty"] = actionKw.ReturnQty;
                rowData["total"] = actionKw.ReturnTotal;
                rowData["szkwstr"] = actionKw.ReturnKwIDQtys;
                rowData["goodsorderid"] = goodsorderid;
                Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
            };
            actionKw.ExecuteModal();
        }

        /// <summary>
        /// Before the selection leaves a row, a row whose code or name is blank is cleared; a null
        /// or empty row is ignored.
        /// </summary>
        internal void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            var rowDataItem = Form.MainGrid.SelectedRowData;
            if (rowDataItem == null || rowDataItem.Count == 0)
            {
                return;
            }
            var pusercode = rowDataItem.GetValue<string>("pusercode");
            var pfullname = rowDataItem.GetValue<string>("pfullname");
            if (string.IsNullOrEmpty(pusercode) || string.IsNullOrEmpty(pfullname))
            {
                Form.MainGrid.ClearSelectedRowData();
                return;
            }
        }


        /// <summary>
        /// 数据修改入口，双击批次列
        /// </summary>
        internal void DoChangeData(object sender, EventArgs e)
        {

            // Rows without a product id are ignored, so double-clicking a blank row does nothing.
            IHashObject rowData = Form.MainGrid.SelectedRowData;
            if (rowData.GetValue<string>("ptypeid", string.Empty) == string.Empty)
            {
                return;
            }
            ChangeData(rowData);
        }

        /// <summary>
        /// Reopens the entry dialog for a row that is already filled, starting from its current
        /// iniqty and total. It mirrors TcSearchPtype, but it edits the selected row in place and
        /// never appends rows.
        /// </summary>
        private void ChangeData(IHashObject rowData)
        {
            var costmode = rowData.GetValue<string>("costmode");
            IHashObject objInput = new HashObject();
            var rowIndex = Form.MainGrid.SelectedRowIndex;
            objInput["costmode"] = costmode;
            objInput["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            objInput["dQtyBak"] = rowData.GetValue<Decimal>("iniqty", 0);
            objInput["dTotalBak"] = rowData.GetValue<Decimal>("total", 0);
            if (costmode == "0")
            {
                var ptypeid = rowData.GetValue<string>("ptypeid");
                // Whether the product is location-managed comes from the cached base information
                // under "cakwmancode", defaulting to 0.
                var kwmancode = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid).GetValue<int>("cakwmancode", 0);
                var szkwstr = rowData.GetValue<string>("szkwstr", string.Empty).ToString();
                var goodsorderid = rowData.GetValue<int>("goodsorderid", 0);

                objInput["tempptypeid"] = ptypeid;
                objInput["CFlag"] = 1;
                objInput["lMode"] = System.Convert.ToInt32(costmode);
                objInput["pgmancode"] = 0;
                objInput["mxm"] = string.Empty;
                objInput["dholqty"] = string.Empty;
                objInput["dholInqty"] = string.Empty;
                objInput["SnDetail"] = string.Empty;
                objInput["SnDemo"] = string.Empty;
                objInput["snManCode"] = 0;
                objInput["ptypetype"] = 0;
                objInput["kwmancode"] = kwmancode;
                objInput["szkwstr"] = szkwstr;
                objInput["goodsorderid"] = goodsorderid;
                // Rewrites the row with its own data before the deferred dialog opens.
                Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                //订单开启时弹出数量录入页面
                this.Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.MainGrid.SetSelectedRowIndex(rowIndex, false);
                    Form.MainGrid.FocusSelectedRowColumn("total");
                    // The location dialog is used only for products that are not location-managed.
                    // Location-managed products fall to the plain dialog here, rather than to
                    // KwTypeDetailAction as in TcSearchPtype.
                    if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(Form.PageParams.GetValue<string>("ktypeid", string.Empty)) && !ClientBillUtils.IsKwManCode(ptypeid))
                    {
                        ModifyinitQtySLPhysicalAction actionSL = new ModifyinitQtySLPhysicalAction();
                        actionSL.PageParams = objInput;
                        actionSL.PageParams["ptypeid"] = ptypeid;
                        // hasdata and the row's existing sldetails let the dialog start from the
                        // previously entered per-location values.
                        actionSL.PageParams["hasdata"] = true;
                        actionSL.PageParams["sldetails"] = rowData.GetValue<IList>("sldetails");
                        actionSL.ExecuteModal();
                        actionSL.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            rowData["iniqty"] = actionSL.PageParams["dQtyBak"];
                            rowData["total"] = actionSL.PageParams["dTotalBak"];
                            rowData["ptypeid"] = actionSL.PageParams["tempptypeid"];
                            rowData["szkwstr"] = actionSL.PageParams["szkwstr"];
                            rowData["goodsorderid"] = actionSL.PageParams["goodsorderid"];
                            rowData["sldetails"] = actionSL.PageParams.GetValue<IList>("sldetails", null);
                            Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                        };
                    }
                    else
                    {
                        ModifyInitQtyPhysicalAction action2 = new ModifyInitQtyPhysicalAction();
                        action2.PageParams = objInput;
                        action2.ExecuteModal();
                        action2.Form.Ok += delegate(object sender2, CancelEventArgs e2)
                        {
                            // The plain dialog's Ok updates quantity, total and location string
                            // but leaves ptypeid and goodsorderid as they were.
                            rowData["iniqty"] = action2.PageParams["dQtyBak"];
                            rowData["total"] = action2.PageParams["dTotalBak"];
                            rowData["szkwstr"] = action2.PageParams["szkwstr"];
                            Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                        };
                    }
                });
            }
            else
            {
                objInput["ptypeid"] = rowData.GetValue<string>("ptypeid");
                objInput["btypeid"] = string.Empty;
                objInput["lmode"] = System.Convert.ToInt32(costmode);
                // Same batch parameters as in TcSearchPtype, except that no fcflag is sent.
                objInput["cmode"] = SysData.GetSysData("iniover").ToString() == "0" ? "W" : "R";
                objInput["clib"] = "I";
                objInput["pdmode"] = "PY"; //单据类型，期初为PY

                string szRight = (CarpaClient.Common.LimitUtils.Limit(736, CarpaServer.Common.Proxy.OperatorLimit.CanEditDiscount, 0) ? "1" : "0");
                szRight += (CarpaClient.Common.LimitUtils.Limit(736, CarpaServer.Common.Proxy.OperatorLimit.CanEditAmount, 0) ? "1" : "0");
                objInput["szrightmodify"] = szRight;

                Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                this.Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.MainGrid.SetSelectedRowIndex(rowIndex, false);
                    Form.MainGrid.FocusSelectedRowColumn("total");
                    if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(Form.PageParams.GetValue<string>("ktypeid")))
                    {
                        TcBasePageAction actionTC = new TcBasePageAction();
                        GraspXWSelectorEdit editor = new GraspXWSelectorEdit();
                        editor.TypeName = "sltype";
                        SelectorMode tcselector = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
                        tcselector.Units.Add(SelectorUnit.Required);
                        tcselector.KtypeId = Form.PageParams.GetValue<string>("ktypeid", string.Empty);
                        editor.Mode = tcselector;
                        actionTC.Form.Tag = editor;
                        actionTC.PageParams["basetype"] = "sl";

                        actionTC.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            IHashObjectList list = ((TcBasePageAction)actionTC.Form.Action).ReturnRowDataList;
                            // Here the picked location goes only into objInput;
                            // Form.PageParams["sltypeid"] is not changed.
                            objInput["sltypeid"] = list[0].GetValue<string>("sltypeid").ToString();
                            ChangeDataBatchShow(rowData, objInput, rowIndex);
                        };
                        actionTC.ExecuteModal();
                        return;
                    }
                    ChangeDataBatchShow(rowData, objInput, rowIndex);
                });


            }
        }


        /// <summary>
        /// Opens the batch dialog for an existing row. The location-managed branch also takes
        /// allTotal into total and resets totalqty to "0", while the physical branch updates iniqty
        /// only.
        /// </summary>
        private void ChangeDataBatchShow(IHashObject rowData, IHashObject objInput, Int32 rowIndex)
        {
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(objInput.GetValue<string>("ptypeid")))
            {
                CheckGoodsBatchKWAction GoodsBatchKWAction = new CheckGoodsBatchKWAction();
                objInput.CopyTo(GoodsBatchKWAction.PageParams);
                GoodsBatchKWAction.Form.Closed += delegate(object sender1, EventArgs e1)
                {

                    rowData["iniqty"] = GoodsBatchKWAction.PageParams.GetValue<Decimal>("allQty", 0);
                    rowData["total"] = GoodsBatchKWAction.PageParams.GetValue<Decimal>("allTotal", 0);
                    rowData["totalqty"] = "0";
                    Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                };
                GoodsBatchKWAction.ExecuteModal();
            }
            else
            {
                CheckGoodsBatchPhysicalAction action3 = new CheckGoodsBatchPhysicalAction();
                action3.PageParams = objInput;
                action3.ExecuteModal();
                action3.Form.Ok += delegate(object sender3, CancelEventArgs e3)
                {
                    rowData["iniqty"] = action3.PageParams["allQty"];
                    Form.MainGrid.ModifyRowData(rowIndex, rowData, true);
                };
            }

        }

        /// <summary>
        /// After confirmation, if the grid holds any cost-mode "0" rows, every filled row is
        /// written first, and the warehouse picker opens after the "saved" message. If there are
        /// none, the picker opens directly.
        /// </summary>
        internal void DoSelect(object sender, EventArgs e)
        {
            GraspMessageBox.ConfirmOk("请确认您要选择仓库吗?", () =>
            {
                var aa = IsNullGrid();
                if (aa == false)
                {
                    // Guards against writing when the iniover setting is not "0".
                    UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统已开账，不能修改期初！");
                    // If any row fails to write, the method returns without opening the picker,
                    // and the grid keeps its rows.
                    var bb = WriteAllDataWithSN();
                    if (bb == false)
                    {
                        return;
                    }
                    else
                    {
                        GraspMessageBox.Show("数据已保存！", () =>
                        {
                            //这里KTYPETC是仓库选择框
                            KtypeTC();
                        });
                    }
                }
                else
                {
                    //这里KTYPETC是仓库选择
                    KtypeTC();
                }
            });
        }

        /// <summary>
        /// Empties the grid and rebuilds blank rows before the picker opens, so entered rows are
        /// dropped whether or not a warehouse is chosen. IniForm re-reads ktypeid while it still
        /// names the old warehouse; only Ok replaces it.
        /// </summary>
        private void KtypeTC()
        {
            manClear();
            IniForm();
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit editor = new GraspXWSelectorEdit();
            editor.TypeName = "ktype";
            editor.ModeName = "konestop";
            action.Form.Tag = editor;
            action.PageParams["basetype"] = "k";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "ktype";
            action.PageParams["displaystop"] = 1;
            action.PageParams["ktypeid"] = string.Empty;
            
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObjectList list = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                //打印时用到
                Form.PageParams["ktypeid"] = list[0].GetValue<string>("ktypeid");
                // An empty warehouse name is shown as "全部仓库".
                Form.PageParams["kfullname3"] = list[0].GetValue<string>("kfullname") == string.Empty ? "全部仓库" : list[0].GetValue<string>("kfullname");
                // szKRecno is what WriteDataWithSN and BatchDetailsShowBak use, so it must follow
                // the newly chosen warehouse.
                szKRecno = Form.PageParams.GetValue<string>("ktypeid");
                this.Form.Ktype.Text = "仓库：" + Form.PageParams["kfullname3"];
            };
            action.ExecuteModal();
        }

        /// <summary>
        /// Entry for the batch button. It ignores a missing row, a row with at most one entry, or a
        /// row without a product id. It rejects cost mode "0" and otherwise hands off to
        /// WriteDataBak.
        /// </summary>
        internal void DoDetail(object sender, EventArgs e)
        {
            if (Form.MainGrid.SelectedRowData == null)
            {
                return;
            }
            else
            {
                if (Form.MainGrid.SelectedRowData.Count <= 1)
                {
                    return;
                }
                var psRecno = Form.MainGrid.SelectedRowData.GetValue<string>("ptypeid", string.Empty).ToString();
                if (string.IsNullOrEmpty(psRecno))
                {
                    return;
                }
                var metriccostmethod = Form.MainGrid.SelectedRowData.GetValue<string>("costmode", string.Empty).ToString();


                UIUtils.CheckError(metriccostmethod == "0", "该商品成本算法是加权平均法，不能查看批次！");

                var bb = WriteDataBak();
                UIUtils.CheckError(!bb, "数据保存失败！");
            }
        }

        internal void DoSave(object sender, EventArgs e)
        {
            // The result of SaveData is not used by this handler.
            var save = SaveData();
        }



        /// <summary>
        /// 判断序列号选择中是否有重复的rowindex
        /// </summary>
        /// <param name="pTypeID"></param>
        /// <param name="rowIndex"></param>
        /// <returns>返回重复的rowindex，没有返回-1</returns>
        private Int32 GetRowIndexById(String pTypeID, Int32 rowIndex)
        {
            // Scans the whole grid for the first row other than rowIndex whose ptypeid equals
            // pTypeID. For example, ids [X, "", X] with rowIndex 0 and X give 2, and no match
            // gives -1. Each row is cast to HashObject.
            Int32 existRowIndex = -1;
            IList list = Form.MainGrid.DataSource;
            HashObject rowData = new HashObject();
            for (Int32 i = 0; i < list.Count; i++)
            {
                if (i != rowIndex)
                {
                    rowData = (HashObject)list[i];
                    String szptypeid = rowData.GetValue<String>("ptypeid", string.Empty);
                    if (szptypeid == pTypeID)
                    {
                        existRowIndex = i;
                        break;
                    }
                }
            }
            return existRowIndex;
        }


        /// <summary>
        /// 期初都还没保存，点击批次按钮也会走这个方法
        /// </summary>
        /// <returns></returns>
        private Boolean WriteDataBak()
        {
            // The selected row's product and cost mode are copied into fields, which
            // BatchDetailsShowBak reads once the location is chosen.
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统已开账，不能修改期初！");
            // Reads the product id and cost mode of the selected row.
            szPRecno = Form.MainGrid.SelectedRowData.GetValue<String>("ptypeid", string.Empty).ToString();
            //期初需要通过这个方法获取当前行的商品的信息
            lMode = Form.MainGrid.SelectedRowData.GetValue<Int32>("costmode", 0);
            // No product id or cost mode 0 returns true without opening any dialog.
            if (string.IsNullOrEmpty(szPRecno) || lMode == 0)
            {
                return true;
            }
            // Same two-character rights string as in TcSearchPtype; both rights granted gives
            // "11".
            var szRight = CarpaClient.Common.LimitUtils.Limit(736, CarpaServer.Common.Proxy.OperatorLimit.CanEditDiscount, 0) ? "1" : "0";
            
            szRight = CarpaClient.Common.LimitUtils.Limit(736, CarpaServer.Common.Proxy.OperatorLimit.CanEditAmount, 0) ? szRight + "1" : szRight + "0";

            // For a warehouse with stock locations, a location is picked first and stored in
            // PageParams; otherwise, whatever "sltypeid" the page parameters hold (empty by
            // default) is passed on.
            if (SysCon.UseStockLocation && ClientBillUtils.IsSLKtype(PageParams.GetValue<string>("ktypeid")))
            {
                TcBasePageAction actionTC = new TcBasePageAction();
                GraspXWSelectorEdit editor = new GraspXWSelectorEdit();
                editor.TypeName = "sltype";
                SelectorMode tcselector = GraspSelectorManager.FindSelector("ktype", "ktypeselectall").Clone();
                tcselector.Units.Add(SelectorUnit.Required);
                tcselector.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
                editor.Mode = tcselector;
                actionTC.Form.Tag = editor;
                actionTC.PageParams["basetype"] = "sl";

                actionTC.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    IHashObjectList list = ((TcBasePageAction)actionTC.Form.Action).ReturnRowDataList;
                    PageParams["sltypeid"] = list[0].GetValue<string>("sltypeid").ToString();

                    BatchDetailsShowBak(szRight, PageParams.GetValue<string>("sltypeid", string.Empty));
                };
                actionTC.ExecuteModal();
            }
            else
            {
                BatchDetailsShowBak(szRight, PageParams.GetValue<string>("sltypeid", string.Empty));
            }
            // Returns true as soon as the dialogs are opened; their results reach the grid later
            // through the callbacks.
            return true;

        }
        /// <summary>
        /// Builds the batch parameters from lMode, szKRecno and szPRecno rather than from a row.
        /// Its callbacks write into whichever row is selected when the dialog finishes, resetting
        /// totalqty to "0". fcflag is sent as the string "1" here.
        /// </summary>
        private bool BatchDetailsShowBak(String szRight, string sltypeid)
        {
            IHashObject objInput = new HashObject();
            objInput["costmode"] = lMode;
            objInput["ktypeid"] = szKRecno;
            objInput["ptypeid"] = szPRecno;
            objInput["btypeid"] = string.Empty;
            objInput["lmode"] = lMode;
            objInput["cmode"] = SysData.GetSysData("iniover").ToString() == "0" ? "W" : "R";
            objInput["clib"] = "I";
            objInput["pdmode"] = "PY";
            objInput["szrightmodify"] = szRight;
            objInput["fcflag"] = "1";
            objInput["sltypeid"] = sltypeid;
            if (SysData.TraDevVersion == 4 && ClientBillUtils.IsKwManCode(szPRecno))
            {
                CheckGoodsBatchKWAction GoodsBatchKWAction = new CheckGoodsBatchKWAction();
                objInput.CopyTo(GoodsBatchKWAction.PageParams);
                GoodsBatchKWAction.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    Int32 nRowIndex = Form.MainGrid.SelectedRowIndex;
                    IHashObject rowData = Form.MainGrid.SelectedRowData;
                    rowData["iniqty"] = GoodsBatchKWAction.PageParams.GetValue<Decimal>("allQty", 0);
                    rowData["totalqty"] = "0";
                    Form.MainGrid.ModifyRowData(nRowIndex, rowData, true);
                };
                GoodsBatchKWAction.ExecuteModal();
                return true;
            }
            else
            {
                CheckGoodsBatchPhysicalAction action3 = new CheckGoodsBatchPhysicalAction();
                action3.PageParams = objInput;
                action3.ExecuteModal();
                action3.Form.Ok += delegate(object sender3, CancelEventArgs e3)
                {
                    Int32 nRowIndex = Form.MainGrid.SelectedRowIndex;
                    IHashObject rowData = Form.MainGrid.SelectedRowData;
                    rowData["iniqty"] = action3.PageParams["allQty"];
                    rowData["totalqty"] = "0";
                    Form.MainGrid.ModifyRowData(nRowIndex, rowData, true);
                };
            }
            return true;
        }

        /// <summary>
        /// 保存时候的处理
        /// </summary>
        /// <returns></returns>
        private bool SaveData()
        {
            // IntNum counts rows with a product and cost mode "0", and IntNumBak counts rows with
            // a product and any other non-empty cost mode.
            Int32 IntNum = 0;
            Int32 IntNumBak = 0;
            //判断是否有录入的商品，有返回行数
            var VarRow = Form.MainGrid.DataSource;
            for (Int32 i = 0; i < VarRow.Count; i++)
            {
                HashObject rowData1 = (HashObject)VarRow[i];
                String pTypeID1 = rowData1.GetValue<string>("ptypeid", string.Empty).ToString();
                var metriccostmethod = rowData1.GetValue<string>("costmode", string.Empty).ToString().ToString();
                if (!string.IsNullOrEmpty(pTypeID1) && metriccostmethod == "0")
                {
                    IntNum += 1;
                }
                if (!string.IsNullOrEmpty(pTypeID1) && metriccostmethod != "0" && !string.IsNullOrEmpty(metriccostmethod))
                {
                    IntNumBak += 1;
                }
            }
            //如果无行录入，则直接返回true启动关闭按钮关闭窗口。否则返回false。
            if (IntNum == 0)
            {
                //这是为了路过刚进来时没有期初的参数录入行的那种保存操作
                if (IntNumBak > 0)
                {
                    GraspMessageBox.Show("数据已保存！");
                }
                // With no cost-mode "0" rows nothing is sent: the "saved" message appears only if
                // batch-mode rows exist, and either way true is returned.
                return true;
            }
            // The iniover check is reached only when there are quantity rows to send.
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统已开账，不能修改期初！");
            Int32 IntCount2 = VarRow.Count;
            // Every row with a product id is passed on, including batch-mode rows, which
            // WriteDataWithSN skips. The loop stops at the first false; rows already sent remain
            // written.
            for (Int32 i = 0; i < IntCount2; i++)
            {
                HashObject rowData1 = (HashObject)VarRow[i];
                String pTypeID1 = rowData1.GetValue<String>("ptypeid", string.Empty).ToString();
                if (!string.IsNullOrEmpty(pTypeID1))
                {
                    if (WriteDataWithSN(rowData1) == false)
                    {
                        return false;
                    }
                }
            }

            GraspMessageBox.Show("数据已保存！");
            return true;
        }

        /// <summary>
        /// Sends one row to the server. Rows are skipped with true when cMychar is not 'P' or the
        /// cost mode is 1, 2 or 3, so cost mode 0 and any other value are written.
        /// </summary>
        private Boolean WriteDataWithSN(IHashObject rowData)
        {
            //试算平衡控制期初什么时候能进
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "系统已开账，不能修改期初！");

                Int32 costmode = rowData.GetValue<Int32>("costmode", 0);
                if (cMychar == 'P' && costmode != 1 && costmode != 2 && costmode != 3)
                {
                    #region 商品
                    String ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
                    if (string.IsNullOrEmpty(ptypeid))
                    {
                        return false;
                    }

                    var szkwstr1 = rowData.GetValue<string>("szkwstr", string.Empty);

                    // Quantity, total and holding quantity are read as doubles, and a zero
                    // quantity is rejected through CheckError.
                    var iniQty = rowData.GetValue<Double>("iniqty", 0);
                    var total = rowData.GetValue<Double>("total", 0);
                    var holInqty = rowData.GetValue<Double>("totalqty", 0);
                    // A fixed -10 is sent as the order id; the row's goodsorderid is not read
                    // here.
                    Int32 goodsorderid = -10;
                    UIUtils.CheckError(iniQty == 0, "数量不合法!");
                    // The warehouse comes from szKRecno, not from the page parameters.
                    var ktypeid = szKRecno;
                    // A row carrying "sldetails" is saved with ModInitPhysicalStocksSL along with
                    // those details; otherwise ModInitPhysicalStocks is used.
                    var SnDetails = rowData.GetValue<IList>("sldetails", null);
                    IHashObject outQty = new HashObject();
                    outQty["ptypeid"] = ptypeid;
                    outQty["ktypeid"] = ktypeid;
                    outQty["qty"] = iniQty;
                    outQty["total"] = total;
                    outQty["memo"] = string.Empty;
                    outQty["jobnumber"] = string.Empty;
                    outQty["holInqty"] = holInqty;
                    outQty["sndetails"] = null;
                    outQty["goodsorderid"] = goodsorderid;
                    outQty["szkwstr"] = szkwstr1;
                    outQty["sltypeid"] = rowData.GetValue<string>("sltypeid", string.Empty);
                    // A new proxy is created per row, and the results of the calls are not checked
                    // before returning true.
                    IniPhysicalStockServiceProxy proxy1 = new IniPhysicalStockServiceProxy();
                    if (SnDetails != null)
                    {
                        outQty["sldetails"] = SnDetails;
                        proxy1.ModInitPhysicalStocksSL(outQty);
                    }
                    else
                    {
                        proxy1.ModInitPhysicalStocks(outQty);
                    }
                    #endregion
                }
            return true;
        }

        /// <summary>
        /// 关闭时判断数据是否保存
        /// </summary>
        /// <returns></returns>
        private Boolean WriteAllDataWithSN()
        {
            // Sends every row with a product id through WriteDataWithSN, with no counting or
            // message, and stops at the first false.
            var varRow = this.Form.MainGrid.DataSource;
            for (var i = 0; i < varRow.Count; i++)
            {
                HashObject rowData1 = (HashObject)varRow[i];
                String pTypeID1 = rowData1.GetValue<string>("ptypeid", string.Empty).ToString();
                if (!string.IsNullOrEmpty(pTypeID1))
                {
                    var bss = WriteDataWithSN(rowData1);
                    if (bss == false)
                        return false;
                }
            }
            return true;
        }

        private void manClear()
        {
            IList list = new ArrayList();
            // The grid is left with no rows at all until IniForm runs again.
            Form.MainGrid.DataSource = list;
        }
        /// <summary>
        /// 判断grid是否数据全部为空
        /// </summary>
        /// <returns></returns>
        private bool IsNullGrid()
        {
            // Counts only rows that have a product and cost mode "0". For example, a grid holding
            // just two batch-mode rows counts 0 and is reported as empty.
            var intCount31 = 0;
            IList list3 = Form.MainGrid.DataSource;
            for (Int32 i = 0; i < list3.Count; i++)
            {
                HashObject pSelData = (HashObject)list3[i];
                var pTypeID1 = pSelData.GetValue<string>("ptypeid", string.Empty).ToString();
                var metriccostmethod = pSelData.GetValue<string>("costmode", string.Empty).ToString();
                if (!string.IsNullOrEmpty(pTypeID1) && metriccostmethod == "0")
                {
                    intCount31 += 1;
                }
            }
            var isnodata = true;
            isnodata = intCount31 == 0 ? true : false;
            return isnodata;
        }

        /// <summary>
        /// Once a code cell has held a value, any new value is replaced by the cached code of the
        /// row's product, so the code cannot be retyped over an existing product. A first entry
        /// into an empty cell is kept.
        /// </summary>
        internal void DoCodeRowChange(object sender, ColumnChangeEventArgs e)
        {
            if (CustomString.Empty(e.OldValue.ToString()))
            {
                return;
            }
            string ptypeid = (e.RowData as IHashObject).GetValue<string>("ptypeid", string.Empty);
            e.Value = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pusercode").ToString();
        }

        /// <summary>
        /// Same rule for the name column, using the cached full name of the row's product.
        /// </summary>
        internal void DoNameRowChange(object sender, ColumnChangeEventArgs e)
        {
            if (CustomString.Empty(e.OldValue.ToString()))
            {
                return;
            }
            string ptypeid = (e.RowData as IHashObject).GetValue<string>("ptypeid", string.Empty);
            e.Value = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname").ToString();
        }

        internal void FormCancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling is delegated to the form's own DoCancel.
            this.Form.DoCancel();
        }


        /// <summary>
        /// Binds this action to an existing form instance.
        /// </summary>
        public PtypeEditInputPhysicalAction(PtypeEditInputPhysicalForm form)
            : base(form)
        {
        }

        public PtypeEditInputPhysicalAction()
        {
        }

        /// <summary>
        /// 创建窗体实例
        /// </summary>
        /// <returns></returns>
        protected override PtypeEditInputPhysicalForm CreateForm()
        {
            // The page layout is loaded from the gaml resource at this path.
            return GamlReader.LoadForm<PtypeEditInputPhysicalForm>("Init/PtypeEditInputPhysical.gaml");
        }
    }
}
