/*
 * Runs a report page that lists downloaded online-store orders in a grid and lets the user query,
 * download, turn orders into bills, view, delete and inspect them. InitPage adds the bottom
 * buttons, whose click handlers act on the grid's checked rows, and AppendGridColumns defines the
 * columns and their display translators. Bill generation runs DoToBill → ToBill → DlyBill →
 * CreateBillDly → Service.ErpBakdly, guarded by the server setting "ISynchronizate" so that one
 * client generates at a time. Confirmation dialogs answer through callbacks, so the delete and
 * check flows resume by calling themselves again from the callback with the next row index. Most
 * actions end by refreshing the current pager page and reselecting the row that was selected
 * before.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using CarpaClient.Other.SelveLio;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClient.Common;
using System.ComponentModel;
using CarpaClientScheme;
using Galbenia.Windows.Controls.Primitives;
using System.Windows;
using System.Collections;
using CarpaServer.Common.Proxy;
using CarpaServer.Other.SelveLio.Proxy;


namespace CarpaClient.Report
{
    /// <summary>
    /// 操作报表
    /// </summary>
    public class OperateBill : ReportPage<CarpaServer.Report.Proxy.OperateBillServiceProxy>
    {

        #region A-ReportPage
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Adds nothing to the base initialization; AppendGridColumns calls this again before
            // building columns.
            base.Initialize();
        }
        /// <summary>
        /// 计算查询限额数量
        /// </summary>
        /// <returns></returns>
        public override int Limit()
        {
            return 835;
        }
        /// <summary>
        /// 添加Grid列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            // Runs initialization again, so the grid and form state below are set up each time the
            // column list is rebuilt.
            this.Initialize();
            IList<Column> list = new List<Column>();
            // The grid is left editable but modify-only, which lets the user toggle the "selected"
            // checkbox column on existing rows without adding rows.
            MainForm.Grid.IsReadOnly = false;
            MainForm.Grid.IsModifyOnly = true;
            ((DataGrid)MainForm.Grid).ConfigID = 1197;
            Form.Title = "网店业务同步";
            MainForm.PageTitle.Text = Form.Title;
            // The multi-select column binds to the "selected" field and cannot be hidden, because
            // every action button works from the checked rows.
            var MultSelectColumn = HHColumn.MultSelectColumn(true, "选择", "selected", true, false);
            MultSelectColumn.AllowHide = false;
            list.Add(MultSelectColumn);
            list.Add(HHColumn.TextColumn("网店名称", "Comment", true, true, HorizontalAlignment.Left));
            list.Add(HHColumn.DateColumn("单据日期", "Date", true, true));
            list.Add(HHColumn.DateColumn("发货日期", "ERPDate", true, true));
            list.Add(HHColumn.TextColumn("单据编号", "Number", true, true, HorizontalAlignment.Left));
            list.Add(HHColumn.TextColumn("网店单据编号", "checke", true, true, HorizontalAlignment.Left));
            // Handler columns bind the code and full-name pair to "etypeid"; the argument string
            // is passed through as given.
            list.Add(HHColumn.EtypeColumn("eusercode,efullname", "经手人编号,经手人全名", "etypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.TextColumn("订单类型", "OrderSort", true, true, HorizontalAlignment.Left));
            list.Add(HHColumn.TextColumn("是否生成单据", "OrderGenerate", true, true, HorizontalAlignment.Left));
            list.Add(HHColumn.TextColumn("生成单据编号", "HHNumber", true, true, HorizontalAlignment.Left));
            // The raw "draft" and "IsOrderPos" values are codes, so these two columns get
            // GetDisplayText handlers that turn them into readable text.
            TextColumn draft = (TextColumn)HHColumn.TextColumn("是否过账", "draft", true, true, HorizontalAlignment.Left);     
            draft.GetDisplayText += Getdraft;
            list.Add(draft);
            TextColumn IsOrderPos = (TextColumn)HHColumn.TextColumn("是否结存", "IsOrderPos", true, true, HorizontalAlignment.Left);
            IsOrderPos.GetDisplayText += GetIsOrderPos;
            list.Add(IsOrderPos);
            // Logs that the user entered the page under the form title; AppendGridColumns is the
            // point where the page is first set up.
            BusinessComm.WriteLog(Form.Title, "进入", "", 0);
            return list;
        }
        void Getdraft(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // Empty or null cells are left as they are, so rows without a value show blank rather
            // than "否".
            if (string.IsNullOrEmpty(e.Text))
            {
                return;
            }
            // Only the code "2" reads as posted; any other non-empty value, for example "1", shows
            // "否".
            e.Text = e.Text == "2" ? "是" : "否";
        }
        void GetIsOrderPos(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Text))
            {
                return;
            }
            // Only "1" shows "已结存"; every other non-empty code shows "未结存".
            e.Text = e.Text == "1" ? "已结存" : "未结存";
        }
        /// <summary>
        /// 选择
        /// </summary>
        void DoSelected(object sender, EventArgs e)
        {
            SelectCodeServiceProxy ps = new SelectCodeServiceProxy();
            // Querying is refused when no ERPConfig row with ERP_Number 0 exists, because the
            // condition dialog needs a configured store.
            IList list = ps.ExecSql("SELECT * FROM dbo.ERPConfig WHERE ERP_Number = 0");
            UIUtils.CheckError(list.Count < 1, "请先配置网店信息！");
            ConditonErpbillAction action = new ConditonErpbillAction();
            // The condition dialog is shown modally; the Ok handler then takes its PageParams as
            // the page's query parameters.
            action.ExecuteModal();
            // On Ok, the row index and page index are captured before the refresh so the same
            // position can be reselected afterwards.
            action.Form.Ok += (object serder1, CancelEventArgs e1) =>
            {
                PageParams = action.PageParams;
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                // Reloads the current page, not page one, with the new parameters, then
                // SelectOldIndex restores the previous row selection.
                MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                {
                   ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
        }
        /// <summary>
        /// 下载订单
        /// </summary>
        void DoDownLoad(object sender, EventArgs e)
        {
            BillDownAction action = new BillDownAction();
            action.ExecuteModal();
            // After a download, the page is reloaded with the unchanged PageParams so newly
            // downloaded orders appear, keeping the page and row position.
            action.Form.Ok += (object serder1, CancelEventArgs e1) =>
            {
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            };
        }
        /// <summary>
        /// 生成单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoToBill(object sender, EventArgs e)
        {
            MainServiceProxy service = new MainServiceProxy();
            // Reads the "ISynchronizate" flag; a value of "1" means another client holds the
            // generation lock.
            string S = service.GetServercfg("ISynchronizate", "0", "1", "0");
            if (S == "1")
            {
                UIUtils.CheckError(true, "其他客户端正在生成单据，操作失败！");
            } 
                try
                {
                // Marks the flag as held and records this client's AppGuid under
                // "ISynchronizateEtype"; the finally block below resets both on every exit from
                // the try.
                service.GetServercfg("ISynchronizate", "1", "2", "1");
                service.GetServercfg("ISynchronizateEtype", MainAction.AppGuid.ToString(), "2", MainAction.AppGuid.ToString());
                // An empty grid ends the action quietly, still releasing the lock through finally.
                if (((DataGrid)MainForm.Grid).DataSource.Count <= 0)
                {
                    return;
                }
                UIUtils.CheckError(((DataGrid)MainForm.Grid).SelectedItems.Count < 1, "请勾选要生成单据的订单！");
                BusinessComm.WriteLog(Form.Title, "生成单据", "", 0);
                IList lists = ((DataGrid)MainForm.Grid).SelectedItems;
                // Checks every checked row with the server first; one already-generated order
                // stops the whole run before any bill is created.
                for (int i = 0; i < lists.Count; i++)
                {
                    IHashObject users = (IHashObject)lists[i];
                    int vchcode = users.GetValue<int>("vchcode", 0);
                    // Asks the server for the generate state of this order; "1" and "2" both count
                    // as already generated.
                    string snbill = Service.GetSgenerate(vchcode);
                    if (snbill == "1" || snbill == "2")
                    {
                        // With several rows checked, the user may continue, and ToBill then skips
                        // the generated ones; with one row there is nothing left to generate, so
                        // only a notice is shown.
                        if (lists.Count > 1)
                        {
                            string message = string.Format("存在已经生成单据的电商订单，是否继续生成？");
                            // The confirm is answered after DoToBill has returned and the finally
                            // block has released the lock, so this callback takes the lock again
                            // around ToBill.
                            GraspMessageBox.Confirm(message, (bool onOk) =>
                            {
                                if (onOk)
                                {
                                    UIUtils.CheckError(service.GetServercfg("ISynchronizate", "0", "1", "0") == "1", "其他客户端正在生成单据，操作失败！");
                                    try
                                    {
                                        service.GetServercfg("ISynchronizate", "1", "2", "1");
                                        service.GetServercfg("ISynchronizateEtype", MainAction.AppGuid.ToString(), "2", MainAction.AppGuid.ToString());
                                        ToBill();
                                    }
                                    finally
                                    {
                                        service.GetServercfg("ISynchronizate", "0", "2", "0");
                                        service.GetServercfg("ISynchronizateEtype", "", "2", "");
                                    }
                                }
                            });
                        }
                        else
                        {
                            GraspMessageBox.Show(string.Format("该订单已经生成单据，不能再生成！"), () =>
                            {
                                return;
                            });
                        }
                        // Returns here in both branches, so ToBill is not called directly when a
                        // generated order is found.
                        return;
                    }
                }
                // Reached only when no checked order has generated state "1" or "2".
                ToBill();
            }
            finally
            {
                // Releases the lock and clears the owner GUID whether generation succeeded,
                // returned early or threw.
                service.GetServercfg("ISynchronizate", "0", "2", "0");
                service.GetServercfg("ISynchronizateEtype", "", "2","");
            }
        }


        public void ToBill()
        {
 
            string vchcode = "";
            // Works on the grid's checked rows at call time and asks the server again for each
            // row's state, so rows generated meanwhile are skipped.
            IList lists = ((DataGrid)MainForm.Grid).SelectedItems;
            int count = 0;
            string message = "";
            int iret = 0;
            // Collects ungenerated vchcodes into a comma list and sends it every 300 orders; for
            // example, 650 eligible rows go out as 300, 300, then a final 50 after the loop.
            for (int i = 0; i < lists.Count; i++)
            {
                IHashObject users = (IHashObject)lists[i];
                int vchcodec = users.GetValue<int>("vchcode", 0);
                string snbill = Service.GetSgenerate(vchcodec);
                // Rows whose state is "1" or "2" are neither counted nor added to the list.
                if (snbill != "1" && snbill != "2")
                {
                    count++;
                    vchcode += "," + users.GetValue<string>("vchcode", "");
                }
                // Checked right after each row, so a batch is sent as soon as it reaches 300
                // codes, then count and list are reset.
                if (count == 300)
                {
                    if (vchcode == "")
                    {
                        return;
                    }
                    // The list is built with a leading comma per entry, so the first comma is
                    // trimmed before sending.
                    vchcode = vchcode.TrimStart(new char[] { ',' });
                    // A failing batch shows its message, refreshes the grid and stops; earlier
                    // batches have already been created and stay created.
                    iret = DlyBill(vchcode,out message);
                    if (iret != 0)
                    {
                        GraspMessageBox.Show(message, () =>
                        {
                            int rowindex = MainForm.Grid.SelectedRowIndex;
                            int pageindex = MainForm.Grid.Pager.PageIndex;
                            MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                            {
                                ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                            });
                        });
                        return;
                    }
                    else
                    {
                        // The completion message is shown here only when the 300th code came from
                        // the last row; the list is then empty and the tail below returns without
                        // a second message.
                        if (i == lists.Count - 1)
                            GraspMessageBox.Show("生成单据完成！", () =>
                            {
                                int rowindex = MainForm.Grid.SelectedRowIndex;
                                int pageindex = MainForm.Grid.Pager.PageIndex;
                                MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                                {
                                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                                });
                            });
                    }
                    // Resetting count and list starts the next batch.
                    count = 0;
                    vchcode = "";
                }
            }
            // Nothing left after the loop, either because every row was skipped or because the
            // last batch was already sent.
            if (vchcode == "")
            {
                return;
            }
            vchcode = vchcode.TrimStart(new char[] { ',' });
            // Sends the remaining fewer-than-300 codes; for example, 50 codes after two full
            // batches.
            iret = DlyBill(vchcode,out message);
            if (iret != 0)
            {
                GraspMessageBox.Show(message, () =>
                {
                    int rowindex = MainForm.Grid.SelectedRowIndex;
                    int pageindex = MainForm.Grid.Pager.PageIndex;
                    MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                    {
                        ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                    });
                });
                return;
            }
            // A success message with a grid refresh is shown only after the tail batch succeeds.
            GraspMessageBox.Show("生成单据完成！", () =>
            {
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                });
            });
        }
        /// <summary>
        /// 服务端生成单据
        /// </summary>
        public int DlyBill(string vchcode,out string message)
        {
            // message stays empty on success; callers show it only when the return code is
            // non-zero.
            message = "";
            string erpvchs = "";
            // Creates the bills with draft argument 0 and automatic 0; the return code decides all
            // the work that follows.
            int retcode = CreateBillDly(vchcode,"", 0,0);
            if (retcode == 0)
            {
                // Follow-up updates run only when the "billdraft" ERP setting is "1".
                if (ReportCommon.GetErpConfig("billdraft") == "1")
                {
                    SelectCodeServiceProxy select = new SelectCodeServiceProxy();
                    // Finds the vchcodes of posted (draft = 2) bills linked through HHERPRelation
                    // to the given order codes; ToIdList keeps only numeric IDs for the IN list.
                    IList iUpdateinfo = select.ExecSql(string.Format("SELECT DISTINCT dx.Vchcode FROM dbo.HHERPRelation hr,dbo.Dlyndx dx WHERE hr.HHUID = dx.uniqueID AND dx.draft = 2 and  erpvchcode in ({0}) ", ToIdList(vchcode)));
                    // Builds a comma list of the found bill vchcodes for the update calls below.
                    foreach (IHashObject ihash in iUpdateinfo)
                    {
                        erpvchs += "," + ihash.GetValue<string>("vchcode", "");
                    }
                    if (!string.IsNullOrEmpty(erpvchs))
                    {
                        // Trims the leading comma; for example ",501,502" becomes "501,502".
                        erpvchs = erpvchs.TrimStart(new char[] { ',' });
                        UpdateOnelyInfoServiceProxy updateservice = new UpdateOnelyInfoServiceProxy();
                        // Product stock quantities are updated only when the "PtypeStock" setting
                        // is "1".
                        if (ReportCommon.GetErpConfig("PtypeStock") == "1")
                            updateservice.UpdatePtypeQty(erpvchs, 0);

                        // Bill posting updates run only when the "IsBillPost" setting is "1".
                        if (ReportCommon.GetErpConfig("IsBillPost") == "1")
                            Service.UpdateBillPost(erpvchs, 0);

                        // Serial-number updates need both "PtypeStock" = "1", read this time
                        // through the update service, and product trade type 3.
                        if (updateservice.GetErpConfig("PtypeStock") == "1" && SysData.Product_Trade == 3)
                            updateservice.UpdateSn(erpvchs, 0, "", "", "");
                    }
                }
                return 0;
            }
            // Code 10 gets its own message, that the system is not yet opened for accounting; it
            // is passed back as 10.
            if (retcode == 10)
            {
                message = "系统未开账，生成过账单据失败！";
                return 10;
            }
            else
            {
                // Any other non-zero code returns unchanged with a generic failure message.
                message = "生成单据失败！";
                return retcode;
            }
        }
        /// <summary>
        /// 只保留逗号分隔列表中的数字编号
        /// </summary>
        private static string ToIdList(string vchcode)
        {
            // Empty or null input gives an empty string.
            string result = "";
            if (string.IsNullOrEmpty(vchcode))
            {
                return result;
            }
            foreach (string item in vchcode.Split(','))
            {
                long id;
                // Each entry is trimmed and kept only if it parses as a long; for example "
                // 12,abc, 34" becomes "12,34".
                if (long.TryParse(item.Trim(), out id))
                {
                    result += "," + id;
                }
            }
            // Each kept ID adds a leading comma, so the first one is removed here.
            return result.TrimStart(new char[] { ',' });
        }
        /// <summary>
        /// 生成草稿单据
        /// </summary>
        void DoTod(object sender, EventArgs e)
        {
            string vchcode = "";
            if (!BeforeCheckBill(out vchcode))
            {
                return;
            }
            // Uses draft argument 0; a negative return code is reported as a draft-generation
            // failure.
            int retcode = CreateBillDly(vchcode,"", 0,0);
            UIUtils.CheckError(retcode < 0, "生成草稿单据失败！");
        }
        /// <summary>
        /// 生成过账单据
        /// </summary>
        void DoTob(object sender, EventArgs e)
        {
            // Posted bills require the "iniover" system value to be "1", meaning the books are
            // opened.
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "1", "系统未开账，不能生成过账单据");

            string vchcode = "";
            if (!BeforeCheckBill(out vchcode))
            {
                return;
            }
            // Same as the draft path but with draft argument 1.
            int retcode = CreateBillDly(vchcode,"", 1,0);
            UIUtils.CheckError(retcode < 0, "生成过账单据失败！");
        }


        #region 生成单据

        /// <summary>
        /// 生成单据
        /// </summary>
        public int CreateBillDly(string sVchcode, string u_id,int isdraft,int iautomtic)
        {
            // Packs the order codes and the current user's login date, machine MAC address and
            // user ID into one parameter object for ErpBakdly.
            IHashObject param = new HashObject();
            param["szvchcode"] = sVchcode;
            param["guid"] = u_id;
            param["logdate"] = UserInfo.LoginDate;
            param["computerid"] = AppUtilsClient.MacAddress;
            param["automatic"] = iautomtic;
            param["draft"] = isdraft;
            param["operatorid"] = UserInfo.UserID;
            // The server's integer result is returned as is: callers treat 0 as success, 10 as
            // books not opened, and other values as failure.
            return Service.ErpBakdly(param);
        }

        /// <summary>
        /// 生成单据前检查是否存在已经生成单据的订单
        /// </summary>
        /// <returns></returns>
        public bool BeforeCheckBill(out string sVchcode)
        {
            bool isnext = false;
            sVchcode = "";
            // No checked rows means nothing to generate, and sVchcode stays empty.
            if (((DataGrid)MainForm.Grid).SelectedItems.Count < 1)
            {
                return false;
            }
            // CheckBill returns the comma-prefixed codes it collected; an empty result means no
            // usable order, so false is returned.
            sVchcode = CheckBill(0, ((DataGrid)MainForm.Grid).SelectedItems, isnext, sVchcode);
            if (string.IsNullOrEmpty(sVchcode))
            {
                return false;
            }
            // Strips the leading comma so CreateBillDly gets a plain list.
            sVchcode = sVchcode.TrimStart(new char[] { ',' });
            return true;
        }

        /// <summary>
        /// 检查单据
        /// </summary>
        public string CheckBill(int index, IList lists, bool isnext, string sVchcode)
        {
            // Starting at index lets a confirmation callback resume the scan after the row that
            // triggered it.
            for (int i = index; i < lists.Count; i++)
            {
                IHashObject users = (IHashObject)lists[i];
                // Unlike ToBill, this check uses each row's own "sgenerate" field rather than
                // asking the server, and only "1" counts as generated.
                if (users.GetValue<string>("sgenerate", "") == "1")
                {
                    if (!isnext)
                    {
                        // The wording depends on how many rows are checked: several rows ask
                        // whether to continue, a single row says it cannot be generated again.
                        string message = string.Format(lists.Count > 1 ? "存在已经生成单据的电商订单，是否继续生成？" : "该订单已经生成单据，不能再生成！");
                        GraspMessageBox.Confirm(message, (bool onOk) =>
                        {
                            if (onOk)
                            {
                                // On confirmation the scan continues from the next row with isnext
                                // set, so later generated rows no longer prompt.
                                isnext = true;
                                CheckBill(i + 1, lists, isnext, sVchcode);
                            }
                        });
                        return sVchcode;
                    }
                    // With isnext already true, the scan moves past the generated row by calling
                    // itself again at i + 1.
                    this.CheckBill(i + 1, lists, isnext, sVchcode);
                    return sVchcode;
                }
                else
                {
                    // Rows that are not generated add their vchcode with a leading comma; for rows
                    // A, B the result is ",A,B".
                    sVchcode += "," + users.GetValue<string>("vchcode", "");
                }
            }
            return sVchcode;
        }
        #endregion
        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoViewBill(object sender, EventArgs e)
        {
            BusinessComm.WriteLog(Form.Title, "查看单据", "", 0);
            // An empty grid ends the action quietly; the log entry above is written anyway.
            if (((DataGrid)MainForm.Grid).DataSource.Count <= 0)
            {
                return;
            }
            UIUtils.CheckError(((DataGrid)MainForm.Grid).SelectedItems.Count < 1, "请勾选要查看的订单！");
            UIUtils.CheckError(((DataGrid)MainForm.Grid).SelectedItems.Count > 1, "每次只能选择一张订单查看！");
            // Exactly one checked row is required; a row with one field or fewer is treated as no
            // selection.
            IHashObject row = (IHashObject)((DataGrid)MainForm.Grid).SelectedItems[0];
            UIUtils.CheckError(row == null || row.Count <= 1, "请勾选要查看的订单！");
            // "dvchcode" holds the generated bill's vchcode and replaces "vchcode" in the copied
            // row data passed to the bill viewer.
            string erpvchcode = row.GetValue<string>("dvchcode", "");
            string vchtype = row.GetValue<string>("vchtype", "");
            IHashObject param = new HashObject();
            row.CopyTo(param);
            param["vchcode"] = erpvchcode;
          
            // A dvchcode of "0" marks an order with no generated bill, so there is nothing to
            // open.
            UIUtils.CheckError(erpvchcode == "0", "未生成单据，不能查看！");
            // A missing draft value counts as 1; draft bills open in edit mode with this page's
            // MainAction, others open read-only with no action.
            int draft = row.GetValue<int>("draft", 1);
            if(draft==1)
                ShowBillHelper.ShowBill( param, BillOpenState.修改,this.MainAction);
            else
                ShowBillHelper.ShowBill(param, BillOpenState.查看, null);
        }
        /// <summary>
        /// 批量删除订单
        /// </summary>
        void DoDeleteBill(object sender, EventArgs e)
        {
            // An empty grid ends the action before the selection check and the log entry.
            if (((DataGrid)MainForm.Grid).DataSource.Count <= 0)
            {
                return;
            }
            UIUtils.CheckError(((DataGrid)MainForm.Grid).SelectedItems.Count < 1, "请勾选要批量删除的订单！");
            BusinessComm.WriteLog(Form.Title, "批量删除订单", "", 0);
            // Starts the recursive delete at row 0 with isD false, meaning nothing has been
            // deleted yet.
            Delete(0, ((DataGrid)MainForm.Grid).SelectedItems, false);
        }
        public void Delete(int index, IList lists, bool isD)
        {
            // Deletes rows in order; a generated row pauses the loop on a confirmation, and the
            // callback resumes at the next row.
            for (int i = index; i < lists.Count; i++)
            {
                IHashObject users = (IHashObject)lists[i];
                string Number = users.GetValue<string>("number", "");
                string Vchcode = users.GetValue<string>("vchcode", "");
                // Every "sgenerate" value other than "0", including a missing one, blocks deletion
                // of that row.
                if (users.GetValue<string>("sgenerate", "") != "0")
                {
                    string message = string.Format("订单[{0}]已经生成单据，不能删除，是否继续？", Number);
                    // Yes skips this row and continues; No stops the run and refreshes only if an
                    // earlier row was deleted.
                    GraspMessageBox.Confirm(message, (bool onOk) =>
                    {
                        if (onOk)
                        {
                            Delete(i + 1, lists, isD);
                        }
                        else
                        {
                            // For example, with rows A (not generated) then B (generated), A is
                            // deleted, isD becomes true, and answering No on B still refreshes the
                            // grid.
                            if (isD)
                            {
                                int rowindex = MainForm.Grid.SelectedRowIndex;
                                int pageindex = MainForm.Grid.Pager.PageIndex;
                                MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                                {
                                    ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                                });
                            }
                        }
                    });
                    return;
                }
                // Set before the server delete so later prompts and the final refresh know at
                // least one row was removed.
                isD = true;
                Service.DeleteBill(Vchcode);
                // The grid is refreshed once, after the last row, instead of after each delete.
                if (i == lists.Count - 1)
                {
                    if (isD)
                    {
                        int rowindex = MainForm.Grid.SelectedRowIndex;
                        int pageindex = MainForm.Grid.Pager.PageIndex;
                        MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, () =>
                        {
                            ReportCommon.SelectOldIndex(MainForm.Grid, rowindex);
                        });
                    }
                }

            }
        }
        /// <summary>
        /// 查看订单详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoBillDetails(object sender, EventArgs e)
        {
            // Returns quietly when no grid row is selected, before logging or validating the
            // checked rows.
            if (((DataGrid)this.MainForm.Grid).SelectedRowIndex < 0) { return; }
            BusinessComm.WriteLog(Form.Title, "查看订单详情", "", 0);
            UIUtils.CheckError(((DataGrid)MainForm.Grid).SelectedItems.Count < 1, "请勾选要查看的订单！");
            UIUtils.CheckError(((DataGrid)MainForm.Grid).SelectedItems.Count > 1, "每次只能选择一张订单查看！");
            IHashObject row = (IHashObject)((DataGrid)MainForm.Grid).SelectedItems[0];
            UIUtils.CheckError(row == null || row.Count <= 1, "请勾选要查看的订单！");
            // Passes the order status, vchcode and vchtype of the single checked row to the detail
            // page through its PageParams.
            string orderstatus = row.GetValue<string>("billstatue");
            string vchcode = row.GetValue<string>("vchcode");
            string vchtype = row.GetValue<string>("vchtype");
            IHashObject param = new HashObject();          
            param["orderstatus"] = orderstatus;
            param["vchcode"] = vchcode;
            param["vchtype"] = vchtype;
            // Opens the detail page as an MDI child instead of a modal dialog.
            new CarpaClient.Report.UpStocksQty2() { PageParams = param }.ExecuteMDI();
        }
        /// <summary>
        /// 设置列表不显示合计信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoLoaded(object sender, EventArgs e)
        {
            // Turns off distributing, collapse, grouping and the footer once the grid has loaded,
            // so no total row is shown.
            this.MainForm.Grid.AllowDistributing = false;
            this.MainForm.Grid.AllowCollapse = false;
            this.MainForm.Grid.AllowGrouping = false;
            this.MainForm.Grid.ShowFooter = false;
        }
        #endregion
        #region B-DoEvent
        /// <summary>
        /// 初始化页面
        /// </summary>
        protected override void InitPage()
        {
            // Print and help are hidden; the page offers only the buttons added below.
            MainForm.Print.IsVisible = false;
            MainForm.Help.IsVisible = false;
            #region 查询
            GraspControls.GraspButton autoButton1 = new GraspControls.GraspButton();
            autoButton1.Text = "查询";
            autoButton1.Name = "Selected";
            // Each button is added both to the form's controls and to the bottom-left bar; the
            // same pattern repeats for all six buttons.
            autoButton1.Click += new System.EventHandler(this.DoSelected);
            this.MainForm.Controls.Add(autoButton1);
            MainForm.BottomLeft.Items.Add(autoButton1);
            #endregion
            #region 下载
            GraspControls.GraspButton autoButton2 = new GraspControls.GraspButton();
            autoButton2.Text = "下载";
            autoButton2.Name = "DownLoad";
            autoButton2.Click += new System.EventHandler(this.DoDownLoad);
            this.MainForm.Controls.Add(autoButton2);
            MainForm.BottomLeft.Items.Add(autoButton2);
            #endregion
            #region 生成单据
            GraspControls.GraspButton ToBill = new GraspControls.GraspButton();
            ToBill.Text = "生成单据";
            ToBill.Name = "ToBill";
            ToBill.Click += new System.EventHandler(this.DoToBill);
            this.MainForm.Controls.Add(ToBill);
            MainForm.BottomLeft.Items.Add(ToBill);
            #endregion
            #region 查看单据
            GraspControls.GraspButton ViewBill = new GraspControls.GraspButton();
            ViewBill.Text = "查看单据";
            ViewBill.Name = "ViewBill";
            ViewBill.Click += new System.EventHandler(this.DoViewBill);
            this.MainForm.Controls.Add(ViewBill);
            MainForm.BottomLeft.Items.Add(ViewBill);
            #endregion
            #region 批量删除订单
            GraspControls.GraspButton DeleteBill = new GraspControls.GraspButton();
            DeleteBill.Text = "批量删除订单";
            DeleteBill.Name = "DeleteBill";
            DeleteBill.Click += new System.EventHandler(this.DoDeleteBill);
            this.MainForm.Controls.Add(DeleteBill);
            MainForm.BottomLeft.Items.Add(DeleteBill);
            #endregion
            #region 订单详情
            GraspControls.GraspButton BillDetails = new GraspControls.GraspButton();
            BillDetails.Text = "订单详情";
            BillDetails.Name = "BillDetails";
            BillDetails.Click += new System.EventHandler(this.DoBillDetails);
            // Double-clicking a row opens the generated bill, the same as the view button; it is
            // wired here next to the details button.
            this.MainForm.Grid.RowDoubleClick += Grid_RowDoubleClick;
            this.MainForm.Controls.Add(BillDetails);
            MainForm.BottomLeft.Items.Add(BillDetails);
            #endregion
            // Grid options are reset when the grid loads, because DoLoaded runs on that event.
            MainForm.Grid.Loaded += DoLoaded;
        }

        void Grid_RowDoubleClick(object sender, EventArgs e)
        {
            BusinessComm.WriteLog(Form.Title, "查看单据", "", 0);
            // Uses the row under the cursor rather than the checked rows, so no count check is
            // needed.
            IHashObject row = ((DataGrid)MainForm.Grid).SelectedRowData;
            // Returns quietly for a missing or near-empty row instead of showing an error.
            if (row == null || row.Count <= 1) { return; }
            string erpvchcode = row.GetValue<string>("dvchcode", "");
            string vchtype = row.GetValue<string>("vchtype", "");
            IHashObject param = new HashObject();
            row.CopyTo(param);
            param["vchcode"] = erpvchcode;

            // As in DoViewBill, "0" means no bill has been generated; draft 1, the default, opens
            // the bill for editing and other values open it read-only.
            UIUtils.CheckError(erpvchcode == "0", "未生成单据，不能查看！");
            int draft = row.GetValue<int>("draft", 1);
            if (draft == 1)
                ShowBillHelper.ShowBill(param, BillOpenState.修改, this.MainAction);
            else
                ShowBillHelper.ShowBill(param, BillOpenState.查看, null);
        }

        #endregion
    }
}
