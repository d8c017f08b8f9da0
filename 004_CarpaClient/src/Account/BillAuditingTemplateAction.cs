/*
 * Drives a page listing audit templates by bill type and branch. Initialize highlights the sale
 * bill button, records its Tag and Text in billtype and billname, and sets button permissions.
 * Each bill button click updates those fields and refreshes the grid pager with the bill type and
 * branch id. The category dropdown switches a tab and, for the "tab" control, replays the default
 * bill button of that tab. Add, edit, delete, set-default and copy wait for asynchronous service
 * callbacks before opening modal edit pages or reloading the grid. Picking a branch in doSelect
 * recomputes permissions and reloads the category list.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using System.ComponentModel;

using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Common;
using Carpa.Net;

using CarpaServer.Plug;
using CarpaServer.Account.Proxy;
using CarpaServer.Common;
using System.Collections.Generic;
using Button = Galbenia.Windows.Controls.Button;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Account
{
    public class BillAuditingTemplateAction : PageAction<BillAuditingTemplateForm, BillAuditingTemplateServiceProxy>
    {
        /// <summary>
        /// Tag and Text of the bill button clicked last. doAdd and doEdit pass both to the edit
        /// page, and billtype also decides which edit action opens.
        /// </summary>
        string billtype = string.Empty;
        string billname = string.Empty;
        /// <summary>
        /// Button that goes back to the plain colour when another bill button is picked.
        /// DoChangeSelected replays its click when tab 0 is shown.
        /// </summary>
        Button _lastBillButton;
        /// <summary>
        /// Stays null until a report button is first clicked, and is then replayed by
        /// DoChangeSelected for tab 1.
        /// </summary>
        Button _lastReportButton;

        #region go
        public override void Initialize()
        {
            base.Initialize();
            // Runs before any bill click, so _lastBillButton is already set when changeBill resets
            // its colour.
            DefaultSelectedButton();
            Form.sfullname.IsVisible = SysData.IfSType;
            Form.other.IsVisible = SysData.IfSType;
            // changeBill matches this exact caption to inouttype "0" when IsInvoice is set, so
            // both places must keep the same text.
            Form.cbtjbtn.Text = SysData.IsInvoice ? "成本调价单（库存）" : "成本调价单";
            BtnLimit();
        }
        #endregion

        /// <summary>
        /// Each action button needs its Limit flag and a branch id in UserStypeid other than
        /// "00000". Copy also needs produceName "A8". It is called again after each branch choice,
        /// so the buttons follow the latest branch.
        /// </summary>
        private void BtnLimit()
        {
            //总公司独立核算无权限 子公司独立核算有权限，非独立核算方案不显示
            bool _IndependentAccounting = Form.UserStypeid.Value.ToString() != "00000";
            Form.btnAdd.IsEnabled = Limit.LIMIT_AUDITTEMPLATE_BASE_ADDNEW && _IndependentAccounting;
            Form.btnDeleted.IsEnabled = Limit.LIMIT_AUDITTEMPLATE_BASE_DELETE && _IndependentAccounting;
            Form.SetDefault.IsEnabled = Form.btnEdit.IsEnabled = Limit.LIMIT_AUDITTEMPLATE_BASE_EDIT && _IndependentAccounting;
            Form.btnCopy.IsVisible = Limit.LIMIT_AUDITTEMPLATE_BASE_ADDNEW && AppUtilsClient.produceName == "A8" && _IndependentAccounting;
        }

        private void DefaultSelectedButton()
        {
            _lastBillButton = Form.selloutBillBtn;
            // The highlight is "#FFC4D4" under produceName "QP" and "#1889BF" otherwise.
            // changeBill and changeReport use the same pair, with white or black as the plain
            // colour.
            Form.selloutBillBtn.TextColor = AppUtilsClient.produceName == "QP" ? "#FFC4D4" : "#1889BF";
            billtype = Form.selloutBillBtn.Tag.ToString();
            billname = Form.selloutBillBtn.Text.ToString();
        }

        /// <summary>
        /// Maps a tab name of the category page to the button that tab starts on. A new dictionary
        /// is built on each call. A tab name that is missing here makes selectCategory return
        /// without a bill click.
        /// </summary>
        private Dictionary<string, string> RegDefaultButtonClick()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("bill_Sale", "selloutBillBtn");
            dic.Add("bill_Buy", "buyBillBtn");
            dic.Add("bill_Stock", "moveBillBtn");
            dic.Add("bill_Wx", "repairBillBtn");
            dic.Add("bill_ArAp", "gatherAddBillBtn");
            dic.Add("bill_Account", "expenseBillBtn");
            dic.Add("bill_vip", "czBillBtn");
            dic.Add("bill_ac", "acbillbtn");
            dic.Add("bill_te", "tebillbtn");
            return dic;
        }

        public void doInitializeAction(object sender, EventArgs e)
        {
            Form.ddl.SelectedIndex = 0;
        }

        public void selectCategory(object sender, EventArgs e)
        {
            // The dropdown's Tag names the PageControl and its Value is the tab index, so a Value
            // of "2" selects the third tab. The default button is clicked only when the Tag is
            // "tab".
            DropDownEdit control = (DropDownEdit)sender;
            ((PageControl)Form.FindControl<PageControl>(control.Tag.ToString())).SelectedTabIndex = Convert.ToInt32(control.Value.ToString());

            string controlName = ((PageControl)Form.FindControl<PageControl>(control.Tag.ToString())).SelectedTab.Name;
            string controlName1 = string.Empty;
            if (!RegDefaultButtonClick().TryGetValue(controlName, out controlName1))
                return;
            if (control.Tag.ToString().Equals("tab")) 
                changeBill(Form.FindControl<Button>(controlName1), null);
        }

        /// <summary>
        /// Also called straight from selectCategory with null EventArgs. The sender must be a
        /// Button whose Tag holds the bill type code.
        /// </summary>
        public void changeBill(object sender, EventArgs e)
        {
            Button control = (Button)sender;
            // The old button is reset to the plain colour before the new one is recorded and
            // highlighted.
            _lastBillButton.TextColor = AppUtilsClient.produceName == "QP" ? "white" : "black";
            _lastBillButton = control;
            control.TextColor = AppUtilsClient.produceName == "QP" ? "#FFC4D4" : "#1889BF";
            string tag = control.Tag.ToString();
            billtype = tag;
            billname = control.Text.ToString();
            IHashObject queryParams = new HashObject();
            queryParams["billtype"] = control.Tag.ToString();
            queryParams["stypeid"] = Form.stypeid.Value;
            // For bill type "310", the button labelled 资金调拨单(调入) sends inouttype "1" and any other
            // caption sends "-1".
            if (queryParams.GetValue<string>("billtype") == "310")
            {
                queryParams["inouttype"] = control.Text == "资金调拨单(调入)" ? "1" : "-1";
            }
            // When IsInvoice is set, bill type "57" is split by caption into inouttype "0", "1" or
            // "2". A caption outside these three sends no inouttype.
            if (SysData.IsInvoice && queryParams.GetValue<string>("billtype") == "57")
            {
                if (control.Text == "成本调价单（库存）")
                    queryParams["inouttype"] = "0";
                if (control.Text == "成本调价单（入库）")
                    queryParams["inouttype"] = "1";
                if (control.Text == "成本调价单（出库-销出）")
                    queryParams["inouttype"] = "2";
            }
            this.Form.grid.Pager.Refresh(queryParams);
        }

        /// <summary>
        /// True when bill is one of the comma-separated codes checked by AppUtils.CheckExists.
        /// </summary>
        private bool DisplayBill(string bill)
        {
            return AppUtils.CheckExists(bill, "177,178,195,196,300,305,11,45,160Out,160In,140,142,141,184");
        }

        public void changeReport(object sender, EventArgs e)
        {
            // Assumes ServerContext holds "reportInfo"; if it is absent, hobj is null and
            // ContainsKey throws. Also, _lastReportButton stays null until the first report
            // click.
            IHashObject hobj = (IHashObject)this.ServerContext["reportInfo"];
            // Highlights the clicked report button in the same way changeBill does, then looks up
            // the report list stored under its Tag.
            Button control = (Button)sender;
            if (_lastReportButton != null)
                _lastReportButton.TextColor = AppUtilsClient.produceName == "QP" ? "white" : "black";
            _lastReportButton = control;
            control.TextColor = AppUtilsClient.produceName == "QP" ? "#FFC4D4" : "#1889BF";
            string tag = control.Tag.ToString();
            IList ilist_report = null;
            if (hobj.ContainsKey(tag)) ilist_report = hobj[tag] as IList;
        }


        /// <summary>
        /// Index 0 replays the last bill button click and index 1 the last report click, so
        /// switching tabs reloads the matching view. Other indices do nothing.
        /// </summary>
        public void DoChangeSelected(object sender, EventArgs e)
        {
            if (((PageControl)sender).SelectedTabIndex == 0)
                _lastBillButton.DoClick();
            if (((PageControl)sender).SelectedTabIndex == 1)
                _lastReportButton.DoClick();
        }

        #region MyRegion
        public void DoModifyChange(object sender, ColumnChangeEventArgs e)
        {
            // Only a true value changes the row: it sets "checked" to true and redraws the row. A
            // false value leaves the row as it is.
            if (Convert.ToBoolean(e.Value))
            {
                (this.Form.grid.DataSource[e.RowIndex] as IHashObject)["checked"] = true;
                this.Form.grid.ModifyRowData(e.RowIndex, this.Form.grid.DataSource[e.RowIndex] as IHashObject, true);
            }
        }

        public void DoDisPlayChange(object sender, ColumnChangeEventArgs e)
        {
            // This is the opposite case: a false value clears the row's "readonly" flag and
            // redraws the row.
            if (!Convert.ToBoolean(e.Value))
            {
                (this.Form.grid.DataSource[e.RowIndex] as IHashObject)["readonly"] = false;
                this.Form.grid.ModifyRowData(e.RowIndex, this.Form.grid.DataSource[e.RowIndex] as IHashObject, true);
            }
        }
        #endregion
        public void DoColumnInitEdit(object sender, ColumnInitEditEventArgs e)
        {
        }

        /// <summary>
        /// 删除选中的一行。
        /// </summary>
        public void doDel(object sender, EventArgs e)
        {
            // Does nothing without a selected row. The atid (0 if absent) is read before the
            // confirm dialog, so the delete uses the row selected at click time.
            IHashObject selectRow = Form.grid.SelectedRowData;
            if (selectRow == null) return;
            int id = selectRow.GetValue<int>("atid", 0);
            MessageBox.Confirm("确认删除选中的模板？", delegate(bool result)
            {
                if (result)
                {
                    // The grid reloads only on a true result. A false result shows nothing.
                    this.Service.DeleteTemplate(id, delegate(Boolean result1) { if (result1) { MessageBox.Show("删除成功"); this.Form.grid.Pager.Refresh(); } });
                }
            });

        }

        /// <summary>
        /// 编辑模版
        /// </summary>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null) return;
            // Also reached by double click and Enter. The edit page opens only when
            // CheckVoucherGroup returns true, and otherwise a message is shown.
            this.Service.CheckVoucherGroup(delegate(Boolean result)
            {
                if (result)
                {
                    PageAction action;
                    // Bill types in this list open the cost template editor and all others open
                    // the general one. doAdd uses the same list, so change both together.
                    if (AppUtils.CheckExists(billtype, "305,215,11,45,160,139,140,142,141,402,403,405,12,46"))
                    {
                        action = ObjectFactory.Create<PageAction>(typeof(CostBillAuditingTemplateEditAction));
                    }
                    else
                    {
                        action = ObjectFactory.Create<PageAction>(typeof(BillAuditingTemplateEditAction));
                    }
                    action.PageParams["atid"] = data["atid"];
                    action.PageParams["billtype"] = billtype;
                    action.PageParams["billname"] = billname;
                    action.PageParams["stypeid"] = this.Form.stypeid.Value;
                    // isModify 1 marks an edit of the given atid, while doAdd sends 0 and no atid.
                    action.PageParams["isModify"] = 1;
                    action.PageParams["chargeofftype"] = data["chargeofftype"];
                    action.ExecuteModal();
                    // Reloads the grid when the edit window closes, so saved changes show up.
                    action.Form.Closed += delegate(object sender1, EventArgs e1) { this.Form.grid.Pager.Refresh(); };
                }
                else
                {
                    MessageBox.Show("未设置凭证字，无法查看模板！");
                }
            });
        }
        // 增加，呼出编辑模版窗口
        public void doAdd(object sender, EventArgs e)
        {
            // The branch id is read as a string before the asynchronous check, so the edit page
            // gets the id that was verified.
            string stypeid = Convert.ToString(this.Form.stypeid.Value);
            this.Service.CheckStypeVerify(stypeid, delegate(Boolean result)
            {
                if (result)
                {
                    PageAction action;
                    if (AppUtils.CheckExists(billtype, "305,215,11,45,160,139,140,142,141,402,403,405,12,46"))
                    {
                        action = ObjectFactory.Create<PageAction>(typeof(CostBillAuditingTemplateEditAction));
                    }
                    else
                    {
                        action = ObjectFactory.Create<PageAction>(typeof(BillAuditingTemplateEditAction));
                    }

                    action.PageParams["billtype"] = billtype;
                    action.PageParams["billname"] = billname;
                    action.PageParams["stypeid"] = stypeid;
                    action.PageParams["isModify"] = 0;
                    action.ExecuteModal();
                    action.Form.Closed += delegate(object sender1, EventArgs e1) { this.Form.grid.Pager.Refresh(); };
                }
                else
                {
                    // Names the branch from the sfullname text shown on the form.
                    MessageBox.Show(string.Format("分支机构[{0}]非独立核算，不能设置凭证模板！", this.Form.sfullname.Text));
                }
            });
        }
        //双击编辑
        public void doDoubleClick(object sender, EventArgs e)
        {
            doEdit(sender, e);
        }

        public void doEnterPress(object sender, CancelEventArgs e)
        {
            doEdit(sender, e);
        }
        //选择分支机构
        public void doSelect(object sender, EventArgs e)
        {
            // Opens the branch search in template mode with a required choice. All further work
            // happens in its Ok handler.
            PageAction action12 = ObjectFactory.Create<PageAction>(typeof(SearchStypeAction));
            action12.PageParams["isTemplate"] = true;
            action12.PageParams["typename"] = "rtstype";
            action12.PageParams["Required"] = "true";
            action12.ExecuteModal();
            action12.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject ret = action12.Form.SaveData();
                // The UserStypeid pair, which BtnLimit reads, is set before BtnLimit runs. The
                // stypeid pair below drives the queries.
                this.Form.UserStypeid.Value = ret["stypeid"];
                this.Form.UserStypeFullName.Value = ret["sfullname"];
                BtnLimit();
                //stypeid控件赋值
                //如果名称为空表明没有数据设置为所辖分支机构
                this.Form.stypeid.Value = ret["stypeid"];
                // An empty branch name is shown as 所辖分支机构.
                this.Form.sfullname.Text = ret["sfullname"].ToString() == "" ? "所辖分支机构" : ret["sfullname"].ToString();
                IHashObject queryParams = new HashObject();
                queryParams["stypeid"] = ret["stypeid"];
                // The old category index is reapplied to the new list. If that leaves
                // SelectedIndex at -1, the first entry is chosen and selectCategory re-runs.
                // Otherwise the grid reloads with only stypeid as its query.
                int dllselectindxe = this.Form.ddl.SelectedIndex;
                this.Service.GetBillCateList(ret["stypeid"].ToString(), delegate(IList result)
                {
                    this.Form.ddl.DataSource = result;
                    this.Form.ddl.SelectedIndex = dllselectindxe;
                    if (this.Form.ddl.SelectedIndex == -1)
                    {
                        this.Form.ddl.SelectedIndex = 0;
                        selectCategory(this.Form.ddl, null);
                    }
                    else
                        this.Form.grid.Pager.Refresh(queryParams);
                });
            };
        }

        public void doSetDefault(object sender, EventArgs e)
        {
            IHashObject items = Form.grid.SelectedRowData;
            if (items == null) return;
            int id = Convert.ToInt32(items["atid"]);
            // The grid reloads after the success message is dismissed, and nothing is shown on a
            // false result.
            this.Service.SetDefault(id, delegate(bool result)
            {
                if (result)
                    MessageBox.Show("设置成功！", delegate { this.Form.grid.Pager.Refresh(); });
            });
        }

        public void doMulCopy(object sender, EventArgs e)
        {
            // Opens the copy page for the current branch id and name. doCopy opens the same page.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillAuditingTemplateCopyAction));
            action.PageParams["stypeid"] = this.Form.stypeid.Value;
            action.PageParams["sfullname"] = this.Form.sfullname.Text;
            action.ExecuteModal();
        }
        #region 复制
        internal void doCopy(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillAuditingTemplateCopyAction));
            action.PageParams["stypeid"] = this.Form.stypeid.Value;
            action.PageParams["sfullname"] = this.Form.sfullname.Text;
            action.ExecuteModal();
        }
        #endregion

        internal void doShowLineTemplate(object sender, EventArgs e)
        {
        }


        #region 构造
        public BillAuditingTemplateAction(BillAuditingTemplateForm form)
            : base(form)
        {
        }

        public BillAuditingTemplateAction()
        {
        }
        #endregion

        protected override BillAuditingTemplateForm CreateForm()
        {
            // Builds the form from its GAML layout at this relative path.
            return GamlReader.LoadForm<BillAuditingTemplateForm>("Account/BillAuditingTemplate.gaml");
        }
    }
}
