/*
 * Drives a paged grid of lend and borrow bill drafts. From the selected rows it opens, modifies,
 * copies, deletes and batch-posts drafts. Before viewing, editing or deleting, each of the four
 * billtype codes "87", "88", "71" and "72" is checked against its own Limit permission flag.
 * Server work goes through Service, and its callbacks refresh or trim the grid. A select-all
 * checkbox is kept in step with the per-row "chk" column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.LendBorrow
{
    public class BorrowLendBillDraftAction : ReportBasePager<BorrowLendBillDraftForm, CarpaServer.LendBorrow.Proxy.BorrowLendBillDraftServiceProxy>
    {
        private IDictionary<string, bool> idc = new Dictionary<string, bool>();
        
        #region 构建函数

        public BorrowLendBillDraftAction(BorrowLendBillDraftForm form)
            : base(form)
        {
        }

        public BorrowLendBillDraftAction()
        { }
        #endregion
        protected override BorrowLendBillDraftForm CreateForm()
        {
            return GamlReader.LoadForm<BorrowLendBillDraftForm>("LendBorrow/BorrowLendBillDraft.gaml");
        }

        public override void Initialize()
        {
            // Set before base.Initialize so the value is already in place when the base setup
            // runs.
            CsShowIndex = true;
            base.Initialize();
            ((DataGrid)Form.grid).FindColumn("stypeid").IsVisible = SysData.IfSType;
            Form.btnBatchPass.IsVisible = Limit.LIMIT_PASS;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKREPORT_LENDBILLDRAFT_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKREPORT_LENDBILLDRAFT_PIRNT;
        }

        /// <summary>
        /// Opens the selected draft in a bill viewer after a query-permission check for its
        /// billtype, then reloads the list when that viewer confirms or closes.
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {

            IHashObject model = Form.grid.SelectedRowData;
            if (model == null)
                return;

            string trantype;
            if (model != null)
            {
                trantype = model["billtype"].ToString();
                // Each billtype code pairs with its own query permission, and CheckError is called
                // with true when the matching flag is missing.
                if (trantype == "87" && !Limit.LIMIT_LEND_QUERY) { UIUtils.CheckError(true, "您没有查看该原始单据的权限！"); }
                if (trantype == "88" && !Limit.LIMIT_LENDBACK_QUERY) { UIUtils.CheckError(true, "您没有查看该原始单据的权限！"); }

                if (trantype == "71" && !Limit.LIMIT_BORROW_QUERY) { UIUtils.CheckError(true, "您没有查看该原始单据的权限！"); }
                if (trantype == "72" && !Limit.LIMIT_BORROWBACK_QUERY) { UIUtils.CheckError(true, "您没有查看该原始单据的权限！"); }
            }

            IHashObject param = Form.grid.SelectedRowData;
            ShowBillTraveler showBill = new ShowBillTraveler(EShowBillModel.DraftBill);
            // Maps the draftstate text to IfAudit: "原始草稿" gives 2, "待审核" gives 0, "审核不通过" gives -1
            // and "审核通过" gives 1. Any other text, including a missing state, gives 999.
            showBill.IfAudit = ((IHashObject)param).GetValue<string>("draftstate") == "原始草稿" ? 2 : ((IHashObject)param).GetValue<string>("draftstate") == "待审核" ? 0 : ((IHashObject)param).GetValue<string>("draftstate") == "审核不通过" ? -1 : ((IHashObject)param).GetValue<string>("draftstate") == "审核通过" ? 1 : 999;
            showBill.ShowBill(Form.grid, 0);
            Form form = showBill.form;
            #region 处理弹出事件
            // Both handlers are attached after ShowBill returns, and each one reloads the current
            // page through refreshList.
            showBill.AfterShowBillConfirm += (object s1, EventArgs e1) =>
            {
                refreshList();
            };
            showBill.AfterShowBillFormClosed += (object s1, EventArgs e1) =>
            {
                refreshList();
            };
            #endregion
        }

        /// <summary>
        /// Reloads the current pager page. If the reloaded page holds no records, for example after
        /// its last rows went away, the callback runs a full Pager.Refresh.
        /// </summary>
        public void refreshList()
        {
            Form.grid.Pager.RefreshPage(() =>
            {
                if (Form.grid.RecordCount == 0)
                {
                    Form.grid.Pager.Refresh();
                }
            });
        }

        /// <summary>
        /// Fills the hover tip for the row under the mouse.
        /// </summary>
        public void doRowMouseEnter(object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        /// <summary>
        /// Opens the search filter dialog modally.
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(LendBorrowSearchFilterAction));
            action.ExecuteModal();
        }

        /// <summary>
        /// Copies the selected drafts into the bill type chosen in a CopyBillAction dialog opened
        /// with type "0". It does nothing beyond a prompt when no row is selected.
        /// </summary>
        public void doCopy(object sender, EventArgs e)
        {
            IList rowlist = Form.grid.SelectedItems;
            if (rowlist.Count == 0)
            {
                MessageBox.Show("请选择单据");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CopyBillAction));
            action.PageParams["type"] = "0";
            action.ExecuteModal();
            // Sends one request entry per selected row: its billnumberid, billtype and billcode,
            // plus the target billType taken from the dialog.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject model = action.Form.SaveData();
                IList list = new HashObjectList();
                foreach (HashObject row in rowlist)
                {
                    IHashObject obj = new HashObject();
                    obj["billID"] = row["billnumberid"];
                    obj["billType"] = row["billtype"];
                    obj["targetBillType"] = model["billType"];
                    obj["billcode"] = row["billcode"];
                    list.Add(obj);
                }

                // The codes and names are parallel comma-separated lists of five entries each. The
                // messages use full-width commas inside, so only the ASCII commas split entries.
                // Code 0 pairs with "单据复制成功", and -5 pairs with the third message.
                string codes = "0,-4,-5,-6,-7";

                string names = "单据复制成功,单据中有商品没有借进过，单据复制失败,还出数量大于借进数量，单据复制失败," +
                    "单据中有商品没有借出过，单据复制失败,还回数量大于借出数量，单据复制失败";

                Service.CopyLendBill(list, r => {
                    new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid);
                });
            };
        }

        /// <summary>
        /// Works like doCopy but opens the dialog with type "1". It also sends each row's kusercode
        /// as "stock".
        /// </summary>
        public void doCopyOtherBill(object sender, EventArgs e)
        {
            IList rowlist = Form.grid.SelectedItems;
            if (rowlist.Count == 0)
            {
                MessageBox.Show("请选择单据");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CopyBillAction));
            action.PageParams["type"] = "1";
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject model = action.Form.SaveData();
                IList list = new HashObjectList();
                foreach (HashObject row in rowlist)
                {
                    IHashObject obj = new HashObject();
                    obj["billID"] = row["billnumberid"];
                    obj["billType"] = row["billtype"];
                    obj["targetBillType"] = model["billType"];
                    obj["stock"] = row["kusercode"];
                    obj["billcode"] = row["billcode"];
                    list.Add(obj);
                }
                // Only result 0 shows a success message and refreshes the grid. Any other result
                // shows nothing here.
                Service.CopyToOtherBill(list, r => {
                    if(r==0)new MessageBoxDelegate().doMessageBoxRefreshGrid("单据复制成功！", Form.grid);
                    
                });
            };
        }

        /// <summary>
        /// Opens the selected draft's bill page for editing. Drafts in state "待审核" or "审核通过" are
        /// refused first, followed by an edit-permission check for the billtype.
        /// </summary>
        public void doModify(object sender, EventArgs e)
        {
            IHashObject model = Form.grid.SelectedRowData;
            if (model == null)
                return;
            string dh = model.GetValue<string>("draftstate");
            if (dh == "待审核" || dh == "审核通过")
            {
                MessageBox.Show("待审核/已审核通过 单据不能修改！");
                return;
            }

            // Looks up the bill page url, width and height from the numeric billtype.
            IHashObject vchurl = CommonUtils.doReturnVchUrl(Convert.ToInt32(model["billtype"]));

            string trantype = model["billtype"].ToString();
            if (trantype == "87" && !Limit.LIMIT_LEND_EDIT) { UIUtils.CheckError(true, "您没有修改该原始单据的权限！"); }
            if (trantype == "88" && !Limit.LIMIT_LENDBACK_EDIT) { UIUtils.CheckError(true, "您没有修改该原始单据的权限！"); }

            if (trantype == "71" && !Limit.LIMIT_BORROW_EDIT) { UIUtils.CheckError(true, "您没有修改该原始单据的权限！"); }
            if (trantype == "72" && !Limit.LIMIT_BORROWBACK_EDIT) { UIUtils.CheckError(true, "您没有修改该原始单据的权限！"); }


            // Without a url there is no page to open, so the method stops after the error.
            if (vchurl["url"] == null)
            {
                UIUtils.CheckError(true, "没有找到单据链接地址！");
                return;
            }

            IHashObject vchparam = new HashObject();
            vchparam["BillnumberId"] = model["billnumberid"].ToString();
            double width = Convert.ToDouble(vchurl["width"]);
            double height = Convert.ToDouble(vchurl["height"]);
            vchparam["DraftReadOnly"] = "0";
            // ExistsRelation with mode 1 returning true blocks the edit, as its message says.
            // Otherwise the mode 2 result is passed to the bill page as "relation".
            if (Service.ExistsRelation(Convert.ToInt32(model["billnumberid"]), 1))
                MessageBox.Show("单据已经存在还出/还回的单据 不能做修改");
            else
            {
                vchparam["relation"] = Service.ExistsRelation(Convert.ToInt32(model["billnumberid"]), 2);
                IHashObject options = new HashObject();
                // The ifClose option goes to PageManager.ShowPage along with the bill parameters.
                options["ifClose"] = true;

                PageManager.ShowPage(vchurl["url"].ToString(), vchparam, options);
            }
        }

        /// <summary>
        /// Deletes the selected drafts after confirmation. Every selected row is checked for its
        /// billtype's delete permission before the confirm box is shown.
        /// </summary>
        public void doDelete(object sender, EventArgs e)
        {
            IList rowlist = Form.grid.SelectedItems;
            if (rowlist.Count == 0)
            {
                MessageBox.Show("请选择单据");
                return;
            }
            string type = "";
            foreach (HashObject a in rowlist)
            {
                type = a["billtype"].ToString();
                if (type == "87" && !Limit.LIMIT_LEND_DEL) { UIUtils.CheckError(true, "您没有删除[借出开单]单据类型的权限！ 若要继续删除请取消这种单据类型的选择"); }
                if (type == "88" && !Limit.LIMIT_LENDBACK_DEL) { UIUtils.CheckError(true, "您没有删除[借出还回单]单据类型的权限！ 若要继续删除请取消这种单据类型的选择！"); }

                if (type == "71" && !Limit.LIMIT_BORROW_DEL) { UIUtils.CheckError(true, "您没有删除[借进开单]单据类型的权限！ 若要继续删除请取消这种单据类型的选择！"); }
                if (type == "72" && !Limit.LIMIT_BORROWBACK_DEL) { UIUtils.CheckError(true, "您没有删除[借进还出单]单据类型的权限！ 若要继续删除请取消这种单据类型的选择！"); }

            }
                MessageBoxConfirm.ConfirmOk("单据删除后无法找回，请确认！", () => {
                    IList list = new HashObjectList();
                    foreach (HashObject a in rowlist)
                    {
                        IHashObject obj = new HashObject();
                        obj["id"] = a["billnumberid"];
                        obj["type"] = a["billtype"];
                        obj["billcode"] = a["billcode"];
                        list.Add(obj);
                    }
                    // Codes and names line up by position, seventeen of each. So 0 pairs with
                    // "单据删除成功" (15th), -1 with "单据不存在" (13th), and -2 with the already-audited
                    // message (17th).
                    string codes = "-13,-14,-15,-16,-17,-18,-19,-20,-21,-900,-11,-12,-1,-9,0,-22,-2";

                    string names = "此张删除单据中涉及的序列号在借欠序列号库中不存在,序列号删除失败," +
                                    "此张删除单据中涉及的序列号在借欠序列号库中不存在,序列号修改失败," +
                                    "此张删除单据中涉及的序列号在借欠序列号库中不存在,序列号删除失败," +
                                    "此张删除单据中涉及的序列号在借欠序列号库中不存在,序列号修改失败," +
                                    "删除序列号出入库记录失败," +
                                    "由于采用借欠效验模式，删除单据中的序列号已经在库，不允许删除该张单据," +
                                    "此张删除单据中涉及的序列号在后续的单据中被操作过\n\n请删除后续单据后再删除该张单据," +
                                    "此张删除单据中涉及的序列号在后续的单据中被操作过\n\n请删除后续单据后再删除该张单据," +
                                    "单据不存在," +
                                    "单据删除失败," +
                                    "单据删除成功," +
                                    "此张单据中涉及的序列号做过序列号调整单，不允许删除," +
                                    "该单据已审核过账，不能删除，请是刷新后重试！";
                    ((WebServiceProxy)Service).ShowWaiting(Form, "请稍候...");
                    // State 0 reports through the plain refresh path. Any other state also passes
                    // the returned billcode, defaulting to "", to the by-bill-code variant.
                    Service.Delete(list, new WebServiceSucceedEventHandler<IHashObject>(result =>
                    {
                        int i = result.GetValue<int>("state");
                        if (i == 0)
                        {
                            new ShowAlertMessage(i, codes, names).doShowMessageRefreshPage(0, Form.grid);
                        }
                        else
                        {
                            string billcode = result.GetValue<string>("billcode","");
                            new ShowAlertMessage(i, codes, names,billcode).doShowMessageRefreshPageByBillCode(0, Form.grid);
                        }
                    }));
                    
                });
        }
        #region
        /// <summary>
        /// Opens the draft input dialog with "notre" set to 1. Its Ok handler reads the dialog's
        /// values and reloads the grid with them.
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            PageAction action;
            action = ObjectFactory.Create<PageAction>(typeof(BorrowLendBillDraftInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject param = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(param, null, null, Form.grid);                
            };
        }
        #endregion
        /// <summary>
        /// Batch-posts up to 100 selected drafts. CheckError fires when more than 100 rows are
        /// selected.
        /// </summary>
        public void doBatchPass(object sender, EventArgs e)
        {
            IList rowlist = Form.grid.SelectedItems;

            if (rowlist.Count == 0)
            {
                MessageBox.Show("请选择单据");
                return;
            }
            UIUtils.CheckError(rowlist.Count > 100, "一次最多能过账100张单据！");
            // Each id is prefixed with a comma and the leading one is removed afterwards. For ids
            // 5 and 9 the string builds as ",5,9" and becomes "5,9".
            string billids = string.Empty;
            string types = ",";
            foreach (IHashObject param in rowlist)
            {
                billids += "," + param["billnumberid"].ToString();
                types += param.GetValue<string>("billtype") + ",";
            }
            // At least one row is guaranteed here, so the string always starts with the comma
            // being removed.
            billids = billids.Substring(1);

            doBatchPassAudit(billids);
        }
        private void doBatchPassAudit(string billids)
        {
            ((WebServiceProxy)Service).ShowWaiting(Form, "正在批量过账");
            // On "ok" the returned bill codes are shown, and the selected rows are removed from
            // the grid once the message is dismissed. On "error" the server message is shown. Any
            // other type is ignored.
            Service.AuditingBill(billids, result =>
            {
                string type = result["type"].ToString();
                switch (type)
                {
                    case "ok":
                        MessageBox.Show("批量过账成功！\n" + result["returnbillcode"].ToString(), () => { Form.grid.DeleteSelectedItems(); });
                        break;
                    case "error":
                        MessageBox.Show(result["message"].ToString());
                        break;
                }
            });

        }
        #region
        /// <summary>
        /// Applies the select-all checkbox to every grid row.
        /// </summary>
        public void doSelAll(object sender, EventArgs e)
        {
            if (Form.selall.IsChecked)
                Form.grid.SelectAll();
            else
                Form.grid.DeselectAll();
        }
        /// <summary>
        /// A column change re-evaluates the select-all box.
        /// </summary>
        public void doChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            doBindHistoryData(sender, e);
        }

        /// <summary>
        /// Checks the select-all box only when every enabled row has "chk" true. Disabled rows are
        /// skipped by tracking their index alongside DataSource order. An empty grid leaves the box
        /// checked.
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            IList models = Form.grid.DataSource;
            Boolean all = true;
            int index = 0;
            foreach (IHashObject model in models)
            {
                if (((Galbenia.Windows.Controls.DataGrid)Form.grid).GetRowEnabled(index))
                {
                    if (!model.GetValue<Boolean>("chk"))
                    {
                        all = false;
                        break;
                    }
                }
                index++;
            }
            Form.selall.Value = all;
        }
        #endregion
    }
}
