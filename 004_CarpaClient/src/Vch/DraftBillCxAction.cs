/*
 * Drives the paged grid of bill drafts. Initialize reads the page's billtype parameter and the
 * user's permission flags to show or enable buttons, and doAfterDataBind marks each loaded row as
 * modifiable or not from its audit state, its checke value and those flags. Row actions (open,
 * copy, delete, post, reverse audit, continuous print, import) read the grid's selected rows and
 * build comma-joined bill id lists. They check those lists locally, then call the server proxy,
 * mostly through callbacks. Most actions end by re-querying the pager. The bill-view methods
 * reload the current page when their window closes and fall back to a full re-query when that page
 * comes back empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Carpa.Silverlight;
using Carpa.Collections;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Auditing;
using CarpaClient.Common;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Grid page action for drafts: Service is the draft bill service proxy named in the base type,
    /// and Form is the DraftBillCxForm built by CreateForm.
    /// </summary>
    public class DraftBillCxAction : ReportBasePager<DraftBillCxForm, CarpaServer.Vch.Proxy.DraftBillCxServiceProxy>
    {
        /// <summary>
        /// Copy of the page's billtype parameter, set in Initialize; it may be one code, a comma
        /// list, "-1" or empty. doImportBill converts it with Convert.ToInt32, so it must be a
        /// single numeric code there, which the import button's enable rule ensures.
        /// </summary>
        private string billtype = null;
        /// <summary>
        /// Built anew on each continuous print and kept in a field so the PrintCount callback can
        /// still reach it.
        /// </summary>
        private ContinuousPrintUtils printUtils = null;
        // 复制单据返回码及提示（BillIndexAuditCxAction.doCopyBill 同用）: codes and names are parallel
        // comma lists: the n-th code maps to the n-th message, so 0 is success and -1 means the bill
        // does not exist. Both lists must keep the same length and order.
        internal const string codes = "0,-1,-2,-3,-4,-5,-159,-57,-58,-59,-60";
        internal const string names = "复制草稿成功,单据不存在,插入索引失败,插入明细失败,读取系统版本信息错误,试用版已到期，请换正版,会员卡充值生成的会计凭证不允许复制成草稿,调价全部仓库的草稿不允许被复制,只有会员卡信息的收款单不允许复制草稿,只有会员卡信息的预收款单不允许复制草稿,店账通生成单据不允许复制草稿";
        /// <summary>
        /// Error text shown when a continuous-print selection mixes bill types or holds a type that
        /// ContinuousPrintUtils rejects; doPrintAll11 replaces it with a shorter list of types when
        /// produceName is "V1".
        /// </summary>
        private string PrintHint = "当前连续打印功能支持的单据类型包括：零售单、零售退货单、销售出库单、销售退货单、赠送单、采购入库单、采购退货单、获赠单、同价调拨单。且一次只能选择一种单据类型进行连续打印。\n 启用了组合品管理以后暂不支持零售单连续打印。\n请确认后重试！";
        #region 初始化

        public DraftBillCxAction(DraftBillCxForm form)
            : base(form)
        {
        }

        public DraftBillCxAction()
        {
        }
           
        protected override DraftBillCxForm CreateForm()
        {
            // Builds the form from its gaml layout file.
            return GamlReader.LoadForm<DraftBillCxForm>("Vch/DraftBillCx.gaml");
        }

        public override void Initialize()
        {
            // Assigned ahead of base.Initialize; keep it before that call so the base setup sees
            // it.
            CsShowIndex = true;
            base.Initialize();
            //当单据类型为空或者-1时 合计行不显示
            Form.grid.ShowFooter = PageParams.GetValue<string>("billtype", "") == "-1" || PageParams.GetValue<string>("billtype", "") == "" || PageParams.GetValue<string>("billtype", "").IndexOf(',') > -1 ? false : true;
            // Each toolbar button's visibility mirrors one permission flag.
            Form.btnCopyBill.IsVisible = Limit.LIMIT_VCHMNG_COPYDRAFT;
            Form.btnDelBill.IsVisible = Limit.LIMIT_VCHMNG_DELETEDRAFT;
            Form.btnPass.IsVisible = Limit.LIMIT_PASS;
            Form.btnPrintAll.IsVisible = Limit.LIMIT_BILL_SEARCH_CONTINOUSPRINT;
            // xgtrcg is a form value read back by doAfterDataBind: "1" when LIMIT_DRAFTREADONLY is
            // granted, otherwise "0".
            Form.xgtrcg.Value = Limit.LIMIT_DRAFTREADONLY ? "1" : "0";

            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;   //结算方式
            billtype = PageParams.GetValue<string>("billtype", "");

            #region 批量导入权限控制
            // Bill types that allow batch import; every entry has a matching template in
            // doImportBill's dictionary.
            string[] BilltypeArray = new string[] { "6", "11", "17", "21", "34", "45", "187", "140", "400", "402", "4", "66", "36", "158" };
            // Needs an exact match of the whole billtype string, so a comma list of types never
            // enables import.
            Form.btnImportBill.IsEnabled = (Array.IndexOf(BilltypeArray, billtype) >= 0 && Limit.LIMIT_BILL_BATCHINEXPORT) ? true : false;
            #endregion

            //反审核按钮权限控制
            if (UserInfo.UserID != "00001")
            {
                // The button is hidden only for user ID "00001"; every other user sees it, and
                // doReverseAudit still runs its own server check.
                Form.btnReverseAudit.IsVisible = true;
            }
            else
                Form.btnReverseAudit.IsVisible = false;
        }

        #endregion

        #region 导入导出权限

        /// <summary>
        /// Export and print rights on this page come from the draft-specific permission flags.
        /// </summary>
        public override bool ExportLimit()//导出权限
        {
            return Limit.LIMIT_VCH_DRAFT_EXPORT;
        }
        public override bool PrintLimit()//打印权限
        {
           return Limit.LIMIT_VCH_DRAFT_PRINT;
        }


        #endregion
        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            // Any column change in the grid re-evaluates the header select-all box.
            doBindHistoryData(sender, e);
        }

        public void doSelAll(object sender, EventArgs e)
        {
            // Follows the header checkbox: checked selects every row, unchecked clears the
            // selection.
            if (Form.selall.IsChecked)
                Form.grid.SelectAll();
            else
                Form.grid.DeselectAll();
        }

        public void doQueryChecke(object sender, EventArgs e)
        {
            // Pops the grid filter for the checke column.
            new FilterTraveler("checke").Filter(Form.grid);
        }

        /// <summary>
        /// 待过账的弹出的过滤器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilterAudit(object sender, EventArgs e)
        {
            // Opens the audit-state filter dialog; its Ok handler re-runs the grid query with the
            // chosen state.
            var action = ObjectFactory.Create<PageAction>(typeof(DraftBillAudtingFilterAction));
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject data = action.Form.SaveData();
                string auditingState = "1";
                // The dialog flags are tested in the order s0, s3, s2, and the first true one
                // wins; with none set the state stays "1". For example, s3 and s2 both true gives
                // "3".
                if (Convert.ToBoolean(data["s0"])) auditingState = "2";
                else if (Convert.ToBoolean(data["s3"])) auditingState = "3";
                else if (Convert.ToBoolean(data["s2"])) auditingState = "4";

                // Works on a clone, so only the audstate key changes and the rest of the current
                // query is reused.
                IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["audstate"] = auditingState;
                Form.grid.Pager.Refresh(queryParams);
            };
        }

        /// <summary>
        /// 查询单据审核历史
        /// </summary>
        public void doShowAuditHistory(object sender, EventArgs e)
        {

            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            doShowAuditProcessor(data);

        }

        /// <summary>
        /// 查看审核历史信息
        /// </summary>
        /// <param name="data"></param>
        public void doShowAuditProcessor(IHashObject data)
        {

            // Two server checks, both keyed by stypeid: the bill type must have an audit flow
            // (return 1), then the bill itself must have been submitted (return 1). Any other
            // return shows a message instead of the history window.
            int retcod = Service.IsExistsAuditingFlow(data["billtype"].ToString(), data["stypeid"].ToString());
            if (retcod == 1)
            {

                retcod = Service.IsExistsAuditingBill(data["billnumberid"].ToString(), data["stypeid"].ToString());

                if (retcod == 1)
                {
                    // Opens the audit process view read-only, with IsDoAudit "0" and readonly 1;
                    // ifaudit is derived from the row's auditedname label by AuditValue.
                    PageAction action = ObjectFactory.Create<PageAction>(typeof(AuditingBillProcessAction));
                    action.PageParams["billnumberid"] = data["billnumberid"];
                    action.PageParams["billindextype"] = "2";
                    action.PageParams["process"] = true;
                    action.PageParams["stypeid"] = data["stypeid"];
                    action.PageParams["billtype"] = data["billtype"];
                    action.PageParams["IsDoAudit"] = "0";
                    action.PageParams["ifaudit"] = AuditValue(data);
                    action.PageParams["readonly"] = 1;
                    action.PageParams["billcode"] = data.GetValue<string>("billcode", string.Empty);
                    action.ExecuteModal();
                    // Re-queries the grid when the history window reports Ok.
                    action.Form.Ok += delegate(object sender1, CancelEventArgs e1) { Form.grid.Pager.Refresh(); };
                }
                else
                {
                    MessageBox.Show("该单据未提交审核，所以没有审核历史！");
                }
            }
            else
            {
                MessageBox.Show("该单据没有定义审核流程，所以没有审核历史！");
            }


        }
        public void doInput(object sender, EventArgs e)
        {
            // Opens the draft query-condition dialog with notre set to 1.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DraftBillInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();
                // Copies btypeid into btypeids and kcsp into ptypeid, then reloads the form with
                // the dialog's values as its parameters.
                data["btypeids"] = data["btypeid"];
                data["ptypeid"] = data["kcsp"];
                Form.Refresh(Form.Url, data);
            };

        }
        public void doCopyBill(object sender, EventArgs e)
        {
            IList selectedItems = Form.grid.SelectedItems;
            // The selection must hold from 1 to draftpassbillcount rows; each CheckError stops the
            // method with its message when its condition is true.
            UIUtils.CheckError(selectedItems.Count <= 0, "请选择要复制的单据！");
            UIUtils.CheckError(selectedItems.Count > SysData.draftpassbillcount, string.Format("一次最多能复制{0}张单据！", SysData.draftpassbillcount));
            string billids = string.Empty;
            string billtypes = string.Empty;
            foreach (IHashObject item in selectedItems)
            {
                // Checked per row before the id is appended: an automatically generated voucher
                // (type 159 with isauto 1) stops the whole copy.
                UIUtils.CheckError(item["billtype"].ToString() == "159" && item["isauto"].ToString() == "1", "系统自动生成的业务凭证不允许复制草稿！");
                // Ids and types are gathered with a leading comma, e.g. ",101,102", which
                // Substring(1) trims to "101,102"; the count check above guarantees at least one
                // entry.
                billids += "," + item["billnumberid"].ToString();
                billtypes += "," + item["billtype"].ToString();
                // Types 11 and 45 each cost one CanBeCopy server call per row; sales drafts
                // generated from OM orders or OM returns refuse copying.
                UIUtils.CheckError(item["billtype"].ToString() == "11" && !Service.CanBeCopy(item["billnumberid"].ToString(), 11), "由OM订单生成的销售出库单草稿不能复制！");
                UIUtils.CheckError(item["billtype"].ToString() == "45" && !Service.CanBeCopy(item["billnumberid"].ToString(), 45), "由OM退货单生成的销售退货单草稿不能复制！");
            }
            billids = billids.Substring(1);
            billtypes = billtypes.Substring(1);
            // Bill types that may never be copied into a draft are rejected for the whole batch,
            // each tested with ListContains against the joined type list.
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "186"), "保险理赔单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "191"), "领料出库单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "197"), "领料退回单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "198"), "维修回访单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "200"), "三包索赔单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "192"), "返修单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "195"), "维修结算单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "205"), "采购费用分摊单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "206"), "销售费用分摊单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "181"), "会员储值充值单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypes, "312"), "会员批量储值充值单不允许复制草稿！");

            // After confirmation, the server reports whether any selected bill carries serial
            // numbers; only then is the user asked whether to copy them, and otherwise serials are
            // not copied.
            MessageBoxConfirm.ConfirmOk("请确认是否将选中的草稿复制成新的草稿？", delegate
           {
               if (Service.IsContainSerial(billids))
               {
                   MessageBox.Confirm("选中要复制的单据中存在序列号信息，请确认是否需要复制序列号？", delegate(bool result)
                   {
                       if (result)
                       {
                           Service.CopyBill(billids, true, delegate(int r)
                           {
                               // The return code r is looked up in codes and names to pick the
                               // message; 0 is passed as the code after which the grid is
                               // refreshed.
                               new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid);
                           });
                       }
                       else
                       {
                           Service.CopyBill(billids, false, delegate(int r)
                           {
                               new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid);
                           });
                       }
                   });
               }
               else
               {
                   Service.CopyBill(billids, false, delegate(int r)
                   {
                       new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid);
                   });
               }
           });
        }

        public void doShowBill(int IfAudit)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            // Opens the selected draft through ShowBillTraveler with the given audit state; states
            // 2 and -1 switch it to MDI mode.
            var traveler = new ShowBillTraveler(EShowBillModel.DraftBill);
            traveler.IfAudit = IfAudit;
            if (IfAudit == 2 || IfAudit == -1)
            {
                traveler.EShowModal = EShowModal.Mdi;
            }
            traveler.ShowBillGetFrom(Form.grid, 2, 0);
            traveler.AfterShowBillFormClosed += delegate
            {
                // After the bill window closes, the current page is reloaded; if it comes back
                // empty, e.g. the only row on the last page was posted or deleted, the pager
                // re-queries from the start.
                Form.grid.Pager.RefreshPage(()=>{
                    if (Form.grid.RecordCount == 0)
                    {
                        Form.grid.Pager.Refresh();
                    }
                });
            };
        }
        public void doShowBill1()
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // Opens the selected draft with the row's own isaudit (0 when absent) in the
            // traveler's default mode, with no refresh on close.
            var traveler = new ShowBillTraveler(EShowBillModel.DraftBill);
            traveler.IfAudit = data.GetValue<int>("isaudit",0);
            traveler.ShowBill(Form.grid, 0);
        }
        public void doBillDouble(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            // Double-click entry: without draft edit permission for the row's bill type, the draft
            // opens through doShowBill1; otherwise the current audit state is fetched from the
            // server first.
            if (!ClientBillUtils.GetDraftEditLimit(Form.grid.SelectedRowData.GetValue<int>("billtype", 0)))
            {
                doShowBill1();
                return;
            }

            Service.GetIsAuditing(data.GetValue<int>("billnumberid", 0), delegate(int re)
            {
                // Writes the fresh state back into the row so later reads of isaudit see it.
                data["isaudit"] = re;
                // For states 2 and -1, an empty checke calls doShowBill(2); for the user's own
                // draft LIMIT_MYSELF_DRAFTREADONLY, and for another user's draft
                // LIMIT_DRAFTREADONLY, chooses between doShowBill(2) and doShowBill1.
                if (data["isaudit"].ToString() == "2" || data["isaudit"].ToString() == "-1")
                {
                    if (data["checke"].ToString() == "")
                    {
                        doShowBill(2);
                    }
                    else if (data["checke"].ToString() == UserInfo.UserID)
                    {
                        if (Limit.LIMIT_MYSELF_DRAFTREADONLY)
                            doShowBill(2);
                        else
                            doShowBill1();
                    }
                    else if (data["checke"].ToString() != UserInfo.UserID)
                    {
                        if (Limit.LIMIT_DRAFTREADONLY)
                            doShowBill(2);
                        else
                            doShowBill1();
                    }
                }
                else
                {
                    // Any other state, such as 0 or 1, is passed straight to doShowBill.
                    doShowBill(re);
                }
            });
        }
        public void doDelDraft(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;

            // Deletes one draft after confirmation; on result 0 it removes that bill's stored
            // print info and drops the row locally without re-querying, and any other result shows
            // a failure message.
            MessageBoxConfirm.ConfirmOk("确定要删除单据？", delegate
            {
                Service.DelBill(row["billnumberid"].ToString(), delegate(int r)
                {
                    if (r == 0)
                    {
                        Service.DeletePrintInfo(row["billtype"], row["billnumberid"]);   //删除系统自动判断打印按钮的
                        Form.grid.DeleteSelectedRow();
                    }
                    else
                        MessageBox.Show("删除草稿失败！");
                });
            });
        }
        /// <summary>
        /// 批量删除单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBatDelDraft(object sender, EventArgs e)
        {
            IList selectedItems = Form.grid.SelectedItems;
            // Same selection size limits as copying.
            UIUtils.CheckError(selectedItems.Count <= 0, "请选择要删除的单据！");
            UIUtils.CheckError(selectedItems.Count > SysData.draftpassbillcount, string.Format("一次最多能删除{0}张单据！", SysData.draftpassbillcount));
            string billids = "";
            // Comma list of bill types this user may delete; for a non-super-admin, any selected
            // row outside it stops the whole batch.
            string Bilityes = AppUtils.GetAllBilltypeByDeleteLimit();
            for (int i = 0; i < selectedItems.Count; i++)
            {
                billids += "," + ((IHashObject)selectedItems[i])["billnumberid"].ToString();
                UIUtils.CheckError(!UserInfo.IsSuperAdmin && !AppUtils.CheckExists(((IHashObject)selectedItems[i])["billtype"].ToString(), Bilityes), "你没有权限删除部分或全部单据，请确认！");
            }
            billids = billids.Substring(1);

            var msg = string.Format("确定批量删除单据\n\n如果选中的单据列表中有“审核通过”状态的单据，该状态的单据将不会被删除\n\n是否继续？",
                UserConfig.IsPosStart ? "或者POS类单据" : "");

            MessageBoxConfirm.ConfirmOk(msg, delegate
            {
                // Server codes -3, -1 and -4 each name a kind of bill that blocked the delete; any
                // other value is reported as success and re-queries the grid.
                Service.DelBatchBill(billids, (int r) =>
                {
                    if (r == -3)
                    {
                        MessageBox.Show("所选单据不能包含Pos终端上传生成的单据，请重新选择！");
                    }
                    else if (r == -1)
                    {
                        MessageBox.Show("所选单据不能包含已过账单据,请刷新后重新选择！");
                    }
                    else if (r == -4)
                    {
                        MessageBox.Show("所选单据不能包含已支付单据,请刷新后重新选择！");
                    }
                    else
                        MessageBox.Show("批量删除草稿成功！", () =>
                        {
                            Form.grid.Pager.Refresh();
                        });
                });
            });

        }
        /// <summary>
        /// 批量过账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBatchPass(object sender, EventArgs e)
        {
            IList selectedItems = Form.grid.SelectedItems;  //选中单据列表
            UIUtils.CheckError(selectedItems.Count <= 0, "请选择要过账的单据！");
            // Posting uses the same selection size limits as copy and delete.
            UIUtils.CheckError(selectedItems.Count > SysData.draftpassbillcount, string.Format("一次最多能过账{0}张单据！", SysData.draftpassbillcount));
            string billids = string.Empty;
            // billty starts and ends with commas, e.g. ",11,84,", so Contains(",84,") matches only
            // a whole code and never 184 or 845.
            string billty = ",";
            foreach (IHashObject item in selectedItems)
            {
                billids += "," + item["billnumberid"].ToString();   //所有选中单据id，逗号分隔
                billty += item.GetValue<string>("billtype") + ",";   //所有选中单据billtype，逗号分隔
            }


            // With Assets "1", any of types 84, 85 or 78 in the batch blocks posting entirely, as
            // the message states.
            if (SysData.Assets == "1" && (billty.Contains(",84,") || billty.Contains(",85,") || billty.Contains(",78,")))
                Galbenia.Windows.Common.MessageBox.Show("固定资产管理模式不是项目管理，批量过账单据中存在 固定资产购买单（项目）,固定资产变卖单（项目）或固定资产折旧单（项目）,不能过账");
            else  //首先启用了固定资产的并且固定资产管理模式为“项目管理”，过账的单据含有固定资产购买单或者固定资产变卖单再进行过账，否则不允许过账，如果固定资产未启用，则进行正常过账
            {
                billids = billids.Substring(1); //除去第一个逗号
                // A non-empty prompt from GetOMPrompt must be confirmed before posting; an empty
                // one posts at once.
                string sOMPrompt = Service.GetOMPrompt(billids);
                if (string.IsNullOrEmpty(sOMPrompt))
                {
                    doBatchPassAudit(billids);
                }
                else
                    MessageBox.Confirm(sOMPrompt, delegate(bool result) { if (result)doBatchPassAudit(billids); });
            }
        }

        /// <summary>
        /// 批量过账审核
        /// </summary>
        /// <param name="billids"></param>
        private void doBatchPassAudit(string billids)
        {

            // When isuseacsystem is on, template is 1 and postingparameter is 0, a template
            // selection dialog opens first and posting runs from its Ok handler; otherwise posting
            // starts at once.
            if (SysData.isuseacsystem && SysData.template == 1 && SysData.postingparameter == 0)
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.AC.AuditingTemplateBatchSelectAction));
                action.PageParams["billids"] = billids;
                action.ExecuteModal();
                action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    Service.ShowWaiting(Form, "正在批量过账");
                    Service.AuditingBill(billids, delegate(IHashObject result)
                    {

                        // The result type is "ok" or "error"; on "ok" returnbillcode is shown and
                        // the selected rows are removed from the grid, on "error" the server
                        // message is shown, and any other type shows nothing.
                        if (result["type"].ToString() == "ok")
                        {
                            MessageBox.Show("批量过账成功！\n" + result["returnbillcode"].ToString(),
                                                    () => Form.grid.DeleteSelectedItems());
                        }
                        else if (result["type"].ToString() == "error")
                        {
                            MessageBox.Show(result["message"].ToString());
                        }
                    });
                };
            }
            else
            {
                Service.ShowWaiting(Form, "正在批量过账");
                Service.AuditingBill(billids, delegate(IHashObject result)
                {
                    if (result["type"].ToString() == "ok")//过账成功
                    {
                        MessageBox.Show("批量过账成功！\n" + result["returnbillcode"].ToString(), () => Form.grid.DeleteSelectedItems());
                    }
                    else if (result["type"].ToString() == "error")
                    {
                        MessageBox.Show(result["message"].ToString());
                    }
                });
            }
        }

        #region 打印所有的

        public void doPrintAll11(object sender,EventArgs e)
        {
            // A new ContinuousPrintUtils in draft mode is built for each run.
            printUtils = new ContinuousPrintUtils(Form.grid, "draft");
            UIUtils.CheckError(Form.grid.SelectedItems.Count <= 0, "请选择要连续打印的单据！");
            UIUtils.CheckError(Form.grid.SelectedItems.Count > SysData.draftpassbillcount, string.Format("连续打印一次最多打印{0}条记录！", SysData.draftpassbillcount));
            string printcountflow = "";
            string billnumberids = "";
            // Local billtype, separate from the field: it takes the first row's type, and every
            // later row must match it.
            string billtype = "";
            foreach (object obj in Form.grid.SelectedItems)
            {
                HashObject h = (HashObject)obj;

                if (billtype == "") billtype = h["billtype"].ToString();

                if(AppUtilsClient.produceName=="V1")
                PrintHint = "当前连续打印功能支持的单据类型包括：零售单、零售退货单、销售出库单、销售退货单、采购入库单、采购退货单、同价调拨单。且一次只能选择一种单据类型进行连续打印。\n 启用了组合品管理以后暂不支持零售单连续打印。\n请确认后重试！"; 
                // Fails with PrintHint when a row's type differs from the first one or
                // IsCanNotPrint rejects it.
                UIUtils.CheckError(billtype != h["billtype"].ToString() || ContinuousPrintUtils.IsCanNotPrint(h["billtype"].ToString()), PrintHint);
                // billnumberids is joined without a leading comma, e.g. "101,102".
                if (billnumberids == "")
                    billnumberids = h["billnumberid"].ToString();
                else
                    billnumberids += "," + h["billnumberid"].ToString();

            }
            // Per-type cap on full prints; user "00001", or a cap of 0 or less, prints straight
            // away without asking the server for counts.
            int fullPrintCount = UserConfig.BillFullPrintCount(int.Parse(billtype));
            if (UserInfo.UserID == "00001" || fullPrintCount <= 0)//为00001或打印次数为0则直接打印
                printUtils.ShowModal(billtype, billnumberids);
            else
                Service.PrintCount(billnumberids, delegate(System.Collections.IList list)
                {
                    //判断选择的单据中是否有打印次数达到最多的，如果有则弹出文本框，要求输入密码；如果没有则直接打印连续打印单据
                    for (int i = 0; i < list.Count; i++)
                    {
                        IHashObject data = (IHashObject)list[i];
                        int printcount = System.Convert.ToInt32(data["printcount"]);
                        int addprintcount = System.Convert.ToInt32(data["addprintcount"]);
                        // A bill is over the cap when printcount has reached fullPrintCount and
                        // addprintcount is below 1. Example: cap 3, printcount 3 and addprintcount
                        // 0 lists the bill; addprintcount 1 lets it through.
                        if (printcount >= fullPrintCount && addprintcount < 1)
                        {
                            // Finds the grid row of that bill to report its sid and billcode in
                            // the message.
                            for (int j = 0; j < Form.grid.SelectedItems.Count; j++)
                            {
                                IHashObject data1 = (IHashObject)Form.grid.SelectedItems[j];
                                if (data1["billnumberid"].ToString() == data["billnumberid"].ToString())
                                    printcountflow += string.Format("第{0}行：单据编号为{1};\t", data1["sid"].ToString(), data["billcode"].ToString());
                            }
                        }
                    }
                    // With no capped bills the run prints directly; otherwise, without a
                    // configured full-print password it stops with the list, and with one
                    // OpenMessage asks for the password before printing.
                    if (printcountflow == "")
                        printUtils.ShowModal(billtype, billnumberids);
                    else
                    {
                        UIUtils.CheckError(string.IsNullOrEmpty(UserConfig.FullPrintPassword.Trim()), string.Format("您选择的单据包含有打印次数达到最大值的单据，分别为：\n{0}\n请去掉后重试！", printcountflow));
                        printUtils.OpenMessage(UserConfig.FullPrintPassword, string.Format("您选择的单据包含有打印次数达到最大值的单据，分别为：\n{0}\n请去掉后重试！", printcountflow), billtype, billnumberids);
                    }
                                       
                });
           

            
        }
        #endregion
        //打印
        public void doShowBill()
        {
            // Opens the bill page for the row's type in a modal window.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            //按单据类型跳转窗口
            IHashObject url = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            // doReturnVchUrl supplies url, width and height; a null url means the type has no bill
            // page.
            UIUtils.CheckError(url["url"] == null, "没有找到单据链接地址！");

            HashObject hPara = new HashObject();
            hPara.Add("BillnumberId", data["billnumberid"]);
            hPara.Add("showsourcebill", "1");
            // ifaudit is "0" only for the pending label "待 审 核"; every other label, rejected
            // included, gives "1".
            string sAudited = data["auditedname"].ToString() == "待 审 核" ? "0" : "1"; hPara.Add("ifaudit", sAudited);
            if (data.GetValue<int>("billtype") == 192) hPara.Add("IsReadOnly", 1);//返修单查看用IsReadOnly区分打印查看
            //弹窗口
            Form win = PageManager.ShowModal(url["url"].ToString(), hPara, Convert.ToDouble(url["width"]), Convert.ToDouble(url["height"]));
            // Print and export are switched off on each XWPrintButton found in the window's
            // Controls.
            foreach (IControl widget in win.Controls)
            {
                if (widget.GetType() == typeof(XWPrintButton))
                {
                    ReportAction repAction = ((XWPrintButton)widget).Action as ReportAction;
                    repAction.AllowPrint = false;
                    repAction.AllowExport = false;
                }
            }
            // ifClose is set in the window's parameters, and closing the window refreshes the
            // list.
            win.FormParams["ifClose"] = true;
            win.Closed += delegate(object sender1, EventArgs e1)
            {
                refreshList();
            };
        }

        public void doMtalShowBill()
        {
            // Same as doShowBill, but with ShowAudit 0 and ifaudit from AuditValue, so the
            // rejected and no-audit states keep their own values.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            //按单据类型跳转窗口
            IHashObject url = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            UIUtils.CheckError(url["url"] == null, "没有找到单据链接地址！");

            HashObject hPara = new HashObject();
            hPara.Add("BillnumberId", data["billnumberid"]);
            hPara.Add("showsourcebill", "1");
            hPara["ShowAudit"] = 0;
            hPara["ifaudit"] = AuditValue(data);
            if (data.GetValue<int>("billtype") == 192) hPara.Add("IsReadOnly", 1);
            //弹窗口
            Form win = PageManager.ShowModal(url["url"].ToString(), hPara, Convert.ToDouble(url["width"]), Convert.ToDouble(url["height"]));
            foreach (IControl widget in win.Controls)
            {
                if (widget.GetType() == typeof(XWPrintButton))
                {
                    ReportAction repAction = ((XWPrintButton)widget).Action as ReportAction;
                    repAction.AllowPrint = false;
                    repAction.AllowExport = false;
                }
            }
            win.FormParams["ifClose"] = true;
            win.Closed += delegate(object sender1, EventArgs e1)
            {
                refreshList();
            };
        }
        //审核
        public void doShowAuditBill()
        {
            // Opens the bill with ShowAudit 1 for auditing; it leaves print buttons as they are
            // and omits showsourcebill.
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            //按单据类型跳转窗口
            IHashObject url = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            UIUtils.CheckError(url["url"] == null, "没有找到单据链接地址！");

            HashObject hPara = new HashObject();
            hPara["BillnumberId"] = data["billnumberid"];
            hPara["ShowAudit"] = 1;
            hPara["ifaudit"] = AuditValue(data);
            //弹窗口
            Form win = PageManager.ShowModal(url["url"].ToString(), hPara, Convert.ToDouble(url["width"]), Convert.ToDouble(url["height"]));

            win.FormParams["ifClose"] = true;
            win.Closed += delegate(object sender1, EventArgs e1)
            {
                refreshList();
            };
        }
        public void doShowBillNew()
        {
            // Opens the bill as a regular page through ShowPage instead of a modal window, passing
            // DraftReadOnly "0".
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;

            IHashObject url = CommonUtils.doReturnVchUrl(Convert.ToInt32(data["billtype"]));
            UIUtils.CheckError(url["url"] == null, "没有找到单据链接地址！");

            HashObject hPara = new HashObject();
            hPara.Add("BillnumberId", data["billnumberid"].ToString());
            hPara["DraftReadOnly"] = "0";
            hPara["ifaudit"] = AuditValue(data);
            Form win = PageManager.ShowPage(url["url"].ToString(), hPara);
            win.FormParams["ifClose"] = true;
            win.Closed += delegate(object sender1, EventArgs e1)
            {
                refreshList();
            };
        }

        /// <summary>
        /// 根据审核状态返回相应的值
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private int AuditValue(IHashObject row)
        {
            // A null row gives 2.
            if (row == null) return 2;
            // Maps the trimmed auditedname label to the numeric state: 审核不通过 -1, 审核通过 1, 无需审核 2, 待
            // 审 核 0, the same codes isaudit uses in doAfterDataBind. Trim strips only outer
            // spaces, so the inner spaces of "待 审 核" must match exactly.
            Dictionary<String, int> map = new Dictionary<String, int>();
            map.Add("审核不通过", -1);
            map.Add("审核通过", 1);
            map.Add("无需审核", 2);
            map.Add("待 审 核", 0);

            int auditValue = 2;
            map.TryGetValue(row["auditedname"].ToString().Trim(), out auditValue);

            return auditValue;
        }
        public void refreshList()
        {
            // Reloads the current page and, if it returns no rows, re-runs the whole query.
            Form.grid.Pager.RefreshPage(()=>{
                if (Form.grid.RecordCount == 0)
                {
                    Form.grid.Pager.Refresh();
                }
            });
        }

        /// <summary>
        /// 全选、单选checkBox绑定事件
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            // The header box is ticked only when every enabled row has chk set; disabled rows are
            // skipped, and an empty grid or one with no enabled rows leaves it ticked.
            IList list = Form.grid.DataSource;  //所有单据
            bool flag = true;   //默认全选已勾选
            // i tracks the row index next to the foreach, so it must advance for every row,
            // enabled or not.
            int i = 0;         //当前行号
            foreach (IHashObject ihash in list)
            {
                if (Form.grid.GetRowEnabled(i))  //只判断可编辑的行
                {
                    if (!ihash.GetValue<bool>("chk"))  //未勾选
                    {
                        flag = false;   //不需要勾选标题的checkBox
                        break;
                    }
                }
                ++i;
            }
            Form.selall.Value = flag;
        }
        /// <summary>
        /// 绑定单据数据时设置每行的提示信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAfterDataBind(object sender, EventArgs e)
        {
            // Sets a hint on every loaded row and tints the chk cell green for modifiable ones,
            // then lets the base class finish.
            IList li = Form.grid.DataSource;
            DataGrid Data = (DataGrid)sender;

            var colchk = Form.grid.Columns["chk"];//checkBox列
            string isaudit = "";
            string ispass = "";
            for (int i = 0; i < li.Count; i++)
            {
                IHashObject data = (IHashObject)li[i];
                isaudit = data["isaudit"].ToString();  //-1审核不通过,1审核通过,2无需审核,0待审核,3关闭,4预审
                ispass = data["ispass"].ToString();     // 1过账
                // States 2, -1 and 3 share the checke rules below; state 4 follows the same rules
                // in the next branch, 0 is always read-only, and any other state is read-only.
                if (isaudit == "2" || isaudit == "-1" || isaudit == "3")//审核类型
                {
                    // With xgtrcg "0" and a non-empty checke, another user's draft is read-only,
                    // and the user's own draft is modifiable only with LIMIT_MYSELF_DRAFTREADONLY.
                    if (Form.xgtrcg.Value.ToString() == "0" && data["checke"].ToString() != String.Empty)
                    {
                        if (data["checke"].ToString() != Form.myid.Value.ToString())
                            Data.SetRowHint(i, "不可修改单据");
                        else if (Limit.LIMIT_MYSELF_DRAFTREADONLY)
                        {
                            Data.SetRowHint(i, "可修改单据");
                            Data.SetRowColumnBackColor(i, colchk, "#CCE5CE");
                        }
                        else
                            Data.SetRowHint(i, "不可修改单据");//事后查看 判断是否强制修改
                    }
                    else
                    {   
                        // Otherwise (xgtrcg "1" or an empty checke), the user's own draft again
                        // depends on LIMIT_MYSELF_DRAFTREADONLY, and any other draft, including
                        // one with an empty checke when myid is set, is modifiable.
                        if (data["checke"].ToString() == Form.myid.Value.ToString())
                        {
                            if (Limit.LIMIT_MYSELF_DRAFTREADONLY)
                            {
                                Data.SetRowHint(i, "可修改单据");
                                Data.SetRowColumnBackColor(i, colchk, "#CCE5CE");
                            }
                            else
                                Data.SetRowHint(i, "不可修改单据");
                        }
                        else
                        {
                            Data.SetRowHint(i, "可修改单据");
                            Data.SetRowColumnBackColor(i, colchk, "#CCE5CE");
                        }
                    }
                }
                else if (isaudit == "0" || isaudit == "4")//审核类型
                {
                    // Pending state 0 is read-only whoever owns it and whatever the flags.
                    if (isaudit == "0") Data.SetRowHint(i, "不可修改单据");
                    else if (Form.xgtrcg.Value.ToString() == "0" && data["checke"].ToString() != String.Empty)
                    {
                        if (data["checke"].ToString() != Form.myid.Value.ToString())
                            Data.SetRowHint(i, "不可修改单据");
                        else if (Limit.LIMIT_MYSELF_DRAFTREADONLY)
                        {
                            Data.SetRowColumnBackColor(i, colchk, "#CCE5CE");
                            Data.SetRowHint(i, "可修改单据");
                        }
                        else
                            Data.SetRowHint(i, "不可修改单据");//事后查看 判断是否强制修改
                    }
                    else
                    {
                        if (data["checke"].ToString() == Form.myid.Value.ToString())
                        {
                            if (Limit.LIMIT_MYSELF_DRAFTREADONLY)
                            {
                                Data.SetRowColumnBackColor(i, colchk, "#CCE5CE");
                                Data.SetRowHint(i, "可修改单据");
                            }
                            else Data.SetRowHint(i, "不可修改单据");
                        }
                        else
                        {
                            Data.SetRowColumnBackColor(i, colchk, "#CCE5CE");
                            Data.SetRowHint(i, "可修改单据");
                        }
                    }
                }
                else
                {

                    // Any other state, such as 1, is read-only.
                    Data.SetRowHint(i, "不可修改单据");
                }
            }

            // Base binding runs after the row hints are set.
            base.doAfterDataBind(sender, e);
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            ((XWBaseInfoColumn)Form.grid.Columns["ktypeid"]).IsVisible = true;
            ((XWBaseInfoColumn)Form.grid.Columns["ktypeid1"]).IsVisible = false;
            ((XWBaseInfoColumn)Form.grid.Columns["ktypeid2"]).IsVisible = false;

            // Shows ktypeid by default; only a single type from the listed set swaps in ktypeid1
            // and ktypeid2, and the IndexOf check keeps a comma list such as "17,21" on ktypeid.
            if (PageParams["billtype"].ToString().IndexOf(',') == -1 &&( AppUtilsClient.ListContains("17,21,160,161,16,166,172,173,174,175",PageParams["billtype"].ToString())))
            {
                ((XWBaseInfoColumn)Form.grid.Columns["ktypeid"]).IsVisible = false;
                ((XWBaseInfoColumn)Form.grid.Columns["ktypeid1"]).IsVisible = true;
                ((XWBaseInfoColumn)Form.grid.Columns["ktypeid2"]).IsVisible = true;
            }
        }

        /// <summary>
        /// 反审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doReverseAudit(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;

            // Only rows labelled pending or approved may be reversed; after that the server must
            // confirm that the current user may reverse this bill.
            UIUtils.CheckError(row["auditedname"].ToString() != "待 审 核" && row["auditedname"].ToString() != "审核通过", "该单据状态不能进行反审核");
            UIUtils.CheckError(!Service.IsOperReverseAudit(row["billnumberid"].ToString()), "不是审核人不能进行反审核");


            MessageBoxConfirm.ConfirmOk("反审核后，单据退回到原始草稿状态，且审核历史不保留，是否继续？", delegate
            {
                // ReverseAudit goes through a separate proxy, not Service; a result type other
                // than "ok" returns silently.
                new CarpaServer.Common.Proxy.SelectDraftBillServiceProxy().ReverseAudit(row, (result) =>
                {
                    if (result["type"].ToString() != "ok") return;
                    MessageBox.Show("反审核成功！", () =>
                    {
                        Form.grid.Pager.Refresh();

                        // After the refresh, an IM message about the reversal is sent when IM is
                        // on, auditing messages are enabled, the user has online-info permission
                        // and the messenger exists; its recipient is the checke returned by
                        // GetBillAuditingChecke.
                        if (MainAction.iMOnOff)
                        {
                            if (UserConfig.isAuditingMessage && Limit.LIMIT_ONLINE_INFO && MainAction.iMNoSockUtils != null)
                            {
                                IHashObject idata = Service.GetBillAuditingChecke(Convert.ToInt32(row["billnumberid"]), "2");
                                MainAction.iMNoSockUtils.SendMessage("单据反审核",
                             string.Format("单据编号为{0}的{1}被反审核，请确认！", row["billcode"], Service.GetBillName(Convert.ToInt32(row["billtype"]))),
                             "10", "", row["billtype"].ToString(), UserInfo.UserID, UserInfo.UserName, idata["checke"].ToString(), idata["fullname"].ToString(),
                             CarpaClient.IM.MessageTypeNoSocket.AuditingMessage, DateTime.Now, "", "", Convert.ToInt32(row["billnumberid"]));
                            }
                        }
                    });
                });
            });
        }

        /// <summary>
        /// 单据批量导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImportBill(object sender, EventArgs e)
        {
            // Import needs permission for the price columns of this bill type.
            var CanModifyInfo = Service.checkBillTypeColModify(PageParams.GetValue<string>("billtype", ""));
            UIUtils.CheckError(!CanModifyInfo, "【系统提示】\n\n您没有修改系统配置所设定的单价导入权限，请确认！");
            IHashObject param = new HashObject();
            param.Add("UserID", UserInfo.UserID);
            param.Add("costing", SysData.Costing);
            // Whether the type uses multiple warehouses is fetched first; everything after runs in
            // its callback.
            Service.IfMulKType(Convert.ToInt32(billtype), (bool rs) =>
            {
                param.Add("IfMulKType", rs);
                // Registers the import parameters and returns the id that SendConfigData needs.
                string impid = ImportOCX.ImportUtils.Add(param);    //Add方法判断是否批量导入了序列号

                // Template file per bill type; dic[billtype] throws KeyNotFoundException for a
                // type not listed, which the import button's enable rule in Initialize keeps from
                // happening.
                Dictionary<String, String> dic = new Dictionary<string, string>();
                dic.Add("6", "采购退货单导入模板.xml");
                dic.Add("11", "销售出库单导入模板.xml");
                dic.Add("17", "同价调拨单导入模板.xml");
                dic.Add("21", "变价调拨单导入模板.xml");
                dic.Add("34", "采购入库单导入模板.xml");
                dic.Add("45", "销售退货单导入模板.xml");
                dic.Add("4", "收款单导入模板.xml");
                dic.Add("66", "付款单导入模板.xml");
                dic.Add("187", "分支机构调拨出库单导入模板.xml");
                dic.Add("140", "委托代销发货单导入模板.xml");
                dic.Add("400", "暂估入库单导入模板.xml");
                dic.Add("401", "暂估退货单导入模板.xml");
                dic.Add("402", "发出商品出库单导入模板.xml");
                dic.Add("403", "发出商品退货单导入模板.xml");
                dic.Add("36", "费用单批量导入模板.xml");
                dic.Add("158", "现金费用单批量导入模板.xml");

                ImportOCX.ImportUtils.SendConfigData(dic[billtype], impid);
                // The grid is re-queried right after SendConfigData returns.
                Form.grid.Pager.Refresh();
            });
        }
        #region 单据排序

        public void doSort(object sender, EventArgs e)
        {
            // Six sort options as parallel comma lists: captions, ascending keys, descending keys
            // and indices must keep the same order. The traveler gets "orderby" as its field name
            // and ascending as the default.
            string sConditionsTxt = "按日期排序,按单据编号排序,按单据类型排序,按制单时间排序,按合计数量排序,按合计金额排序";
            string sConditionsVal_a = "ByDate_a,ByBillNo_a,ByBillType_a,ByCheckTime_a,ByQty_a,ByTotal_a";
            string sConditionsVal_d = "ByDate_d,ByBillNo_d,ByBillType_d,ByCheckTime_d,ByQty_d,ByTotal_d";
            string sConditionsInd = "0,1,2,3,4,5";
            string msg = "选中即按升序排列（缺省）";
            string isAscending = "1";
            new SortMoreNoRedReturnOneFieldTraveler(sConditionsTxt, sConditionsVal_a, sConditionsVal_d, sConditionsInd, msg, isAscending, "orderby")
           .Sort(Form.grid);
        }

        #endregion
    }
}
