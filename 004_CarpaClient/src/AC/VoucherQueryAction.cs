/*
 * Drives a voucher query screen. It loads the form layout, enables or hides each button according
 * to permission flags, and colours each grid row and gives it a hover hint from its status fields.
 * Checking rows keeps the comma-separated billnumberid list in nbillids up to date. Most single
 * and batch operations read that list, check its size against voucherCount, and often ask for
 * confirmation or run a server-side balance check. They then call the service, show the outcome,
 * refresh the pager and clear the list. The whole-book batch operations ignore the list: they work
 * on the current StypeID and show a per-voucher result report built by createReportMsg.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Browser;
using System.ComponentModel;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

using Carpa.Collections;
using System.Text;
using System.Windows;
using System.IO;
using CarpaServer.AC.Proxy;
using Galbenia.Windows;
using CarpaClient.Plug;
using CarpaClient.Base;
using CarpaServer.AC;
using Carpa.Net;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.AC
{
    /// <summary>
    /// 凭证查询
    /// </summary>
    public class VoucherQueryAction : ReportBasePager<VoucherQueryForm, VoucherQueryServiceProxy>
    {
        /// <summary>
        /// Taken once as a string when the action is constructed, from UserInfo.UserID.
        /// </summary>
        private String userID = UserInfo.UserID.ToString();
        /// <summary>
        /// Read from SysData once, when the action is created, and used as the upper limit on how
        /// many ids one batch operation may send. If the setting changes later, an open query
        /// screen keeps the old limit.
        /// </summary>
        private int voucherCount = SysData.SelectedVoucherCount;
        /// <summary>
        /// Comma-separated billnumberid values of the checked rows, for example "12,15,20". An
        /// empty string means nothing is selected, and the empty checks in the handlers depend on
        /// that. Deferred callbacks read this field when they run, not when the button was clicked.
        /// </summary>
        public string nbillids = string.Empty;

        public VoucherQueryAction(VoucherQueryForm form)
            : base(form)
        {
        }

        public VoucherQueryAction()
            : base()
        { }
        protected override VoucherQueryForm CreateForm()
        {
            // The handlers below use controls by name (grid, voucher, btnFilter, StypeID,
            // queryconditions and others), so the layout at this path must define them.
            return GamlReader.LoadForm<VoucherQueryForm>("AC/VoucherQuery.gaml");
        }

        public override void Initialize()
        {
            // Base initialization runs first. The permission-driven button states are then applied
            // once; nothing else in this class re-evaluates them.
            base.Initialize();

            btnEnable();
        }

        /// <summary>
        /// 功能按钮是否启用
        /// </summary>
        private void btnEnable()
        {
            //查询
            Form.btnFilter.IsEnabled = Limit.LIMIT_VOURCH_SEARCH; 
            //新增
            Form.btnAddNew.IsEnabled = Limit.LIMIT_VOURCH_BILL; //凭证功能的新增
            //编辑
            Form.btnEdit.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_EDIT; 
            //删除
            Form.btnDelete.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_DELETE; 
            //审核
            Form.btnAudited.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_CHECK; 
            //反审核
            Form.btnReAduited.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTICHECK; 
            //复核
            Form.btnCheck.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_RECHECK; 
            //反复核
            Form.btnReCheck.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTIRECHECK; 
            //冲销
            Form.btnWriteOff.IsEnabled = Limit.LIIMIT_VOUCH_SEARCH_WRITEOFF; 
            //记账
            Form.btnPostAccount.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_AUDIT; 
            //反记账
            Form.btnRePostAccount.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTIAUDIT; 
            //作废
            Form.btnCanceled.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_INVALID; 
            //反作废
            Form.btnReCanceled.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_ANTIINVALID; 
            //标错
            Form.btnMarkError.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_MARKERROR; 
            //查看原单
            Form.btnSelSource.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_SOURCEBILL; 
            //引出
            Form.btnExport.IsEnabled = Limit.LIMIT_VOUCH_SEARCH_VOUCHEREXPORT;
            //打印引出--临时加入引出权限
            Form.voucher.AllowExport = Limit.LIMIT_VOURCH_SEARCH_EXPORT;
            // The printed voucher view and the grid share one export flag, so granting or revoking
            // it affects both together.
            Form.grid.AllowExport = Limit.LIMIT_VOURCH_SEARCH_EXPORT;
            //打印
            Form.voucher.AllowPrint = Limit.LIMIT_VOURCH_SEARCH_PRINT;

            //批量打印
            Form.PrintMore.IsEnabled = Limit.LIMIT_VOURCH_BILL_PRINT;
            //批量审核
            Form.btnAllAudited.IsEnabled = Limit.LIMIT_PASS_ALLUNPASSVOUCHER;
            //批量复核
            Form.btnAllCheck.IsEnabled = Limit.LIMIT_CHECK_ALLUNAUDITVOUCHERCHECK;
            //批量反审核
            Form.btnAllReAudited.IsEnabled = Limit.LIMIT_VOUCH_BATCH_ANTICHECK;
            //批量反复核
            Form.btnAllReCheck.IsEnabled = Limit.LIMIT_VOUCH_BATCH_ANTIRECHECK;
            //批量记账
            Form.btnPostAccountAll.IsEnabled = Limit.LIMIT_AUDIT_ALLUNAUDITVOUCHER;
            //批量反记账
            Form.btnPostConvertAccountAll.IsEnabled = Limit.LIMIT_VOUCH_BATCH_ANTIAUDIT;

            // The two whole-book repair entries need both their permission flag and the A8
            // product. The stype-scoped entries below depend only on their permission flag.
            Form.btnRepair.IsVisible = Limit.LIMIT_AC_SYSTEM_REPAIR && AppUtilsClient.produceName == "A8";
            Form.btnFperiodRepair.IsVisible = Limit.LIMIT_AC_SYSTEM_REPAIR_CUR_FPERIOD && AppUtilsClient.produceName == "A8";
            Form.btnCurStypeRepair.IsVisible = Limit.LIMIT_AC_SYSTEM_REPAIR_CUR_STYPE;
            Form.btnCurStypeFperiodRepair.IsVisible = Limit.LIMIT_AC_SYSTEM_REPAIR_CUR_STYPE_FPERIOD;
            // The Repair container shows only if at least one of the four repair permissions is
            // held and the server context value "stypeDeleted" is true. That value is unboxed
            // straight to bool, so it must be present and must hold a bool.
            Form.Repair.IsVisible = (Limit.LIMIT_AC_SYSTEM_REPAIR || Limit.LIMIT_AC_SYSTEM_REPAIR_CUR_STYPE ||
                                   Limit.LIMIT_AC_SYSTEM_REPAIR_CUR_FPERIOD||Limit.LIMIT_AC_SYSTEM_REPAIR_CUR_STYPE_FPERIOD) && (bool)ServerContext["stypeDeleted"];

            // For the V3 product the two stype-scoped repair buttons are relabelled as all-period
            // and current-period repair.
            if (AppUtilsClient.produceName == "V3")
            {
                Form.btnCurStypeRepair.Text = "所有期间数据修复  ";
                Form.btnCurStypeFperiodRepair.Text = "当前期间数据修复  ";
            }
        }

        /// <summary>
        /// 鼠标移动 信息提示
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Only rows whose data is an IHashObject get a hint; any other row data leaves e.Hint
            // untouched.
            IHashObject item = e.RowData as IHashObject;
            if (item != null)
            {
                StringBuilder hint = new StringBuilder("");
                // A row with a non-empty markerror that is still unaudited (fchecked "0") gets
                // only the mark-error message. A marked row in any other state falls through to
                // the status summary.
                if (item["markerror"] != null && item["markerror"].ToString() != "" && item["fchecked"].ToString() == "0")
                    hint.Append("此行信息已标错，请修改！");
                else
                {
                    // The summary is made of three segments, each ending in "/": audit state,
                    // recheck state and posting state.
                    hint.Append("此行信息状态为");
                    // Voided is reported only when fchecked is "-1" and ifcheck is "f". A "-1" row
                    // with ifcheck "t" falls through to the second test and reads as audited,
                    // because it is not "0".
                    hint.Append((item["fchecked"] != null && item["fchecked"].ToString() == "-1" && item["ifcheck"].ToString() == "f") ? "已作废/" : (item["fchecked"] != null && item["fchecked"].ToString() != "0") ? "已审核/" : "未审核/");
                    // Any non-empty recheckid counts as rechecked; the value itself is not
                    // inspected.
                    hint.Append((item["recheckid"] != null && item["recheckid"].ToString() != "") ? "已复核/" : "未复核/");
                    // Posting is read from ifcheck: anything other than "f" counts as posted,
                    // including a null value.
                    hint.Append((item["ifcheck"] != null && item["ifcheck"].ToString() != "f") ? "已记账/" : "未记账/");
                }
                // Example: fchecked "1", recheckid "", ifcheck "t" builds the audited,
                // not-rechecked and posted segments, and the trailing "/" is removed.
                string ht = hint.ToString();
                // Only the summary path ends in "/"; the mark-error text has no slash, so this
                // trim leaves it unchanged.
                if (ht.Substring(ht.Length - 1, 1) == "/")
                    ht = ht.Substring(0, ht.Length - 1);
                // Rows with a non-IHashObject payload never reach here, so their hint stays
                // whatever the grid supplied.
                e.Hint = ht;
            }
        }

        /// <summary>
        /// 设置行颜色（可省略该方法，返回值true）
        /// </summary>
        /// <param name="sender">datagrid控件</param>
        /// <param name="e">行对象数据</param>
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // Empty rows keep the default colour. The four tests below run in order, and each
            // later match overwrites the colour set by an earlier one.
            IHashObject item = e.RowData as IHashObject;
            if (item != null && item.Count > 0)
            {
                // Both alternatives differ only in recheckid, so in effect green means: fchecked
                // 0, ifcheck "f" and no markerror, whether rechecked or not.
                if ((item.GetValue<int>("fchecked") == 0 && item.GetValue<string>("ifcheck") == "f" && item.GetValue<string>("markerror") == "" && item.GetValue<string>("recheckid") == "") ||
                  (item.GetValue<int>("fchecked") == 0 && item.GetValue<string>("ifcheck") == "f" && item.GetValue<string>("markerror") == "" && item.GetValue<string>("recheckid") != ""))
                    e.TextColor = "green";

                // Again recheckid cancels out: blue means fchecked "1" with ifcheck "f". Posted
                // rows (ifcheck not "f") match neither green nor blue and keep the default colour.
                if ((item.GetValue<string>("fchecked") == "1" && item.GetValue<string>("recheckid") == "" &&
                    item.GetValue<string>("ifcheck") == "f") ||
                    (item.GetValue<string>("recheckid") != "" && item.GetValue<string>("fchecked") == "1" &&
                    item.GetValue<string>("ifcheck") == "f"))
                    e.TextColor = "blue";

                // A non-empty markerror overrides green or blue with the colour returned by
                // BaseUtilsClient.stopbuyColor.
                if (item.GetValue<string>("markerror") != "")
                    e.TextColor = BaseUtilsClient.stopbuyColor();

                // Voided rows end up gray even if they are also mark-errored, because this test
                // runs last. For example, fchecked "-1" with markerror "x" is gray.
                if (item.GetValue<string>("fchecked") == "-1")
                    e.TextColor = "gray";
            }
        }
        /// <summary>
        /// 查看凭证界面
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the focused row, not the checked list in nbillids, so it works with nothing
            // checked and ignores any other checked rows.
            IHashObject item = Form.grid.SelectedRowData;
            if (item == null)
                return;
            // SysData.NewVoucherShow decides between the SpecialtyUIVoucherBill viewer and the
            // VoucherBillAction page. Both receive the same parameters: the row's nid,
            // showsourcebill "1", isquerymodify "-1" and the current query conditions.
            if (SysData.NewVoucherShow)
            {
                // The same billtype 192 rule as in the old viewer adds IsReadOnly only for that
                // bill type.
                SpecialtyUIVoucherBill showAction = new SpecialtyUIVoucherBill();
                showAction.PageParams.Add("BillnumberId", item["nid"]);
                showAction.PageParams.Add("showsourcebill", "1");
                showAction.PageParams.Add("isquerymodify", "-1");
                showAction.PageParams.Add("queryconditions", Form.queryconditions.Value); //* 查询条件,主要用于记录上次点击查询中单据的序列
                //结算方式为现金出纳记账，才传此参数，去掉现金额显示
                if (item.GetValue<int>("billtype") == 192)
                    showAction.PageParams.Add("IsReadOnly", 1);
                // The new viewer opens modeless at 1024×600, so the query screen stays usable
                // while it is open.
                showAction.Width = 1024;
                showAction.Height = 600;
                showAction.ShowModaless();
            }
            else
            {
                // The old viewer opens modally at 970×600 with the same parameters as the new one.
                PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherBillAction));
                action.PageParams.Add("BillnumberId", item["nid"]);
                action.PageParams.Add("showsourcebill", "1");
                action.PageParams.Add("isquerymodify", "-1");
                action.PageParams.Add("queryconditions", Form.queryconditions.Value);//* 查询条件,主要用于记录上次点击查询中单据的序列
                //结算方式为现金出纳记账，才传此参数，去掉现金额显示
                if (item.GetValue<int>("billtype") == 192)
                    action.PageParams.Add("IsReadOnly", 1);
                action.Form.Width = 970;
                action.Form.Height = 600;
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// 增加凭证
        /// </summary>
        public void doAdd(object sender, EventArgs e)
        {
            // A new voucher opens in an MDI page with edit set to 1. When that page closes, the
            // grid is refreshed and the checked list cleared, because the new voucher can shift
            // the current page.
            if (SysData.NewVoucherShow)
            {
                SpecialtyUIVoucherBill formmain = new SpecialtyUIVoucherBill();
                formmain.PageParams["edit"] = 1;
                // The Closed handler is attached before the form is shown, so it is registered
                // even if the form closes quickly.
                formmain.Closed += delegate(object sender1, EventArgs e1)
                {
                    Form.grid.Pager.RefreshPage();
                    nbillids = string.Empty;
                };

                PageManager.ShowMDIForm(formmain);

            }
            else
            {
                // In the older page the Closed handler can only be attached after ExecuteMDI,
                // because action.Form is used from that point on.
                PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherBillAction));
                action.PageParams["edit"] = 1;
                action.ExecuteMDI();
                action.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    Form.grid.Pager.RefreshPage();
                    nbillids = string.Empty;
                };
            }

        }

        /// <summary>
        /// 修改凭证（取消了权限控制）、
        /// 弹出新界面进行修改、关闭套刷新数据
        /// </summary>
        public void doEdit(object sender, EventArgs e)
        {
            // The empty test comes before the split: "".Split(',') yields one empty element, which
            // would otherwise pass the single-voucher check.
            UIUtils.CheckError(nbillids == "", "请选择要修改的凭证！");

            string[] billids = nbillids.Split(',');
            // Only one voucher can be edited at a time. For example, nbillids "12,15" splits into
            // two ids and is rejected.
            UIUtils.CheckError(billids.Length > 1, "一次只能修改一条凭证！");

            // The request carries the single id and the stypeid from this page's parameters. The
            // server returns the voucher's current state, or null if it is gone.
            IHashObject item = new HashObject();
            item["billnumberid"] = billids[0];
            item["stypeid"] = PageParams["stypeid"];

            // All guards run against the record freshly returned by the service, not the grid row.
            // A voucher deleted, voided, posted, rechecked or audited since the page loaded is
            // therefore still refused.
            Service.doEdit(item, result =>
            {
                // The guards are ordered from deleted to voided, posted, rechecked and audited. A
                // voucher in several of these states reports only the first one that matches.
                UIUtils.CheckError(result == null, "您选择的凭证中有部份已被删除！\n\n请确认后重试！");
                UIUtils.CheckError(result["fchecked"].ToString() == "-1", "您选择的凭证已经作废！\n\n请确认后重试！");
                UIUtils.CheckError(result["ifcheck"].ToString() == "t", "您选择的凭证有部份已经记账！\n\n请确认后重试！");
                UIUtils.CheckError(result["recheckid"].ToString() != "", "您选择的凭证已经复核！\n\n请确认后重试！");
                UIUtils.CheckError(result["fchecked"].ToString() == "1", "您选择的凭证已经审核！\n\n请确认后重试！");
                //业务系统生成的凭证不能修改
                int vouchertype = result.GetValue<int>("vouchertype");
                // Vouchers of vouchertype 3 to 7 can be edited only when aceditsysvoucher is "1".
                // Other types are not limited by this check.
                UIUtils.CheckError(result["aceditsysvoucher"].ToString() != "1" && (vouchertype == 3 || vouchertype == 4 ||
                    vouchertype == 5 || vouchertype == 6 || vouchertype == 7), "系统不允许修改业务系统凭证！\n\n请确认后重试！");
                // Editing another user's voucher requires aceditothervoucher "1". Authorship is
                // decided by comparing etypeid with the current user id.
                UIUtils.CheckError(result["aceditothervoucher"].ToString() != "1" && result["etypeid"].ToString() != UserInfo.UserID, "系统不允许修改他人制单凭证！\n\n请确认后重试！");
                // isedit 1 marks a voucher restricted by multi-level account permissions; any
                // other value lets the edit through.
                UIUtils.CheckError((result.GetValue<int>("isedit") == 1), "该凭证受会计科目多级权限控制，不能修改！");

                // Both editors receive billnumberid, showsourcebill 0, isquerymodify 1, edit 1 and
                // the query conditions. Closing either one refreshes the page and clears the
                // selection.
                if (SysData.NewVoucherShow)
                {
                    SpecialtyUIVoucherBill formmain = new SpecialtyUIVoucherBill();
                    formmain.PageParams["billnumberid"] = billids[0];
                    formmain.PageParams["showsourcebill"] = 0;
                    formmain.PageParams["isquerymodify"] = 1;
                    formmain.PageParams["edit"] = 1;
                    // Only the newer editor receives regetfllowno, set to 0.
                    formmain.PageParams["regetfllowno"] = 0;
                    formmain.PageParams.Add("queryconditions", Form.queryconditions.Value);
                    formmain.Closed += delegate(object sender1, EventArgs e1)
                    {
                        Form.grid.Pager.RefreshPage();
                        nbillids = string.Empty;
                    };
                    PageManager.ShowMDIForm(formmain);
                }
                else
                {
                    // The older editor has no regetfllowno parameter; everything else matches the
                    // branch above.
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherBillAction));
                    action.PageParams["billnumberid"] = billids[0];
                    action.PageParams["showsourcebill"] = 0;
                    action.PageParams["isquerymodify"] = 1;
                    action.PageParams["edit"] = 1;
                    action.PageParams.Add("queryconditions", Form.queryconditions.Value);
                    action.ExecuteMDI();
                    action.Form.Closed += delegate(object sender1, EventArgs e1)
                    {
                        Form.grid.Pager.RefreshPage();
                        nbillids = string.Empty;
                    };
                }
            });
        }

        /// <summary>
        /// 删除(影响余额)
        /// 删除之前先判断
        /// </summary>
        public void doDelete(object sender, EventArgs e)
        {
            // This handler and the other batch handlers share one pattern: split, reject an empty
            // list, reject more than voucherCount ids, then call the service with the whole comma
            // string. Example: "3,8,9" with voucherCount 2 is refused and the message reports 3.
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要删除的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能删除" + voucherCount + "张凭证！当前条数为" + billids.Length);
            // The first confirmation guards the batch delete itself. The balance check only runs
            // after the user accepts it.
            MessageBoxConfirm.ConfirmOk("请慎重确认是否批量删除凭证\n\n[ 确定 ]即删除凭证  [ 取消 ] 即放弃删除凭证", delegate()
                {
                    // The service returns the full name of an account whose balance would turn
                    // negative, or an empty string if none would. Deletion then continues
                    // according to the SysData red-balance settings.
                    Service.doCountFundAccountResult(nbillids, new WebServiceSucceedEventHandler<string>(delegate(string fullname)
                    {
                        // With FinanceIsRed 1 and FinanceIsRedSaveType 1, a negative balance
                        // blocks the operation outright.
                        UIUtils.CheckError(SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 1 && fullname != "", "删除选中凭证将造成科目【" + fullname + "】余额出现赤字，系统控制不能操作！");
                        // With FinanceIsRed 1 and FinanceIsRedSaveType 0, the user is warned and
                        // may continue. All other setting combinations, and an empty name, go
                        // straight to deletion.
                        if (SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 0 && fullname != "")
                        {
                            MessageBoxConfirm.ConfirmOk("删除选中凭证将造成科目【" + fullname + "】余额出现赤字，是否继续操作！", delegate()
                            {
                                Service.ShowWaiting(Form, "请稍候...");
                                // The ids sent here are read from nbillids when this nested
                                // callback runs, after both confirmations.
                                Service.doDeleted(nbillids, delegate(IHashObject result)
                                {
                                    if (result["type"].ToString() == "ok")
                                    {
                                        MessageBox.Show("批量删除成功！", delegate()
                                        {
                                            // This handler reloads with Pager.Refresh, while the
                                            // other batch handlers use RefreshPage.
                                            Form.grid.Pager.Refresh();
                                        });
                                        // The selection is cleared as soon as the server reports
                                        // "ok", before the user dismisses the success message.
                                        nbillids = string.Empty; //批量删除完成(清空)
                                    }
                                    else if (result["type"].ToString() == "error")
                                    {
                                        MessageBox.Show(result["message"].ToString());
                                    }
                                });
                            });
                        }
                        else
                        {
                            // Same deletion as the warned path, reached when no account would go
                            // negative or when the red-balance control is off.
                            Service.ShowWaiting(Form, "请稍候...");
                            Service.doDeleted(nbillids, delegate(IHashObject result)
                            {
                                if (result["type"].ToString() == "ok")
                                {
                                    MessageBox.Show("批量删除成功！", delegate()
                                    {
                                        Form.grid.Pager.Refresh();
                                    });
                                    nbillids = string.Empty; //批量删除完成(清空)
                                }
                                else if (result["type"].ToString() == "error")
                                {
                                    MessageBox.Show(result["message"].ToString());
                                }
                            });
                        }
                    }));
                });
        }

        /// <summary>
        /// 审核(影响余额)
        /// </summary>
        public void doAudited(object sender, EventArgs e)
        {
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要审核的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能审核" + voucherCount + "张凭证！当前条数为" + billids.Length);
            // Audit runs with no confirmation dialog: the wait indicator is shown and the request
            // is sent at once.
            Service.ShowWaiting(Form, "请稍候...");
            // Only "ok" and "error" result types are handled. Any other type leaves the waiting
            // state to the service and shows no message.
            Service.doAudited(nbillids, delegate(IHashObject result)
            {
                if (result["type"].ToString() == "ok")
                {
                    MessageBox.Show("批量审核成功！", delegate()
                    {
                        Form.grid.Pager.RefreshPage();
                    });
                    // The checked list is cleared only on success. After an "error" result the
                    // same ids stay selected for a retry.
                    nbillids = string.Empty; //批量审核完成(清空)
                }
                else if (result["type"].ToString() == "error")
                {
                    MessageBox.Show(result["message"].ToString());
                }
            });
        }

        /// <summary>
        /// 反审核(影响余额)
        /// </summary>
        public void doReAduited(object sender, EventArgs e)
        {
            // Same flow as audit, calling doReAudited; it also runs without a confirmation dialog.
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要反审核的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能反审核" + voucherCount + "张凭证！当前条数为" + billids.Length);
            Service.ShowWaiting(Form, "请稍候...");
            Service.doReAudited(nbillids, delegate(IHashObject result)
            {
                if (result["type"].ToString() == "ok")
                {
                    MessageBox.Show("批量反审核成功！", delegate()
                    {
                        Form.grid.Pager.RefreshPage();
                    });
                    nbillids = string.Empty; //批量反审核完成(清空)
                }
                else if (result["type"].ToString() == "error")
                {
                    MessageBox.Show(result["message"].ToString());
                }
            });
        }

        /// <summary>
        /// 复核(不影响余额)
        /// </summary>
        public void doCheck(object sender, EventArgs e)
        {
            // Recheck uses the same count limits but asks for confirmation before it calls
            // doChecked.
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要复核的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能复核" + voucherCount + "张凭证！当前条数为" + billids.Length);
            MessageBoxConfirm.ConfirmOk("请确认是否对选中凭证复核？", delegate()
            {
                Service.ShowWaiting(Form, "请稍候...");
                Service.doChecked(nbillids, delegate(IHashObject result)
                {
                    if (result["type"].ToString() == "ok")
                    {
                        MessageBox.Show("批量复核成功！", delegate()
                        {
                            Form.grid.Pager.RefreshPage();
                        });
                        nbillids = string.Empty; //批量复核完成(清空) 
                    }
                    else if (result["type"].ToString() == "error")
                    {
                        MessageBox.Show(result["message"].ToString());
                    }

                });
            });
        }

        /// <summary>
        /// 反复核(不影响余额)
        /// </summary>
        public void doReCheck(object sender, EventArgs e)
        {
            // Reverse recheck has no confirmation step; it goes straight to doReChecked.
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要反复核的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能反复核" + voucherCount + "张凭证！当前条数为" + billids.Length);
            Service.ShowWaiting(Form, "请稍候...");
            Service.doReChecked(nbillids, delegate(IHashObject result)
            {
                if (result["type"].ToString() == "ok")
                {
                    MessageBox.Show("批量反复核成功！", delegate()
                    {
                        Form.grid.Pager.RefreshPage();
                    });
                    nbillids = string.Empty; //批量反复核完成(清空)
                }
                else if (result["type"].ToString() == "error")
                {
                    MessageBox.Show(result["message"].ToString());
                }
            });
        }

        /// <summary>
        /// 冲销(影响余额)
        /// </summary>
        private void checkRedWord(string checke)
        {
            // Holding both red-reversal permissions leaves the empty first branch, so no
            // restriction applies.
            if (Limit.LIMIT_REDWORD && Limit.LIMIT_REDOTHER_BILL)
            {
            }
            else if (Limit.LIMIT_REDWORD)
            {
                // With only the own-voucher permission, checke must equal the current user id.
                UIUtils.CheckError(UserInfo.UserID != checke, "您只有红冲自己凭证的权限，不能红冲他人的凭证，请确认！");
            }
            else if (Limit.LIMIT_REDOTHER_BILL)
            {
                // With only the others'-voucher permission, checke must differ from the current
                // user id.
                UIUtils.CheckError(UserInfo.UserID == checke, "您只有红冲他人凭证的权限，不能红冲自己的凭证，请确认！");
            }
            else
            {
                // Without either permission every call is rejected.
                UIUtils.CheckError(true, "您没有红冲凭证的相关权限，请确认！");
            }
        }

        /// <summary>
        /// 冲销
        /// </summary>
        public void doRedWord(object sender, EventArgs e)
        {
            // Write-off (red reversal) follows the same path as batch delete: confirm, run the
            // balance check, apply the red-balance settings, then call VoucherBatchRedPass.
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要冲销的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能冲销" + voucherCount + "张凭证！当前条数为" + billids.Length);
            MessageBoxConfirm.ConfirmOk("您确定要冲销选中的凭证？", delegate()
            {
                // fullname is empty when no account would go negative; only a non-empty name
                // triggers the block or the warning.
                Service.doCountFundAccountResult(nbillids, new WebServiceSucceedEventHandler<string>(delegate(string fullname)
                {
                    UIUtils.CheckError(SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 1 && fullname != "", "冲销选中凭证将造成科目【" + fullname + "】余额出现赤字，系统控制不能操作！");
                    if (SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 0 && fullname != "")
                    {
                        MessageBoxConfirm.ConfirmOk("冲销选中凭证将造成科目【" + fullname + "】余额出现赤字，是否继续操作！", delegate()
                        {
                            Service.ShowWaiting(Form, "请稍候...");
                            // The timeout is raised on the shared Service before the long batch
                            // call. The value is set in this handler each time.
                            Service.Timeout = 99999;
                            Service.VoucherBatchRedPass(nbillids, delegate(IHashObject result)
                            {
                                if (result["type"].ToString() == "ok")
                                {
                                    // Unlike delete and audit, write-off clears the selection
                                    // before the success message is shown.
                                    nbillids = string.Empty; //批量冲销完成(清空)
                                    MessageBox.Show("批量冲销成功！", delegate()
                                    {
                                        Form.grid.Pager.RefreshPage();
                                    });
                                }
                                else if (result["type"].ToString() == "error")
                                {
                                    MessageBox.Show(result["message"].ToString());
                                }
                            });
                        });
                    }
                    else
                    {
                        Service.ShowWaiting(Form, "请稍候...");
                        Service.Timeout = 99999;
                        Service.VoucherBatchRedPass(nbillids, delegate(IHashObject result)
                        {
                            if (result["type"].ToString() == "ok")
                            {
                                nbillids = string.Empty; //批量冲销完成(清空)
                                MessageBox.Show("批量冲销成功！", delegate()
                                {
                                    Form.grid.Pager.RefreshPage();
                                });
                            }
                            else if (result["type"].ToString() == "error")
                            {
                                MessageBox.Show(result["message"].ToString());
                            }
                        });
                    }

                }));
            });
        }

        /// <summary>
        /// 记账(影响余额)
        /// </summary>
        public void doAudit(object sender, EventArgs e)
        {
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要记账的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能记账" + voucherCount + "张凭证！当前条数为" + billids.Length);
            Service.ShowWaiting(Form, "请稍候...");
            // Posting raises the service timeout before VoucherBatchPass, because the batch can
            // run long. No confirmation dialog is shown.
            Service.Timeout = 99999;
            Service.VoucherBatchPass(nbillids, delegate(IHashObject result)
            {
                if (result["type"].ToString() == "ok")
                {
                    nbillids = string.Empty; //批量记账完成(清空)
                    MessageBox.Show("批量记账成功！", delegate()
                    {
                        Form.grid.Pager.RefreshPage();
                    });
                }
                else if (result["type"].ToString() == "error")
                {
                    MessageBox.Show(result["message"].ToString());
                }
            });
        }

        /// <summary>
        /// 反记账(影响余额)
        /// </summary>
        public void doConvertAudit(object sender, EventArgs e)
        {
            // Reverse posting asks for confirmation first, then raises the timeout and calls
            // VoucherConvertBatchPass.
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要反记账的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能反记账" + voucherCount + "张凭证！当前条数为" + billids.Length);
            MessageBoxConfirm.ConfirmOk("您确定要反记账选中的凭证？", delegate()
            {
                Service.ShowWaiting(Form, "请稍候...");
                Service.Timeout = 99999;
                Service.VoucherConvertBatchPass(nbillids, delegate(IHashObject result)
                {
                    if (result["type"].ToString() == "ok")
                    {
                        nbillids = string.Empty; //批量反记账完成(清空)
                        MessageBox.Show("批量反记账成功！", delegate()
                        {
                            Form.grid.Pager.RefreshPage();
                        });
                    }
                    else if (result["type"].ToString() == "error")
                    {
                        MessageBox.Show(result["message"].ToString());
                    }
                });
            });
        }

        /// <summary>
        /// 作废
        /// </summary>
        public void doCanceled(object sender, EventArgs e)
        {
            // Voiding combines three optional prompts in order: the void confirmation, the
            // red-balance warning, and a cash-flow warning. All paths end in doCanceledMethod.
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要作废的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能作废" + voucherCount + "张凭证！当前条数为" + billids.Length);
            // Cash-flow data is fetched before any dialog opens, for the ids checked at that
            // moment. A result whose count is "1" adds the cash-flow prompt.
            IHashObject data = Service.GetCashMoneyItems(nbillids);
            MessageBoxConfirm.ConfirmOk("您确定要作废选中的凭证？", delegate()
            {
                // When FinanceIsRed is 1 with SaveType 1 and fullname is non-empty, the void is
                // blocked before the cash-flow check is reached.
                Service.doCountFundAccountResult(nbillids, new WebServiceSucceedEventHandler<string>(delegate(string fullname)
                {
                    UIUtils.CheckError(SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 1 && fullname != "", "作废选中凭证将造成科目【" + fullname + "】余额出现赤字，系统控制不能操作！");
                    if (SysData.FinanceIsRed == 1 && SysData.FinanceIsRedSaveType == 0 && fullname != "")
                    {
                        MessageBoxConfirm.ConfirmOk("作废选中凭证将造成科目【" + fullname + "】余额出现赤字，是否继续操作！", delegate()
                        {
                            // A null result or a missing count skips the cash-flow prompt and
                            // voids directly.
                            if (data != null && data["count"] != null && data["count"].ToString() == "1")
                            {
                                MessageBoxConfirm.ConfirmOk("您选择的凭证有部份有流量！\n\n请确认是否作废?", delegate()
                                {
                                    doCanceledMethod();
                                });
                            }
                            else doCanceledMethod();
                        });
                    }
                    else
                    {
                        // This is the cash-flow test again, on the path where no balance warning
                        // was shown.
                        if (data != null && data["count"] != null && data["count"].ToString() == "1")
                        {
                            MessageBoxConfirm.ConfirmOk("您选择的凭证有部份有流量！\n\n请确认是否作废?", delegate()
                            {
                                doCanceledMethod();
                            });
                        }
                        else doCanceledMethod();
                    }
                }));
            });
        }
        /// <summary>
        /// Sends the void for the current nbillids and clears the list only on "ok". On "error" the
        /// selection is kept and the server message is shown.
        /// </summary>
        private void doCanceledMethod()
        {
            Service.ShowWaiting(Form, "请稍候...");
            Service.doCanceled(nbillids, delegate (IHashObject result)
            {
                if (result["type"].ToString() == "ok")
                {
                    MessageBox.Show("批量作废成功！", delegate()
                    {
                        Form.grid.Pager.RefreshPage();
                    });
                    nbillids = string.Empty; //批量作废完成(清空)
                }
                else if (result["type"].ToString() == "error")
                {
                    MessageBox.Show(result["message"].ToString());
                }
            });
        }

        /// <summary>
        /// 反作废
        /// </summary>
        public void doReCanceled(object sender, EventArgs e)
        {
            // Reverse void runs without confirmation or balance check and calls doReCanceled
            // directly.
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要反作废的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能反作废" + voucherCount + "张凭证！当前条数为" + billids.Length);
            Service.ShowWaiting(Form, "请稍候...");
            Service.doReCanceled(nbillids, delegate(IHashObject result)
            {
                if (result["type"].ToString() == "ok")
                {
                    MessageBox.Show("批量反作废成功！", delegate()
                    {
                        Form.grid.Pager.RefreshPage();
                    });
                    nbillids = string.Empty; //批量反作废完成(清空)
                }
                else if (result["type"].ToString() == "error")
                {
                    MessageBox.Show(result["message"].ToString());
                }
            });
        }

        /// <summary>
        /// 标错
        /// </summary>
        public void doMarkError(object sender, EventArgs e)
        {
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要标错的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能标错" + voucherCount + "张凭证！当前条数为" + billids.Length);
            // A modal dialog collects the mark-error text. The Ok handler reads that text through
            // SaveData and sends it with the checked ids.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherMakeErrorAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // SaveData(false, true) and its markerror value are read when Ok fires, so the
                // text entered in the dialog is what gets saved.
                Service.doMarkError(nbillids, action.Form.SaveData(false, true)["markerror"].ToString(), result =>
                {
                    if (result["type"].ToString() == "ok")
                    {
                        MessageBox.Show("批量标错成功！", delegate()
                        {
                            Form.grid.Pager.RefreshPage();
                        });
                        nbillids = string.Empty; //批量标错完成(清空)
                    }
                    else if (result["type"].ToString() == "error")
                    {
                        MessageBox.Show(result["message"].ToString());
                    }
                });
            };
        }


        /// <summary>
        /// 点击查看来源单据(待设计--只能应用到商品系统中的凭证归集单据)
        /// </summary>
        public void doSelSource(object sender, EventArgs e)
        {
            // Viewing a source bill needs both a focused row with data and exactly one checked id.
            // If either is missing the handler does nothing or stops.
            IHashObject item = Form.grid.SelectedRowData;
            if (item == null || item.Count <= 0)
                return;

            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要查看原单的凭证！");
            UIUtils.CheckError(billids.Length > 1, "一次只能查看一条单据的原单");

            // GetGoodsBillID must return a non-empty result. Otherwise the user is told there is
            // no source bill, and no list page opens.
            Service.GetGoodsBillID(nbillids, result =>
            {
                UIUtils.CheckError(result == null || !(result.Count > 0), "没有对应的原单，请确认！");
                PageAction action = ObjectFactory.Create<PageAction>(typeof(AcGoodsBillVoucherBillListAction));
                // vouchertype and iscommission come from the focused row, while billnumberid comes
                // from the checked list.
                action.PageParams["vouchertype"] = item["vouchertype"];
                action.PageParams["iscommission"] = item["iscommission"];
                action.PageParams["billnumberid"] = billids[0];
                action.Form.Width = 600;
                action.Form.Height = 400;
                action.ExecuteModal();
            });
        }

        /// <summary>
        /// 汇总凭证(待处理)
        /// 采用查询窗口 勾选列
        /// </summary>
        public void doCheckCk(object sender, EventArgs e)
        {
            // Walks the rows returned by grid.SaveData. Each one with a billdate is marked
            // selected in the grid and added to nbillids, so these rows count the same as rows
            // ticked one by one.
            IList selectData = Form.grid.SaveData(); //只有check选中的会被查到
            if (selectData == null || selectData.Count <= 0)
                return;
            for (int i = 0; i < selectData.Count; i++)
            {
                IHashObject item = (IHashObject)selectData[i];
                // Rows without a billdate are neither ticked in the grid nor added to the
                // selection.
                if (item.GetValue<string>("billdate") != null)
                {
                    item["selected"] = true;
                    // SaveData may return copies, so the matching grid row is found first by
                    // reference and then by billnumberid. A row that cannot be found is still
                    // added to nbillids.
                    int row = getGridRowIndex(item);
                    if (row >= 0)
                        Form.grid.ModifyRowData(row, item, true);
                    // setnBillIds skips ids already in the list, so running this twice does not
                    // duplicate entries.
                    setnBillIds(true, item);
                }
            }
        }

        /// <summary>
        /// Finds the grid row of a checked item: the same object first, else the row with the same billnumberid.
        /// </summary>
        private int getGridRowIndex(IHashObject item)
        {
            IList data = Form.grid.DataSource;
            // IndexOf finds the row when the item is the same object as a grid row; the loop below
            // runs only when that fails.
            int index = data.IndexOf(item);
            // The loop stops at the first row with an equal billnumberid. For example, item
            // billnumberid "15" and rows ["12","15","15"] give index 1.
            for (int r = 0; index < 0 && r < data.Count; r++)
            {
                IHashObject rowData = (IHashObject)data[r];
                if (rowData["billnumberid"] != null && item["billnumberid"] != null && rowData["billnumberid"].ToString() == item["billnumberid"].ToString())
                    index = r;
            }
            // Returns -1 when no row matches or when the item has no billnumberid. The caller
            // checks for this before calling ModifyRowData.
            return index;
        }

        /// <summary>
        /// 过滤
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            // Opens the condition dialog with notre set to 1.
            param["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherQueryConditionAction));
            action.PageParams = param;
            action.ExecuteModal();
            // New conditions reload the form. The checked list is cleared because its ids may not
            // exist in the new result set.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
           {
               IHashObject conditions = action.Form.SaveData();//查询条件
               Form.Refresh(Form.Url, conditions);
                nbillids = string.Empty; //批量操作完成(清空)
            };
        }

        /// <summary>
        /// 明细表控件操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAfterDataBind(object sender, EventArgs e)
        {
            // Hides the row checkbox for every row with no billnumberid, so rows that setnBillIds
            // would ignore cannot be checked.
            IList data = Form.grid.DataSource;
            DataGrid grid = (DataGrid)sender;

            // The "selected" column is the checkbox column whose value doBillids reads on each
            // change.
            Column column = Form.grid.Columns["selected"];
            IHashObject rowData;
            for (int r = 0; r < data.Count; r++)
            {
                rowData = (IHashObject)data[r];
                if (rowData["billnumberid"] == null)
                    grid.SetRowCheckBoxVisible(r, column, false);
            }
        }

        //导出选择的凭证
        public void doExport(object sender, EventArgs e)
        {
            // Export takes the whole checked list with no voucherCount limit, and it leaves the
            // selection in place afterwards.
            UIUtils.CheckError(nbillids == "", "请选择要引出的凭证！");

            PageAction action = ObjectFactory.Create<PageAction>(typeof(Ac_VoucherExportAction));
            action.PageParams["billnumberid"] = nbillids;
            // showtype is passed on from this page's own parameters as an int.
            action.PageParams["showtype"] = PageParams.GetValue<int>("showtype");
            action.ExecuteModal();
        }

       
        //处理单据行选择事件，生成对应的单据
        public void doBillids(object sender, ColumnChangeEventArgs e)
        {
            // Reads the row's new "selected" value and adds its billnumberid to nbillids or
            // removes it.
            IHashObject rowData = (IHashObject)e.RowData;
              setnBillIds(rowData.GetValue<bool>("selected"), rowData);
        }

        //* 处理左侧选中的行内容
        private void setnBillIds( bool rowSelected, IHashObject rowData) {
            // Adding appends the id unless AppUtilsClient.ListContains already finds it. Example:
            // "" plus 12 gives "12", then plus 15 gives "12,15". Rows with no billnumberid are not
            // added.
            if (rowSelected)
            {
                if (rowData["billnumberid"] != null && !AppUtilsClient.ListContains(nbillids, rowData["billnumberid"].ToString()))
                {
                   
                    nbillids = string.IsNullOrEmpty(nbillids) ? rowData["billnumberid"].ToString() : nbillids + "," + rowData["billnumberid"].ToString();
                }
            }
            else
            {
                // Removing rebuilds the list from the ids that differ from the row's id. Example:
                // "12,15,20" minus 15 gives "12,20". Every copy of that id is dropped.
                string tempbill = string.Empty;
                
                string[] list1 = nbillids.Split(',');
                for (int u = 0; u < list1.Length; u++ )
                {
                    if (rowData["billnumberid"] != null && list1[u].ToString() != rowData["billnumberid"].ToString())
                    {
                        tempbill = string.IsNullOrEmpty(tempbill) ? list1[u].ToString() : tempbill + "," + list1[u].ToString();
                    }
                   
                }
                // Clearing the last id leaves an empty string, which the handlers treat as nothing
                // selected.
                nbillids = tempbill ;
            }
        }
        
        /// <summary>
        /// 刷新
        /// </summary>
        public void doRefresh(object sender, EventArgs e)
        {
            // The selection is cleared before the reload because the refreshed page rebuilds its
            // checkboxes.
            nbillids = string.Empty; //清空
            Form.grid.Pager.RefreshPage();
        }


        /// <summary>
        /// 设置凭证对应的资金流量
        /// 弹出新界面进行修改、关闭套刷新数据
        /// </summary>
        public void doEditCashMoney(object sender, EventArgs e)
        {
            //判断是否存在流量的权限
            UIUtils.CheckError(!Limit.LIMIT_CASHMONEY_MODIFY, "您目前没有修改流量的权限！\n\n请确认后重试！");

            // Setting cash flow is limited to one checked voucher, like edit, but it first needs
            // LIMIT_CASHMONEY_MODIFY.
            UIUtils.CheckError(nbillids == "", "请选择要修改的凭证！");

            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(billids.Length > 1, "一次只能修改一条凭证！");

            IHashObject item = new HashObject();
            item["billnumberid"] = billids[0];
            item["stypeid"] = PageParams["stypeid"];

            // The server record is checked only for deletion, void and the isedit restriction.
            // Audited, rechecked or posted vouchers can still have their flow set here.
            Service.doEdit(item, result =>
            {
                UIUtils.CheckError(result == null, "您选择的凭证已被删除！\n\n请确认后重试！");
                UIUtils.CheckError(result["fchecked"].ToString() == "-1", "您选择的凭证已经作废！\n\n请确认后重试！");
                UIUtils.CheckError((result.GetValue<int>("isedit") == 1), "该凭证受会计科目多级权限控制，不能设置流量！");

                // The cash-flow editor opens writable with a save button. Closing it refreshes the
                // page and clears the selection.
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CashMoneyAction));
                action.PageParams["billnumberid"] = billids[0];
                action.PageParams["isreadonly"] = false;
                action.PageParams["showsave"] = true;
                
                action.ExecuteModal();
                action.Form.Closed += delegate(object sender1, EventArgs e1)
                {
                    Form.grid.Pager.RefreshPage();
                    nbillids = string.Empty;
                };
            });
        }


        /// <summary>
        /// 打印设置
        /// </summary>
        public void doPrintMore(object sender, EventArgs e)
        {
            string[] billids = nbillids.Split(',');
            UIUtils.CheckError(nbillids == "", "请选择要打印的凭证！");
            UIUtils.CheckError(billids.Length > voucherCount, "一次最多能打印" + voucherCount + "张凭证！当前条数为" + billids.Length);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Print_AcVoucherAction));
            // The print dialog gets the whole comma list and a type of 1 or 0 that follows
            // NewVoucherShow. The page is refreshed only if the dialog ends with Ok.
            action.PageParams["nbillids"] = nbillids;
            action.PageParams["type"] = SysData.NewVoucherShow ? 1 : 0;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                Form.grid.Pager.RefreshPage();
                nbillids = string.Empty;
            };
        }

        /// <summary>
        /// 全部复核(不影响余额)
        /// </summary>
        public void doAllCheck(object sender, EventArgs e)
        {
            // The whole-book operations ignore nbillids and act on every matching voucher of the
            // current StypeID. For the A8 product the prompt mentions the branch.
            MessageBoxConfirm.ConfirmOk(string.Format("是否将当前{0}所有未复核的会计凭证进行复核？", AppUtilsClient.produceName == "A8" ? "分支机构" : ""), delegate()
            {
                Service.ShowWaiting(Form, "批量复核凭证中，请稍候。。。");
                Service.Timeout = 99999;
                // The service returns one entry per processed voucher. That list is turned into
                // report text and grid rows for the result window.
                Service.doAllCheck(Form.StypeID.Value.ToString(), result =>
                {
                    string reportmsg;
                    IHashObjectList lists;
                    createReportMsg(result, out reportmsg, out lists);
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowResultMsgAction));
                    action.PageParams["showmsg"] = reportmsg;
                    action.PageParams["title"] = "复核";
                    action.PageParams["griddata"] = lists;
                    action.ExecuteModal();
                    // Refresh and clearing happen when the result window closes, not when the
                    // service returns.
                    action.Form.Closed += delegate(object sender1, EventArgs e1)
                    {
                        Form.grid.Pager.RefreshPage();
                        nbillids = string.Empty; //批量复核完成(清空)
                    };
                });
            });
        }

        /// <summary>
        /// 全部反复核(不影响余额)
        /// </summary>
        public void doAllReCheck(object sender, EventArgs e)
        {
            // Same flow as the batch recheck, calling doAllReCheck with the title for reverse
            // recheck.
            MessageBoxConfirm.ConfirmOk(string.Format("是否将当前{0}所有已复核的会计凭证进行反复核？", AppUtilsClient.produceName == "A8" ? "分支机构" : ""), delegate()
            {
                Service.ShowWaiting(Form, "批量反复核凭证中，请稍候。。。");
                Service.Timeout = 99999;
                Service.doAllReCheck(Form.StypeID.Value.ToString(), result =>
                {
                    string reportmsg;
                    IHashObjectList lists;
                    createReportMsg(result, out reportmsg, out lists);
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowResultMsgAction));
                    action.PageParams["showmsg"] = reportmsg;
                    action.PageParams["title"] = "反复核";
                    action.PageParams["griddata"] = lists;
                    action.ExecuteModal();
                    action.Form.Closed += delegate(object sender1, EventArgs e1)
                    {
                        Form.grid.Pager.RefreshPage();
                        nbillids = string.Empty; //批量反复核完成(清空)
                    };
                });


            });
        }

        /// <summary>
        /// 全部审核(影响余额)
        /// </summary>
        public void doAllAudited(object sender, EventArgs e)
        {
            // Same flow, calling doAllAudited, for audit across the whole stype.
            MessageBoxConfirm.ConfirmOk(string.Format("是否将当前{0}所有未审核的会计凭证进行审核？", AppUtilsClient.produceName == "A8" ? "分支机构" : ""), delegate()
            {
                Service.ShowWaiting(Form, "批量审核凭证中，请稍候。。。");
                Service.Timeout = 99999;
                Service.doAllAudited(Form.StypeID.Value.ToString(), result =>
                {

                    string reportmsg;
                    IHashObjectList lists;
                    createReportMsg(result, out reportmsg, out lists);
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowResultMsgAction));
                    action.PageParams["showmsg"] = reportmsg;
                    action.PageParams["title"] = "审核";
                    action.PageParams["griddata"] = lists;
                    action.ExecuteModal();
                    action.Form.Closed += delegate(object sender1, EventArgs e1)
                    {
                        Form.grid.Pager.RefreshPage();
                        nbillids = string.Empty; //批量审核完成(清空)
                    };
                });
            });
        }

        /// <summary>
        /// Builds both outputs from the result list. Each entry must provide billcode and msg.
        /// Example: two entries give "A1ok\nA2fail\n" and two rows whose content is "A1ok" and
        /// "A2fail". An empty result gives "" and an empty list.
        /// </summary>
        public static void createReportMsg(IList result, out string rList, out IHashObjectList list)
        {
            rList = string.Empty;
            list = new HashObjectList();
            for (int j = 0; j < result.Count; j++)
            {
                IHashObject item1 = new HashObject();
                IHashObject item = (IHashObject)result[j];

                // Both branches add the same line, so the output does not depend on whether rList
                // was empty.
                if (string.IsNullOrEmpty(rList))
                {
                    rList = item["billcode"].ToString() + item["msg"].ToString() + "\n";
                    //报错列表
                    item1["content"] = item["billcode"].ToString() + item["msg"].ToString();
                }
                else
                {
                    rList = rList + item["billcode"].ToString() + item["msg"].ToString() + "\n";
                    //报错列表
                    item1["content"] = item["billcode"].ToString() + item["msg"].ToString();
                }
                // Each result entry adds exactly one row, so the grid row count equals the result
                // count.
                list.Add(item1);
            }
        }

        /// <summary>
        /// 全部反审核(影响余额)
        /// </summary>
        public void doAllReAudited(object sender, EventArgs e)
        {
            // Same flow, calling doAllReAudited, for reverse audit across the whole stype.
            MessageBoxConfirm.ConfirmOk(string.Format("是否将当前{0}所有已审核的会计凭证进行反审核？", AppUtilsClient.produceName == "A8" ? "分支机构" : ""), delegate()
            {
                Service.ShowWaiting(Form, "批量反审核凭证中，请稍候。。。");
                Service.Timeout = 99999;
                Service.doAllReAudited(Form.StypeID.Value.ToString(), result =>
                {
                    string reportmsg;
                    IHashObjectList lists;
                    createReportMsg(result, out reportmsg, out lists);
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowResultMsgAction));
                    action.PageParams["showmsg"] = reportmsg;
                    action.PageParams["title"] = "反审核";
                    action.PageParams["griddata"] = lists;
                    action.ExecuteModal();
                    action.Form.Closed += delegate(object sender1, EventArgs e1)
                    {
                        Form.grid.Pager.RefreshPage();
                        nbillids = string.Empty; //批量反审核完成(清空)
                    };
                });
            });
        }

        /// <summary>
        /// 全部记账(影响余额)
        /// </summary>
        public void doAuditAll(object sender, EventArgs e)
        {
            // Unlike the other prompts, this one compares the product name in lower case, so "A8"
            // and "a8" both add the branch wording.
            MessageBoxConfirm.ConfirmOk(string.Format("是否将{0}当前会计期间所有未记账的会计凭证进行记账？\n\n1.批量记账不会验证辅助核算项是否正确，请先确保凭证明细的辅助核算项是正确的，再进行批量记账，且在整个过程中不要对科目的辅助核算进行添加、删除或是修改等操作\n\n2.如果凭证较多，则需要处理的时间则比较长，请耐心等待直到处理结果展现出来。\n\n是否继续？",
                    AppUtilsClient.produceName.ToLower() == "a8" ? "当前分支机构" : ""), delegate()
            {
                Service.EnableShowWaiting = true;
                // checkBatchAudited returns false while another batch posting run is in progress.
                // The progress dialog opens only when it returns true.
                Service.checkBatchAudited(bValue =>
                {
                    UIUtils.CheckError(!bValue, "【系统提示】\n\n 批量记(反)账正在运行，请稍候再试！");
                    PageAction action = ObjFty.New<AcVoucherBatchHintAction>();
                    action.PageParams["title"] = "批量记账";
                    // flag "1" asks the batch dialog to post; doConvertAuditAll sends "0" to
                    // reverse. The dialog has no close button, so Ok is the only way out, and Ok
                    // triggers the refresh.
                    action.PageParams["flag"] = "1";
                    action.PageParams["stypeid"] = Form.StypeID.Value.ToString();
                    action.Form.ShowCloseButton = false;
                    action.ExecuteModal();
                    action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        nbillids = string.Empty; //批量记账完成(清空)
                        Form.grid.Pager.RefreshPage();
                    };
                });
            });
        }

        /// <summary>
        /// 全部反记账(影响余额)
        /// </summary>
        public void doConvertAuditAll(object sender, EventArgs e)
        {
            // Mirrors doAuditAll through the same running-batch check, with flag "0" for reverse
            // posting.
            MessageBoxConfirm.ConfirmOk(string.Format("是否将{0}当前会计期间所有已记账的会计凭证进行反记账？\n\n如果凭证较多，则需要处理的时间则比较长，请耐心等待直到处理结果展现出来。\n\n是否继续？",
                AppUtilsClient.produceName.ToLower() == "a8" ? "当前分支机构" : ""), delegate()
            {
                Service.EnableShowWaiting = true;
                Service.checkBatchAudited(bValue =>
                {
                    UIUtils.CheckError(!bValue, "【系统提示】\n\n 批量反(记)账正在运行，请稍候再试！");
                    //批量反记账
                    PageAction action = ObjFty.New<AcVoucherBatchHintAction>();
                    action.PageParams["title"] = "批量反记账";
                    action.PageParams["flag"] = "0";
                    action.PageParams["stypeid"] = Form.StypeID.Value.ToString();
                    action.Form.ShowCloseButton = false;
                    action.ExecuteModal();
                    action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        nbillids = string.Empty; //批量反记账完成(清空)
                        Form.grid.Pager.RefreshPage();
                    };
                });

            });
        }

        /// <summary>
        /// 系统修复(会计首选项)
        /// </summary>
        internal void doRepair(object sender, EventArgs e)
        {
            // "%" stands for every stype and flag "0" is passed. The Fperiod variants pass flag
            // "1", and the stype variants pass the current StypeID.
            doRepairAcSysData("%", "0");
        }

        internal void doCurFperiodRepair(object sender, EventArgs e)
        {
            doRepairAcSysData("%", "1");
        }

        internal void doCurStypeRepair(object sender, EventArgs e)
        {
            doRepairAcSysData(Form.StypeID.Value.ToString(), "0");
        }

        internal void doCurStypeFperiodRepair(object sender, EventArgs e)
        {
            doRepairAcSysData(Form.StypeID.Value.ToString(), "1");
        }

        /// <summary>
        /// Confirms first. For "%" it runs a server check that can end the repair early. For a
        /// single stype it opens the repair dialog without that check.
        /// </summary>
        internal void doRepairAcSysData(string stypeid, string flag)
        {
            // The stype name is added to the prompt only when a specific stype is given and its
            // name field is visible.
            MessageBoxConfirm.ConfirmOk(string.Format("【系统提示】\n\n  本功能只有在总账系统出现如下情况下使用：\n\n      1、总账余额表数据不正确；\n\n      2、总账辅助核算余额表数据不正确；\n\n      3、总账辅助核算明细表不正确；\n\n  本操作{0}耗时较长，是否继续？",
                   Form.stypeFullName.IsVisible && stypeid != "%" ? "将修复 【" + Form.stypeFullName.Text + "】 的数据，" : ""), delegate()
            {
                if (stypeid == "%")
                {
                    Service.EnableShowWaiting = true;
                    Service.ShowWaiting(Form, "数据检查中，请稍候...");
                    Service.Timeout = 99999;
                    // bValue false means the balance and auxiliary tables were found consistent,
                    // so nothing is repaired.
                    Service.batchRepairBeforeCheck(stypeid, bValue =>
                    {
                        UIUtils.CheckError(!bValue, "【系统提示】\n\n 总账科目余额表、总账辅助核算余额表和总账辅助核算明细表数据正确，无需修复！");
                        PageAction action = ObjFty.New<AcVoucherRepairAction>();
                        action.Form.ShowCloseButton = false;
                        action.PageParams["stypeid"] = stypeid;
                        action.PageParams["flag"] = flag;
                        action.ExecuteModal();
                        action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            nbillids = string.Empty;
                            Form.grid.Pager.RefreshPage();
                        };
                    });
                }
                else
                {
                    // For a single stype the dialog opens with no pre-check. Its Ok clears the
                    // selection and refreshes the page, as in the "%" path.
                    PageAction action = ObjFty.New<AcVoucherRepairAction>();
                    action.Form.ShowCloseButton = false;
                    action.PageParams["stypeid"] = stypeid;
                    action.PageParams["flag"] = flag;
                    action.ExecuteModal();
                    action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        nbillids = string.Empty;
                        Form.grid.Pager.RefreshPage();
                    };
                }



            });
        }

        /// <summary>
        /// 显示／不显示辅助核算列
        /// </summary>
        internal void doShowAssist(object sender, EventArgs e)
        {
            // The current button text is the toggle state. Example: while it reads the show label,
            // the click makes the assist column visible, sends 1 and switches the label to the
            // hide wording.
            bool isChecked = Form.btnShowAssist.Text == "显示辅助核算列";
            Form.grid.FindColumn("assist").IsVisible = isChecked;
            // The choice is saved to the server as 1 or 0, then the page reloads and the selection
            // is cleared.
            Service.UpdateOperatorLimt(isChecked ? 1 : 0);
            Form.grid.Pager.RefreshPage();
            nbillids = string.Empty;
            // The label is flipped last, so the next click reverses this one.
            Form.btnShowAssist.Text = isChecked ? "不显示辅助核算列" : "显示辅助核算列";
        }
    }
}
