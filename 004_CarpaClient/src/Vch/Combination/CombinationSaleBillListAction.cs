/*
 * Drives the combination-product sale order list and the order-list grid behind it. The concrete
 * action sets up captions, column visibility and money masking from permissions and server flags,
 * then hands off to the generic base. The base reads rows selected in the grid named "grid" and
 * checks each one with UIUtils.CheckError. It then builds one command per row, asks for
 * confirmation, sends the batch through the order service and refreshes the pager once the result
 * message is closed. Bill pages and modal actions opened from the list refresh the grid when they
 * close or confirm. The stop flag read in Initialize is used later by doInput's Ok handler.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaServer.Vch.Combination.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Controls;

namespace CarpaClient.Vch.Combination
{
    /// <summary>
    /// Closes the generic base over the combination sale list form and its service proxy, and adds
    /// the page setup, permission overrides, bill entry and bill opening for this list.
    /// </summary>
    public class CombinationSaleBillListAction : CombinationSaleBillListAction<CombinationSaleBillListForm, CombinationSaleBillListServiceProxy>
    {
        #region 右键菜单
        /// <summary>
        /// CsShowIndex is set before base.Initialize so the base setup runs with it already on.
        /// </summary>
        public override void Initialize()
        {
            this.CsShowIndex = true;
            base.Initialize();
            // Form.type first gets the raw page type, but "yapisale" is then turned into "sale"
            // and written back at the end. So a "yapisale" page finishes with Form.type "sale",
            // and the masking checks below treat it as a sale list.
            string type = base.PageParams.GetValue<string>("type");
            Form.type.Value = type;
            if (type == "yapisale")
                type = "sale";

            Form.btnEditcomment.IsVisible = Limit.LIMIT_SALE_ALLOWEDITCOMBSETSUMMARY;
            Form.Title = "组合品销售订单查询";
          
            Form.grid.Columns["ntotalinmoney"].Caption = "订金实收金额";
            Form.lblReport.Text = "组合品销售订单查询";
            Form.tReport.ReportName = "组合品销售订单查询";
            Form.grid.Columns["reachdate"].Caption = "交货日期";

            Form.grid.Columns["reachqty"].Caption = "已发货数量";
            Form.grid.Columns["noreachqty"].Caption = "未发货数量";

            Form.grid.Columns["reachmoney"].Caption = "已发货金额";
            Form.grid.Columns["noreachmoney"].Caption = "未发货金额";

            Form.grid.Columns["type"].IsVisible = false;

            // Money columns show "****" only when the user lacks cost-price permission and the
            // type is "buy". Otherwise ReplaceText is empty. For example, a "sale" or "yapisale"
            // page is never masked.
            Form.grid.Columns["ordermoney"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE && type == "buy" ? "****" : "";
            Form.grid.Columns["reachmoney"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE && type == "buy" ? "****" : "";
            Form.grid.Columns["noreachmoney"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE && type == "buy" ? "****" : "";
            // Kept in the stop field and read later in doInput to decide whether the free-stop
            // button is shown.
            stop = Convert.ToBoolean(ServerContext["stopVisible"]);
            string selectedValue = base.PageParams.GetValue<string>("radioname");

            // The lock-number column appears only when both the freeze-check permission and the
            // server's showLock flag are true.
            Form.grid.Columns["locknumber"].IsVisible = Limit.LIMIT_COMBINATION_PRODUCT_SETSALEORDERBILL_FROZE_CHECK && Convert.ToBoolean(ServerContext["showLock"]);

            Form.type.Value = type;
        }
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // Only the combination order bill export permission decides this.
            return Limit.LIMIT_REPORTCOMBSET_ORDERBILL_EXPORT;
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // Only the combination order bill print permission decides this.
            return Limit.LIMIT_REPORTCOMBSET_ORDERBILL_PRINT;
        }

        /// <summary>
        /// 开单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInput(object sender, EventArgs e)
        {
            // Opens the bill input action with the current list type and notre "1". When that
            // dialog confirms, its page parameters become the new query conditions for the grid.
            var action = ObjectFactory.Create<PageAction>(typeof(CombinationSaleBillInputAction));
            ((Dictionary<string, object>)action.PageParams)["type"] = Form.type.Value;
            ((Dictionary<string, object>)action.PageParams)["notre"] = "1";

            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject defaultCons = action.Form.PageParams;
                bool isStop = Limit.LIMIT_SALE_ALLOWSTOPCOMBSETBILL;
                string radioname = defaultCons.GetValue<string>("radioname");

                // The stop and free-stop buttons follow the radioname chosen in the dialog. For
                // example, with radioname "2", btnStop is hidden and btnFreeStop shows only if
                // stop is true. An unrecognised radioname also hides btnFreeStop.
                Form.btnStop.IsVisible = isStop && radioname != "2";
                Form.btnFreeStop.IsVisible = this.stop && (radioname == "0" || radioname == "1" || radioname == "2");

                GridPagerRefresh.doGridPagerRefresh(defaultCons, null, null, Form.grid);
            };
        }

        public void doShowBill(object sender, EventArgs e)
        {
            // Reads the raw page type, which Initialize does not change for "Csale". Other types
            // fall through and nothing opens.
            string type = base.PageParams.GetValue<string>("type");
            if (type == "Csale")
            {
                if (Limit.LIMIT_COMBSET_ORDERBILL_QUERY)
                {
                    // With edit permission the bill goes through doEdit's editability check.
                    // Without it, the selected row opens read-only.
                    if (Limit.LIMIT_COMBSET_ORDERBILL_EDIT)
                    {
                        //修改
                        doEdit(sender, e);
                    }
                    else
                    {
                        //只读
                        IHashObject row = this.Form.grid.SelectedRowData;
                        ShowModalBill(row);
                    }
                }
            }
        }

        #endregion

        public CombinationSaleBillListAction(CombinationSaleBillListForm form)
            : base(form)
        {
        }
        public CombinationSaleBillListAction()
            : base()
        { }

        /// <summary>
        /// The form layout is loaded from the gaml file rather than built in code.
        /// </summary>
        protected override CombinationSaleBillListForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationSaleBillListForm>("Vch/Combination/CombinationSaleBillList.gaml");
        }
    }

    /// <summary>
    /// 订单列表的处理(组合品销售订单查询与订单查询 J_SearchOrderBillBaseAction 共用)：以窗体上名为 grid 的表格
    /// 与订单服务(IOrderBillListService：CombinationSaleBillListServiceProxy、J_SearchOrderBillBaseServiceProxy)工作。
    /// </summary>
    public class CombinationSaleBillListAction<TForm, TService> : ReportBasePager<TForm, TService>
        where TForm : Form
        where TService : Carpa.Net.PageServiceProxy, CarpaServer.Vch.Proxy.IOrderBillListService, new()
    {
        /// <summary>
        /// Set from the server's stopVisible flag in the concrete Initialize.
        /// </summary>
        protected bool stop;  //是否中止权限

        /// <summary>订单表格(窗体上名为 grid 的表格)</summary>
        protected RFGrid ListGrid { get { return Form.FindControl<RFGrid>("grid"); } }

        /// <summary>
        /// Rows with ifstop 1 are drawn in red. Setting null for all other rows puts their text
        /// back to the default colour.
        /// </summary>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = ListGrid.GetRowData(e.RowIndex);
            if (row.GetValue<int>("ifstop") == 1)
                e.TextColor = "red";
            else
                e.TextColor = null;
        }

        #region 锁库/解锁

        /// <summary>
        /// 锁库/解锁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLock(object sender, EventArgs e)
        {
            // Rows are gathered into one comma-separated billnumberid string for the lock dialog.
            System.Collections.IList rowlist = ListGrid.SelectedItems;
            UIUtils.CheckError(rowlist.Count == 0, "请选中需要处理的单据！");

            #region 判断选择是否合法

            string codeId = string.Empty;
            foreach (Carpa.Collections.HashObject row in rowlist)
            {
                // A completed order (orderstate "1") in the selection raises the error, so locking
                // is refused for that selection.
                if (row.GetValue<string>("orderstate") == "1")
                {
                    UIUtils.CheckError(true, "所选订单有已完成的，不能进行锁库/解锁操作!");
                }

                codeId = codeId + row["billnumberid"] + ",";

            }
            // With at least one row the string ends in a comma, which is cut off here. For
            // example, ids 12 and 15 give "12,15," and then "12,15".
            codeId = codeId.Substring(0, codeId.LastIndexOf(','));
            #endregion

            // The lock dialog gets the joined ids and orderType 1. When it confirms, a message is
            // shown, the dialog is closed and the pager is refreshed.
            SaleOrderBillLockStockAction ation = ObjectFactory.Create<SaleOrderBillLockStockAction>(typeof(SaleOrderBillLockStockAction));
            ((Dictionary<string, object>)ation.PageParams)["billnumberids"] = codeId;
            ((Dictionary<string, object>)ation.PageParams)["orderType"] = 1;
            ation.ExecuteModal();
            ation.Form.Ok += (sender2, e2) =>
            {
                MessageBox.Show("锁库/解锁操作成功！");
        #endregion

                ation.Form.Close();

                ListGrid.Pager.Refresh();

            };
        }

        /// <summary>
        /// Opens the bill's own page read-only (DraftReadOnly "1"). The page URL comes from the
        /// row's billtype, and a missing URL is reported as an error.
        /// </summary>
        protected void ShowModalBill(IHashObject row)
        {
            IHashObject toPage = CommonUtils.doReturnVchUrl(Convert.ToInt32(row["billtype"]));

            UIUtils.CheckError(toPage["url"] == null, "没有找到单据链接地址！");
            HashObject formParams = new HashObject();
            formParams.Add("BillnumberId", row["billnumberid"].ToString());
            formParams["DraftReadOnly"] = "1";

            Form form = PageManager.ShowPage(toPage["url"].ToString(), formParams);
            form.FormParams["ifClose"] = true;//直接关闭
            // Sale orders that are audited or pending audit also get auditbillisshow on the opened
            // form.
            if (IsSaleOrderAndAudit(row))
            {
                if (formParams.ContainsKey("OrderGridReadOnly"))
                    formParams.Remove("OrderGridReadOnly");
                form.FormParams["auditbillisshow"] = true;
            }

            // Closing the opened bill refreshes the list.
            form.Closed += form_Closed;
            return;
        }

        /// <summary>
        /// Each selected row becomes a "Del" command carrying its billnumberid and billtype. The
        /// whole batch is sent in one BatchExecOrder call with an empty reason.
        /// </summary>
        public void doDel(object sender, EventArgs e)
        {
            System.Collections.IList rowlist = ListGrid.SelectedItems;
            UIUtils.CheckError(rowlist.Count == 0, "请选中需要处理的单据！");

            HashObjectList rowDataList = new HashObjectList();
            #region 选中行数据 
            foreach (HashObject row in rowlist)
            {
                IHashObject cmdHashObject = new HashObject();
                cmdHashObject["exectype"] = "Del";
                // A row is refused if it is audited, completed, or still open (orderstate "0")
                // with a nonzero reachqty. For example, an open order with reachqty 3 has already
                // been used in a bill.
                if (row.GetValue<string>("checkstate", "") == "审核通过单据")
                {
                    UIUtils.CheckError(true, "所选订单有审核通过的不能删除");
                }
                if (row.GetValue<string>("orderstate") == "1")
                {
                    UIUtils.CheckError(true, "所选订单有已完成的，不能删除!");
                }
                if (row.GetValue<string>("orderstate") == "0" && row.GetValue<int>("reachqty") != 0)
                {
                    UIUtils.CheckError(true, "所选订单有在销售/进货开单中被使用过,不能删除！");
                }
                cmdHashObject["billnumberid"] = row["billnumberid"];
                cmdHashObject["billtype"] = row["billtype"];

                rowDataList.Add(cmdHashObject);
            }
            #endregion

            // The server's msg is shown, and the current page is reloaded only after that message
            // is dismissed.
            MessageBoxConfirm.ConfirmOk("您确定删除选择的单据吗？", delegate
            {
                this.Service.BatchExecOrder(rowDataList, "", result =>
                {
                    MessageBox.Show(result["msg"].ToString(), delegate
                    {
                        ListGrid.Pager.RefreshPage();
                    });
                });
            });
        }

        /// <summary>
        /// Builds "Stop" commands for every selected row first. Completed orders are refused before
        /// the reason dialog opens.
        /// </summary>
        public void doStop(object sender, EventArgs e)
        {
            System.Collections.IList rowlist = ListGrid.SelectedItems;
            UIUtils.CheckError(rowlist.Count == 0, "请选中需要处理的单据！");

            HashObjectList rowDataList = new HashObjectList();
            #region 选中行数据 

            foreach (HashObject row in rowlist)
            {
                IHashObject cmdHashObject = new HashObject();
                cmdHashObject["exectype"] = "Stop";
                if (row.GetValue<string>("orderstate") == "1")
                {
                    UIUtils.CheckError(true, "所选订单有已完成的，不能中止!");
                }
                cmdHashObject["billnumberid"] = row["billnumberid"];
                cmdHashObject["billtype"] = row["billtype"];
                rowDataList.Add(cmdHashObject);
            }
            #endregion

            // The stop reason is read from the reason dialog's saved data, with "" when absent. It
            // is passed as BatchExecOrder's second argument after a further confirmation.
            var action = ObjFty.New<StopReasonAction>();
            action.ExecuteModal();
            action.Form.Ok += (seder1, e1) =>
            {
                IHashObject rowResult = action.Form.SaveData();
                string stopreason =  rowResult.GetValue<string>("stopreason","");
                MessageBoxConfirm.ConfirmOk("您确定中止选择的单据吗？", delegate
                {
                    this.Service.BatchExecOrder(rowDataList,stopreason, result =>
                    {
                        MessageBox.Show(result["msg"].ToString(), delegate
                        {
                            ListGrid.Pager.RefreshPage();
                        });
                    });
                });  
            };
          
        }

        /// <summary>
        /// Builds "StopFree" commands. Every selected row must already be stopped, so any row with
        /// ifstop 0 raises the error.
        /// </summary>
        public void doFreeStop(object sender, EventArgs e)
        {
            System.Collections.IList rowlist = ListGrid.SelectedItems;
            UIUtils.CheckError(rowlist.Count == 0, "请选中需要处理的单据！");

            HashObjectList rowDataList = new HashObjectList();
            #region 选中行数据 
            foreach (HashObject row in rowlist)
            {
                IHashObject cmdHashObject = new HashObject();
                
                if (row.GetValue<int>("ifstop") == 0)
                {
                    UIUtils.CheckError(true, "所选订单有未中止的订单不能解除中止");
                }
                cmdHashObject["exectype"] = "StopFree";
                cmdHashObject["billnumberid"] = row["billnumberid"];
                cmdHashObject["billtype"] = row["billtype"];
                rowDataList.Add(cmdHashObject);
            }
            #endregion

            MessageBoxConfirm.ConfirmOk("您确定解除中止选中的单据吗？", delegate
            {
                this.Service.BatchExecOrder(rowDataList, "", result =>
                {
                    MessageBox.Show(result["msg"].ToString(), delegate
                    {
                        ListGrid.Pager.RefreshPage();
                    });
                });
            });
        }

        /// <summary>
        /// Shows the double-click hint only when the matching edit permission is held. "yapisale"
        /// and "sale" use the sale order permission; every other type, including "Csale", uses the
        /// buy order permission.
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            string type = base.PageParams.GetValue<string>("type");
            if (type == "yapisale")
            {
                if (Limit.LIMIT_SALEORDER_EDIT)
                    e.Hint = "鼠标双击修改原始单据";
            }
            else
            {
                if ((type == "sale" && Limit.LIMIT_SALEORDER_EDIT) || (type != "sale" && Limit.LIMIT_BUYORDER_EDIT))
                {
                    e.Hint = "鼠标双击修改原始单据";
                }
            }
        }

        /// <summary>
        /// 销售订单是否待审核状态或者审核状态
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private bool IsSaleOrderAndAudit(IHashObject row)
        {
            // Matches the two check-state texts for audited and pending-audit bills. Any other or
            // missing value gives false.
            return row.GetValue<string>("checkstate") == "审核通过单据" || row.GetValue<string>("checkstate") == "待审核单据";
        }

        /// <summary>
        /// "sale" and "Csale" pick the jtype partner column and grid config 0. Every other type,
        /// including "yapisale", picks gtype and config 1.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            string type = PageParams["type"].ToString();
            bool issale = (type == "sale" || type == "Csale");

            //客户供应者列
            ((XWBaseInfoColumn)ListGrid.Columns["dealbtypeid"]).TypeName = issale ? "jtype" : "gtype";
            ListGrid.ConfigID = issale ? 0 : 1;
        }

        /// <summary>
        /// Rows that are missing or have billtype 0 are ignored. Otherwise the service's
        /// IsOrderCanEdit result chooses how the bill is opened.
        /// </summary>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject row = ListGrid.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<int>("billtype") == 0) return;
            Service.IsOrderCanEdit(row.GetValue<string>("billnumberid"), (result) =>
            {
                // A result of 0 opens the order page directly for editing. A nonzero result means
                // the order is tied to further handling, and the branches below decide between
                // audit view, limited edit and read-only.
                if (result != 0)
                {
                    if (IsSaleOrderAndAudit(row))
                    {
                        SaleOrderShowBill(ListGrid);
                        ListGrid.Pager.Refresh();
                    }
                    //挂起，已审核单据并且可审核不允许修改
                    else if ((Limit.LIMIT_SALELOADORDER_CANMODIFY && result == 1) || (Limit.LIMIT_BUYLOADORDER_CANMODIFY && result == 2))
                    {
                        //弹出订单界面，右侧显示本销售订单
                        string type = PageParams.GetValue<string>("type");
                        if (type == "yapisale")//订单格式
                            ShowBill(row, false);
                        else if (row.GetValue<int>("isyapi", 0) == 1)
                        {
                            //通过组合子品审核的销售开单订单格式
                            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(ListGrid, 0);
                        }
                        else
                            ShowBill(row, true);//弹出相关单据界面，右侧显示订单
                    }
                    else
                    {
                        //弹出单据界面只读，右侧显示订单
                        new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(ListGrid, 0);
                    }
                }
                else//转到订单界面
                {
                    ShowBill(row, false);
                }
            });
        }

        /// <summary>
        /// Opens the bill page with drafts editable (DraftReadOnly "0"). When justGridModify is
        /// true, OrderGridReadOnly "0" is also passed, keeping edits to the order grid.
        /// </summary>
        private void ShowBill(IHashObject row, bool justGridModify)
        {
            IHashObject toPage = CommonUtils.doReturnVchUrl(Convert.ToInt32(row["billtype"]));
            UIUtils.CheckError(toPage["url"] == null, "没有找到单据链接地址！");

            HashObject formParams = new HashObject();
            formParams.Add("BillnumberId", row["billnumberid"].ToString());

            if (justGridModify)
                formParams["OrderGridReadOnly"] = "0";
            formParams["DraftReadOnly"] = "0";
            Form form = PageManager.ShowPage(toPage["url"].ToString(), formParams);
            form.FormParams["ifClose"] = true;//直接关闭

            //销售订单并且可审核单据的修改
            if (IsSaleOrderAndAudit(row))
            {
                if (formParams.ContainsKey("OrderGridReadOnly"))
                    formParams.Remove("OrderGridReadOnly");

                form.FormParams["auditbillisshow"] = true;
            }


            // Closing the page refreshes the list.
            form.Closed += form_Closed;
        }

        /// <summary>
        /// Opens the bill as a modal sized by the width and height returned for its billtype, with
        /// its source bill shown and auditbillisshow set.
        /// </summary>
        public void SaleOrderShowBill(DataGrid grid)
        {
            IHashObject row = grid.SelectedRowData;
            if (row == null) return;
            IHashObject toPage = CommonUtils.doReturnVchUrl(row.GetValue<int>("billtype"));

            UIUtils.CheckError(toPage["url"] == null, "没有找到单据链接地址！");

            HashObject formParams = new HashObject();
            formParams.Add("BillnumberId", row["billnumberid"]);
            formParams.Add("showsourcebill", "1");
            formParams.Add("ifyearbill", row.GetValue<string>("ifyearbill", "0"));
            // When ifyearbill holds the opening-bill text, isini "1" is added. Bills with billtype
            // 192 also get IsReadOnly 1.
            if (row.GetValue<string>("ifyearbill") == "期初单据")
                formParams.Add("isini", "1");
            if (row.GetValue<int>("billtype") == 192)
                formParams.Add("IsReadOnly", 1);
            formParams.Add("auditbillisshow", true);
            Form form = PageManager.ShowModal(toPage["url"].ToString(), formParams,
                Convert.ToDouble(toPage["width"]), Convert.ToDouble(toPage["height"]));

            form.Closed += form_Closed;
        }

        /// <summary>
        /// Shared close handler that reloads the pager after a bill page opened from this list
        /// closes.
        /// </summary>
        private void form_Closed(object sender, EventArgs e)
        {
            ListGrid.Pager.Refresh();
        }

        /// <summary>
        /// Opens the bill page in stop-details mode with the left panel shown and the query-bill
        /// button off. Rows that are missing or have billtype 0 are skipped.
        /// </summary>
        public void doStopDetails(object sender, EventArgs e)
        {
            IHashObject row = ListGrid.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<int>("billtype") == 0) return;
            IHashObject toPage = CommonUtils.doReturnVchUrl(Convert.ToInt32(row["billtype"]));
            HashObject formParams = new HashObject();
            //订单未完成明细
            formParams.Add("ifstopdetails", true);
            formParams.Add("ifshowleft", true);
            formParams.Add("btnQueryBill", false);
            formParams.Add("BillnumberId", row["billnumberid"]);
            Form form = PageManager.ShowPage(toPage["url"].ToString(), formParams);

            form.Closed += dform_Closed;
        }

        /// <summary>
        /// The stop-details page reloads with RefreshPage on close, not Refresh.
        /// </summary>
        private void dform_Closed(object sender, EventArgs e)
        {
            ListGrid.Pager.RefreshPage();
        }

        /// <summary>
        /// Opens the comment editor for the selected bill. On Ok, the edited data is tagged with
        /// the row's billnumberid before EditComment, and the grid refreshes after the success
        /// message.
        /// </summary>
        internal void doEditcomment(object sender, EventArgs e)
        {
            IHashObject row = ListGrid.SelectedRowData;
            if (row == null) return;
            if (row.GetValue<int>("billtype") == 0) return;
            var action = ObjFty.New<EditCommentAction>();
            action.PageParams["billnumberid"] = row["billnumberid"];
            action.ExecuteModal();
            action.Form.Ok += (seder1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                data["billnumberid"] = row["billnumberid"];
                this.Service.EditComment(data, () =>
                {
                    MessageBox.Show("修改成功!");
                    ListGrid.Pager.Refresh();
                });
            };
        }

        public CombinationSaleBillListAction(TForm form)
            : base(form)
        {
        }
        public CombinationSaleBillListAction()
            : base()
        { }
    }
}
