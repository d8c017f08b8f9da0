/*
 * Runs a paged list of draft shelving bills and the actions on the rows the user selects.
 * Initialize sets which buttons are shown from user limits and the "billstatus" page parameter.
 * Grid events keep the select-all box in step with the row checks and colour rows by their
 * "redword" value. Batch delete, batch pass and the single-row red-word action each check the
 * selected rows, call the service proxy and then refresh or update Form.grid. All of them share
 * Form.grid's selection and pager.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
using CarpaServer.Proxy;
using Galbenia.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using System.ComponentModel;
using CarpaClient.Print;
using System.Collections;
using System.Windows;
using CarpaClient.Vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Stock
{
    public class OnShelvesCaoGaoAction : ReportBasePager<OnShelvesCaoGaoForm, OnShelvesCaoGaoServiceProxy>
    {
        public OnShelvesCaoGaoAction(OnShelvesCaoGaoForm form)
            : base(form)
        {
        }

        public OnShelvesCaoGaoAction()
        {
        }

        protected override OnShelvesCaoGaoForm CreateForm()
        {
            // The form layout is read from the Stock/OnShelvesCaoGao.gaml resource rather than
            // built in code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<OnShelvesCaoGaoForm>("Stock/OnShelvesCaoGao.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            // Batch delete needs the delete limit and is shown only when billstatus is 0 or 2.
            Form.btnBatchDelete.IsVisible = Limit.LLIMIT_STOCK_UPSHELVES_DEL && (PageParams.GetValue<int>("billstatus") == 0 || PageParams.GetValue<int>("billstatus") == 2);
            // Batch pass needs its limit and is hidden only when billstatus is 1.
            Form.btnBatchPass.IsVisible = Limit.LIMIT_STOCK_UPSHELVES_VCHPASS && !(PageParams.GetValue<int>("billstatus") == 1);

            // The red-back button is hidden only when billstatus is 0.
            Form.btnRedBack.IsVisible = PageParams.GetValue<int>("billstatus") == 0 ? false : true;
            Form.grid.Columns["stypeid"].IsVisible = CarpaClient.SysData.IfSType;
        }

        public void doSelAll(object sender, EventArgs e)
        {
            if (Form.selall.IsChecked)
                Form.grid.SelectAll();
            else
                Form.grid.DeselectAll();
        }
        /// <summary>
        /// 双击历史清单进入单据
        /// </summary>
        public void doBillDouble(object sender, EventArgs e)
        {
            // Without the load limit a double-click does nothing and shows no message.
            if (!Limit.LIMIT_STOCK_UPSHELVES_LOAD)
            {
                return;
            }

            if (Form.grid.SelectedRowData != null)
                new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void doBindHistoryData(object sender, EventArgs e)
        {
            // Recomputes the select-all box from the data, counting only enabled rows, so a
            // disabled unchecked row does not clear it. An empty list leaves b true, so the box
            // ends up checked. idx counts alongside the foreach because GetRowEnabled takes a row
            // index, not the item.
            IList ilist = Form.grid.DataSource;
            bool b = true;
            int idx = 0;
            foreach (IHashObject item in ilist)
            {
                if (Form.grid.GetRowEnabled(idx))
                {
                    if (!item.GetValue<bool>("chk"))
                    {
                        b = false;
                        break;
                    }
                }
                idx++;
            }

            Form.selall.Value = b;
        }

        public void doAfterDataBind(object sender, EventArgs e)
        {

        }

        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            // A change to any column rechecks the select-all state.
            doBindHistoryData(sender, e);
        }

        internal void doGridPagerRefresh(object sender, EventArgs e)
        {
            // Opens the input page with "notre" set to 1. On its Ok, the saved input is used as
            // the new query and the current Url is reloaded with it.
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(OnShelvesCaoGaoInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                Form.Refresh(Form.Url, data);
            };
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject data = (IHashObject)e.RowData;
            // Rows with redword "2" are drawn red and rows with "1" blue. Any other value keeps
            // the default colour.
            string s = data.GetValue<string>("redword");
            if (s == "2")
                e.TextColor = "red";
            else if (s == "1")
                e.TextColor = "blue";
        }

        internal void doDelete(object sender, EventArgs e)
        {
            #region
            // All checks run before anything is sent: at least one row must be selected, and at
            // most 100.
            IList ilist = Form.grid.SelectedItems;
            IList billList = new HashObjectList();
            UIUtils.CheckError(ilist.Count <= 0, "请选择要删除的单据！");
            UIUtils.CheckError(ilist.Count > 100, "一次最多能删除100张单据！");
            // The deletable bill types are fetched once. Each row's billtype is then tested
            // against them, and super admins skip this test.
            string alllimit = AppUtils.GetAllBilltypeByDeleteLimit();
            foreach (HashObject item in ilist)
            {
                // Posted rows have ifcheck "t" and cannot be deleted.
                UIUtils.CheckError((item.GetValue<string>("ifcheck") == "t"), "所选单据不能包含已过账单据,请刷新后重新选择！");

                UIUtils.CheckError(!UserInfo.IsSuperAdmin && !AppUtils.CheckExists(item.GetValue<string>("billtype", ""), alllimit), "你没有权限删除部分或全部单据，请确认！");

                IHashObject bill = new HashObject();
                // The service receives only the billnumberid (as "id") and the billcode of each
                // row.
                bill["id"] = item["billnumberid"];
                bill["billcode"] = item["billcode"];
                billList.Add(bill);
            }

            string m = "单据删除后无法找回，请确认！";
            // The delete runs only after the user confirms. A state of -1 reports posted bills.
            // Any other state counts as success, and the pager is refreshed once the message
            // closes.
            MessageBoxConfirm.ConfirmOk(m, delegate()
            {
                Service.DelBatchBill(billList, delegate(IHashObject result)
                {
                    int state = result.GetValue<int>("state");
                    if (state == -1)
                    {
                        MessageBox.Show("所选单据不能包含已过账单据,请刷新后重新选择！");
                    }
                    else MessageBox.Show("批量删除草稿成功！", delegate() { Form.grid.Pager.Refresh(); });
                });
            }
            );
            #endregion
        }

        internal void DoBillRedWord(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no selected row the method returns without a message.
            if (data == null)
                return;
            UIUtils.CheckError(!Limit.LIMIT_STOCK_UPSHELVESDRAFT_REDWORD, "没有上架单红冲权限！");

            // Rows with redword "1" or "2" are rejected, and so are rows with billstate "0".
            UIUtils.CheckError(data.GetValue<string>("redword", string.Empty) == "1" || data.GetValue<string>("redword", string.Empty) == "2", "单据已经红冲，不允许再次操作！");
            UIUtils.CheckError(data.GetValue<string>("billstate", string.Empty) == "0", "该单据未上架，不能红冲！");
            data["billname"] = "上架单";
            data["billtype"] = 412;

            // The details are fetched synchronously for bill type 412 and this row's billnumberid,
            // then copied onto the row data before the dialog opens.
            IHashObject ihash = new CarpaServer.Vch.Proxy.BillIndexAuditRedWordServiceProxy().GetWlBillInfo(412, (int)data["billnumberid"]);

            data["totalqty"] = ihash["totalqty"];
            data["checkename"] = ihash["cfullname"];
            data["etype_fullname"] = ihash["efullname"];
            data["explain"] = ihash["explain"];
            data["comment"] = ihash["comment"];
            data["redreason"] = ihash["redreason"];

            // The row object itself is passed as PageParams, so the fields added above change the
            // grid's row data too.
            BillIndexAuditRedWordAction action = new BillIndexAuditRedWordAction { PageParams = data };
            action.ExecuteModal();
            IHashObject DataQuery = Form.grid.Pager.QueryParams.Clone();
            // When the pager's query filters on redword "1", a confirmed reversal removes the
            // selected row locally. Otherwise the current page is reloaded.
            if (DataQuery.GetValue<string>("redword", string.Empty) == "1")
                action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        Form.grid.DeleteSelectedRow(); 
                    };
            else
                action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        Form.grid.Pager.RefreshPage();
                    };

            action.Form.Loaded += delegate(object sender1, EventArgs e1)
            {
                // The dialog's data source is set when it loads, which is after the fields were
                // copied in.
                action.Form.DataSource = data;
            };
        }

        public void doBatchPass(object sender, EventArgs e)
        {
            IList rows = Form.grid.SelectedItems;
            // An empty selection shows a prompt and stops; more than 100 rows is an error.
            if (rows.Count == 0)
            {
                MessageBox.Show("请选择单据");
                return;
            }
            UIUtils.CheckError(rows.Count > 100, "一次最多能过账100张单据！");

            string billids = string.Empty;
            foreach (IHashObject item in rows)
            {
                billids = billids + "," + item["billnumberid"].ToString();
                UIUtils.CheckError(item.GetValue<string>("billstate", string.Empty) == "2", "单据{0}已红冲，不能过账", item["billcode"].ToString());
                UIUtils.CheckError(item.GetValue<string>("billstate", string.Empty) == "1", "单据{0}已过账，不能过账", item["billcode"].ToString());
            }

            billids = billids.Substring(1);
            doBatchPassAudit(billids);
        }

        private void doBatchPassAudit(string billids)
        {
            // A waiting indicator is shown, then the ids go to the service in one call.
            Service.ShowWaiting(this.Form, "正在批量过账");
            Service.AuditingBill(billids, delegate(IHashObject result)
            {
                string type = result["type"].ToString();
                // A "type" of "ok" lists the returned bill codes and refreshes the pager. A type
                // of "error" shows the server's message, and any other type is ignored.
                switch (type)
                {
                    case "ok":
                        string msg = "批量过账成功！\n" + result["returnbillcode"].ToString();
                        MessageBox.Show(msg, delegate() { Form.grid.Pager.Refresh(); });
                        break;
                    case "error":
                        string errormsg = result["message"].ToString();
                        MessageBox.Show(errormsg);
                        break;
                }
            });
        }
    }
}
