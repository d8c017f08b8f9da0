/*
 * Drives a paged grid of draft bills: it loads the form, sets columns, buttons and footer from
 * page parameters and permission flags, and answers grid and toolbar events. Most handlers read
 * the selected row or rows from Form.grid, check them on the client, and then call the service
 * proxy or open another page action. After a dialog or bill page closes, the grid is reloaded so
 * it matches the server. Initialize must run first, because it stores the draft read-only flag in
 * Form.xgtrcg, which doAfterDataBind reads for every bound row to set its hint and highlight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Stock.Proxy;
using CarpaClient.Common;
using CarpaClient.Vch;
using CarpaClient.Auditing;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.AC;
namespace CarpaClient.Stock
{
    /// <summary>
    /// Draft list page that builds on the paging report base, typed to its form and to the stock
    /// service proxy it calls through Service.
    /// </summary>
    public class FactStockDefaultBillDetailAction : ReportBasePager<FactStockDefaultBillDetailForm, FactStockDefaultBillDetailServiceProxy>
    {
        /// <summary>
        /// Holds the raw "billtype" page parameter, which may be empty, "-1", one code or a comma
        /// list; Initialize sets it.
        /// </summary>
        private string billtype = null;
        public FactStockDefaultBillDetailAction(FactStockDefaultBillDetailForm form) : base(form) { }
        public FactStockDefaultBillDetailAction() { }
        /// <summary>
        /// Builds the form from its layout file when the base asks for one.
        /// </summary>
        protected override FactStockDefaultBillDetailForm CreateForm()
        {
            return GamlReader.LoadForm<FactStockDefaultBillDetailForm>("Stock/FactStockDefaultBillDetail.gaml");
        }
        /// <summary>
        /// Sets display options from permissions and page parameters once the base has run its own
        /// setup.
        /// </summary>
        public override void Initialize()
        {
            CsShowIndex = true;
            base.Initialize();
            

            // The footer shows only when the list is not limited to one bill type: "-1", an empty
            // value, or a comma list such as "11,45" all show it, while a single code such as "11"
            // hides it.
            Form.grid.ShowFooter = PageParams.GetValue<string>("billtype", "") == "-1" || PageParams.GetValue<string>("billtype", "") == "" || PageParams.GetValue<string>("billtype", "").IndexOf(",") > -1;
            Form.btnCopyBill.IsVisible = Limit.LIMIT_VCHMNG_COPYDRAFT;
            Form.btnDelBill.IsVisible = Limit.LIMIT_VCHMNG_DELETEDRAFT;
            Form.btnPass.IsVisible = Limit.LIMIT_PASS;
            // Stored as "1" or "0" so that doAfterDataBind can compare the string per row without
            // checking the permission again.
            Form.xgtrcg.Value = Limit.LIMIT_DRAFTREADONLY ? "1" : "0";
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            billtype = PageParams.GetValue<string>("billtype", "");
            string[] showbillarr = new string[] { "6", "11", "17", "21", "34", "45", "187", "140", "400", "402" };
        }
        /// <summary>
        /// Export and print are gated by the draft-centre permissions rather than the base
        /// defaults.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_DRAFTCENTER_EXPORT ;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_DRAFTCENTER_PRINT ;
        }
        /// <summary>
        /// A change to any grid column rechecks whether the select-all box should stay ticked.
        /// </summary>
        public void doChange(object sender, ColumnChangeEventArgs e)
        {
            doBindHistoryData(sender, e);
        }
        /// <summary>
        /// Applies the header checkbox to every row in one step.
        /// </summary>
        public void doSelAll(object sender, EventArgs e)
        {
            if (Form.selall.IsChecked)
                Form.grid.SelectAll();
            else
                Form.grid.DeselectAll();
        }
        /// <summary>
        /// Filters the grid on the bill-maker column ("checke").
        /// </summary>
        public void doQueryChecke(object sender, EventArgs e)
        {
            var travel = new FilterTraveler("checke");
            travel.Filter(Form.grid);
        }
        /// <summary>
        /// Opens the audit filter dialog; when it is confirmed, the grid reloads with an "audstate"
        /// value taken from the first ticked option.
        /// </summary>
        public void doFilterAudit(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(DraftBillAudtingFilterAction));
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                var pageParams = action.Form.SaveData();
                var filter = "1";
                // Options are checked in the order s0, s3, s2, so if several are ticked the
                // earliest wins: s0 gives "2", s3 gives "3", s2 gives "4", and none gives "1".
                if (Convert.ToBoolean(pageParams["s0"]))
                    filter = "2";
                else if (Convert.ToBoolean(pageParams["s3"]))
                    filter = "3";
                else if (Convert.ToBoolean(pageParams["s2"]))
                    filter = "4";
                var queryParms = Form.grid.Pager.QueryParams.Clone();
                queryParms["audstate"] = filter;
                Form.grid.Pager.Refresh(queryParms);
            };
        }
        /// <summary>
        /// Shows audit history for the selected row and does nothing when no row is selected.
        /// </summary>
        public void doShowAuditHistory(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null)
                return;

            doShowAuditProcessor(data);
        }
        /// <summary>
        /// Opens the audit process view only after two server checks: the bill type and stype must
        /// have an audit flow, and this bill must have been submitted to it; if either check fails,
        /// an explanatory message is shown.
        /// </summary>
        public void doShowAuditProcessor(IHashObject data)
        {
            int result = Service.IsExistsAuditingFlow(data["billtype"].ToString(), data["stypeid"].ToString());

            if (result == 1)
            {
                int result2 = Service.IsExistsAuditingBill(data["billnumberid"].ToString(), data["stypeid"].ToString(), data["billtype"].ToString());
                if (result2 == 1)
                {
                    var action = ObjectFactory.Create<PageAction>(typeof(AuditingBillProcessAction));
                    action.PageParams["billnumberid"] = data["billnumberid"];
                    // Bill types 418, 419 and 420 use index type "7"; every other type uses "2".
                    action.PageParams["billindextype"] = ((data["billtype"].ToString() == "418" || data["billtype"].ToString() == "419" || data["billtype"].ToString() == "420" ) ? "7" : "2");
                    action.PageParams["process"] = true;
                    action.PageParams["stypeid"] = data["stypeid"];
                    action.PageParams["billtype"] = data["billtype"];
                    action.PageParams["IsDoAudit"] = "0";
                    action.PageParams["ifaudit"] = AuditValue(data);
                    action.PageParams["readonly"] = 1;//只是查看
                    action.PageParams["billcode"] = data.GetValue<string>("billcode", string.Empty);//单据编号
                    action.ExecuteModal();
                    // Confirming the process view reloads the list, because the audit state may
                    // have changed.
                    action.Form.Ok += (sender1, e1) => Form.grid.Pager.Refresh();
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
        /// <summary>
        /// Opens the input dialog with "notre" set; confirming it reloads this page with the
        /// dialog's saved data as new page parameters.
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(FactStockDefaultBillInputAction));
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                Form.Refresh(Form.Url, action.Form.SaveData());
            };
        }
        /// <summary>
        /// Copies 1 to 100 selected drafts. Every client check runs before the user is asked to
        /// confirm, and any failed check stops the copy with its message.
        /// </summary>
        public void doCopyBill(object sender, EventArgs e)
        {
            var list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count <= 0, "请选择要复制的单据！");
            UIUtils.CheckError(list.Count > 100, "一次最多能复制100张单据！");
            var billids = string.Empty;
            var billtypeFromDatas = string.Empty;
            foreach (IHashObject t in list)
            {
                // The checks inside the loop stop at the first offending row; for bill types 11
                // and 45 the loop also asks the server whether that bill may be copied.
                UIUtils.CheckError(t["billtype"].ToString() == "159" && t["isauto"].ToString() == "1", "系统自动生成的业务凭证不允许复制草稿！");
                billids += "," + t["billnumberid"];
                billtypeFromDatas += "," + t["billtype"];
                UIUtils.CheckError(t["billtype"].ToString() == "11" && !Service.CanBeCopy(t["billnumberid"].ToString(), 11), "由OM订单生成的销售出库单草稿不能复制！");
                UIUtils.CheckError(t["billtype"].ToString() == "45" && !Service.CanBeCopy(t["billnumberid"].ToString(), 45), "由OM退货单生成的销售退货单草稿不能复制！");
            }
            // Both lists are built with a leading comma, which is removed here: ids 5 and 7 give
            // ",5,7", which becomes "5,7".
            billids = billids.Substring(1);
            billtypeFromDatas = billtypeFromDatas.Substring(1);
            // Type codes listed in these checks may not be copied at all; ListContains tests the
            // comma list of selected bill types.
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "186"), "保险理赔单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "191"), "领料出库单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "197"), "领料退回单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "198"), "维修回访单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "200"), "三包索赔单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "192"), "返修单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "195"), "维修结算单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "205"), "采购费用分摊单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "206"), "销售费用分摊单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "181"), "会员储值充值单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "312"), "会员批量储值充值单不允许复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "401"), "暂估退货单只能调单退货，控制无法复制草稿！");
            UIUtils.CheckError(AppUtilsClient.ListContains(billtypeFromDatas, "403"), "发出商品退货单只能调单退货，控制无法复制草稿！");//发出商品退货单
            //根据返回值进行CopyDraft
            var codes = "0,-1,-2,-3,-4,-5,-159,-57,-58,-59,-60";
            var names = "复制草稿成功,单据不存在,插入索引失败,插入明细失败,读取系统版本信息错误,试用版已到期，请换正版,会员卡充值生成的会计凭证不允许复制成草稿,调价全部仓库的草稿不允许被复制,只有会员卡信息的收款单不允许复制草稿,只有会员卡信息的预收款单不允许复制草稿,店账通生成单据不允许复制草稿";
            MessageBoxConfirm.ConfirmOk("请确认是否将选中的草稿复制成新的草稿？", () =>
            {
                // If any selected bill carries serial numbers, the user decides whether to copy
                // them; otherwise the copy runs without them.
                if (Service.IsContainSerial(billids))
                {
                    Galbenia.Windows.Common.MessageBox.Confirm("选中要复制的单据中存在序列号信息，请确认是否需要复制序列号？", (result) =>
                    {
                        if (result)
                        {
                            Service.CopyBill(billids, true, r => new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid));
                        }
                        else
                        {
                            Service.CopyBill(billids, false, r => new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid));
                        }
                    });
                }
                else
                {
                    Service.CopyBill(billids, false, r => new ShowAlertMessage(r, codes, names).doShowMessageRefreshPage(0, Form.grid));
                }
            });
        }
        /// <summary>
        /// Opens the selected draft through ShowBillTraveler with the given audit state; states 2
        /// and -1 open as an MDI page so it can be edited, and other states use the traveler's
        /// default mode.
        /// </summary>
        public void doShowBill(int IfAudit)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null)
                return;

            var traveler = new ShowBillTraveler(EShowBillModel.DraftBill);
            traveler.IfAudit = IfAudit;
            if (IfAudit == 2 || IfAudit == -1)//无需审核取修改 //审核不通过取修改
            {
                traveler.EShowModal = EShowModal.Mdi;
            }
            traveler.ShowBillFromPage(Form.grid, 4);
            // After the bill closes, the current page is reloaded; if that leaves no rows, a full
            // refresh is requested.
            traveler.AfterShowBillFormClosed += (sender, e) =>
            {
                Form.grid.Pager.RefreshPage(() =>
                    {
                        if (Form.grid.RecordCount == 0)
                        {
                            Form.grid.Pager.Refresh();//配置成无数据时，请求数据
                        }
                    });
            };
        }
        /// <summary>
        /// Opens the selected draft using the row's own "isaudit" value (0 when absent) and does
        /// not refresh the list afterwards.
        /// </summary>
        public void doShowBill1()
        {
            var data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            var traveler = new ShowBillTraveler(EShowBillModel.DraftBill);
            traveler.IfAudit = data.GetValue<int>("isaudit", 0);

            traveler.ShowBillFromPage(Form.grid, 4);
        }
        /// <summary>
        /// Double-click handler. Without draft edit permission for the bill type, it goes straight
        /// to doShowBill1; otherwise it first fetches the current audit state from the server.
        /// </summary>
        public void doBillDouble(object sender, EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            if (!ClientBillUtils.GetDraftEditLimit(Form.grid.SelectedRowData.GetValue<int>("billtype", 0)))
            {
                doShowBill1();
                return;
            }
            //判断是否有审核流程
            Service.GetIsAuditing(data.GetValue<int>("billnumberid", 0), re =>
            {
                // The fresh state is written back into the row, so later reads of this row see the
                // server value.
                data["isaudit"] = re;
                if (data["isaudit"].ToString() == "2" || data["isaudit"].ToString() == "-1")//无需审核 //审核不通过
                {
                    // For states 2 and -1, the choice depends on the bill maker: an empty maker
                    // opens for editing, and for the user's own or another user's draft the
                    // matching permission flag decides between doShowBill(2) and doShowBill1.
                    if (data["checke"].ToString() == "")
                    {
                        doShowBill(2);//跳出界面修改
                    }
                    else if (data["checke"].ToString() == UserInfo.UserID)
                    {
                        if (Limit.LIMIT_MYSELF_DRAFTREADONLY)//限制自己制单的草稿单据只读
                        {
                            doShowBill(2);
                        }
                        else
                        {
                            doShowBill1();//最新的不带校验的
                        }
                    }
                    else if (data["checke"].ToString() != UserInfo.UserID)//不是我制单的草稿
                    {
                        if (Limit.LIMIT_DRAFTREADONLY)//允许修改所有人制单的草稿单据
                        {
                            doShowBill(2);
                        }
                        else
                        {
                            doShowBill1();//最新的不带校验的
                        }
                    }
                }
                else
                {
                    // Any other state (for example 0 or 1) is passed through as-is, and doShowBill
                    // opens those in its default mode.
                    doShowBill(re);//已审核或者待审核跳出界面查看
                }
            });

        }
        /// <summary>
        /// Deletes 1 to 100 selected drafts in one server call. Unless the user is a super admin,
        /// every row's bill type must appear in the list of types this user may delete.
        /// </summary>
        public void doBatDelDraft(object sender, EventArgs e)
        {
            var list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count <= 0, "请选择要删除的单据！");
            UIUtils.CheckError(list.Count > 100, "一次最多能删除100张单据！");
            string billids = "";
            var clientJungmentStr = AppUtils.GetAllBilltypeByDeleteLimit();
            for (var i = 0; i < list.Count; i++)
            {
                billids += "," + ((IHashObject)list[i])["billnumberid"];
                UIUtils.CheckError(!UserInfo.IsSuperAdmin && !AppUtils.CheckExists(((IHashObject)list[i])["billtype"].ToString(),clientJungmentStr), "你没有权限删除部分或全部单据，请确认！");
            }
            billids = billids.Substring(1);
            var msgtitle = string.Format("确定批量删除单据\n\n如果选中的单据列表中有“审核通过”状态的单据，该状态的单据将不会被删除\n\n是否继续？", UserConfig.IsPosStart ? "或者POS类单据" : "");
            MessageBoxConfirm.ConfirmOk(msgtitle, () =>
            {
                Service.DelBatchBill(billids, r => {
                    // Server result -3 or -1 shows a specific refusal; any other result counts as
                    // success and reloads the grid after the message is closed.
                    if (r == -3)
                    {
                        MessageBox.Show("所选单据不能包含Pos终端上传生成的零售单、零售退货单，请重新选择！");
                    }
                    else if (r == -1) 
                    {
                        MessageBox.Show("所选单据不能包含已过账单据,请刷新后重新选择！");
                    }
                    else MessageBox.Show("批量删除草稿成功！", () => { Form.grid.Pager.Refresh(); });
                });
   
            });

        }
        /// <summary>
        /// Posts 1 to 100 selected drafts. Rows pending audit or failing audit are refused, and
        /// their positions are listed in the message.
        /// </summary>
        public void doBatchPass(object sender, EventArgs e)
        {
            var list = Form.grid.SelectedItems;
            UIUtils.CheckError(list.Count <= 0, "请选择要过账的单据！");
            UIUtils.CheckError(list.Count > 100, "一次最多能过账100张单据！");
            var billids = string.Empty;
            // The type list starts and ends with a comma, so a test such as Contains(",84,")
            // matches only the exact code: ",184,85," contains ",85," but not ",84,".
            var billtypes = ",";
            var fs = string.Empty;
            var fn = string.Empty;
            // k is the 1-based position in the selection, so if the 1st and 3rd rows are pending,
            // fs becomes "1,3," and the message shows "1,3".
            var k = 1;
            foreach (IHashObject t in list)
            {
                billids += "," + t["billnumberid"];
                billtypes += t.GetValue<string>("billtype") + ",";
                if (t.GetValue<string>("auditedname", "") == "待 审 核")
                {
                    fs += k.ToString() + ",";
                }
                if (t.GetValue<string>("auditedname", "") == "审核不通过")
                {
                    fn += k.ToString() + ",";
                }
                k++;
            }
            UIUtils.CheckError(fs != "", string.Format("选择的第{0}行数据是未审核状态,不能批量过账", fs.TrimEnd(',')));
            UIUtils.CheckError(fn != "", string.Format("选择的第{0}行数据是审核不通过状态,不能批量过账", fn.TrimEnd(',')));
            // When SysData.Assets is "1", any bill of type 84, 85 or 78 stops the whole batch.
            if (SysData.Assets == "1" && (billtypes.Contains(",84,") || billtypes.Contains(",85,") || billtypes.Contains(",78,")))
            {
                MessageBox.Show("固定资产管理模式不是项目管理，批量过账单据中存在 固定资产购买单（项目）,固定资产变卖单（项目）或固定资产折旧单（项目）,不能过账");
                return;
            }
            billids = billids.Substring(1);

            // A non-empty prompt from the server must be confirmed before posting; an empty one
            // posts at once.
            var pmsg = Service.GetOMPrompt(billids);
            if (string.IsNullOrEmpty(pmsg))
            {
                doBatchPassAudit(billids);
            }
            else
            {
                MessageBox.Confirm(pmsg, result =>
                {
                    if (result)
                    {
                        doBatchPassAudit(billids);
                    }
                });
            }
        }

        /// <summary>
        /// Runs the batch post. In one accounting template setup it first asks the user to choose
        /// templates in a dialog and posts only when that dialog is confirmed.
        /// </summary>
        private void doBatchPassAudit(string billids)
        {
            //是否使用会计模板,模板类型 0专用凭证模板,1单据类型模板,2物料类型模板,3经济业务模板，批量过账是4.11.2取消经济业务模板
            if (SysData.isuseacsystem && SysData.template == 1 && SysData.postingparameter == 0)
            {
                var action = ObjectFactory.Create<PageAction>(typeof(AuditingTemplateBatchSelectAction));
                action.PageParams["billids"] = billids;
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    Service.ShowWaiting(Form, "正在批量过账");
                    Service.AuditingBill(billids, result =>
                    {
                        // "ok" shows the returned bill codes and then removes the selected rows
                        // from the grid without a reload; "error" shows the server message; any
                        // other type shows nothing.
                        switch (result["type"].ToString())
                        {
                            case "ok": MessageBox.Show("批量过账成功！\n" + result["returnbillcode"].ToString(), () => Form.grid.DeleteSelectedItems());
                                break;
                            case "error": MessageBox.Show(result["message"].ToString());
                                break;
                        }

                    });
                };

            }
            else
            {
                // Without that template setup, posting starts at once with the same result
                // handling.
                Service.ShowWaiting(Form, "正在批量过账");
                Service.AuditingBill(billids, result =>
                {
                    switch (result["type"].ToString())
                    {
                        case "ok": MessageBox.Show("批量过账成功！\n" + result["returnbillcode"].ToString(), () => Form.grid.DeleteSelectedItems());
                            break;
                        case "error": MessageBox.Show(result["message"].ToString());
                            break;
                    }

                });
            }

        }
        /// <summary>
        /// Opens the selected bill modally on the page URL for its bill type, marked "1" for audit
        /// unless the row is pending audit (then "0").
        /// </summary>
        public void doShowBill()
        {
            var data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            var BillUrlHash = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            //如果指针为空则没有找到对应的页面
            UIUtils.CheckError(BillUrlHash["url"] == null, "没有找到单据链接地址！");
            var hash = new HashObject();
            hash.Add("BillnumberId", data["billnumberid"]);
            hash.Add("showsourcebill", "1");  //1表示隐藏源单信息
            string ifaudit = data["auditedname"].ToString() == "待 审 核" ? "0" : "1";//无审核则隐藏审核
            hash.Add("ifaudit", ifaudit);
            if (data.GetValue<int>("billtype") == 192) hash.Add("IsReadOnly", 1);//返修单默认只读，不可修改

            var form1 = PageManager.ShowModal(BillUrlHash["url"].ToString(), hash, Convert.ToDouble(BillUrlHash["width"]), Convert.ToDouble(BillUrlHash["height"]));
            // Turns off print and export on every control in the opened form whose exact type is
            // XWPrintButton; subclasses do not match this test.
            foreach (var temp in form1.Controls)
            {
                if (temp.GetType() == typeof(XWPrintButton))
                {
                    var action = (temp as XWPrintButton).Action as ReportAction;
                    action.AllowPrint = false;
                    action.AllowExport = false;
                }
            }
            // Marks the opened form with "ifClose", and reloads the list when the form closes.
            form1.FormParams["ifClose"] = true;
            form1.Closed += (sender1, e1) =>
            {
                refreshList();
            };

        }


        /// <summary>
        /// Same as doShowBill, except the audit value comes from AuditValue and the audit section
        /// is switched off with ShowAudit = 0.
        /// </summary>
        public void doMtalShowBill()
        {
            var data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            var BillUrlHash = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            //如果指针为空则没有找到对应的页面
            UIUtils.CheckError(BillUrlHash["url"] == null, "没有找到单据链接地址！");
            var hash = new HashObject();
            hash.Add("BillnumberId", data["billnumberid"]);
            hash.Add("showsourcebill", "1");  //1表示隐藏源单信息
            hash["ShowAudit"] = 0;
            hash["ifaudit"] = AuditValue(data);
            if (data.GetValue<int>("billtype") == 192) hash.Add("IsReadOnly", 1);//返修单默认只读，不可修改
            var form1 = PageManager.ShowModal(BillUrlHash["url"].ToString(), hash, Convert.ToDouble(BillUrlHash["width"]), Convert.ToDouble(BillUrlHash["height"]));
            foreach (var temp in form1.Controls)
            {
                if (temp.GetType() == typeof(XWPrintButton))
                {
                    var action = (temp as XWPrintButton).Action as ReportAction;
                    action.AllowPrint = false;
                    action.AllowExport = false;
                }
            }
            form1.FormParams["ifClose"] = true;
            form1.Closed += (sender1, e1) =>
            {
                refreshList();
            };

        }

        /// <summary>
        /// Opens the bill with the audit section shown (ShowAudit = 1). Unlike the other viewers,
        /// it neither hides the source bill nor disables printing.
        /// </summary>
        public void doShowAuditBill()
        {
            var data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            var BillUrlHash = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            //如果指针为空则没有找到对应的页面
            UIUtils.CheckError(BillUrlHash["url"] == null, "没有找到单据链接地址！");
            var hash = new HashObject();
            hash["BillnumberId"] = data["billnumberid"];
            hash["ShowAudit"] = 1;//审批单详情查看
            hash["ifaudit"] = AuditValue(data);
            var form1 = PageManager.ShowModal(BillUrlHash["url"].ToString(), hash, Convert.ToDouble(BillUrlHash["width"]), Convert.ToDouble(BillUrlHash["height"]));
            form1.FormParams["ifClose"] = true;
            form1.Closed += (sender1, e1) =>
            {
                refreshList();
            };

        }



        /// <summary>
        /// Opens the bill as a normal page rather than a modal dialog, with DraftReadOnly "0" and
        /// the mapped audit value.
        /// </summary>
        public void doShowBillNew()
        {
            var data = Form.grid.SelectedRowData;
            if (data == null)
            {
                return;
            }

            var billUrlHash = CommonUtils.doReturnVchUrl(Convert.ToInt32(data["billtype"]));
            UIUtils.CheckError(billUrlHash["url"] == null, "没有找到单据链接地址！");
            var hash = new HashObject();
            hash.Add("BillnumberId", data["billnumberid"].ToString());
            hash["DraftReadOnly"] = "0";//查看草稿单 ，goto到单据录入页面 
            hash["ifaudit"] = AuditValue(data);
            var form1 = PageManager.ShowPage(billUrlHash["url"].ToString(), hash);
            form1.FormParams["ifClose"] = true;
            form1.Closed += (sender1, e1) =>
            {
                refreshList();
            };
        }
        /// <summary>
        /// Turns the row's displayed audit text into the numeric audit state used by the bill
        /// pages, and returns 2 for a null row.
        /// </summary>
        private int AuditValue(IHashObject row)
        {
            if (row == null)
            {
                return 2;
            }

            var d = new System.Collections.Generic.Dictionary<string, int>();
            d.Add("审核不通过", -1);
            d.Add("审核通过", 1);
            d.Add("无需审核", 2);
            d.Add("待 审 核", 0);
            var value = 2;
            // Only the ends of the text are trimmed, so the pending label must keep its inner
            // spaces to match "待 审 核".
            d.TryGetValue(row["auditedname"].ToString().Trim(), out value);
            return value;
        }
        /// <summary>
        /// Reloads the current page, and if it comes back empty, requests a full refresh.
        /// </summary>
        public void refreshList()
        {
            Form.grid.Pager.RefreshPage(() =>
            {
                if (Form.grid.RecordCount == 0)
                {
                    Form.grid.Pager.Refresh();//配置成无数据时，请求数据
                }
            });
        }
        /// <summary>
        /// Ticks the select-all box only if every enabled row has "chk" set; disabled rows are
        /// skipped, and an empty grid leaves it ticked.
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            var datas = Form.grid.DataSource;
            var bChk = true;
            for (int i = 0; i < datas.Count; i++)
            {
                if (Form.grid.GetRowEnabled(i))
                {
                    if (!((IHashObject)datas[i]).GetValue<bool>("chk"))
                    {
                        bChk = false;
                        break;
                    }
                }

            }
            Form.selall.Value = bChk;
        }

        /// <summary>
        /// After binding, marks each row as editable or not with a hint, and colours the "chk" cell
        /// of editable rows; the base handler runs last.
        /// </summary>
        public void doAfterDataBind(object sender, EventArgs e)
        {
            var datas = Form.grid.DataSource;
            var grid = (DataGrid)sender;
            //判断单据制单人，如果和当前登录人一致，则查看单据界面是可以修改的 
            var cl = Form.grid.Columns["chk"];
            var isaudit = "";
            var ispass = "";
            for (int i = 0; i < datas.Count; i++)
            {
                IHashObject t = (IHashObject)datas[i];
                isaudit = t["isaudit"].ToString();
                ispass = t["ispass"].ToString();
                // States 2, -1 and 3 share one rule set. When Form.xgtrcg is "0" and the maker is
                // known, only the user's own rows with LIMIT_MYSELF_DRAFTREADONLY set are
                // editable. Otherwise other users' rows are editable, and own rows follow the same
                // flag.
                if (isaudit == "2" || isaudit == "-1" || isaudit == "3")//无需审核 //审核不通过
                {
                    if (Form.xgtrcg.Value.ToString() == "0" && t["checke"].ToString() != "")//不是允许所有人制单可修改基础上判断才有意义
                    {
                        if (t["checke"].ToString() != Form.myid.Value.ToString())
                            grid.SetRowHint(i, "不可修改单据");
                        else if (Limit.LIMIT_MYSELF_DRAFTREADONLY)
                        {
                            grid.SetRowHint(i, "可修改单据");
                            grid.SetRowColumnBackColor(i, cl, "#CCE5CE");
                        }
                        else grid.SetRowHint(i, "不可修改单据");
                    }
                    else//是允许所有人制单可修改单据
                    {
                        if (t["checke"].ToString() == Form.myid.Value.ToString())//自己制单
                        {
                            if (Limit.LIMIT_MYSELF_DRAFTREADONLY)//限制自己制单的草稿单据只读
                            {
                                grid.SetRowHint(i, "可修改单据");
                                grid.SetRowColumnBackColor(i, cl, "#CCE5CE");
                            }
                            else grid.SetRowHint(i, "不可修改单据");
                        }
                        else
                        {
                            grid.SetRowHint(i, "可修改单据");
                            grid.SetRowColumnBackColor(i, cl, "#CCE5CE");
                        }
                    }

                }
                else if (isaudit == "0" || isaudit == "4")//已审核或者待审核跳出界面查看
                {
                    if (isaudit == "0")
                        grid.SetRowHint(i, "不可修改单据");
                    else if (Form.xgtrcg.Value.ToString() == "0" && t["checke"].ToString() != "")//不是允许所有人制单可修改基础上判断才有意义
                    {
                        if (t["checke"].ToString() != Form.myid.Value.ToString())
                            grid.SetRowHint(i, "不可修改单据");
                        else if (Limit.LIMIT_MYSELF_DRAFTREADONLY)
                        {
                            grid.SetRowColumnBackColor(i, cl, "#CCE5CE");
                            grid.SetRowHint(i, "可修改单据");
                        }
                        else grid.SetRowHint(i, "不可修改单据");
                    }
                    else//是允许所有人制单可修改单据
                    {
                        if (t["checke"].ToString() == Form.myid.Value.ToString())
                        {
                            if (Limit.LIMIT_MYSELF_DRAFTREADONLY)
                            {
                                grid.SetRowColumnBackColor(i, cl, "#CCE5CE");
                                grid.SetRowHint(i, "可修改单据");
                            }
                            else grid.SetRowHint(i, "不可修改单据");
                        }
                        else
                        {
                            grid.SetRowColumnBackColor(i, cl, "#CCE5CE");
                            grid.SetRowHint(i, "可修改单据");
                        }
                    }
                }
                else
                {
                    // Every other state, for example 1, is marked not editable.
                    grid.SetRowHint(i, "不可修改单据");
                }
            }

            base.doAfterDataBind(sender, e);
        }

        /// <summary>
        /// Shows the single ktypeid column by default; it swaps to ktypeid1 and ktypeid2 only when
        /// billtype is one code from the listed set, so "17" swaps but "17,21" does not.
        /// </summary>
        public void doFormLoading(object sender, EventArgs e)
        {
            Form.grid.Columns["ktypeid"].IsVisible = true;
            Form.grid.Columns["ktypeid1"].IsVisible = false;
            Form.grid.Columns["ktypeid2"].IsVisible = false;
            if (PageParams["billtype"].ToString().IndexOf(',') == -1 && AppUtilsClient.ListContains("17,21,160,161,16,166,172,173,174,175", PageParams["billtype"].ToString()))
            {
                Form.grid.Columns["ktypeid"].IsVisible = false;
                Form.grid.Columns["ktypeid1"].IsVisible = true;
                Form.grid.Columns["ktypeid2"].IsVisible = true;
            }
        }

        //单据排序
        public void doSort(object sender, EventArgs e)
        {
            // The three lists each hold six entries in the same order: label, ascending key and
            // descending key, with values 0 to 5.
            var showtext = "按日期排序,按单据编号排序,按单据类型排序,按制单时间排序,按合计数量排序,按合计金额排序";
            var fields = "ByDate_a,ByBillNo_a,ByBillType_a,ByCheckTime_a,ByQty_a,ByTotal_a";
            var fieldnames = "ByDate_d,ByBillNo_d,ByBillType_d,ByCheckTime_d,ByQty_d,ByTotal_d";
            var fieldvalues = "0,1,2,3,4,5";
            var nonetext = "选中即按升序排列（缺省）";
            var nonevalue = "1";
            // The chosen sort is applied to the grid through the "orderby" parameter, and "1" is
            // the value used when no option is chosen.
            new SortMoreNoRedReturnOneFieldTraveler(showtext, fields, fieldnames, fieldvalues, nonetext, nonevalue, "orderby").Sort(Form.grid);
        }

    }
}
