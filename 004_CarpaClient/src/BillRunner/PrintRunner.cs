/*
 * Decides, before each report preview, print or export, whether the report may run, and afterwards
 * records the print and moves a batch on to its next bill. It also fills in the report's master
 * fields and detail rows. DoCheckReport picks a branch by form type and bill state. Each branch
 * either calls e.DoReport, disables the print or export button and previews, asks to save or post
 * and print (setting IsPrintPost to 1), or goes through CheckPassWordLimitPrint, which asks the
 * server about print counts and may require a print password. Batch printing starts in
 * BillContinuPrint or VoucherContinuPrint. ShowLimitPrintNum or VShowLimitPrintNum then opens the
 * row at an index with the list, printIndex and formtitle stored in it. DoAfterReport and
 * ContinuePrint close the printed form and call back with printIndex + 1. DoInitDetailList and
 * DoGetReportMasterData reshape detail rows and add master fields and values for the report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaClient.AC;
using CarpaClient.Bill.OtherBill;
using CarpaClient.Bill.RetailBill;
using CarpaClient.Other;
using CarpaClient.Other.VIPProj;
using CarpaClient.Other.VipCard;
using CarpaClient.Other.VipGift;
using CarpaClient.Report;
using CarpaClient.Utils;

using CarpaClient;
using CarpaClient.Common;

using CarpaClient.Bill;

using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using CarpaClientScheme.Report;
using SelneFen.Other.VipCard;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.BillRunner
{
    /// <summary>
    /// Report interceptor with no fields of its own: every method works only from its arguments and
    /// the forms, actions and page params they reach. Batch state therefore lives in the row
    /// objects and page params, not in this class.
    /// </summary>
    public class PrintRunner : IBusinessReportInterceptor
    {

        public PrintRunner()
        {
        }

        /// <summary>
        /// Asks whether to start batch printing and, only in the answer callback, builds the
        /// voucher list. Selected rows are cloned and flagged continueprint. A selected row is
        /// skipped when its vchcode equals that of the previously added row, so several grid lines
        /// of one voucher print once only when they sit next to each other. For example, selected
        /// vchcodes 5, 5, 7, 5 give 5, 7, 5.
        /// </summary>
        public void VoucherContinuPrint(IList girdList, string formTitle)
        {
            GraspMessageBox.Ask("是否开始批量打印？", new[] { "是(Y)", "否(N)" }, true, delegate(int result)
            {
                // These guards run inside the callback, so the question is shown even when there
                // is nothing to print; an empty grid then ends silently after the answer.
                if (girdList.Count <= 0)
                {
                    return;
                }
                // A null first row, or one with at most one key, is taken as a grid without real
                // data. The cast requires the list to hold IHashObject rows.
                if (girdList[0] == null || ((IHashObject)girdList[0]).Count <= 1)
                {
                    return;
                }

                // Answers 1 and -1 end the run without printing; any other result goes on to build
                // the list.
                if (result == 1 || result == -1)
                {
                    return;
                }
                IList selectList = new List<IHashObject>();
                // Because lastVchCode starts at 0, a selected row whose vchcode is 0 or missing
                // equals it and is never added.
                int lastVchCode = 0;
                foreach (IHashObject iobject in girdList)
                {
                    // The continueprint flag, and later PrintList, printIndex and formtitle, are
                    // written to the clone, so the grid's own row objects stay unchanged.
                    IHashObject obj = iobject.Clone(true);
                    bool selected = iobject.GetValue<bool>("selected", false);
                    if (selected)
                    {
                        int id = iobject.GetValue<int>("vchcode", 0);
                        if (id != lastVchCode)
                        {
                            lastVchCode = id;
                            obj["continueprint"] = true;
                            selectList.Add(obj);
                        }
                    }
                }
                // Starts the chain at index 0; each later step is triggered from DoAfterReport
                // after a voucher's report finishes.
                VShowLimitPrintNum(selectList, formTitle, 0);
            });

        }
        /// <summary>
        /// Opens the voucher at index j for printing. When j is past the end, it brings the first
        /// open MDI form titled 凭证查询 back to the front and stops. A null or empty list does
        /// nothing. The next step is not called here: DoAfterReport closes the printed voucher and
        /// calls this method again with printIndex + 1.
        /// </summary>
        public void VShowLimitPrintNum(IList list, string formTitle, int j = 0)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }
            if (j >= list.Count)
            {
                foreach (Form f in PageManager.MDIForms)
                {
                    if (f.Title.Trim() == "凭证查询")
                    {
                        PageManager.ActivateMDIForm(f);
                        return;
                    }
                }
                return;
            }
            // The list, position and title are stored in the row passed to BatchPrintVoucher.
            // DoAfterReport later reads continueprint, formtitle and printIndex from the voucher
            // form's page params.
            IHashObject i = list[j] as IHashObject;
            i["PrintList"] = list;
            i["printIndex"] = j;
            i["formtitle"] = formTitle;
            VoucherHelp.BatchPrintVoucher(i, BillOpenState.正常);

        }
        /// <summary>
        /// Same question and selection as VoucherContinuPrint, but with no vchcode check: every
        /// selected row is cloned, flagged continueprint and sent. The server's
        /// GetCheckPrintNumBills answers asynchronously, and the list it returns, not selectList,
        /// drives ShowLimitPrintNum. Each returned row's "result" value then decides how that bill
        /// is opened.
        /// </summary>
        public void BillContinuPrint(IList girdList, string formTitle)
        {
            GraspMessageBox.Ask("是否开始批量打印？", new[] { "是(Y)", "否(N)" }, true, delegate(int result)
            {
                if (girdList.Count <= 0)
                {
                    return;
                }
                if (girdList[0] == null || ((IHashObject)girdList[0]).Count <= 1)
                {
                    return;
                }

                if (result == 1 || result == -1)
                {
                    return;
                }
                IList selectList = new List<IHashObject>();
                foreach (IHashObject obj in girdList)
                {
                    IHashObject cloneobject = obj.Clone(true);
                    bool selected = obj.GetValue<bool>("selected", false);
                    if (selected)
                    {
                        cloneobject["continueprint"] = true;
                        selectList.Add(cloneobject);
                    }
                }
                // From here on, printing works on the rows returned by the server, so any key the
                // server leaves out of a row is missing in the chain.
                PrintRunnerServiceProxy proxy = new PrintRunnerServiceProxy();
                proxy.GetCheckPrintNumBills(selectList, delegate(IList results)
                {
                    ShowLimitPrintNum(results, formTitle);
                });
            });
        }

        /// <summary>
        /// Handles one step of a bill batch at index j. A result of -2 or 0, or no result key,
        /// opens the bill straight away. A result of -1 first shows the print-password dialog: Ok
        /// opens the bill with printcheck set, and Cancel skips to j + 1. Any other result value
        /// opens nothing and schedules no next step, so the batch stops at that row.
        /// </summary>
        public void ShowLimitPrintNum(IList list, string formTitle, int j = 0)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }
            if (j >= list.Count)
            {
                foreach (Form f in PageManager.MDIForms)
                {
                    // At the end of the list, focus goes back only to a 经营历程 or 查看草稿单据 form, and
                    // only to the one whose trimmed title equals formTitle.
                    if (f.Title.Trim() == "经营历程" || f.Title == "查看草稿单据")
                    {
                        if (f.Title.Trim() == formTitle)
                        {
                            PageManager.ActivateMDIForm(f);
                            return;
                        }
                    }
                }
                return;
            }
            // The row carries the list and its own index, so after the bill prints, ContinuePrint
            // can read printIndex and formtitle from its page params.
            IHashObject i = list[j] as IHashObject;
            i["PrintList"] = list;
            i["printIndex"] = j;
            i["formtitle"] = formTitle;

            int result = i.GetValue<int>("result", 0);
            if (result == -2 || result == 0)
            {
                ShowBillHelper.ShowBill(i, BillOpenState.正常, null);
            }
            else if (result == -1)
            {
                // The dialog gets the bill's vchtype. Its Ok and Cancel handlers are attached
                // after ExecuteModal returns.
                CheckPrintPasswordAction action = new CheckPrintPasswordAction();
                action.PageParams["vchtype"] = i.GetValue<int>("vchtype");
                action.ExecuteModal();
                action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    // printcheck lets DoCheckReport's 查看 and 正常 branches call e.DoReport at once
                    // instead of asking for the password again.
                    i["printcheck"] = true;
                    ShowBillHelper.ShowBill(i, BillOpenState.正常, null);
                };
                action.Form.Cancel += delegate(object sender1, CancelEventArgs e1)
                {
                    // Cancel skips only this bill; the rest of the batch continues with the next
                    // index.
                    ShowLimitPrintNum(list, formTitle, j + 1);
                };
            }
        }

        /// <summary>
        /// Gate run before every preview, print or export. Only a branch that calls e.DoReport,
        /// directly or through CheckPassWordLimitPrint or a dialog callback, produces the report; a
        /// bare return shows nothing. Form types are tested in order and the first match wins, so a
        /// form that matches several types gets the earliest branch. Some branches only prompt to
        /// save or post with IsPrintPost set to 1 and return without calling e.DoReport.
        /// </summary>
        public void DoCheckReport(BusinessReportInterceptorCheckReportEventArgs e)
        {
            if (e.ExecuteAction == ReportExecuteAction.Preview || e.ExecuteAction == ReportExecuteAction.Print)
            {
                // With mode 0 the permission is only queried. Lacking it disables the export
                // button on the preview or print window, but the report still goes on to the
                // branches below.
                if (!LimitUtils.Limit(426, OperatorLimit.查看, 0))
                {
                    e.Sender.AllowExport = false;
                }
            }
            // Export calls Limit for the same permission with mode 1, then runs the export
            // whatever bool comes back, and skips every form-specific rule below.
            if (e.ExecuteAction == ReportExecuteAction.Export)
            {
                LimitUtils.Limit(426, OperatorLimit.查看, 1);
                e.DoReport();
                return;
            }
            // RetailSettingForm never gets a report from this interceptor: the method returns
            // before any branch could call e.DoReport.
            if (e.Form is RetailSettingForm)
            {
                return;
            }
            else if (e.Form is ProdFBListForm || e.Form is PhysicalProdFBListForm)
            {
                //不进行打印限制
                e.DoReport();
            }
            else if (e.Form is ReportBasePageForm)
            {
                // The form's hidden limit field holds a permission number, with -1 meaning no
                // check, and limittype holds the OperatorLimit. The mode 1 result is not used to
                // block the report.
                ReportBasePageForm form = e.Form as ReportBasePageForm;
                if (Convert.ToInt32(form.limit.Value) != -1)
                {
                    LimitUtils.Limit(Convert.ToInt32(form.limit.Value), (OperatorLimit)form.limittype.Value, 1);
                }
                e.DoReport();
            }
            else if (e.Form is TreeReportBasePageForm)
            {
                // Same rule as ReportBasePageForm: check only when limit is not -1, then always
                // run the report.
                TreeReportBasePageForm form = e.Form as TreeReportBasePageForm;
                if (Convert.ToInt32(form.limit.Value) != -1)
                {
                    LimitUtils.Limit(Convert.ToInt32(form.limit.Value), (OperatorLimit)form.limittype.Value, 1);
                }
                e.DoReport();
            }
            else if (e.Form is BaseReportBasePageForm)
            {
                // Same rule again for BaseReportBasePageForm forms.
                BaseReportBasePageForm form = e.Form as BaseReportBasePageForm;
                if (Convert.ToInt32(form.limit.Value) != -1)
                {
                    LimitUtils.Limit(Convert.ToInt32(form.limit.Value), (OperatorLimit)form.limittype.Value, 1);
                }
                e.DoReport();
            }
            else if (e.Form is GoodsBasePageForm)//单据
            {
                // Bill forms. The print permission is checked first. What follows depends on
                // system setting 46 and the bill's open state: direct print, a disabled print
                // button, the password or count check, or a save, post or draft prompt that sets
                // IsPrintPost to 1. The casts require a GoodsBasePageAction behind the form.
                GoodsBasePageForm form = (GoodsBasePageForm)e.Form;
                GoodsBasePageAction action = (GoodsBasePageAction)form.Action;
                VchType goodsvchtype = (VchType)Convert.ToInt32(form.VchType.Value);
                // The four retail types have their own permission numbers, and a false answer
                // stops the report. Every other type passes its vchtype number as the permission
                // with mode 1, and its result is not used to stop the report.
                if (VchTypeHelper.CheckExists(goodsvchtype, new[] { VchType.零售单, VchType.零售退货单, VchType.大卖场零售单, VchType.大卖场零售退货单 }))
                {
                    switch (goodsvchtype)
                    {
                        case VchType.零售单:
                            if (!LimitUtils.Limit(449, OperatorLimit.打印, 1))
                                return;
                            break;
                        case VchType.零售退货单:
                            if (!LimitUtils.Limit(450, OperatorLimit.打印, 1))
                                return;
                            break;
                        case VchType.大卖场零售单:
                            if (!LimitUtils.Limit(453, OperatorLimit.打印, 1))
                                return;
                            break;
                        case VchType.大卖场零售退货单:
                            if (!LimitUtils.Limit(454, OperatorLimit.打印, 1))
                                return;
                            break;
                        default:
                            break;
                    }

                }
                else
                    LimitUtils.Limit(Convert.ToInt32(goodsvchtype), OperatorLimit.打印, 1);
                // With setting 46 off, there is no save-and-print flow: the bill prints directly,
                // subject to the before-settle rule and the print-count check.
                if (!SysCon.GetSysCon(46))
                {
                    // When BeforeSettlePrint is on and the type is not exempt, 草稿 and 数据未显示 bills
                    // are refused with a message.
                    if (SysCon.BeforeSettlePrint && !VchTypeHelper.NotBeforeSettlePrintVchtypes(goodsvchtype))
                    {
                        if ((action.GoodsBillState.BillOpenState == BillOpenState.数据未显示 && (!ClientBillUtils.CheckAuditFlow(e.Form, 0, "asc"))) ||
                          action.GoodsBillState.BillOpenState == BillOpenState.草稿 || action.GoodsBillState.BillOpenState == BillOpenState.数据未显示)
                        {
                            GraspMessageBox.Show("已配置单据过账之前不能打印！");
                            return;
                        }
                        // An arrival notice (到货通知单) additionally needs acceptsate 1 in the page
                        // params. The default 0 refuses it.
                        int acceptSate = action.PageParams.GetValue<int>("acceptsate", 0);
                        if (goodsvchtype == VchType.到货通知单 && acceptSate != 1)
                        {
                            GraspMessageBox.Show("已配置单据过账之前不能打印！");
                            return;
                        }
                    }
                    // Saved bills go through the print-count and password check; only drafts print
                    // directly, with a log entry first.
                    if (action.GoodsBillState.BillOpenState != BillOpenState.草稿)
                    {
                        CheckPassWordLimitPrint(e);
                        return;
                    }
                    BusinessComm.WriteLog(e.Form.Title, "打印", "", 0);
                    e.DoReport();
                    return;
                }
                // With setting 46 on, the print log is written here before any further rule, even
                // when the branch below only prompts or refuses.
                BusinessComm.WriteLog(e.Form.Title, "打印", "", 0);
                // An IsPrintPost value of "2" sends the bill straight to the count and password
                // check. This file only ever writes 1 or an empty string into the field.
                if (Convert.ToString(e.Form.FindControl<HiddenField>("IsPrintPost").Value) == "2")
                {
                    CheckPassWordLimitPrint(e);
                    return;
                }
                // States that may still be saved or posted. 正常 bills are handled at the end of
                // this branch, and any other state produces no report.
                if (action.GoodsBillState.BillOpenState == BillOpenState.草稿 || action.GoodsBillState.BillOpenState == BillOpenState.打开
                    || action.GoodsBillState.BillOpenState == BillOpenState.数据未显示 || action.GoodsBillState.BillOpenState == BillOpenState.澄清)
                {
                    // Preview or print. A non-draft bill goes to the password check, after its
                    // print button is disabled when BeforeSettlePrint forbids it (数据未显示, or an
                    // arrival notice not accepted). A draft previews with printing disabled.
                    if (e.ExecuteAction == ReportExecuteAction.Preview || e.ExecuteAction == ReportExecuteAction.Print)
                    {
                        if (action.GoodsBillState.BillOpenState != BillOpenState.草稿)
                        {
                            if (SysCon.BeforeSettlePrint && !VchTypeHelper.NotBeforeSettlePrintVchtypes(goodsvchtype))
                            {
                                if (action.GoodsBillState.BillOpenState == BillOpenState.数据未显示)
                                {
                                    e.Sender.AllowPrint = false;
                                }
                                int acceptSate = action.PageParams.GetValue<int>("acceptsate", 0);
                                if (goodsvchtype == VchType.到货通知单 && acceptSate != 1)
                                {
                                    e.Sender.AllowPrint = false;
                                }
                            }
                            CheckPassWordLimitPrint(e);
                            return;
                        }
                        e.Sender.AllowPrint = false;
                        e.DoReport();
                        return;
                    }
                    // Any ExecuteAction other than Preview, Print or Export reaches here and
                    // offers to save or post first. The report itself is not run in these
                    // branches; each one returns after the prompt.
                    VchType[] saveVchtypes = { VchType.门店要货单, VchType.组装拆卸单, VchType.零售单, VchType.零售退货单, VchType.药品配方调剂单 };
                    if (VchTypeHelper.CheckExists(goodsvchtype, saveVchtypes) || VchTypeHelper.PhysicalStocksVchtypes(goodsvchtype) || VchTypeHelper.OrderVchtypes(goodsvchtype))
                    {
                        // Only a bill being added (新增) or changed (修改) is offered save-and-print.
                        // Any other current state ends with nothing shown.
                        if (action.GoodsBillState.BillCurrentState != BillCurrentState.修改 && action.GoodsBillState.BillCurrentState != BillCurrentState.新增)
                        {
                            return;
                        }
                        // When a type is both in the save list and an order type, the order
                        // message wins because it is assigned second.
                        string message = string.Empty;
                        if (VchTypeHelper.CheckExists(goodsvchtype, new[] { VchType.门店要货单, VchType.组装拆卸单, VchType.零售单, VchType.零售退货单, VchType.药品配方调剂单 }) || VchTypeHelper.PhysicalStocksVchtypes(goodsvchtype))
                        {
                            message = "您确定要保存并打印吗？";
                        }
                        if (VchTypeHelper.OrderVchtypes(goodsvchtype))
                        {
                            message = "您确定要保存订单并打印吗？";
                        }
                        // On confirm, an empty grid stops with an error. Otherwise IsPrintPost is
                        // set to 1 before BillPass, so the posting code can tell this was a
                        // save-and-print request.
                        GraspMessageBox.ConfirmOk(message, delegate
                        {
                            UIUtils.CheckError(form.Grid.SaveData().Count == 0, "表格无有效数据！");
                            form.IsPrintPost.Value = 1;
                            action.TargetPageAction.GoodsBill.BillPass();
                        });
                        return;
                    }
                    // Invoice bill types always get save-and-print, without the posting-permission
                    // test below.
                    if (VchTypeHelper.InvoiceBillVchtypes(goodsvchtype))
                    {
                        GraspMessageBox.ConfirmOk("您确定要保存并打印吗？", delegate
                        {
                            UIUtils.CheckError(form.Grid.SaveData().Count == 0, "表格无有效数据！");
                            form.IsPrintPost.Value = 1;
                            action.TargetPageAction.GoodsBill.BillPass();
                        });
                        return;
                    }
                    // Post-and-print is offered only when the user holds the post permission for
                    // this vchtype (mode 0, query only) and CheckHightAuditFlow returns false. A
                    // 物料加工单 may be posted with an empty main grid.
                    if (LimitUtils.Limit((int)goodsvchtype, OperatorLimit.过账, 0) && !action.TargetPageAction.CheckHightAuditFlow(null, 0))
                    {
                        GraspMessageBox.ConfirmOk("您确定要过账并打印吗？", delegate
                        {
                            if (goodsvchtype != VchType.物料加工单)
                            {
                                UIUtils.CheckError(form.Grid.SaveData().Count == 0, "表格无有效数据！");
                            }
                            form.IsPrintPost.Value = 1;
                            action.TargetPageAction.GoodsBill.BillPass();
                        });
                        return;
                    }
                    // Without posting rights, or with an audit flow in the way, a bill being
                    // edited is saved as a draft (BillDraft) and printed instead.
                    if (action.GoodsBillState.BillCurrentState == BillCurrentState.新增 || action.GoodsBillState.BillCurrentState == BillCurrentState.修改
                        || action.GoodsBillState.BillCurrentState == BillCurrentState.草稿)
                    {
                        GraspMessageBox.ConfirmOk("您确定要保存草稿并打印吗？", delegate
                        {
                            if (goodsvchtype != VchType.物料加工单)
                            {
                                UIUtils.CheckError(form.Grid.SaveData().Count == 0, "表格无有效数据！");
                            }
                            form.IsPrintPost.Value = 1;
                            action.TargetPageAction.GoodsBill.BillDraft();
                        });
                        return;
                    }
                    // A bill opened only for viewing prints at once when an earlier password step
                    // set printcheck. Otherwise it goes through the count and password check.
                    if (action.GoodsBillState.BillCurrentState == BillCurrentState.查看)
                    {
                        if (((Form)form).PageParams.GetValue<bool>("printcheck", false))
                        {
                            e.DoReport();
                            return;
                        }
                        CheckPassWordLimitPrint(e);
                    }
                    return;
                }
                // Posted bills follow the same printcheck shortcut. Any other open state leaves
                // the branch with nothing shown.
                if (action.GoodsBillState.BillOpenState == BillOpenState.正常)
                {
                    if (((Form)form).PageParams.GetValue<bool>("printcheck", false))
                    {
                        e.DoReport();
                        return;
                    }
                    CheckPassWordLimitPrint(e);
                    return;
                }
            }
            #region 操作员积分兑换方案
            else if (e.Form is VipCardIntegrationChangePtypeForm)
            {
                // Operator points-exchange forms. Permission 381 with mode 1 must pass, or nothing
                // is shown.
                VipCardIntegrationChangePtypeForm form = (VipCardIntegrationChangePtypeForm)e.Form;
                VipCardIntegrationChangePtypeAction action = (VipCardIntegrationChangePtypeAction)form.Action;
                Convert.ToInt32(form.VchType.Value);
                if (!LimitUtils.Limit(381, OperatorLimit.打印, 1))
                {
                    return;
                }
                if (!SysCon.GetSysCon(46))
                {
                    BusinessComm.WriteLog(e.Form.Title, "打印", "", 0);
                    e.DoReport();
                    return;
                }
                // A "2" in IsPrintPost prints and then closes the form through DoOk, unless the
                // action's CurBtnFlag is 1.
                if (Convert.ToString(form.IsPrintPost.Value) == "2")
                {
                    e.DoReport();
                    if (action.CurBtnFlag != 1)
                    {
                        form.DoOk();
                    }
                    return;
                }
                // Drafts preview and print directly. Any other action asks to post and print,
                // passing the current CurBtnFlag to SaveData. 正常 bills print, and every other
                // state shows nothing.
                if (action.billOpenState == BillOpenState.草稿)
                {
                    if (e.ExecuteAction == ReportExecuteAction.Preview || e.ExecuteAction == ReportExecuteAction.Print)
                    {
                        e.DoReport();
                        return;
                    }
                    GraspMessageBox.ConfirmOk("您确定要过账并打印吗？", delegate
                    {
                        form.IsPrintPost.Value = 1;
                        action.SaveData(action.CurBtnFlag, false);
                    });
                }
                else if (action.billOpenState == BillOpenState.正常)
                {
                    e.DoReport();
                }
            }
            #endregion
            else if (e.Form.FindControl<HiddenField>("limit") != null)
            {
                // Generic forms with a hidden limit field. limit holds the permission number and
                // limittype the OperatorLimit. For ConfigID 496 with permission 248, a failed mode
                // 0 query raises the error message and stops. For any other pair, mode 1 is called
                // unless the number is -1.
                int limitType = Convert.ToInt32(e.Form.FindControl<HiddenField>("limit").Value);
                OperatorLimit limit = (OperatorLimit)Convert.ToInt32(e.Form.GetControl<HiddenField>("limittype").Value);
                if (e.Form.ConfigID == 496 && limitType == 248)
                {
                    UIUtils.CheckError(!LimitUtils.Limit(limitType, limit, 0), "您没有此功能的打印权限！");
                }
                else if (limitType != -1)
                {
                    LimitUtils.Limit(limitType, limit, 1);
                }
                // The same pattern repeats for the next six bill forms when setting 46 is on.
                // Preview and print always show the report, with the print button disabled for 草稿
                // and 数据未显示 bills. Other actions print at once when IsPrintPost is "2", and
                // otherwise ask to save and print.
                if (e.Form is BombillInputForm)
                {
                    #region
                    if (!SysCon.GetSysCon(46))
                    {
                        BusinessComm.WriteLog(e.Form.Title, "打印", "", 0);
                        e.DoReport();
                        return;
                    }
                    BombillInputForm billForm = e.Form as BombillInputForm;
                    BombillInputAction action = billForm.Action as BombillInputAction;
                    // The preview still appears for a draft; only its print button is turned off,
                    // and DoAfterReport turns it back on.
                    if (e.ExecuteAction == ReportExecuteAction.Preview || e.ExecuteAction == ReportExecuteAction.Print)
                    {
                        if (action.billOpenState == BillOpenState.草稿 || action.billOpenState == BillOpenState.数据未显示)
                        {
                            e.Sender.AllowPrint = false;
                        }
                        e.DoReport();
                        return;
                    }

                    if (Convert.ToString(e.Form.FindControl<HiddenField>("IsPrintPost").Value) == "2")
                    {
                        e.DoReport();
                        return;
                    }
                    // IsCloseForm is set so the form closes after the save triggered here.
                    GraspMessageBox.ConfirmOk("您确定要保存并打印吗？", delegate
                    {
                        billForm.IsPrintPost.Value = 1;
                        action.IsCloseForm = true;
                        action.SaveData();
                    });
                    #endregion
                }
                else if (e.Form is HHVoucher)
                {
                    #region
                    // HHVoucher forms make their own print decision in AskPrint, which receives
                    // the event arguments.
                    HHVoucher form = e.Form as HHVoucher;
                    form.AskPrint(e);
                    #endregion
                }
                else if (e.Form is BillProductTaskForm)
                {
                    // Unlike BombillInputForm, the save prompt is offered only for 草稿 and 打开
                    // bills. Any other state prints directly.
                    if (!SysCon.GetSysCon(46))
                    {
                        BusinessComm.WriteLog(e.Form.Title, "打印", "", 0);
                        e.DoReport();
                        return;
                    }
                    BillProductTaskForm billForm = e.Form as BillProductTaskForm;
                    BillProductTaskAction action = billForm.Action as BillProductTaskAction;
                    if (e.ExecuteAction == ReportExecuteAction.Preview || e.ExecuteAction == ReportExecuteAction.Print)
                    {
                        if (action.billOpenState == BillOpenState.草稿 || action.billOpenState == BillOpenState.数据未显示)
                        {
                            e.Sender.AllowPrint = false;
                        }
                        e.DoReport();
                        return;
                    }
                    if (action.billOpenState == BillOpenState.草稿 || action.billOpenState == BillOpenState.打开)
                    {
                        if (Convert.ToString(e.Form.FindControl<HiddenField>("IsPrintPost").Value) == "2")
                        {
                            e.DoReport();
                            return;
                        }
                        GraspMessageBox.ConfirmOk("您确定要保存并打印吗？", delegate
                        {
                            billForm.IsPrintPost.Value = 1;
                            action.CheckAndSaveData();
                        });
                    }
                    else
                    {
                        e.DoReport();
                    }
                }
                else if (e.Form is BillMenPayForm)
                {
                    // Same rules as the production task form, but the state is read from the
                    // action's BillState.
                    if (!SysCon.GetSysCon(46))
                    {
                        BusinessComm.WriteLog(e.Form.Title, "打印", "", 0);
                        e.DoReport();
                        return;
                    }
                    BillMenPayForm billForm = e.Form as BillMenPayForm;
                    BillMenPayAction action = billForm.Action as BillMenPayAction;
                    if (e.ExecuteAction == ReportExecuteAction.Preview || e.ExecuteAction == ReportExecuteAction.Print)
                    {
                        if (action.BillState == BillOpenState.草稿 || action.BillState == BillOpenState.数据未显示)
                        {
                            e.Sender.AllowPrint = false;
                        }
                        e.DoReport();
                        return;
                    }
                    if (action.BillState == BillOpenState.草稿 || action.BillState == BillOpenState.打开)
                    {
                        if (Convert.ToString(e.Form.FindControl<HiddenField>("IsPrintPost").Value) == "2")
                        {
                            e.DoReport();
                            return;
                        }
                        GraspMessageBox.ConfirmOk("您确定要保存并打印吗？", delegate
                        {
                            billForm.IsPrintPost.Value = 1;
                            action.CheckAndSaveData();
                        });
                    }
                    else
                    {
                        e.DoReport();
                    }
                }
                else if (e.Form is BomPlanForm)
                {
                    // Same rules as the production task form, for BOM plans.
                    if (!SysCon.GetSysCon(46))
                    {
                        BusinessComm.WriteLog(e.Form.Title, "打印", "", 0);
                        e.DoReport();
                        return;
                    }
                    BomPlanForm billForm = e.Form as BomPlanForm;
                    BomPlanAction action = billForm.Action as BomPlanAction;
                    if (e.ExecuteAction == ReportExecuteAction.Preview || e.ExecuteAction == ReportExecuteAction.Print)
                    {
                        if (action.billOpenState == BillOpenState.草稿 || action.billOpenState == BillOpenState.数据未显示)
                        {
                            e.Sender.AllowPrint = false;
                        }
                        e.DoReport();
                        return;
                    }
                    if (action.billOpenState == BillOpenState.草稿 || action.billOpenState == BillOpenState.打开)
                    {
                        if (Convert.ToString(e.Form.FindControl<HiddenField>("IsPrintPost").Value) == "2")
                        {
                            e.DoReport();
                            return;
                        }
                        GraspMessageBox.ConfirmOk("您确定要保存并打印吗？", delegate
                        {
                            billForm.IsPrintPost.Value = 1;
                            action.CheckAndSaveData();
                        });
                    }
                    else
                    {
                        e.DoReport();
                    }
                }
                else if (e.Form is VipGiftUseForm)
                {
                    // Same rules, but the prompt asks to post (过账) and calls SaveData(1, false).
                    if (!SysCon.GetSysCon(46))
                    {
                        BusinessComm.WriteLog(e.Form.Title, "打印", "", 0);
                        e.DoReport();
                        return;
                    }
                    VipGiftUseForm billForm = e.Form as VipGiftUseForm;
                    VipGiftUseAction action = billForm.Action as VipGiftUseAction;
                    if (e.ExecuteAction == ReportExecuteAction.Preview || e.ExecuteAction == ReportExecuteAction.Print)
                    {
                        if (action.billOpenState == BillOpenState.草稿 || action.billOpenState == BillOpenState.数据未显示)
                        {
                            e.Sender.AllowPrint = false;
                        }
                        e.DoReport();
                        return;
                    }
                    if (action.billOpenState == BillOpenState.草稿 || action.billOpenState == BillOpenState.打开)
                    {
                        if (Convert.ToString(e.Form.FindControl<HiddenField>("IsPrintPost").Value) == "2")
                        {
                            e.DoReport();
                            return;
                        }
                        GraspMessageBox.ConfirmOk("您确定要过账并打印吗？", delegate
                        {
                            billForm.IsPrintPost.Value = 1;
                            action.SaveData(1, false);
                        });
                    }
                    else
                    {
                        e.DoReport();
                    }
                }
                else if (e.Form is VIPProjForm)
                {
                    // Same rules, with the state read from BillOpenState and a plain SaveData
                    // call.
                    if (!SysCon.GetSysCon(46))
                    {
                        BusinessComm.WriteLog(e.Form.Title, "打印", "", 0);
                        e.DoReport();
                        return;
                    }
                    VIPProjForm billForm = e.Form as VIPProjForm;
                    VIPProjAction action = billForm.Action as VIPProjAction;
                    if (e.ExecuteAction == ReportExecuteAction.Preview || e.ExecuteAction == ReportExecuteAction.Print)
                    {
                        if (action.BillOpenState == BillOpenState.草稿 || action.BillOpenState == BillOpenState.数据未显示)
                        {
                            e.Sender.AllowPrint = false;
                        }
                        e.DoReport();
                        return;
                    }
                    if (action.BillOpenState == BillOpenState.草稿 || action.BillOpenState == BillOpenState.打开)
                    {
                        if (Convert.ToString(e.Form.FindControl<HiddenField>("IsPrintPost").Value) == "2")
                        {
                            e.DoReport();
                            return;
                        }
                        GraspMessageBox.ConfirmOk("您确定要保存并打印吗？", delegate
                        {
                            billForm.IsPrintPost.Value = 1;
                            action.SaveData();
                        });
                    }
                    else
                    {
                        e.DoReport();
                    }
                }
                else
                {
                    // Any other form carrying a limit field prints once the permission check has
                    // passed.
                    e.DoReport();
                }
            }
            else
            {
                // Forms with no matching type and no limit field print without any check.
                e.DoReport();
            }
        }

        /// <summary>
        /// Runs after a report finishes. It first re-enables print and export, which DoCheckReport
        /// may have disabled, so the next report starts with both allowed. A batch-printed
        /// HHVoucher is closed and the next voucher is opened. For bill forms, the method then
        /// either refreshes after a post, or writes a print record and continues the batch.
        /// </summary>
        public void DoAfterReport(BusinessReportInterceptorAfterReportEventArgs e)
        {
            e.Sender.AllowPrint = true;
            e.Sender.AllowExport = true;
            if (e.Form is HHVoucher)
            {
                HHVoucher billform = e.Form as HHVoucher;
                bool iscontinueprint = billform.PageParams.GetValue<bool>("continueprint", false);
                if (iscontinueprint)
                {
                    // The voucher is closed before VShowLimitPrintNum opens the next one at
                    // printIndex + 1, taken from the form's BathPrintList.
                    e.Form.Close(true);
                    string formtitle = billform.PageParams.GetValue<string>("formtitle", string.Empty);
                    int printIndex = billform.PageParams.GetValue<int>("printIndex", 0);
                    VShowLimitPrintNum(billform.BathPrintList, formtitle, printIndex + 1);
                }
            }
            if (!(e.Form is GoodsBasePageForm))
            { return; }
            GoodsBasePageForm goodsForm = (GoodsBasePageForm)e.Form;
            BillOpenState openstate = ((GoodsBasePageAction)e.Form.Action).GoodsBillState.BillOpenState;
            IHashObject data = e.Form.SaveData();
            int id;
            string remark;
            int printbillName;
            string uniqueid;
            IHashObject obj;
            // For drafts, the bill's keys are read from the object in IsPrintPost.Tag, where the
            // draft's key is named guid rather than uniqueid. A missing Tag gives an empty object,
            // so id becomes 0.
            if (openstate == BillOpenState.草稿)
            {
                obj = goodsForm.IsPrintPost.Tag as IHashObject ?? new HashObject();
                id = obj.GetValue<int>("vchcode", 0);
                remark = obj.GetValue<string>("number", string.Empty);
                printbillName = obj.GetValue<int>("vchtype");
                uniqueid = obj.GetValue<string>("guid", string.Empty);
            }
            else
            {
                id = data.GetValue<int>("vchcode");
                remark = data.GetValue<string>("number", string.Empty);
                printbillName = data.GetValue<int>("vchtype"); ;
                uniqueid = data.GetValue<string>("uniqueid", string.Empty);
            }
            // The Tag is cleared so a later print of this form cannot reuse the keys stored for
            // this one.
            goodsForm.IsPrintPost.Tag = null;
            Convert.ToString(goodsForm.IsPrintPost.Value);

            // For vchtypes 996 and 997 no print record is written. The form is refreshed through
            // the passBill client's printAfterData; nothing happens when there is no passBill
            // client.
            if (printbillName == 996 || printbillName == 997)
            {
                PassBillClient client = ((GoodsBasePageAction)e.Form.Action).TargetPageAction.GoodsBill.passBill;
                if (client == null)
                {
                    return;
                }
                IHashObject printbillobj = client.printAfterData ?? new HashObject();
                int vchType = printbillobj.GetValue<int>("vchtype", 0);
                IHashObject datadata = printbillobj.GetValue<IHashObject>("data") ?? new HashObject();
                IHashObject newdata = printbillobj.GetValue<IHashObject>("newdata") ?? new HashObject();
                client.SaveAndRefreshForm((VchType)vchType, datadata, newdata);

            }
            else
            {
                // Clearing IsPrintPost ends save-and-print mode for this form before the record is
                // built.
                goodsForm.IsPrintPost.Value = string.Empty;
                IHashObject rowdata = new HashObject();
                // A bill without a vchcode (for example a draft whose Tag was empty) gets no print
                // record and no batch continuation.
                if (id == 0)
                {
                    return;
                }
                rowdata["vchcode"] = id;
                rowdata["billNo"] = remark;
                // Order types always get the fixed GUID literal as UID. Other types wrap uniqueid
                // in braces, falling back to that same literal when uniqueid is empty; for example
                // abc becomes {abc}.
                if (VchTypeHelper.OrderVchtypes((VchType)printbillName))
                {
                    rowdata["UID"] = "{00000000-0000-0000-0000-000000000000}";
                }
                else
                {
                    rowdata["UID"] = "{" + (CustomString.Empty(uniqueid) ? "00000000-0000-0000-0000-000000000000" : uniqueid) + "}";
                }
                // The print time is the client's local clock, formatted to the second.
                rowdata["printDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                rowdata["printer"] = UserInfo.UserName;
                rowdata["printBillName"] = printbillName;
                rowdata["printVchType"] = printbillName;
                rowdata["printReason"] = string.Empty;
                rowdata["printMode"] = string.Empty;
                rowdata["operator"] = UserInfo.UserID;
                //批量打印单据(满足条件的情况下)
                if (printbillName == 901 || printbillName == 902 || printbillName == 998 || printbillName == 999)
                {
                    // For vchtypes 901, 902, 998 and 999 no print record is saved; control goes
                    // straight to ContinuePrint.
                    ContinuePrint((GoodsBasePageAction)e.Form.Action, goodsForm.PageParams, e);
                    return;
                }
                // Request for the server's print-count comparison. The fixed-GUID rule here tests
                // the vchtype in the form's current data (7, 8 or 160), not printbillName.
                IHashObject rowdata1 = new HashObject();
                rowdata1["vchcode"] = id;
                rowdata1["vchtype"] = printbillName;
                if (data.GetValue<int>("vchtype") == 7 || data.GetValue<int>("vchtype") == 8 || data.GetValue<int>("vchtype") == 160)
                {
                    rowdata1["uniqueid"] = "00000000-0000-0000-0000-000000000000";
                }
                else if (!string.IsNullOrEmpty(uniqueid))
                {
                    rowdata1["uniqueid"] = uniqueid;

                }
                else
                {
                    if (e.Form is GoodsBasePageForm && ((GoodsBasePageAction)e.Form.Action).GoodsBillState.BillOpenState == BillOpenState.草稿)
                    {
                        rowdata1["uniqueid"] = ((GoodsBasePageAction)e.Form.Action).GoodsBillState.Guid.ToString();
                    }
                }
                PrintRunnerServiceProxy printpro = new PrintRunnerServiceProxy();

                // Asynchronous call. Unless the result is -2, the print record is saved first and
                // ContinuePrint runs in that save's callback. For -2 it continues without a
                // record.
                printpro.ComparePrintNum(rowdata1, delegate(IHashObject resultObj)
                {
                    int result = resultObj.GetValue<int>("result");

                    if (result != -2)
                    {
                        BillWebServiceProxy proxy = ((GoodsBasePageAction)((Form)goodsForm).Action).TargetPageAction.GoodsBill.BillWebService;
                        proxy.SaveBillPrintRecord(rowdata, delegate(int result1)
                        {
                            ContinuePrint((GoodsBasePageAction)e.Form.Action, goodsForm.PageParams, e);
                        });
                    }
                    else
                    {
                        ContinuePrint((GoodsBasePageAction)e.Form.Action, goodsForm.PageParams, e);
                    }
                });
            }
        }
        /// <summary>
        /// After a bill's print is recorded, this either continues a batch or refreshes the bill.
        /// Without continueprint, a bill that is not yet 正常 and has a passBill client is saved and
        /// refreshed from printAfterData. In a batch, the form is closed and the next row is opened
        /// through ShowLimitPrintNum.
        /// </summary>
        private void ContinuePrint(GoodsBasePageAction action, IHashObject pageParams, BusinessReportInterceptorAfterReportEventArgs e)
        {
            bool iscontinueprint = pageParams.GetValue<bool>("continueprint", false);

            if (!iscontinueprint)
            {
                PassBillClient client = action.TargetPageAction.GoodsBill.passBill;
                if (client == null || action.GoodsBillState.BillOpenState == BillOpenState.正常)
                {
                    return;
                }
                IHashObject printbillobj = client.printAfterData ?? new HashObject();
                int vchType = printbillobj.GetValue<int>("vchtype", 0);
                IHashObject datadata = printbillobj.GetValue<IHashObject>("data") ?? new HashObject();
                IHashObject newdata = printbillobj.GetValue<IHashObject>("newdata") ?? new HashObject();
                client.SaveAndRefreshForm((VchType)vchType, datadata, newdata);
                return;
            }
            // The action's BathPrintList is taken from a clone of a wrapper object before the form
            // is closed.
            IHashObject printRunbillObj = new HashObject();
            printRunbillObj["BathPrintList"] = action.BathPrintList;
            IHashObject printobj = new HashObject();
            printobj = printRunbillObj.Clone();
            // The form is closed before the next bill opens, so only one batch bill form is open
            // at a time.
            e.Form.Close(true);
            string formtitle = pageParams.GetValue<string>("formtitle", string.Empty);
            int printIndex = pageParams.GetValue<int>("printIndex", 0);
            ShowLimitPrintNum(printobj.GetValue<IList>("BathPrintList"), formtitle, printIndex + 1);
        }
        /// <summary>
        /// Nothing is done when no report is produced.
        /// </summary>
        public void DoNoReport(BusinessReportInterceptorNoReportEventArgs e)
        {
        }

        /// <summary>
        /// Checks the print count for the bill on the form and asks for the print password only
        /// when the server returns -1. For drafts, the keys come from IsPrintPost.Tag, as in
        /// DoAfterReport. Types 901 and 902, and a 药品配方调剂单 on its first tab, skip the check. If the
        /// password dialog is cancelled, the report is not run.
        /// </summary>
        private void CheckPassWordLimitPrint(BusinessReportInterceptorCheckReportEventArgs e)
        {
            IHashObject data = e.Form.SaveData();
            int id;
            int printbillName;
            string uniqueid;
            // Non-bill forms keep the 草稿 default, but the draft branch also requires a
            // GoodsBasePageAction, so they read their keys from the form data.
            BillOpenState openstate = BillOpenState.草稿;
            if (e.Form is GoodsBasePageForm)
            {
                openstate = ((GoodsBasePageAction)e.Form.Action).GoodsBillState.BillOpenState;
            }
            if (openstate == BillOpenState.草稿 && e.Form.Action is GoodsBasePageAction)
            {
                GoodsBasePageForm goodsForm = (GoodsBasePageForm)e.Form;
                IHashObject obj = goodsForm.IsPrintPost.Tag as IHashObject ?? new HashObject();
                id = obj.GetValue<int>("vchcode", 0);
                printbillName = obj.GetValue<int>("vchtype");
                uniqueid = obj.GetValue<string>("guid", string.Empty);
            }
            else
            {
                id = data.GetValue<int>("vchcode");
                printbillName = data.GetValue<int>("vchtype");
                uniqueid = data.GetValue<string>("uniqueid", string.Empty);
            }
            if (printbillName == 901 || printbillName == 902)
            {
                e.DoReport();
                return;
            }

            // The cast requires a 药品配方调剂单 to be shown on a GoodsBasePageForm; tab 0 always prints
            // without the count check.
            if (printbillName == (int)VchType.药品配方调剂单)
            {
                GoodsBasePageForm goodsForm = e.Form as GoodsBasePageForm;
                if (goodsForm.DistPage.SelectedTabIndex == 0)
                {
                    e.DoReport();
                    return;
                }
            }
            IHashObject rowdata = new HashObject();
            rowdata["vchcode"] = id;
            rowdata["vchtype"] = printbillName;
            // The fixed GUID literal is used only when uniqueid is empty and the type is an order
            // or one of 996, 997, 901, 902. A draft bill form with no uniqueid sends its state's
            // Guid. In any other case no uniqueid key is sent.
            if (string.IsNullOrEmpty(uniqueid) && (VchTypeHelper.OrderVchtypes((VchType)printbillName) || printbillName == 996 || printbillName == 997
                    || printbillName == 901 || printbillName == 902))
            {
                rowdata["uniqueid"] = "00000000-0000-0000-0000-000000000000";
            }
            else if (!string.IsNullOrEmpty(uniqueid))
            {
                rowdata["uniqueid"] = uniqueid;
            }
            else
            {
                if (e.Form is GoodsBasePageForm && ((GoodsBasePageAction)e.Form.Action).GoodsBillState.BillOpenState == BillOpenState.草稿)
                {
                    rowdata["uniqueid"] = ((GoodsBasePageAction)e.Form.Action).GoodsBillState.Guid.ToString();
                }
            }
            PrintRunnerServiceProxy printpro = new PrintRunnerServiceProxy();
            // Synchronous overload, unlike the asynchronous one in DoAfterReport, so the decision
            // is made before this method returns.
            IHashObject resultObj = printpro.ComparePrintNum(rowdata);//打印之前先验证是否可以打印

            int result = resultObj.GetValue<int>("result");
            // Only -1 needs the password. Every other result, including a missing one (0), prints
            // at once.
            if (result != -1)// 可以继续打印
            {
                e.DoReport();
                return;
            }
            CheckPrintPasswordAction action = new CheckPrintPasswordAction();
            action.PageParams["vchtype"] = printbillName;
            action.ExecuteModal();
            ((GoodsBasePageAction)e.Form.Action).Form.IsKeyPressed.Value = false;
            // Only Ok prints. Cancel has no handler here, so the report is dropped.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                e.DoReport();
            };

        }

        /// <summary>
        /// Reshapes the report's detail rows for a bill form; the form must be a GoodsBasePageForm.
        /// Expense and count bills are left untouched. 物料加工单 rows from Grid2 are replaced by the
        /// action's proFinDetails with a recalculated totals row. Double-grid bills get a second
        /// header row. When the code switch is visible or TraDevVersion is 2, partner codes are
        /// looked up per grid, serial and detail-code fields are filled, and the list is rebuilt
        /// grid by grid.
        /// </summary>
        public void DoInitDetailList(Form form, ReportInitDetailListEventArgs e)
        {
            GoodsBasePageForm goodsForm = (GoodsBasePageForm)form;
            GoodsBasePageAction action = (GoodsBasePageAction)form.Action;
            VchType vt = (VchType)Convert.ToInt32(goodsForm.VchType.Value);
            if (VchTypeHelper.BillExpenses(vt) || VchTypeHelper.BillCounts(vt))
            {
                return;
            }
            VchType[] norulenamevchs = { VchType.卡片领用单, VchType.卡片归还单 };
            // Every type except card issue and return gets the product code column added.
            if (!VchTypeHelper.CheckExists(vt, norulenamevchs))
            {
                e.AddDetailField("商品编号", "pusercode", true);
            }
            IHashObjectList list = new HashObjectList();
            if (e.List == null)
                return;

            // Rows tagged Grid2 are dropped, and the first 合计 row is kept and sets hasgrid2. A 合计
            // row seen after that becomes the template for the new total, and the scan stops
            // there. For example, A, B, 合计1, G2a, 合计2 gives the list A, B, 合计1, with 合计2 as the
            // template.
            if (vt == VchType.物料加工单)
            {
                IList grid2list = action.TargetPageAction.GoodsBill.proFinDetails;
                IHashObject lasthashobject = new HashObject();
                bool hasgrid2 = false;
                foreach (IHashObject detail in e.List)
                {
                    if (detail.GetValue<string>("__grid", string.Empty) == "Grid2")
                    {
                        hasgrid2 = true;
                        continue;
                    }
                    if (detail.GetValue<string>("pusercode", string.Empty) == "合计")
                    {
                        if (hasgrid2)
                        {
                            detail.CopyTo(lasthashobject);
                            break;
                        }
                        else
                        {
                            hasgrid2 = true;
                        }

                    }
                    list.Add(detail);

                }
                // Even with no printed rows at all, proFinDetails rows are still appended when
                // there are any.
                if (e.List.Count == 0 && grid2list.Count > 0)
                {
                    hasgrid2 = true;
                }
                // qty and total are rounded per row before summing, so the new total matches the
                // printed figures. For example, rows with qty 2 and 3 give 5. The totals row is
                // added only when a template was found.
                if (hasgrid2)
                {
                    decimal _qty = 0;
                    decimal total = 0;
                    foreach (IHashObject hashobj in grid2list)
                    {
                        _qty += FormatData.FormatQty(hashobj.GetValue<decimal>("qty", 0));
                        total += FormatData.FormatTotal(hashobj.GetValue<decimal>("total", 0));
                        list.Add(hashobj);
                    }
                    if (lasthashobject.Count != 0)
                    {
                        lasthashobject["qty"] = _qty;
                        lasthashobject["total"] = total;
                        list.Add(lasthashobject);
                    }
                    e.List = list;
                }
                
            }
            else
            {
                // Other types work on e.List itself, so the changes below also change the report's
                // list.
                list = e.List;
            }
            if (list.Count <= 0)
                return;

            // A second header row is needed when a bill prints two grids one after the other, or
            // for item bills when ItemSalePrint is on.
            if (VchTypeHelper.BillDoubleGrid(vt) || (SysCon.ItemSalePrint && VchTypeHelper.IsItemBill(vt)))
            {
                IHashObject detail2 = new HashObject();
                string colname = "pusercode";
                // Item bills key the header on isusercode, and expense-grid rows get isusercode
                // and isfullname copied from their product fields so that column has values.
                if (VchTypeHelper.IsItemBill(vt))
                {
                    colname = "isusercode";
                    detail2["isusercode"] = "商品编号";
                    detail2["isfullname"] = "商品全名";
                    foreach (IHashObject blt in e.List)
                    {
                        if (blt.GetValue<string>("__grid", string.Empty) == "ExpenseGrid")
                        {
                            blt["isusercode"] = blt.GetValue<string>("pusercode", string.Empty);
                            blt["isfullname"] = blt.GetValue<string>("pfullname", string.Empty);
                        }
                    }
                }
                else
                {
                    // 盘点单 and 完工入库单 get 入库 labels. 调整出库单 gets 换入 labels, and every other type gets
                    // 换出 labels.
                    detail2["pusercode"] = (VchTypeHelper.CheckExists(vt, new[] { VchType.盘点单, VchType.完工入库单 }) ? "入库商品编号" : "换" + (vt == VchType.调整出库单 ? "入" : "出") + "商品编号");
                    detail2["pfullname"] = (VchTypeHelper.CheckExists(vt, new[] { VchType.盘点单, VchType.完工入库单 }) ? "入库商品全名" : "换" + (vt == VchType.调整出库单 ? "入" : "出") + "商品全名");
                }
                if (vt == VchType.盘点单)
                {
                    detail2["ptypeid_standard"] = "规格";
                }
                // 物料加工单 overrides the code and name labels set above.
                if (vt == VchType.物料加工单)
                {
                    detail2["pusercode"] = "物料编号";
                    detail2["pfullname"] = "物料全名";
                }
                detail2["uname"] = "单位";
                detail2["qty"] = vt == VchType.完工入库单 ? "完工数量" : "数量";
                detail2["price"] = "单价";
                detail2["total"] = "金额";
                detail2["vchmemo"] = "备注";
                // The position is found by scanning list, and the header goes into e.List just
                // after the first 合计 row. list then points at e.List, so later steps include the
                // header.
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].GetValue<string>(colname, string.Empty) == "合计")
                    {
                        e.List.Insert(i + 1, detail2);
                        break;
                    }
                }
                list = e.List;
            }

            // The extra columns and the code lookups below run only when the product-code switch
            // is visible or TraDevVersion is 2.
            if (goodsForm.PtypeCodeSwith.IsVisible == false && SysData.TraDevVersion != 2)
            {
                return;
            }
            e.AddDetailField("对方商品编号", "bcode", true);
            e.AddDetailField("多商品编号", "multpusercode", true);
            // Serial-number fields are added only for TraDevVersion 3 and types that carry serial
            // numbers.
            if (SysData.TraDevVersion == 3 && !VchTypeHelper.NoSNVchtypes(vt))
            {
                e.AddDetailField("序列号", "sncode", true);
                e.AddDetailField("序列号备注", "sndemo", true);
            }
            GraspControls.GraspDetailCodeColumn pgdetailColumn = goodsForm.Grid.FindColumn("pgdetail") as GraspControls.GraspDetailCodeColumn;
            if (SysData.TraDevVersion == 2 && !VchTypeHelper.NoDetailVchtypes(vt) && pgdetailColumn != null)
            {
                // One field per detail-code column, numbered from 1. For example, GridColumnNum 3
                // adds 明细码1 to 明细码3 bound to mxm1 to mxm3.
                for (int i = pgdetailColumn.GridColumnNum, j = 1; j <= i; j++)
                {
                    e.AddDetailField("明细码" + j, "mxm" + j, true);
                }
            }
            // hasCode becomes true when any grid row has no pusercode or no bcode value; only then
            // are partner codes written into bcode below.
            bool hasCode = false;
            foreach (IHashObject child in list)//判断e.list是否有存在的商品编号 单位编号列
            {
                if (child.ContainsKey("__grid"))
                {
                    if (child.GetValue<string>("pusercode") == null || child.GetValue<string>("bcode") == null)
                    {
                        hasCode = true;
                        break;
                    }
                }
            }
            // Grid rows are grouped by their __grid name, keeping their order. Rows without __grid
            // (totals and headers) are not grouped; they are picked up from list again after each
            // grid.
            IHashObjectList list2 = new HashObjectList();
            IHashObject storeData = new HashObject();
            foreach (IHashObject child in list)
            {
                if (child.ContainsKey("__grid"))
                {
                    string gridName = child.GetValue<string>("__grid");
                    if (!storeData.ContainsKey(gridName))
                    {
                        storeData.Add(gridName, new HashObjectList());
                    }
                    storeData.GetValue<IHashObjectList>(gridName).Add(child);
                }
            }
            int nindex = 0;
            IList convertBarcodeList;
            foreach (string gridName in storeData.Keys)
            {
                // Each group needs an XWGrid of that name on the form. Its SaveData rows are sent,
                // with the form's partner (Btype), to look up the partner's code for each product.
                DataGrid grid = ((Form)goodsForm).FindControl<XWGrid>(gridName) as DataGrid;
                convertBarcodeList = grid.SaveData();
                IList goodBarcodeIds = new List<IHashObject>();
                foreach (IHashObject convertGoodItem in convertBarcodeList)
                {
                    IHashObject barCodeItem = new HashObject();
                    barCodeItem["szptypeid"] = convertGoodItem["ptypeid"];
                    barCodeItem["szbtypeid"] = FormatData.ObjToString(goodsForm.Btype.Value);
                    barCodeItem["nstate"] = 1;
                    barCodeItem["szusercode"] = convertGoodItem["pusercode"];
                    goodBarcodeIds.Add(barCodeItem);
                }
                IHashObject convertParams = new HashObject();
                convertParams["List"] = goodBarcodeIds;
                PrintRunnerServiceProxy printProxy = new PrintRunnerServiceProxy();
                // Synchronous lookup. Its results are matched to rows by index, so the grid's
                // SaveData, the grouped report rows and the lookup results must have the same
                // count and order.
                IList convertBarcodes = printProxy.GetBtypePuserCode(convertParams);

                for (int i = 0; i < convertBarcodeList.Count; i++)
                {
                    IHashObject barcodeData = new HashObject();
                    IHashObject rowData1 = convertBarcodeList[i] as IHashObject;
                    // The grid row is copied first and the report row on top, so the report's
                    // values win where keys overlap.
                    rowData1.CopyTo(barcodeData);
                    storeData.GetValue<IHashObjectList>(gridName)[i].CopyTo(barcodeData);
                    // Rows with serial details get them flattened into printable sncode and sndemo
                    // strings.
                    if (barcodeData.ContainsKey("sndetails"))
                    {
                        barcodeData["sncode"] = ClientBillUtils.GetSnCodeStrForPrint(barcodeData.GetValue<IList>("sndetails", null));
                        barcodeData["sndemo"] = ClientBillUtils.GetSnDomeStrForPrint(barcodeData.GetValue<IList>("sndetails", null));
                    }
                    IHashObject barCode = convertBarcodes[i] as IHashObject;
                    // When the lookup returns no partner code, the product's own pusercode is
                    // used. Forms with iscodeforprint keep their existing bcode.
                    if (hasCode && !((Form)goodsForm).PageParams.GetValue<bool>("iscodeforprint", false))
                    {
                        barcodeData["bcode"] = CustomString.Empty(barCode.GetValue<string>("szusercode", string.Empty)) ? barcodeData["pusercode"].ToString() : barCode.GetValue<string>("szusercode", string.Empty);
                    }
                    // multpusercode shows the product's own code when BPuserCodeState is 0, and
                    // the partner code otherwise.
                    barcodeData["multpusercode"] = ((GoodsBasePageAction)((Form)goodsForm).Action).GoodsBillState.BPuserCodeState == 0 ? barcodeData.GetValue<string>("pusercode", string.Empty) : barcodeData["bcode"];
                    barcodeData.CopyTo(storeData.GetValue<IHashObjectList>(gridName)[i]);
                }
                IHashObjectList newstoreData = new HashObjectList();
                foreach (IHashObject hashObject in storeData.GetValue<IHashObjectList>(gridName))
                {
                    // Rows with a detail-code value are expanded by CreatePgDetailsRowData into
                    // newstoreData instead of being added as they are.
                    if (hashObject.ContainsKey("pgdetail") && !string.IsNullOrEmpty(hashObject.GetValue<string>("pgdetail", string.Empty)) && pgdetailColumn != null)
                    {
                        ClientBillUtils.CreatePgDetailsRowData(newstoreData, hashObject, pgdetailColumn.GridColumnNum);
                        continue;
                    }
                    newstoreData.Add(hashObject);

                }
                foreach (IHashObject hashObject in newstoreData)
                {
                    list2.Add(hashObject);
                    nindex++;
                }
                // After a grid's rows, the next row of the original list (normally its 合计) is
                // added, and the inserted header too if its qty text contains 数量. For example, two
                // grid rows give nindex 2: list[2] (合计) is added, and list[3] follows if it is the
                // header.
                if (nindex < list.Count)
                {
                    list2.Add(list[nindex++]);
                    if (nindex < list.Count && list[nindex].GetValue<string>("qty", string.Empty).Contains("数量"))
                    {
                        list2.Add(list[nindex++]);
                    }
                }
            }
            // The rebuilt list replaces the report's rows. Rows of the original list not picked up
            // after a grid do not appear.
            e.List = list2;
        }

        /// <summary>
        /// Fills the master data for the report. Production task and BOM plan forms use their saved
        /// data and QR setting. VIP project forms get only their data, with no QR field. Every
        /// other form is treated as a GoodsBasePageForm and returns without setting e.Data when it
        /// has no Btype control. A QR field is then added: an image made by the server, or the raw
        /// text.
        /// </summary>
        public void DoGetReportMasterData(Form form, ReportGetMasterDataEventArgs e)
        {
            IHashObject data = new HashObject();
            bool hasQRCode = false;
            if (form is BillProductTaskForm)
            {
                data = form.SaveData();
                hasQRCode = (form as BillProductTaskForm).PrintReport.IsUsingBelnoRel;
            }
            else if (form is BomPlanForm)
            {
                data = form.SaveData();
                hasQRCode = (form as BomPlanForm).PrintReport.IsUsingBelnoRel;
            }
            else if (form is VIPProjForm)
            {
                data = form.SaveData();
                e.Data = data;
                return;
            }
            else
            {
                // The as-cast is dereferenced directly, so every form reaching this branch must be
                // a GoodsBasePageForm.
                if ((form as GoodsBasePageForm).Btype == null)
                {
                    return;
                }
                hasQRCode = (form as GoodsBasePageForm).PrintReport.IsUsingBelnoRel;
                data = form.SaveData();
                VchType goodsVchtype = (VchType)data.GetValue<int>("vchtype", 0);
                // For 药品配方调剂单, the selected grid row's values are copied over the master data,
                // except vchtype, so the bill keeps its own type. On the first tab, the number
                // field's value is set directly.
                if (goodsVchtype == VchType.药品配方调剂单)
                {
                    IHashObject rowdata = ((DataGrid)form.FindControl<XWGrid>("Grid")).SelectedRowData;
                    if (rowdata != null && rowdata.Count > 0)
                    {
                        IHashObject storedata = new HashObject();
                        rowdata.CopyTo(storedata);
                        storedata.Remove("vchtype");
                        storedata.CopyTo(data);
                    }
                    if (((GoodsBasePageForm)form).DistPage.SelectedTabIndex == 0)
                    {
                        foreach (MasterFieldData field in e.MasterFields)
                        {
                            if (field.dataField == "number")
                            {
                                field.value = data.GetValue<string>("number");
                            }
                        }
                    }
                }
                // These helpers add master fields and write their values into the same data
                // object, so later steps can overwrite keys set earlier.
                EInfoData(e, data);
                BtypeFullData(form, e, data);
                if (!CustomString.Empty(data.GetValue<string>("vipcardid", string.Empty)))
                {
                    VipCardData(form, e, data);
                }
                // Settlement totals are added only when the title label reads 收款单 or 付款单; the
                // ExpenseGrid control must exist then.
                if (((LabelBase)form.FindControl<Label>("lblTitle")).Text == "收款单" || ((LabelBase)form.FindControl<Label>("lblTitle")).Text == "付款单")
                {
                    IList expenselist = ((DataGrid)form.FindControl<XWGrid>("ExpenseGrid")).SaveData();
                    AddSettletotal(e, expenselist, data);
                }

            }

            // The QR text is vchcode, vchtype and number joined by @. For example, vchcode 15,
            // vchtype 11 and number A-1 give 15@11@A-1.
            string barcodeData = data.GetValue<int>("vchcode") + "@" + data.GetValue<int>("vchtype") + "@" + data.GetValue<string>("number", string.Empty);
            if (hasQRCode)
            {
                string fileName = "qrCode.jpg";
                PrintRunnerServiceProxy proxy = new PrintRunnerServiceProxy();
                // Only a result code of 0 adds the image field. With any other code the report
                // gets no QR field at all.
                int resultcode = proxy.MakeQRCodeToFile(barcodeData, fileName);
                if (resultcode == 0)
                {
                    MasterFieldData field = new MasterFieldData();
                    field.name = "二维码";
                    field.dataField = "qrImage";
                    ReportImageInfo imageInfo = new ReportImageInfo();
                    imageInfo.height = 10;
                    imageInfo.width = 10;
                    field.imageInfo = imageInfo;
                    e.MasterFields.Add(field);
                    // The image URL is the file name placed one folder above the folder holding
                    // the application's host source.
                    string imagePath = new Uri(Application.Current.Host.Source, "../").ToString() + fileName;
                    data["qrImage"] = imagePath;
                }
            }
            else
            {
                // Without the image setting, the text itself is exposed as the qrdata field.
                MasterFieldData field = new MasterFieldData();
                field.name = "二维码";
                field.dataField = "qrdata";
                data["qrdata"] = barcodeData;
                e.MasterFields.Add(field);
            }
            e.Data = data;
        }

        /// <summary>
        /// Adds a settlement-total master field whose value is the sum of settletotal over the
        /// expense grid rows. A missing value counts as 0, and an empty grid gives 0.
        /// </summary>
        private void AddSettletotal(ReportGetMasterDataEventArgs e, IList totallist, IHashObject data)
        {
            e.AddMasterField("结算金额", "allsettletotal", true);
            decimal allsettle = 0;
            foreach (IHashObject obj in totallist)
            {
                allsettle += obj.GetValue<decimal>("settletotal", 0);
            }
            data["allsettletotal"] = allsettle;
        }
        private void EInfoData(ReportGetMasterDataEventArgs e, IHashObject data)
        {
            e.AddMasterField("制单人", "inputname", true);
            e.AddMasterField("操作员", "operatorname", true);
            e.AddMasterField("审核人", "auditname", true);

            string inputemp = data.GetValue<string>("inputno");
            string inputname = UserInfo.UserName;
            string auditname = string.Empty;
            if (inputemp != null)
            {
                inputname = FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("etype", inputemp, "efullname"));
                // The audit level is looked up by vchtype. Level 1 or below leaves auditname
                // empty.
                int vchlevel = new PrintRunnerServiceProxy().GetVchAuditLevel(data.GetValue<string>("vchtype"));
                if (vchlevel > 1)
                {
                    auditname = inputname;
                    int vchType = data.GetValue<int>("vchtype", 0);
                    int vchCode = data.GetValue<int>("vchcode", 0);
                    PrintRunnerServiceProxy proxy = new PrintRunnerServiceProxy();
                    var paramses = new HashObject(new string[] { "mode", "vchtype", "vchcode" }, new object[] { 2, vchType, vchCode });
                    IHashObject auditlist = proxy.GetVchAuditNames(paramses);
                    if (auditlist != null && auditlist.Count != 0)
                    {
                        for (int i = 2; i <= vchlevel; i++)
                        {
                            string szname = auditlist.GetValue<string>("@szname" + i, string.Empty);
                            if (!string.IsNullOrEmpty(szname))
                                auditname += "、" + szname;
                        }

                    }
                }
            }
            IHashObject etpyedata = new HashObject();
            etpyedata["inputname"] = inputname;
            etpyedata["operatorname"] = UserInfo.UserName;
            etpyedata["auditname"] = auditname;
            etpyedata.CopyTo(data);
        }
        /// <summary>
        /// Joins the account rows into printable lines "name：total", separated by CRLF. Rows
        /// without an atypeid or with a zero total are skipped. For example, two rows give
        /// "Cash：100.00" and "Bank：50.00" on two lines; null or no qualifying row gives an empty
        /// string.
        /// </summary>
        private string GetAccountMutiPrint(IList accountDetails)
        {
            string mult = string.Empty;
            if (accountDetails == null)
                return mult;

            foreach (IHashObject row in accountDetails)
            {
                if (CustomString.Empty(row.GetValue<string>("atypeid", string.Empty)) || row.GetValue<decimal>("total", 0) == 0)
                {
                    continue;
                }
                IHashObject rowdata = AppUtilsClient.GetbaseInfoCach("atype", row.GetValue<string>("atypeid", string.Empty));
                mult = mult + (CustomString.Empty(mult) ? "" : "\r\n") + rowdata.GetValue<string>("afullname", string.Empty) + "：" + FormatData.FormatTotal(row.GetValue<decimal>("total", 0));

            }
            return mult;
        }

        /// <summary>
        /// Adds account and partner information to the master fields. When the Atype selector is
        /// visible, a footer with account details follows its field, and a stored-value card detail
        /// footer follows 优惠金额. A bill with a btypeid gets the partner's contact fields and cached
        /// row. Balance fields and this bill's effect on them are computed for listed types when
        /// the user holds permission 267.
        /// </summary>
        private void BtypeFullData(Form form, ReportGetMasterDataEventArgs e, IHashObject data)
        {
            VchType vchtype = (VchType)data.GetValue<int>("vchtype", 0);
            GraspControls.GraspXWSelectorEdit atypeEdit = form.FindControl<GraspControls.GraspXWSelectorEdit>("Atype");
            if (atypeEdit != null && atypeEdit.IsVisible)
            {
                string Atypekey = atypeEdit.ReportField;
                int atypeIndex = -1;
                int vipIndex = -1;
                MasterFieldData atypeField = null;
                MasterFieldData vipField = null;
                foreach (MasterFieldData field in e.MasterFields)
                {
                    // The scan stops at 优惠金额, so an Atype field placed after it is not found. Both
                    // insert positions are the indexes found before any insertion.
                    if (field.name == Atypekey)
                    {
                        atypeIndex = e.MasterFields.IndexOf(field) + 1;
                        atypeField = new MasterFieldData();

                        atypeField.dataField = "atypedetails";
                        atypeField.hasValue = true;
                        atypeField.isFooter = true;
                        atypeField.name = Atypekey + "明细";
                        atypeField.value = GetAccountMutiPrint(data.GetValue<IList>("accountdetails"));
                    }
                    else if (field.name == "优惠金额")
                    {
                        vipIndex = e.MasterFields.IndexOf(field) + 1;
                        vipField = new MasterFieldData();
                        vipField.dataField = "vipaccountdetails";
                        vipField.hasValue = true;
                        vipField.isFooter = true;
                        vipField.name = "多储值卡支付明细";
                        vipField.value = ClientBillUtils.GetVipMultPayPrint(data.GetValue<IList>("vipaccountdetails"));
                        break;
                    }
                }
                if (atypeIndex != -1 && atypeField != null)
                {
                    e.MasterFields.Insert(atypeIndex, atypeField);
                }
                if (vipIndex != -1 && vipField != null)
                {
                    e.MasterFields.Insert(vipIndex, vipField);
                }
            }
            // Without a partner, only the account footers are added.
            if (string.IsNullOrEmpty(data.GetValue<string>("btypeid", "")))
            {
                return;
            }
            // The three field sets differ only in which labels and keys appear; all of them read
            // from the partner cache row copied in below.
            if (VchTypeHelper.AskQuoteVchtypes(vchtype))
            {
                e.AddMasterField("手机二", "linkertel", true);
                e.AddMasterField("单位电话", "telandaddress", true);
                e.AddMasterField("传真", "fax", true);
                e.AddMasterField("税号", "taxnumber", true);
                e.AddMasterField("单位地址", "area", true);
                e.AddMasterField("邮政编码", "postcode", true);
                e.AddMasterField("电子邮件", "email", true);
                e.AddMasterField("联系人一", "person", true);
                e.AddMasterField("手机一", "mophone", true);
                e.AddMasterField("联系人二", "linker", true);
                e.AddMasterField("开户银行", "bankandacount", true);
                e.AddMasterField("银行账号", "bankaccounts", true);
            }
            else if (vchtype == VchType.药品配方调剂单)
            {
                e.AddMasterField("单位编号", "busercode", true);
                e.AddMasterField("单位全名", "bfullname", true);
                e.AddMasterField("单位简名", "bname", true);
                e.AddMasterField("税号", "taxnumber", true);
                e.AddMasterField("地址", "area", true);
                e.AddMasterField("电话", "telandaddress", true);
                e.AddMasterField("手机一", "mophone", true);
                e.AddMasterField("开户银行", "bankandacount", true);
                e.AddMasterField("银行账号", "bankaccounts", true);
                e.AddMasterField("联系人一", "person", true);
                e.AddMasterField("邮编", "postcode", true);
                e.AddMasterField("传真", "fax", true);
                e.AddMasterField("仓库全名", "kfullname", true);
                e.AddMasterField("手机二", "linkertel", true);
                e.AddMasterField("联系人二", "linker", true);
            }
            else
            {
                e.AddMasterField("单位编号", "busercode", true);
                e.AddMasterField("单位简名", "bname", true);
                e.AddMasterField("税号", "taxnumber", true);
                e.AddMasterField("地址", "area", true);
                e.AddMasterField("电话", "telandaddress", true);
                e.AddMasterField("手机一", "mophone", true);
                e.AddMasterField("开户银行", "bankandacount", true);
                e.AddMasterField("银行账号", "bankaccounts", true);
                e.AddMasterField("联系人一", "person", true);
                e.AddMasterField("邮编", "postcode", true);
                e.AddMasterField("传真", "fax", true);
                e.AddMasterField("手机二", "linkertel", true);
                e.AddMasterField("联系人二", "linker", true);
            }
            // The cached partner row is copied over data, replacing any keys with the same name.
            // No cached row means no balance fields.
            IHashObject btypedata = XWClientBaseInfoCache.GetRowData("btype", data.GetValue<string>("btypeid"));
            if (btypedata == null)
            {
                return;
            }
            btypedata.CopyTo(data);
            IHashObject zhqcinfoo = new HashObject();

            // For IsPrintPost "2", the earlier balances are the pre* values in the field's Tag,
            // which must then be a HashObject. Otherwise the server supplies them, for the
            // gathering partner when a gathering type names a different one.
            if (Convert.ToString(form.FindControl<HiddenField>("IsPrintPost").Value) == "2")
            {
                IHashObject printPostBill = form.FindControl<HiddenField>("IsPrintPost").Tag as HashObject;
                zhqcinfoo["artotal"] = printPostBill.GetValue<decimal>("preartotal", 0);
                zhqcinfoo["aptotal"] = printPostBill.GetValue<decimal>("preaptotal", 0);
                zhqcinfoo["yrtotal"] = printPostBill.GetValue<decimal>("preyrtotal", 0);
                zhqcinfoo["yptotal"] = printPostBill.GetValue<decimal>("preyptotal", 0);
            }
            else
            {
                string btypeid = data.GetValue<string>("btypeid", "");
                string gatherbtypeid = data.GetValue<string>("gatherbtypeid", "");
                string vchtypestr = string.Empty;
                if (VchTypeHelper.GatheringVchtypes(vchtype))
                {
                    vchtypestr = (!CustomString.Empty(gatherbtypeid) && gatherbtypeid != btypeid) ? gatherbtypeid : btypeid;
                }
                else
                {
                    vchtypestr = btypeid;
                }
                PrintRunnerServiceProxy proxy = new PrintRunnerServiceProxy();
                zhqcinfoo = proxy.GetGatherBtypeTotalInfo(vchtypestr);
            }
            if (zhqcinfoo == null || zhqcinfoo.Count == 0)
            {
                return;
            }
            // Balance fields apply only to these types and need permission 267 (query mode).
            // Without it, the raw server values are still copied into data below but no fields
            // show them.
            if (VchTypeHelper.CheckExists(vchtype, new[] { VchType.进货单, VchType.销售单, VchType.进货退货单, VchType.销售退货单, VchType.同价销售单, VchType.维修单, VchType.委托代销单, VchType.配货单, VchType.会员促销销售单, VchType.废品入库单, VchType.特价销售单, VchType.调整入库单, VchType.收款单, VchType.付款单 })
                && LimitUtils.Limit(267, OperatorLimit.查看, 0))
            {
                GoodsBasePageForm sellForm = form as GoodsBasePageForm;

                decimal artotal = FormatData.FormatTotal(zhqcinfoo.GetValue<decimal>("artotal", 0));
                decimal aptotal = FormatData.FormatTotal(zhqcinfoo.GetValue<decimal>("aptotal", 0));

                decimal yrtotal = FormatData.FormatTotal(zhqcinfoo.GetValue<decimal>("yrtotal", 0));
                decimal yptotal = FormatData.FormatTotal(zhqcinfoo.GetValue<decimal>("yptotal", 0));
                e.AddMasterField("此前应收款", "artotal", true);
                e.AddMasterField("此前应付款", "aptotal", true);
                e.AddMasterField("此前预收款", "yrtotal", true);
                e.AddMasterField("此前预付款", "yptotal", true);

                BillOpenState billdatastate = (BillOpenState)data.GetValue<int>("billopenstate");
                // For 正常 and 打开 bills the earlier balances print as 无效值. splitsnum is 0 for 正常
                // bills, which leaves this bill's own amount out of the accumulated figure.
                zhqcinfoo["artotal"] = billdatastate == BillOpenState.正常 || billdatastate == BillOpenState.打开 ? "无效值" : FormatData.DecimalToString(artotal);
                zhqcinfoo["aptotal"] = billdatastate == BillOpenState.正常 || billdatastate == BillOpenState.打开 ? "无效值" : FormatData.DecimalToString(aptotal);
                zhqcinfoo["yrtotal"] = billdatastate == BillOpenState.正常 || billdatastate == BillOpenState.打开 ? "无效值" : FormatData.DecimalToString(yrtotal);
                zhqcinfoo["yptotal"] = billdatastate == BillOpenState.正常 || billdatastate == BillOpenState.打开 ? "无效值" : FormatData.DecimalToString(yptotal);
                int splitsnum = billdatastate == BillOpenState.正常 ? 0 : 1;

                // Receipts and payments: accumulated = receivable − payable − the form's
                // AfterPrefTotal (the reverse for payments). For example, 1000 − 200 − 300 gives
                // 500 on a non-正常 receipt. 打开 bills show 无效值.
                if (vchtype == VchType.收款单 || vchtype == VchType.付款单)
                {
                    e.AddMasterField(vchtype == VchType.收款单 ? "累积应收款" : "累积应付款", "altotal", true);
                    if (billdatastate == BillOpenState.打开)
                    {
                        zhqcinfoo["altotal"] = "无效值";
                    }
                    else if (vchtype == VchType.收款单)
                    {
                        zhqcinfoo["altotal"] = artotal - aptotal - splitsnum * FormatData.StringToTotal(sellForm.AfterPrefTotal.Text, 0);
                    }
                    else
                    {
                        zhqcinfoo["altotal"] = aptotal - artotal - splitsnum * FormatData.StringToTotal(sellForm.AfterPrefTotal.Text, 0);
                    }
                }
                else if (vchtype == VchType.进货单)
                {
                    // Purchase: the total column is total when billtype is 1, otherwise
                    // hantaxtotal. Credit = total − paid (GatherTotal) − discount (PreferenTotal),
                    // or *** without permission 403. For example, 1000 − 600 − 50 gives 350.
                    int cft = 1;
                    int _onum = 1;
                    decimal total = data.GetValue<int>("billtype", 0) == 1 ? FormatData.FormatTotal(((DataGrid)sellForm.Grid).Columns[ClientBillUtils.VchColConGetFeild("total", (XWGrid)sellForm.Grid)].SummaryValue) : FormatData.FormatTotal(((DataGrid)sellForm.Grid).Columns[ClientBillUtils.VchColConGetFeild("hantaxtotal", (XWGrid)sellForm.Grid)].SummaryValue);
                    e.AddMasterField("本单赊款", "owetotal", true);
                    if (!LimitUtils.Limit(403, OperatorLimit.查看, 0))
                    {
                        zhqcinfoo["owetotal"] = "***";
                    }
                    else
                    {
                        zhqcinfoo["owetotal"] = FormatData.FormatTotal(cft * total
                                                - FormatData.ObjToDecimal(sellForm.GatherTotal.Value)
                                                - _onum * FormatData.ObjToDecimal(sellForm.PreferenTotal.Value));
                    }
                    // The accumulated payable adds the fee amount from GetFeeARValue to payable −
                    // receivable and this bill's credit.
                    e.AddMasterField("累积应付款", "altotal", true);
                    zhqcinfoo["altotal"] = billdatastate == BillOpenState.打开 ? "无效值" : FormatData.FormatTotal(aptotal - artotal + splitsnum * cft * total
                                            - FormatData.ObjToDecimal(sellForm.GatherTotal.Value)
                                            - _onum * FormatData.ObjToDecimal(sellForm.PreferenTotal.Value) + _onum * GetFeeARValue(sellForm, vchtype)).ToString();
                }
                else if (VchTypeHelper.CheckExists(vchtype, new[] { VchType.销售单, VchType.销售退货单, VchType.会员促销销售单, VchType.特价销售单 }))
                {
                    // A sales return flips the sign (cft −1). Discount and fee count only for
                    // plain sales and sales returns (_onum 1). For example, a return with total
                    // 500 and 200 paid gives −300 owed.
                    int cft = vchtype == VchType.销售退货单 ? -1 : 1;
                    int _onum = (vchtype == VchType.销售单 || vchtype == VchType.销售退货单) ? 1 : 0;
                    decimal total = data.GetValue<int>("billtype", 0) == 1 || vchtype == VchType.会员促销销售单 ? FormatData.FormatTotal(((DataGrid)sellForm.Grid).Columns[ClientBillUtils.VchColConGetFeild("total", (XWGrid)sellForm.Grid)].SummaryValue) : FormatData.FormatTotal(((DataGrid)sellForm.Grid).Columns[ClientBillUtils.VchColConGetFeild("hantaxtotal", (XWGrid)sellForm.Grid)].SummaryValue);
                    e.AddMasterField("本单欠款", "owetotal", true);
                    if (!LimitUtils.Limit(846, OperatorLimit.查看, 0))
                    {
                        zhqcinfoo["owetotal"] = "***";
                    }
                    else
                    {
                        zhqcinfoo["owetotal"] = FormatData.FormatTotal(cft * (total
                                                - FormatData.ObjToDecimal(sellForm.GatherTotal.Value)
                                                - _onum * FormatData.ObjToDecimal(sellForm.PreferenTotal.Value)) + _onum * GetFeeARValue(sellForm, vchtype));
                    }
                    e.AddMasterField("累积应收款", "altotal", true);
                    zhqcinfoo["altotal"] = billdatastate == BillOpenState.打开 ? "无效值" : FormatData.FormatTotal(artotal - aptotal + splitsnum * cft
                                            * (total - FormatData.ObjToDecimal(sellForm.GatherTotal.Value)
                                            - _onum * FormatData.ObjToDecimal(sellForm.PreferenTotal.Value))).ToString();
                }
                else if (VchTypeHelper.CheckExists(vchtype, new[] { VchType.进货退货单, VchType.调整入库单, VchType.废品入库单 }))
                {
                    // A purchase return flips the sign and counts the discount. Adjustment and
                    // scrap receipts keep the sign and ignore it; scrap receipts always use the
                    // plain total column.
                    int cft;
                    int _onum;
                    if (vchtype == VchType.进货退货单)
                    {
                        cft = -1;
                        _onum = 1;
                    }
                    else
                    {
                        cft = 1;
                        _onum = 0;
                    }
                    decimal total = data.GetValue<int>("billtype", 0) == 1 || vchtype == VchType.废品入库单 ? FormatData.FormatTotal(((DataGrid)sellForm.Grid).Columns[ClientBillUtils.VchColConGetFeild("total", (XWGrid)sellForm.Grid)].SummaryValue) : FormatData.FormatTotal(((DataGrid)sellForm.Grid).Columns[ClientBillUtils.VchColConGetFeild("hantaxtotal", (XWGrid)sellForm.Grid)].SummaryValue);
                    e.AddMasterField("本单赊款", "owetotal", true);
                    if (!LimitUtils.Limit(403, OperatorLimit.查看, 0))
                    {
                        zhqcinfoo["owetotal"] = "***";
                    }
                    else
                    {
                        zhqcinfoo["owetotal"] = FormatData.FormatTotal(cft * (total
                                                - FormatData.ObjToDecimal(sellForm.GatherTotal.Value)
                                                - _onum * FormatData.ObjToDecimal(sellForm.PreferenTotal.Value)));
                    }
                    e.AddMasterField("累积应付款", "altotal", true);
                    zhqcinfoo["altotal"] = billdatastate == BillOpenState.打开 ? "无效值" : FormatData.FormatTotal(aptotal - artotal + splitsnum * cft * total
                                            - FormatData.ObjToDecimal(sellForm.GatherTotal.Value)
                                            - _onum * FormatData.ObjToDecimal(sellForm.PreferenTotal.Value)).ToString();
                }
            }
            // Every value computed above, or the raw server values for other types, is merged into
            // the report data.
            zhqcinfoo.CopyTo(data);
        }

        ///<summary>
        /// 获取预冲储值赊账的值
        ///</summary>

        private decimal GetFeeARValue(GoodsBasePageForm form, VchType vchtype)
        {
            // Fee amount carried into the balance. For purchases, when the fee partner is the
            // bill's partner, it is fee total − fee paid; otherwise it is the whole fee. For other
            // types it applies only when FeeType index 1 is chosen, compared with the gathering
            // partner when that control is visible and filled. For example, fee 100 with 30 paid
            // to the same partner gives 70.
            decimal value = 0;
            if (vchtype == VchType.进货单)
            {
                value = (FormatData.ObjToString(form.FeeBtype.Value) == FormatData.ObjToString(form.Btype.Value)
                                                           ? FormatData.ObjToDecimal(form.FeeTotal.Value)
                                                           - FormatData.ObjToDecimal(form.FeePayTotal.Value)
                                                           : FormatData.ObjToDecimal(form.FeeTotal.Value));
            }
            else
            {
                if (form.FeeType.SelectedIndex == 1)
                {
                    value = (FormatData.ObjToString(form.FeeBtype.Value) == ((form.GatherBtype.IsVisible && !CustomString.Empty(FormatData.ObjToString(form.GatherBtype.Value))) ? FormatData.ObjToString(form.GatherBtype.Value) : FormatData.ObjToString(form.Btype.Value))
                                                                   ? FormatData.ObjToDecimal(form.FeeTotal.Value)
                                                                   - FormatData.ObjToDecimal(form.FeePayTotal.Value)
                                                                   : FormatData.ObjToDecimal(form.FeeTotal.Value));
                }
            }
            return value;
        }
        /// <summary>
        /// Replaces the card fields with ones bound to this method's keys, after removing the old
        /// ones so they are not listed twice. The card row comes from the server by vipcardid;
        /// usable points are the current points minus the used points, for example 500 − 120 = 380.
        /// When the card exists and lblVipTotal is visible, the card payment and the new balance
        /// are added.
        /// </summary>
        private void VipCardData(Form form, ReportGetMasterDataEventArgs e, IHashObject data)
        {
            e.RemoveMasterField("会员卡号");
            e.RemoveMasterField("持卡人");
            e.RemoveMasterField("可用积分");
            e.RemoveMasterField("储值余额");
            e.AddMasterField("会员卡号", "cardno", true);
            e.AddMasterField("持卡人", "holdername", true);
            e.AddMasterField("持卡人电话", "holdertel", true);
            e.AddMasterField("会员卡地址", "holderadd", true);
            e.AddMasterField("可用积分", "nowintegralqty", true);
            e.AddMasterField("累积消费金额", "nowtotal", true);
            GoodsBasePageForm sForm = form as GoodsBasePageForm;
            // The form must be a GoodsBasePageForm, and its VchType value must unbox to VchType.
            VchType gvt = (VchType)(sForm.VchType.Value);
            //查询会员卡信息 begin
            PrintRunnerServiceProxy proxy = new PrintRunnerServiceProxy();
            int vipcardid = data.GetValue<int>("vipcardid", 0);
            IList vipfieldlist = proxy.GetVipInfoOne(vipcardid.ToString());
            // With no card row returned, cardno and the other card values stay unset and print
            // empty.
            if (vipfieldlist.Count > 0)
            {
                IHashObject row = vipfieldlist[0] as IHashObject;
                data["cardno"] = row.GetValue<string>("cardno", string.Empty);
                data["holdername"] = row.GetValue<string>("holdername", string.Empty);
                data["holdertel"] = row.GetValue<string>("holdertel", string.Empty);
                data["holderadd"] = row.GetValue<string>("holderadd", string.Empty);
                data["nowintegralqty"] = row.GetValue<decimal>("nowintegralqty", 0) - row.GetValue<decimal>("usedintegral", 0);
                data["nowtotal"] = FormatData.FormatTotal(row.GetValue<decimal>("nowtotal", 0));
                data["cursave"] = FormatData.FormatTotal(row.GetValue<decimal>("cursave", 0));
            }

            //查询会员卡信息 end

            e.AddMasterField("原储值余额", "cursave", true);
            e.AddMasterField("储值付款额", "paysave", true);
            e.AddMasterField("现储值余额", "nowsave", true);

            if (vipcardid > 0 && sForm.FindControl<Label>("lblVipTotal").IsVisible)
            {
                decimal Vipgathertotal = GetVIPSaveTotal(data);
                // A sales return refunds the card, so the payment is negated and the new balance
                // grows. For example, balance 800 and payment 150 give 950 on a return and 650 on
                // a sale.
                if (gvt == VchType.销售退货单)
                {
                    Vipgathertotal = -1 * Vipgathertotal;
                }
                data["paysave"] = Vipgathertotal;
                data["nowsave"] = FormatData.FormatTotal(data.GetValue<decimal>("cursave", 0) - Vipgathertotal);
            }
            // Points earned by this bill are fetched only for sales and sales returns, by vchcode
            // and type.
            if (gvt == VchType.销售单 || gvt == VchType.销售退货单)
            {
                e.AddMasterField("本单积分", "thisintegralqty", true);
                IHashObject row2 = proxy.GetIntegralDetail(data.GetValue<string>("vchcode"), ((int)gvt).ToString());
                data["thisintegralqty"] = row2.GetValue<decimal>("integral", 0);
            }
        }

        /// <summary>
        /// Returns the amount paid from the stored-value account. When more than one account row
        /// has a nonzero total, it takes the total of the row whose atypeid is "0000200006".
        /// Otherwise it uses the bill's gathertotal, but only when the bill's own atypeid is that
        /// same id. Anything else gives 0.
        /// </summary>
        private decimal GetVIPSaveTotal(IHashObject data)
        {
            decimal vipgatherTotal = 0;
            bool hasMult = false;
            int num = 0;
            // Counting stops at the second nonzero row, which is enough to decide between one
            // payment account and several; a missing accountdetails list counts as empty.
            foreach (IHashObject detail in data["accountdetails"] as IList ?? new List<IHashObject>())
            {
                if (!(detail.GetValue<decimal>("total", 0) == 0))
                {
                    num++;
                    if (num > 1)
                    {
                        hasMult = true;
                        break;
                    }
                }

            }
            if (hasMult)
            {
                foreach (IHashObject detail in data["accountdetails"] as IList ?? new List<IHashObject>())
                {
                    if (detail.GetValue<string>("atypeid", string.Empty) == "0000200006")
                    {
                        vipgatherTotal = FormatData.FormatTotal(detail.GetValue<decimal>("total", 0));
                        break;
                    }

                }
            }
            else
            {
                if (data.GetValue<string>("atypeid", string.Empty) == "0000200006")
                {
                    vipgatherTotal = FormatData.FormatTotal(data.GetValue<decimal>("gathertotal", 0));
                }
            }
            return vipgatherTotal;
        }
    }
}
