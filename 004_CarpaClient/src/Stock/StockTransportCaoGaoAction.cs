/*
 * Drives a paged grid of draft transport-distribution bills (bill type 414). It sets button
 * visibility from user permissions and the page parameters "billstatus" and "vchstatus", and keeps
 * a select-all checkbox in step with the grid rows. It also handles batch delete, red-word
 * reversal of one bill, batch posting and voucher generation. Voucher generation runs in stages:
 * doCreateVoucherOneByOne, an optional date dialog, CreateVoucher filtering the rows, the template
 * check, per-stype template selection in GetSTypeTemplate, and finally CallServiceVoucherCreate.
 * One IHashObject, atidObject, is passed through all these stages and gathers createtype,
 * vouchertype, checkdeficit and per-stype markers before the server call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Stock.Proxy;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch;
using CarpaServer.AC;
using CarpaClient.AC;
using CarpaClient.Plug;
using CarpaClient.Utils;
using System.Windows.Controls;
using System.Windows.Browser;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Takes its form type and service proxy from the ReportBasePager generic arguments; Form and
    /// Service below are those two.
    /// </summary>
    public class StockTransportCaoGaoAction : ReportBasePager<StockTransportCaoGaoForm, StockTransportCaoGaoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Batch delete needs the delete permission and shows only for billstatus 0 or 2;
            // billstatus 1 always hides it.
            this.Form.btnBatchDelete.IsVisible = Limit.LIMIT_STOCK_DISTRIBUTION_DEL && (this.PageParams.GetValue<int>("billstatus") == 0 || this.PageParams.GetValue<int>("billstatus") == 2);
            // Batch posting is hidden only when billstatus is 1; any other status shows it if the
            // user has the permission.
            this.Form.btnBatchPass.IsVisible = Limit.LIMIT_STOCK_DISTRIBUTION_VCHPASS && this.PageParams.GetValue<int>("billstatus") != 1;
            this.Form.btnVich.IsVisible = SysData.isuseacsystem && Limit.LIMIT_STOCK_DISTRIBUTION_CREATE_VOUCHER;
            // The voucher button can be visible yet disabled. It is enabled only when billstatus
            // is not 0 and vchstatus is 0.
            this.Form.btnVich.IsEnabled = this.PageParams.GetValue<int>("billstatus") != 0 && this.PageParams.GetValue<int>("vchstatus") == 0;
            // The red-word button depends only on billstatus, with no permission check here;
            // DoBillRedWord checks the permission when clicked.
            this.Form.btnRedBack.IsVisible = this.PageParams.GetValue<int>("billstatus") != 0 ? true : false;

            // The stypeid column is shown only when SysData.IfSType is set.
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }

        public void doSelAll(object sender, System.EventArgs e)
        {
            // Follows the select-all checkbox, which doBindHistoryData resets whenever row check
            // states change.
            if (Form.selall.IsChecked)
            {
                Form.grid.SelectAll();
            }
            else
            {
                Form.grid.DeselectAll();
            }
        }

        public void doBillDouble(object sender, System.EventArgs e)
        {
            // Without the load permission a double-click does nothing, and no message is shown.
            if (Limit.LIMIT_STOCK_DISTRIBUTION_LOAD == false)
                return;

            if (Form.grid.SelectedRowData != null)
            {
                // Opens the selected grid row as a bill in audit mode.
                ShowBillTraveler traveler = new ShowBillTraveler(EShowBillModel.AuditBill);
                traveler.ShowBill(Form.grid, 0);
            }
        }

        public void doBindHistoryData(object sender, System.EventArgs e)
        {
            IList list = Form.grid.DataSource as IList;
            // Starts as true, so an empty grid leaves the select-all box checked.
            bool blnSelAll = true;
            int i = 0;
            // The index i goes up for every row, disabled ones too, so GetRowEnabled(i) always
            // refers to the same row as item.
            foreach (IHashObject item in list)
            {
                // Disabled rows are skipped, so an unchecked disabled row does not clear
                // select-all.
                if (Form.grid.GetRowEnabled(i))
                {
                    // The first enabled row with chk false stops the loop and unchecks select-all.
                    if (item.GetValue<bool>("chk") == false)
                    {
                        blnSelAll = false;
                        break;
                    }
                }
                i++;
            }
            Form.selall.Value = blnSelAll;

        }

        public void doAfterDataBind(object sender, System.EventArgs e)
        {
        }



        public void doChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // A change in any grid column re-runs the select-all calculation.
            doBindHistoryData(sender, e);
        }

        internal void doGridPagerRefresh(object sender, System.EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockTransportCaoGaoInputAction));
            // Opens the input dialog with "notre" set to 1.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The data saved by the dialog becomes the new query when the form reloads at its
                // current Url.
                IHashObject objData = action.Form.SaveData();
                Form.Refresh(Form.Url, objData);
            };
        }

        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            // Sets row colour from "redword": "2" gives red, "1" gives blue, any other value keeps
            // the default colour.
            IHashObject hsoData = e.RowData as IHashObject;
            string strRedWord = hsoData.GetValue<string>("redword");
            if (strRedWord == "2")
            {
                e.TextColor = "red";
            }
            else if (strRedWord == "1")
            {
                e.TextColor = "blue";
            }
        }
        #region 删除
        internal void doDelete(object sender, System.EventArgs e)
        {
            IList dataSelected = Form.grid.SelectedItems;
            IList billList = new HashObjectList();
            // The selection must hold between 1 and 100 bills.
            UIUtils.CheckError(dataSelected.Count <= 0, "请选择要删除的单据！");
            UIUtils.CheckError(dataSelected.Count > 100, "一次最多能删除100张单据！");

            // Lists the bill types the current user may delete. Each row's billtype is matched
            // against it below, and super admins skip that match.
            string billtypeList = AppUtils.GetAllBilltypeByDeleteLimit();

            foreach (HashObject row in dataSelected as IList)
            {
                // A row with ifcheck "t" (already posted) fails the whole batch, not only that
                // row.
                UIUtils.CheckError(row.GetValue<string>("ifcheck") == "t", "所选单据不能包含已过账单据,请刷新后重新选择！");
                UIUtils.CheckError(!UserInfo.IsSuperAdmin && !AppUtils.CheckExists(row.GetValue<string>("billtype", ""), billtypeList), "你没有权限删除部分或全部单据，请确认！");

                IHashObject billInfo = new HashObject();
                // Only the id (taken from billnumberid) and the billcode of each row are sent to
                // the server.
                billInfo["id"] = row["billnumberid"];
                billInfo["billcode"] = row["billcode"];
                billList.Add(billInfo);
            }

            string str = "单据删除后无法找回，请确认！";
            // The server is called only after the user confirms the irreversible delete.
            MessageBoxConfirm.ConfirmOk(str, () =>
            {
                Service.DelBatchBill(billList, result =>
                {
                    int m = result.GetValue<int>("state");
                    // A state of -1 from the server means a posted bill was in the batch. Any
                    // other state counts as success, and the grid reloads after the message
                    // closes.
                    if (m == -1)
                    {
                        MessageBox.Show("所选单据不能包含已过账单据,请刷新后重新选择！");
                    }
                    else
                        MessageBox.Show("批量删除草稿成功！", () =>
                        {
                            Form.grid.Pager.Refresh();
                        });
                });
            });
        }
        #endregion
        #region 红冲
        internal void DoBillRedWord(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no selected row the handler returns quietly.
            if (data == null) return;

            UIUtils.CheckError(!Limit.LIMIT_STOCK_DISTRIBUTION_REDWORD, "没有运输配送单红冲权限！");
            // A redword of "1" or "2" means the bill has already been reversed and cannot be
            // reversed again.
            UIUtils.CheckError(data.GetValue<string>("redword", string.Empty) == "1" || data.GetValue<string>("redword", string.Empty) == "2", "单据已经红冲，不允许再次操作！");
            // A billstate of "0" means the bill is not posted, and unposted bills cannot be
            // reversed.
            UIUtils.CheckError(data.GetValue<string>("billstate", string.Empty) == "0", "该单据未过账，不能红冲！");

            data["billname"] = "运输配送单";
            // The reversal dialog gets a fixed bill name and bill type 414, whatever the row held.
            data["billtype"] = 414;

            // Fetches current figures from the server and copies them onto the row under the
            // dialog's names. For example, the server's ntotalfreight becomes ntotal and cfullname
            // becomes checkename.
            IHashObject objData = new BillIndexAuditRedWordServiceProxy().GetWlBillInfo(414, (int)data["billnumberid"]);
            data["ntotal"] = objData["ntotalfreight"];
            data["totalqty"] = objData["totalqty"];
            data["checkename"] = objData["cfullname"];
            data["etype_fullname"] = objData["efullname"];
            data["explain"] = objData["explain"];
            data["comment"] = objData["comment"];
            data["redreason"] = objData["redreason"];
            data["btype_fullname"] = objData["bfullname"];
            BillIndexAuditRedWordAction action = new BillIndexAuditRedWordAction() { PageParams = data };
            action.ExecuteModal();

            // The current query is cloned so that reading its redword filter cannot change the
            // pager's parameters.
            IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
            // When the grid is filtered to redword "1", the reversed row is removed locally on Ok;
            // otherwise the page is reloaded from the server.
            if (queryParams.GetValue<string>("redword", string.Empty) == "1")
                action.Form.Ok += (sender1, e1) => Form.grid.DeleteSelectedRow();
            else
                action.Form.Ok += (sender1, e1) => Form.grid.Pager.RefreshPage();

            // The dialog's data source is set when it loads, using the same enriched row object
            // that was passed as PageParams.
            action.Form.Loaded += (sender1, e1) => action.Form.DataSource = data;

        }

        #endregion
        #region 过账
        /// <summary>
        /// 批量过账
        /// </summary>
        public void doBatchPass(object sender, EventArgs e)
        {
            IList dataSelected = Form.grid.SelectedItems;
            string billids = string.Empty;
            // The selection must hold between 1 and 100 bills.
            UIUtils.CheckError((dataSelected.Count == 0), "请选择单据");
            UIUtils.CheckError(dataSelected.Count > 100, "一次最多能过账100张单据！");

            foreach (IHashObject row in dataSelected as IList)
            {
                // Builds a list with a leading comma. Ids 5 and 9 give ",5,9".
                billids += "," + row["billnumberid"].ToString();

                // A billstate of "2" (reversed) or "1" (posted) fails the batch, and the message
                // names the row's billcode.
                UIUtils.CheckError(row.GetValue<string>("billstate", string.Empty) == "2", "单据{0}已红冲，不能过账", new object[] { row["billcode"].ToString() });
                UIUtils.CheckError(row.GetValue<string>("billstate", string.Empty) == "1", "单据{0}已过账，不能过账", new object[] { row["billcode"].ToString() });

            }

            // Removes the leading comma, so ",5,9" becomes "5,9". This needs at least one row,
            // which the count check above makes sure of.
            billids = billids.Substring(1);

            doBatchPassAudit(billids);
        }
        /// <summary>
        /// 批量过账
        /// </summary>
        private void doBatchPassAudit(string billids)
        {
            // A waiting indicator is shown over the form while the server posts the bills.
            Service.ShowWaiting(Form, "正在批量过账");
            Service.AuditingBill(billids, result =>
            {
                // The server result type decides what follows. "ok" lists the returned bill codes
                // and reloads the grid, "error" shows the server message, and any other type shows
                // nothing.
                string typeMessage = result["type"].ToString();
                switch (typeMessage)
                {
                    case "ok":
                        string msg = "批量过账成功！\n" + result["returnbillcode"].ToString();
                        MessageBox.Show(msg, () =>
                        {
                            Form.grid.Pager.Refresh();
                        });
                        break;
                    case "error":
                        MessageBox.Show(result["message"].ToString());
                        break;
                }
            });
        }
        #endregion
        #region 生成凭证
        public void doCreateVoucherOneByOne(object sender, EventArgs e)//生成凭证
        {

            IList dataselected = Form.grid.SelectedItems;//获取选中的单据
            // An empty selection returns without a message.
            if (dataselected == null || dataselected.Count == 0)
                return;

            IHashObject atidObject = new HashObject();
            // A createtype of 1 marks single-bill generation and is later passed to the report
            // dialog.
            atidObject["createtype"] = 1;//单张单据生单
            // With voucherdatetype 3 the user first enters a date. The dialog's saved fields are
            // copied into atidObject before generation starts.
            if (SysData.voucherdatetype == 3)//输入日期生成
            {
                VoucherDateInputAction action = ObjectFactory.Create<VoucherDateInputAction>(typeof(VoucherDateInputAction));
                action.Form.Ok += (sender1, e1) =>
                {
                    action.saveData.CopyTo(atidObject);
                    CreateVoucher(atidObject);

                };
                action.ExecuteModal();
            }
            else
            {
                CreateVoucher(atidObject);
            }
        }

        /// <summary>
        /// 生成凭证
        /// </summary>
        private void CreateVoucher(IHashObject atidObject)
        {
            IList dataselected = Form.grid.SelectedItems;//获取选中的单据
            // The selection size is capped by SysData.SelectedVoucherCount.
            UIUtils.CheckError(dataselected.Count > SysData.SelectedVoucherCount, "一次最多能生成" + SysData.SelectedVoucherCount + "张单据的凭证！");

            // A vouchertype of 0 sends CallServiceVoucherCreate down its report branch instead of
            // the branch that opens voucher pages.
            atidObject["vouchertype"] = 0;
            string billids = string.Empty;
            // The bill type of the first selected row is used to filter every row.
            int billtype = Convert.ToInt32(((HashObject)dataselected[0])["billtype"]);
            foreach (IHashObject row in dataselected as IList)
            {
                //删除：运输配送单而不勾选产生运费的单据、非已完成状态的单据
                if ((billtype == 414 && row.GetValue<int>("isfreightmoney", 0) == 0) || row.GetValue<int>("billstate", 0) != 1)
                {
                    // Rows that fail the filter are left out without a message.
                    continue;
                }
                billids += "," + row["billnumberid"].ToString();
            }
            // Removes the leading comma. If no row qualified, billids is "", and the next check
            // rejects the request with the list of conditions.
            billids = billids.Trim(',');
            UIUtils.CheckError(billids == "", "请选择能生成凭证的单据！\n注意：1、状态为【已完成】的运输配送单；\n    2、运输配送单勾选了【产生运费】；\n同时满足上述条件的单据才能生成凭证。");

            // The server returns the ids left after removing red-word bills. An empty result stops
            // generation with a message.
            string realBillIds = Service.DoRemoveRedBillExits(billids);
            if (realBillIds == "")
            {
                MessageBox.Show("所选的单据中没有正常单据，不能进行生成凭证的操作！\n  注意：红冲单据无法生成凭证，如果所选单据中含有红冲单据，将会被排除掉。");
                return;
            }


            // Maps the finance settings to a code. FinanceIsRed 1 with FinanceIsRedSaveType 1
            // gives 2, FinanceIsRed 1 with any other save type gives 1, and any other FinanceIsRed
            // gives 0.
            atidObject["checkdeficit"] = SysData.FinanceIsRed == 1 ? (SysData.FinanceIsRedSaveType == 1 ? 2 : 1) : 0; //是否检查科目赤字；用于生成回退的方式：1，直接回退；2，保存手工凭证 
            CreateVoucher(atidObject, realBillIds, billtype);
        }
        /// <summary>
        /// 生成凭证
        /// </summary>
        private void CreateVoucher(IHashObject atidObject, string billids, int billtype)
        {
            // With template mode 1, the server checks the voucher templates before any vouchers
            // are created.
            if (SysData.template == 1)
            {
                IHashObject param = new HashObject();
                param["billids"] = billids;
                param["billindextype"] = 0;

                IList listSTypeID = Service.AutoFinishTemplate(param);//判断是否分facno 生成
                IHashObject line = listSTypeID[0] as IHashObject;
                // The first row's "mgs" decides the path. "1" creates vouchers at once, "-2"
                // fetches the stype list so a template can be chosen for each stype, and anything
                // else is reported as missing templates.
                if (line.GetValue<string>("mgs", "") == "1")
                {
                    CallServiceVoucherCreate(atidObject, billids, billtype);
                }
                else if (line.GetValue<string>("mgs", "") == "-2")
                {
                    Service.GetStypeID(billids, billtype, list =>
                    {
                        GetSTypeTemplate(list, billtype, billids, atidObject);
                    });
                }
                else
                {
                    string str = string.Empty;
                    // Each row's mgs is joined, one per line, into the missing-template message,
                    // and generation stops.
                    foreach (IHashObject item in listSTypeID)
                    {
                        str += item.GetValue<string>("mgs", "") + "\n";
                    }
                    MessageBox.Show(string.Format("检测到：\n{0} 没有相应的凭证模板，请为其添加模板！", str));
                    return;
                }
            }
            else
            {
                CallServiceVoucherCreate(atidObject, billids, billtype);
            }
        }

        /// <summary>
        /// Sets a long timeout on the service proxy before asking the server to create vouchers for
        /// the given bill ids and type. It then handles the returned list according to atidObject's
        /// vouchertype.
        /// </summary>
        private void CallServiceVoucherCreate(IHashObject atidObject, string billids, int billtype)
        {
            ((Carpa.Net.WebServiceProxy)Service).Timeout = 999999;
            Service.BatchCreateVoucher(billids, billtype, atidObject, list =>
            {
                bool ifDefici = false;
                MessageBoxAskClosedHandler result = null;

                // With vouchertype 1 the created vouchers open as pages. The finish handler is
                // attached only when VoucherCreate has none yet, so it is not added twice.
                if (atidObject.GetValue<int>("vouchertype") == 1)//凭证生图
                {
                    if (list.Count != 0)
                    {
                        VoucherCreate.OpenVoucherPage(list, Form.grid, null, 1);
                        if (!VoucherCreate.HasHandler())
                            VoucherCreate.AfterVoucherFinish += (sender2, e2) => new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成", Form.grid);
                    }
                    else//若无单据可生图，则刷新列表
                    {
                        new MessageBoxDelegate().doMessageBoxRefreshGrid("生成凭证操作完成", Form.grid);
                    }
                }
                else//凭证生卡
                {
                    string deficitvoucherid = string.Empty;
                    // Deficit rows are collected only when checkdeficit is 1. A row with
                    // returnvalue -14 sets the deficit flag, and a row with deficitvoucher 1 adds
                    // its voucherid without setting the flag. For example, voucher 7 (returning
                    // -14) and voucher 8 (marked as deficit) give "7,8," with the flag set.
                    if (atidObject.GetValue<int>("checkdeficit", 0) == 1)// 科目赤字
                    {
                        foreach (IHashObject row in list)
                        {
                            if (row.GetValue<int>("returnvalue", 0) == -14)
                            {
                                ifDefici = true;
                                deficitvoucherid = deficitvoucherid + row.GetValue<string>("voucherid", "0") + ",";
                            }
                            else if (row.GetValue<int>("deficitvoucher", 0) == 1)
                                deficitvoucherid = deficitvoucherid + row.GetValue<string>("voucherid", "0") + ",";
                        }
                    }

                    // The report dialog gets the full result list and reloads the grid page when
                    // it closes.
                    Galbenia.Windows.Controls.PageAction action = ObjectFactory.Create<PageAction>(typeof(ExplainTextDialogAction));
                    action.PageParams["list"] = list;
                    action.PageParams["createtype"] = atidObject["createtype"];
                    action.PageParams["title"] = "财务凭证生成报告";
                    action.Form.Closed += (sender1, e1) =>
                    {
                        Form.grid.Pager.RefreshPage();
                    };
                    if (ifDefici)
                    {
                        string[] liststr = new string[2];
                        liststr[0] = "是";
                        liststr[1] = "否";
                        string strr = "存在导致科目赤字的凭证，是否保存这些凭证？";
                        result = (result1) =>
                        {
                            // An answer of 1 or -1 deletes the collected vouchers and drops the
                            // deficit rows from the report list. Any other answer keeps the list
                            // as it is, and the report opens in both cases.
                            if (result1 == 1 || result1 == -1) //是
                            {
                                Service.doDeletedVoucher(deficitvoucherid);
                                IList newlist = new List<HashObject>();
                                foreach (IHashObject row in list)
                                {
                                    if (row.GetValue<int>("deficitvoucher", 0) == 1)//赤字凭证
                                        continue;
                                    else
                                        newlist.Add(row);
                                }
                                action.PageParams["list"] = newlist;
                            }
                            action.ExecuteModal();
                        };
                        MessageBox.Ask(strr, liststr, true, result);
                    }
                    else
                        action.ExecuteModal();
                }
            });
        }

        private void GetSTypeTemplate(IList stypeList, int billtype, string billids, IHashObject atidObject)
        {
            // Only the first entry of the list is handled on each call: its VerifyID is taken as
            // the stype id, and its num is checked.
            string stypeid = ((HashObject)stypeList[0])["VerifyID"].ToString();
            int num = ((HashObject)stypeList[0]).GetValue<int>("num");

            // With several entries, each Ok removes the handled entry, marks its stype in
            // atidObject with -1 and calls this method again. For example, three entries pass this
            // branch twice, and the last one goes to the single-entry branch, which starts
            // generation.
            if (stypeList.Count > 1)
            {
                // A num above 0 means templates exist, so the template picker opens for this stype
                // and these bills.
                if (num > 0)
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateSelectBillAction));
                    action.PageParams["billids"] = billids;
                    action.PageParams["stypeid"] = stypeid;
                    action.ExecuteModal();
                    action.Form.Ok += (sender1, e1) =>
                    {
                        // With several stypes pending, the handled entry is removed from the list
                        // before the next entry is handled.
                        stypeList.RemoveAt(0);
                        atidObject[stypeid] = -1;
                        GetSTypeTemplate(stypeList, billtype, billids, atidObject);
                    };
                }
                else
                {
                    // When num is 0 generation stops. The message names the branch's fullname
                    // unless the server context reports isV3.
                    string tips = string.Empty;
                    if ((bool)ServerContext["isV3"])
                    {
                        tips = string.Format("无模板可选，生成操作中止！");
                    }
                    else
                    {
                        tips = string.Format("分支机构【{0}】无模板可选，生成操作中止！", ((HashObject)stypeList[0]).GetValue<string>("fullname"));
                    }
                    MessageBox.Show(tips, delegate { });
                }
            }
            else
            {
                // For the last or only entry, Ok marks the stype with -1 and calls the server with
                // every marker that atidObject has gathered.
                if (num > 0)
                {
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateSelectBillAction));
                    action.PageParams["billids"] = billids;
                    action.PageParams["stypeid"] = stypeid;
                    action.ExecuteModal();
                    action.Form.Ok += (sender1, e1) =>
                    {
                        atidObject[stypeid] = -1;
                        CallServiceVoucherCreate(atidObject, billids, billtype);
                    };
                }
                else
                {
                    // When num is 0 generation stops here too, with the same isV3-dependent
                    // message.
                    string tips=string.Empty;
                    if ((bool)ServerContext["isV3"])
                    {
                        tips = string.Format("无模板可选，生成操作中止！");
                    }
                    else
                    {
                        tips = string.Format("分支机构【{0}】无模板可选，生成操作中止！", ((HashObject)stypeList[0]).GetValue<string>("fullname"));
                    }
                    MessageBox.Show(tips, delegate { });
                }
            }
        }
        #endregion

        public StockTransportCaoGaoAction(StockTransportCaoGaoForm form)
            : base(form)
        {
        }
        public StockTransportCaoGaoAction()
        { }
        protected override StockTransportCaoGaoForm CreateForm()
        {
            // The form is built from the layout file at this fixed relative path.
            return GamlReader.LoadForm<StockTransportCaoGaoForm>("Stock/StockTransportCaoGao.gaml");
        }
    }
}
