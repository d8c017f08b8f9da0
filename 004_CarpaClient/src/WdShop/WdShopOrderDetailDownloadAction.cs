/*
 * Lists online-shop orders in a grid and, from the selected rows, makes local bills or drafts,
 * posts them in batch, deletes orders, handles exception orders and opens the resulting bills.
 * DoAllQuery builds the query parameters from the form, sets which columns and buttons show
 * according to the state filters, and reloads the grid pager. DoMakeLocalOrder and DoBatchPassBill
 * both end in doBatchPassAudit. It sends bill ids to DraftBillCxServiceProxy, either at once or
 * only after a template-selection dialog confirms, and reports success or opens an error list.
 * doShowBill picks how to open a bill from the row's bill state, the draft edit limit and the
 * server audit status.
 */
namespace CarpaClient.WdShop
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.AC;
    using CarpaClient.Plug;
    using CarpaClient.Vch;
    using CarpaServer.Vch.Proxy;
    using CarpaServer.WdShop.Proxy;
    using System;
    using System.Collections;
    using System.Text;

    /// <summary>
    /// Page action bound to WdShopOrderDetailDownloadForm; every handler reads the form's grid and
    /// filter controls through base.Form and calls the server through base.Service.
    /// </summary>
    public class WdShopOrderDetailDownloadAction : PageAction<WdShopOrderDetailDownloadForm, WdShopOrderDetailDownloadServiceProxy>
    {
        public WdShopOrderDetailDownloadAction(WdShopOrderDetailDownloadForm form) : base(form)
        {
        }

        public WdShopOrderDetailDownloadAction()
        {
        }

        protected override WdShopOrderDetailDownloadForm CreateForm()
        {
            // The form layout comes from the GAML resource path; the controls used below (grid,
            // FilterType, BillState and others) must exist in it.
            return GamlReader.LoadForm<WdShopOrderDetailDownloadForm>("WdShop/WdShopOrderDetailDownload.gaml");
        }

        public override void Initialize()
        {
            // Default column layout matches the fallback branch of DoAllQuery: the stock column
            // shows, while returnstock and returnMoney stay hidden until a query with another
            // BusinessState changes them.
            base.Initialize();
            base.Form.grid.FindColumn("stock").IsVisible = true;
            base.Form.grid.FindColumn("returnstock").IsVisible = false;
            base.Form.grid.FindColumn("returnMoney").IsVisible = false;
        }

        /// <summary>
        /// Switches between the two mutually exclusive order filters, where index 0 shows orderno
        /// and any other index shows ordersourcecodes.
        /// </summary>
        internal void FilterTypeChange(object sender, EventArgs e)
        {
            if (base.Form.FilterType.SelectedIndex == 0)
            {
                // Both inputs are cleared in either branch, so a value typed into the now-hidden
                // box is not sent later by DoAllQuery, which reads both texts into the query.
                base.Form.ordersourcecodes.Text = string.Empty;
                base.Form.ordersourcecodes.Value = string.Empty;
                base.Form.orderno.Text = string.Empty;
                base.Form.orderno.Value = string.Empty;
                base.Form.ordersourcecodes.IsVisible = false;
                base.Form.orderno.IsVisible = true;
            }
            else
            {
                base.Form.ordersourcecodes.Text = string.Empty;
                base.Form.ordersourcecodes.Value = string.Empty;
                base.Form.orderno.Text = string.Empty;
                base.Form.orderno.Value = string.Empty;
                base.Form.ordersourcecodes.IsVisible = true;
                base.Form.orderno.IsVisible = false;
            }
        }

        internal void doEtypeChange(object sender, EventArgs e)
        {
        }

        internal void DoMakeLocalOrder(object sender, EventArgs e)
        {
            // SelectedItems holds the checked rows, and several rows can belong to one order
            // because SelectChange checks every line of an order together.
            IList selectedItems = base.Form.grid.SelectedItems;
            UIUtils.CheckError(selectedItems.Count <= 0, "请勾选需要生成单据的网店订单！");
            // Numbers are joined with a quote-comma-quote separator, e.g. rows A and B give
            // "A','B','". The Trim below strips the trailing quote and comma to give "A','B".
            StringBuilder builder = new StringBuilder();
            foreach (IHashObject row in selectedItems)
            {
                builder.Append(row.GetValue<string>("wdbillnumber"));
                builder.Append("','");
            }
            // The callback receives a comma-separated id string. A non-empty value other than the
            // fixed draft text goes straight to batch posting, an empty value means nothing new
            // was generated, and the draft text means only drafts were made.
            base.Service.MakeWdBill(builder.ToString().Trim(new char[] { '\'', ',', '\'' }), delegate (string billids) {
                // Outer commas are removed first so that a bare "," result counts as empty and
                // does not reach doBatchPassAudit.
                billids = billids.Trim(new char[] { ',' });
                if (((billids != "生成草稿") && !string.IsNullOrEmpty(billids)))
                {
                    this.doBatchPassAudit(billids);
                }
                else if (string.IsNullOrEmpty(billids))
                {
                    MessageBox.Show("该订单已生成单据或草稿！");
                }
                else
                {
                    MessageBox.Show("草稿生成成功！");
                    // When the state filter shows only ungenerated orders, the drafted rows no
                    // longer belong in the list, so they are removed locally instead of reloading
                    // the page.
                    if (base.Form.BillState.Text == "未生成")
                    {
                        // count is the row total, which shrinks as rows are deleted so the loop
                        // never reads past the end.
                        int count = base.Form.grid.SaveData().Count;
                        int i = 0;
                        while (i < count)
                        {
                            IHashObject row = base.Form.grid.GetRowData(i);
                            if (row.GetValue<bool>("selected"))
                            {
                                base.Form.grid.DeleteRow(i);
                                // After DeleteRow the next row shifts into index i, so i is
                                // stepped back before the i++ below. Example: with rows 0..3 and
                                // rows 1 and 2 checked, row 1 is deleted, i stays 1 and count
                                // becomes 3, then the old row 2, now at index 1, is checked and
                                // deleted as well.
                                i--;
                                count--;
                            }
                            i++;
                        }
                    }
                    else
                    {
                        // For any other state filter the rows stay valid, so the pager just
                        // reloads them from the server.
                        base.Form.grid.Pager.Refresh();
                    }
                }
            });
        }

        /// <summary>
        /// Posts the bills named in billids (comma-separated) through AuditingBill_SinglePass and
        /// shows the outcome.
        /// </summary>
        private void doBatchPassAudit(string billids)
        {
            // When these three system settings match, the user first goes through a
            // template-selection dialog and posting starts only from its Ok handler. Otherwise
            // posting starts directly, with the same result handling.
            if (SysData.isuseacsystem && (SysData.template == 1) && (SysData.postingparameter == 0))
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateBatchSelectAction), new object[0]);
                // The dialog gets the same id string that is posted later from the Ok handler.
                action.PageParams["billids"] = billids;
                action.ExecuteModal();
                action.Form.Ok += delegate (object sender1, System.ComponentModel.CancelEventArgs e1) {
                    new DraftBillCxServiceProxy().AuditingBill_SinglePass(billids, delegate (IHashObject result) {
                        // The result type decides the path: "ok" continues, "error" shows the
                        // server message, and any other value ends silently.
                        string key = result["type"].ToString();
                        if (key == null)
                        {
                            return;
                        }
                        if (!(key == "ok"))
                        {
                            if (key == "error")
                            {
                                MessageBox.Show(result["message"].ToString());
                            }
                            return;
                        }
                        IList list = (IList)result["errorlist"];
                        // The batch counts as fully posted when errorlist is null or empty or its
                        // first entry has an empty errormsg. Only the first entry is inspected.
                        if ((list == null) || (list.Count <= 0) || string.IsNullOrEmpty(((HashObject)list[0])["errormsg"].ToString()))
                        {
                            string msg = "批量过账成功！\n" + result["returnbillcode"].ToString();
                            // The grid reloads only after the success message box is closed, so
                            // the rows show their new bill state.
                            MessageBox.Show(msg, delegate {
                                base.Form.grid.Pager.Refresh();
                            });
                        }
                        else
                        {
                            // With errors present, the whole list is handed to a modal error-list
                            // page instead of a message box.
                            PageAction action2 = ObjectFactory.Create<PageAction>(typeof(PassVchBatchErrorListAction), new object[0]);
                            action2.PageParams["errorlist"] = list;
                            action2.ExecuteModal();
                        }
                    });
                };
            }
            else
            {
                // Same result handling as the Ok handler above, reached when the template dialog
                // does not apply.
                new DraftBillCxServiceProxy().AuditingBill_SinglePass(billids, delegate (IHashObject result) {
                    string key = result["type"].ToString();
                    if (key == null)
                    {
                        return;
                    }
                    if (!(key == "ok"))
                    {
                        if (key == "error")
                        {
                            MessageBox.Show(result["message"].ToString());
                        }
                        return;
                    }
                    IList list = (IList)result["errorlist"];
                    if ((list == null) || (list.Count <= 0) || string.IsNullOrEmpty(((HashObject)list[0])["errormsg"].ToString()))
                    {
                        string msg = "批量过账成功！\n" + result["returnbillcode"].ToString();
                        MessageBox.Show(msg, delegate {
                            base.Form.grid.Pager.Refresh();
                        });
                    }
                    else
                    {
                        PageAction action2 = ObjectFactory.Create<PageAction>(typeof(PassVchBatchErrorListAction), new object[0]);
                        action2.PageParams["errorlist"] = list;
                        action2.ExecuteModal();
                    }
                });
            }
        }

        /// <summary>
        /// Keeps the check state consistent across all lines of one order: every other row with the
        /// same wdbillnumber gets the clicked row's selected value.
        /// </summary>
        internal void SelectChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject item = base.Form.grid.SelectedRowData;
            string tradeNo = item.GetValue<string>("wdbillnumber", string.Empty);
            // Rows without an order number are not propagated, since an empty key would match
            // every other empty row.
            if (tradeNo == string.Empty)
            {
                return;
            }
            int count = base.Form.grid.DataSource.Count;
            for (int i = 0; i < count; i++)
            {
                IHashObject data = base.Form.grid.GetRowData(i);
                // The clicked row is skipped because it already holds the new value.
                if ((tradeNo == data.GetValue<string>("wdbillnumber")) && (base.Form.grid.SelectedRowIndex != i))
                {
                    // The row is copied into a new HashObject and written back through
                    // ModifyRowData instead of changing data in place.
                    HashObject obj4 = new HashObject();
                    data.CopyTo(obj4);
                    obj4["selected"] = item.GetValue<bool>("selected");
                    base.Form.grid.ModifyRowData(i, obj4, true);
                }
            }
        }

        /// <summary>
        /// Opens the exception-handling page for exactly one order; nothing happens when no row is
        /// focused or nothing is checked.
        /// </summary>
        internal void ExceptionBillDeal(object sender, EventArgs e)
        {
            if (base.Form.grid.SelectedRowData != null)
            {
                IList selectedItems = base.Form.grid.SelectedItems;
                string tradeNo = string.Empty;
                if (selectedItems.Count != 0)
                {
                    tradeNo = ((IHashObject)selectedItems[0]).GetValue<string>("wdbillnumber");
                    // Several checked rows are allowed only if they all share the first row's
                    // order number, which SelectChange produces when one order has many lines.
                    foreach (HashObject item in selectedItems)
                    {
                        if (!string.Equals(tradeNo, item.GetValue<string>("wdbillnumber")))
                        {
                            MessageBox.Show("异常处理一次仅能处理一张单据，请勿勾选多张！");
                            return;
                        }
                    }
                    PageAction objB = ObjectFactory.Create<PageAction>(typeof(WdExceptionOrderDealAction), new object[0]);
                    objB.PageParams["wdbillnumber"] = tradeNo;
                    // billtype is read from the focused row, not from the checked rows, so the two
                    // are assumed to belong to the same order.
                    objB.PageParams["billtype"] = base.Form.grid.SelectedRowData.GetValue<string>("billtype");
                    // The handler is attached before ExecuteModal so that a confirmed exception
                    // edit reloads the grid.
                    objB.Form.Ok += delegate (object s1, System.ComponentModel.CancelEventArgs e1)
                    {
                        base.Form.grid.Pager.Refresh();
                    };
                    objB.ExecuteModal();
                }
            }
        }

        internal void BillCheck(object sender, EventArgs e)
        {
            // Opens the order comparison page as an MDI child, not as a modal dialog.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WdErpOrderCompareAction), new object[0]);
            action.ExecuteMDI();
        }

        internal void DoBatchMakeLocalOrder(object sender, EventArgs e)
        {
        }

        internal void Download(object sender, EventArgs e)
        {
        }

        internal void BatchBillDelete(object sender, EventArgs e)
        {
            // With no checked rows the method returns without a message, unlike DoMakeLocalOrder,
            // which raises an error.
            IList selectedItems = base.Form.grid.SelectedItems;
            if (selectedItems.Count != 0)
            {
                StringBuilder builder = new StringBuilder();
                // Order numbers are sent comma-terminated and untrimmed, e.g. "A,B,", and a number
                // repeats once per checked line of the same order.
                foreach (HashObject row in selectedItems)
                {
                    builder.Append(row.GetValue<string>("wdbillnumber"));
                    builder.Append(",");
                }
                // The callback only reports a boolean, and the grid reloads only on success.
                base.Service.DeleteOrder(builder.ToString(), delegate (bool result) {
                    if (result)
                    {
                        MessageBox.Show("订单删除成功！");
                        base.Form.grid.Pager.Refresh();
                    }
                    else
                    {
                        MessageBox.Show("订单删除失败！");
                    }
                });
            }
        }

        internal void DoDownLoad(object sender, EventArgs e)
        {
            // Order download itself runs in a separate modal page, and this grid is not refreshed
            // afterwards.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(WdOrderDownloadAction), new object[0]);
            action.ExecuteModal();
        }

        internal void DoAllQuery(object sender, EventArgs e)
        {
            // All optional columns are first hidden in the design view. The BusinessState branches
            // below then set both IsVisible and DesignVisible for the columns they use.
            base.Form.grid.FindColumn("stock").DesignVisible = false;
            base.Form.grid.FindColumn("returnstock").DesignVisible = false;
            base.Form.grid.FindColumn("title").DesignVisible = false;
            base.Form.grid.FindColumn("propsname").DesignVisible = false;
            base.Form.grid.FindColumn("fullname").DesignVisible = false;
            base.Form.grid.FindColumn("ptypeid").DesignVisible = false;
            base.Form.grid.FindColumn("price").DesignVisible = false;
            base.Form.grid.FindColumn("qty").DesignVisible = false;
            base.Form.grid.FindColumn("total").DesignVisible = false;
            base.Form.grid.FindColumn("skuid").DesignVisible = false;
            base.Form.grid.FindColumn("qty").DesignVisible = false;
            base.Form.grid.FindColumn("returnMoney").DesignVisible = true;

            // BusinessState selects the column layout: 1 shows returnMoney, 2 or 3 show
            // returnstock, and any other value shows stock. Convert.ToInt32 throws if the value is
            // not numeric.
            int num = Convert.ToInt32(base.Form.BusinessState.Value);
            // The query starts from the form's saved data and adds the text of the filter boxes,
            // so both order filters are always sent, with the hidden one left empty by
            // FilterTypeChange.
            IHashObject pageParams = base.Form.SaveData();
            pageParams["wdname"] = base.Form.wdName.Text;
            pageParams["tradeids"] = base.Form.orderno.Text;
            pageParams["ordersourcecodes"] = base.Form.ordersourcecodes.Text;
            pageParams["BillInfoState"] = base.Form.BillInfoState.Value;
            // The batch-posting button appears only for BillState 3.
            if (Convert.ToInt32(base.Form.BillState.Value) == 3)
            {
                base.Form.FindControl<Button>("BatchPass").IsVisible = true;
            }
            else
            {
                base.Form.FindControl<Button>("BatchPass").IsVisible = false;
            }
            // BillInfoState 0 offers local-order generation. Any other value swaps it for
            // exception handling, so the two buttons never show together.
            if (Convert.ToInt32(base.Form.BillInfoState.Value) == 0)
            {
                base.Form.FindControl<Button>("exceptionDeal").IsVisible = false;
                base.Form.FindControl<Button>("DoMakeLocalOrder").IsVisible = true;
            }
            else
            {
                base.Form.FindControl<Button>("exceptionDeal").IsVisible = true;
                base.Form.FindControl<Button>("DoMakeLocalOrder").IsVisible = false;
            }
            if (num == 1)
            {
                base.Form.grid.FindColumn("stock").IsVisible = false;
                base.Form.grid.FindColumn("returnstock").IsVisible = false;
                base.Form.grid.FindColumn("title").IsVisible = false;
                base.Form.grid.FindColumn("propsname").IsVisible = false;
                base.Form.grid.FindColumn("fullname").IsVisible = false;
                base.Form.grid.FindColumn("ptypeid").IsVisible = false;
                base.Form.grid.FindColumn("price").IsVisible = false;
                base.Form.grid.FindColumn("qty").IsVisible = false;
                base.Form.grid.FindColumn("total").IsVisible = false;
                base.Form.grid.FindColumn("skuid").IsVisible = false;
                base.Form.grid.FindColumn("qty").IsVisible = false;
                base.Form.grid.FindColumn("returnMoney").IsVisible = true;
                base.Form.grid.FindColumn("stock").DesignVisible = false;
                base.Form.grid.FindColumn("returnstock").DesignVisible = false;
                base.Form.grid.FindColumn("title").DesignVisible = false;
                base.Form.grid.FindColumn("propsname").DesignVisible = false;
                base.Form.grid.FindColumn("fullname").DesignVisible = false;
                base.Form.grid.FindColumn("ptypeid").DesignVisible = false;
                base.Form.grid.FindColumn("price").DesignVisible = false;
                base.Form.grid.FindColumn("qty").DesignVisible = false;
                base.Form.grid.FindColumn("total").DesignVisible = false;
                base.Form.grid.FindColumn("skuid").DesignVisible = false;
                base.Form.grid.FindColumn("qty").DesignVisible = false;
                base.Form.grid.FindColumn("returnMoney").DesignVisible = true;
            }
            else if ((num == 2) || (num == 3))
            {
                // Layout for BusinessState 2 or 3: returnstock replaces stock and returnMoney is
                // hidden. The item columns keep the IsVisible they already had, since only their
                // DesignVisible was reset above.
                base.Form.grid.FindColumn("returnstock").IsVisible = true;
                base.Form.grid.FindColumn("stock").IsVisible = false;
                base.Form.grid.FindColumn("returnMoney").IsVisible = false;
                base.Form.grid.FindColumn("stock").DesignVisible = false;
                base.Form.grid.FindColumn("returnstock").DesignVisible = true;
                base.Form.grid.FindColumn("returnMoney").DesignVisible = false;
            }
            else
            {
                // Layout for every other BusinessState, matching the defaults set in Initialize.
                base.Form.grid.FindColumn("stock").IsVisible = true;
                base.Form.grid.FindColumn("stock").DesignVisible = true;
                base.Form.grid.FindColumn("returnstock").IsVisible = false;
                base.Form.grid.FindColumn("returnstock").DesignVisible = false;
                base.Form.grid.FindColumn("returnMoney").IsVisible = false;
                base.Form.grid.FindColumn("returnMoney").DesignVisible = false;
            }
            // The pager reloads with the new parameters only after the columns are set up.
            base.Form.grid.Pager.Refresh(pageParams);
        }

        /// <summary>
        /// Builds a deduplicated list of "billnumberid_billnumber" pairs from the checked rows and
        /// passes it to doBatchPassAudit.
        /// </summary>
        internal void DoBatchPassBill(object sender, EventArgs e)
        {
            IList selectedItems = base.Form.grid.SelectedItems;
            UIUtils.CheckError(selectedItems.Count <= 0, "请勾选需要批量过账的单据！");
            // Seeding the builder with a comma lets each pair be looked up with commas on both
            // sides, so "1_A" does not match inside "11_A".
            StringBuilder builder = new StringBuilder(",");
            foreach (HashObject item in selectedItems)
            {
                // Several lines of one order share a bill, so a pair already present is skipped.
                // Example: rows (5,X), (5,X), (7,Y) build ",5_X,7_Y,".
                if (!builder.ToString().Contains("," + item.GetValue<string>("billnumberid") + "_" + item.GetValue<string>("billnumber", "") + ","))
                {
                    builder.Append(item.GetValue<string>("billnumberid") + "_" + item.GetValue<string>("billnumber", ""));
                    builder.Append(",");
                }
            }
            // The leading comma is removed and the trailing one trimmed, so ",5_X,7_Y," becomes
            // "5_X,7_Y".
            doBatchPassAudit(builder.ToString().Remove(0, 1).Trim(new char[] {','}));
        }

        /// <summary>
        /// Opens the bill behind the focused row. Posted bills open in audit view, draft bills go
        /// through the edit-limit and audit-status checks, and other states show a message.
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
            // Nothing happens on an empty grid, so SelectedRowData is only read when rows exist.
            if (base.Form.grid.SaveData().Count != 0)
            {
                int entranceCode = 0;
                // The entrance code is chosen from BusinessState "0", "1" or anything else.
                // doShowBill1 uses the same mapping.
                if (Convert.ToString(base.Form.BusinessState.Value) == "0")
                {
                    entranceCode = 11;
                }
                else if (Convert.ToString(base.Form.BusinessState.Value) == "1")
                {
                    entranceCode = 36;
                }
                else
                {
                    entranceCode = 45;
                }
                // Bill state is compared against exact state texts stored in the row, and a
                // missing value reads as empty and falls through to the final message.
                if (base.Form.grid.SelectedRowData.GetValue<string>("billstate", string.Empty) == "已过账")
                {
                    ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
                    traveler.ShowBill(base.Form.grid, entranceCode);
                    // The handler is attached after ShowBill, and the grid reloads when the bill
                    // form closes.
                    traveler.AfterShowBillFormClosed += delegate (object sender1, EventArgs e1) {
                        base.Form.grid.Pager.Refresh();
                    };
                }
                else if (base.Form.grid.SelectedRowData.GetValue<string>("billstate", string.Empty) == "已生成草稿")
                {
                    IHashObject data = base.Form.grid.SelectedRowData;
                    if (data != null)
                    {
                        // Without a draft edit limit for this entrance, the draft opens directly
                        // through doShowBill1 and the row's isaudit is used as already loaded.
                        if (!ClientBillUtils.GetDraftEditLimit(entranceCode))
                        {
                            this.doShowBill1();
                        }
                        else
                        {
                            // With the limit in force, the server audit status is fetched first
                            // and stored in the row, where doShowBill1 reads it back as isaudit.
                            new DraftBillCxServiceProxy().GetIsAuditing(data.GetValue<int>("billnumberid", 0), delegate (int re) {
                                data["isaudit"] = re;
                                // Status 2 or -1 is handled by user: the admin check and the
                                // matching Limit flag decide between doShowBill(2) and
                                // doShowBill1. Any other status opens through doShowBill with that
                                // status.
                                if ((data["isaudit"].ToString() == "2") || (data["isaudit"].ToString() == "-1"))
                                {
                                    if ("admin" == UserInfo.UserID)
                                    {
                                        if (Limit.LIMIT_MYSELF_DRAFTREADONLY)
                                        {
                                            this.doShowBill(2);
                                        }
                                        else
                                        {
                                            this.doShowBill1();
                                        }
                                    }
                                    else if ("admin" != UserInfo.UserID)
                                    {
                                        if (Limit.LIMIT_DRAFTREADONLY)
                                        {
                                            this.doShowBill(2);
                                        }
                                        else
                                        {
                                            this.doShowBill1();
                                        }
                                    }
                                }
                                else
                                {
                                    this.doShowBill(re);
                                }
                            });
                        }
                    }
                }
                else
                {
                    MessageBox.Show("该订单尚未生成单据！");
                }
            }
        }

        /// <summary>
        /// Opens the focused row's draft with the given audit status. A status of 2 or -1 opens it
        /// as an MDI window instead of the default mode.
        /// </summary>
        public void doShowBill(int IfAudit)
        {
            IHashObject selectedRowData = base.Form.grid.SelectedRowData;
            if (selectedRowData != null)
            {
                ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.DraftBill);
                traveler.IfAudit = IfAudit;
                if ((IfAudit == 2) || (IfAudit == -1))
                {
                    traveler.EShowModal = EShowModal.Mdi;
                }
                traveler.ShowBillGetFrom(base.Form.grid, 2, 0);
                traveler.AfterShowBillFormClosed += delegate (object sender, EventArgs e) {
                    // After the form closes, the current page reloads. If that page is now empty,
                    // for example when its last draft was handled, a full Refresh runs.
                    base.Form.grid.Pager.RefreshPage(delegate {
                        if (base.Form.grid.RecordCount == 0)
                        {
                            base.Form.grid.Pager.Refresh();
                        }
                    });
                };
            }
        }

        /// <summary>
        /// Opens the focused row's draft with IfAudit taken from the row's isaudit, which defaults
        /// to 0 when the server status was never fetched.
        /// </summary>
        public void doShowBill1()
        {
            // Same BusinessState mapping as in doShowBill(object, EventArgs), recomputed here
            // because this method is also called on its own.
            int vchType = 0;
            if (Convert.ToString(base.Form.BusinessState.Value) == "0")
            {
                vchType = 11;
            }
            else if (Convert.ToString(base.Form.BusinessState.Value) == "1")
            {
                vchType = 36;
            }
            else
            {
                vchType = 45;
            }
            IHashObject hashObject = base.Form.grid.SelectedRowData;
            if (hashObject != null)
            {
                ShowBillTraveler orderTraveler = new ShowBillTraveler(EShowBillModel.DraftBill)
                {
                    IfAudit = hashObject.GetValue<int>("isaudit", 0)
                };
                orderTraveler.ShowBill(base.Form.grid, vchType);
            }
        }
    }
}
