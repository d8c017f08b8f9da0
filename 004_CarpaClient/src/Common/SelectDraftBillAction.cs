/*
 * Serves a picker form for draft bills: it sets up filter controls from page parameters and the
 * hidden bill type, queries the grid with the chosen filters, and either opens the selected draft
 * for viewing or returns it to the caller. Initialize and onLoading shape the form, doLoaded fills
 * defaults, and doQuery refreshes the grid pager and records the audit filter in IfAudit.
 * doConfirm reads IfAudit, the row's checke, the Limit flags and bill-type lists to choose between
 * doShowBill and handing back ReturnRowData through DoOk. doSearch and doSelect fill a car
 * selector, either from a server lookup or from a modal CarSelectorAction.
 */
using CommonAttribute;
namespace CarpaClient.Common
{
    using Carpa.Collections;
    using Galbenia.Common;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.CarMgr;
    using CarpaClient.LendBorrow;
    using CarpaClient.Plug;
    using CarpaClient.Utils;
    using CarpaClient.Vch;
    using CarpaServer.Common.Proxy;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    [ExtendMap]
    public class SelectDraftBillAction : PageAction<SelectDraftBillForm, SelectDraftBillServiceProxy>
    {
        /// <summary>
        /// Starts at 2 and is overwritten by the audit-state filter on each doQuery; doConfirm and
        /// doShowBill read it, so before any query they act as if the filter were 2.
        /// </summary>
        private int IfAudit = 2;
        /// <summary>
        /// Backing field for ReturnRowData; only doConfirm sets it, just before the form closes
        /// with DoOk.
        /// </summary>
        private IHashObject returnRowData;

        public SelectDraftBillAction()
        {
        }

        public SelectDraftBillAction(SelectDraftBillForm form) : base(form)
        {
        }

        protected override SelectDraftBillForm CreateForm()
        {
            return GamlReader.LoadForm<SelectDraftBillForm>("Common/SelectDraftBill.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            base.Form.stype.IsVisible = SysData.IfSType;
            // cidnotexist defaults to "0" when absent; "1" hides the currency selector, otherwise
            // cidisreadonly "1" makes it read-only.
            if (base.PageParams.GetValue<string>("cidnotexist", "0") == "1")
            {
                base.Form.Currency.IsVisible = false;
            }
            else if (base.PageParams.GetValue<string>("cidisreadonly") == "1")
            {
                // Bill types 404 and 405 keep the currency editable: for 404, IndexOf returns 0,
                // which is not below 0, so IsReadOnly is left alone.
                if (Array.IndexOf("404,405".Split(new char[] { ',' }), (base.Form.billtype.Value).ToString()) < 0)
                {
                    base.Form.Currency.IsReadOnly = true;
                }
            }
            // Currency value and text are filled from page params even when the selector was
            // hidden above.
            base.Form.Currency.Value = base.PageParams.GetValue<string>("cid");
            base.Form.Currency.Text = base.PageParams.GetValue<string>("fullname");
            base.Form.etypeFullName.Value = base.PageParams.GetValue<string>("etypeid", string.Empty);
            // The employee display name goes through the DataController, not the control text, so
            // it lands in the bound data field.
            base.Form.DataController.SetValue("efullname", base.PageParams.GetValue<string>("efullname", string.Empty));
            if ((base.Form.billtype.Value).ToString().Equals("310"))
            {
                // For 310, the second selector is shown and both selectors get the bill type and
                // limit check.
                base.Form.stype2.IsVisible = true;
                XWSelectorEdit[] selectors = new XWSelectorEdit[] { base.Form.stype, base.Form.stype2 };
                this.InitSubsiteSelectorParam(selectors, (BillType)Convert.ToInt32(base.Form.billtype.Value));
            }
            if ((base.Form.billtype.Value).ToString().Equals("450"))
            {
                // For 450, the etype selector is moved from CarPanel into stypePanel; removing it
                // first keeps it from sitting in two panels, and CarPanel itself is hidden.
                base.Form.ChargeOffType.IsVisible = true;
                base.Form.CarPanel.IsVisible = false;
                base.Form.billcode.IsVisible = false;
                base.Form.dtypeFullName.IsVisible = false;
                XWSelectorEdit etype = base.Form.etypeFullName;
                base.Form.CarPanel.Items.Remove(base.Form.etypeFullName);
                base.Form.stypePanel.Items.Add(etype);
            }
            if ((base.Form.billtype.Value).ToString().Equals("414"))
            {
                base.Form.Denominated.IsVisible = false;
            }
            // The ImportType selector is cast to BilltypeSelectorInit and gets the numeric bill
            // type, which it can use to filter its choices.
            XWSelectorEdit importType = (XWSelectorEdit)base.Form.FindName("ImportType");
            ((BilltypeSelectorInit)importType.Selector).bill = Convert.ToInt32(base.Form.billtype.Value);
        }

        /// <summary>
        /// Sets BillType on each non-null selector; names are compared in lower case, and both
        /// stype and stype2 get CheckLimit 1 while any other name keeps its CheckLimit.
        /// </summary>
        private void InitSubsiteSelectorParam(XWSelectorEdit[] selectors, BillType billtype)
        {
            foreach (XWSelectorEdit selector in selectors)
            {
                if (selector != null)
                {
                    ((BaseTypeSelector)selector.Selector).BillType = Convert.ToInt32(billtype);
                    if (selector.Name.ToLower().Equals("stype"))
                    {
                        ((BaseTypeSelector)selector.Selector).CheckLimit = 1;
                    }
                    else if (selector.Name.ToLower().Equals("stype2"))
                    {
                        ((BaseTypeSelector)selector.Selector).CheckLimit = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Auditing, audit history and reverse audit all hand the grid to a new AuditBill, which
        /// works on its selection.
        /// </summary>
        public void doAuditBill(object sender, EventArgs e)
        {
            new AuditBill().doAuditBill(base.Form.grid);
        }

        public void doAuditHistory(object sender, EventArgs e)
        {
            new AuditBill().doAuditHistory(base.Form.grid);
        }

        /// <summary>
        /// Does nothing when no row is selected; otherwise the branches below are tried in order,
        /// and only the last one returns the row instead of opening it.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            SelectDraftBillForm draftForm = base.Form;
            DataGrid field = draftForm.GetControl<DataGrid>("grid");
            IHashObject selectedRowData = field.SelectedRowData;
            if (selectedRowData != null)
            {
                string str = (draftForm.GetControl<HiddenField>("billtype").Value).ToString();
                // Opens the draft read-only when its type is not in ExtBillType, the audit filter
                // is 2 or 1, someone else is the checker, LIMIT_DRAFTREADONLY_BILLPASS is on, and
                // LIMIT_DRAFTREADONLY plus the draft edit limit do not both hold.
                if (!this.ExtShowBill && (((this.IfAudit == 2) || (this.IfAudit == 1)) && (selectedRowData["checke"].ToString() != UserInfo.UserID)) && Limit.LIMIT_DRAFTREADONLY_BILLPASS && !(Limit.LIMIT_DRAFTREADONLY && ClientBillUtils.GetDraftEditLimit(int.Parse(str))))
                {
                    this.doShowBill(new Button(), null);
                }
                else
                {
                    // Only bill types in this list qualify for the two checker-based branches that
                    // follow.
                    string[] strArray = "215,206,305,11,45,160,139,140,142,143,141,34,6,161,126,144,146,147,145,17,21,201,202,9,14,16,116,115,128,129,4,189,66,190,148,150,149,151,36,158,77,93,5,10,84,85,78,57,159,165,166,167,168,169,170,171,172,173,174,175,183,400,401,402,403,404,405,418,419,420".Split(new char[] { ',' });
                    bool flag = false;
                    // The scan does not stop at a match; flag ends true if any entry equals the
                    // bill type.
                    foreach (string str2 in strArray)
                    {
                        if (str == str2)
                        {
                            flag = true;
                        }
                    }
                    // For listed types with the filter at 2 or -1, the current user as checker
                    // gets the draft opened unless LIMIT_MYSELF_DRAFTREADONLY and the edit limit
                    // both hold.
                    if ((((this.IfAudit == 2) || (this.IfAudit == -1)) && flag) && (selectedRowData["checke"].ToString() == UserInfo.UserID) && !(Limit.LIMIT_MYSELF_DRAFTREADONLY && ClientBillUtils.GetDraftEditLimit(int.Parse(str))))
                    {
                        this.doShowBill(new Button(), null);
                    }
                    else if ((((this.IfAudit == 2) || (this.IfAudit == -1)) && flag) && (selectedRowData["checke"].ToString() != UserInfo.UserID) && !(Limit.LIMIT_DRAFTREADONLY && ClientBillUtils.GetDraftEditLimit(int.Parse(str))))
                    {
                        this.doShowBill(new Button(), null);
                    }
                    else if (AppUtilsClient.ListContains("71,72,87,88", (str).ToString()) && !ClientBillUtils.GetDraftEditLimit(int.Parse(str)))
                    {
                        this.doShowBill(sender, e);
                    }
                    else if (!ClientBillUtils.GetDraftEditLimit(int.Parse(str)))
                    {
                        this.doShowBill(new Button(), null);
                    }
                    else
                    {
                        // Reached only when the edit limit holds; the caller gets billnumberid,
                        // the bill type string and the integer ifaudit after DoOk.
                        HashObject item = new HashObject();
                        item.Add("billnumberid", selectedRowData["billnumberid"]);
                        item.Add("billtype", str);
                        item.Add("ifaudit", this.IfAudit);
                        this.ReturnRowData = item;
                        draftForm.DoOk();
                    }
                }
            }
        }

        public void doLoaded(object sender, EventArgs e)
        {
            // The store selector starts from the stypeid and sfullname values in ServerContext.
            string str = (base.ServerContext["sfullname"]).ToString();
            base.Form.stype.Value = base.ServerContext["stypeid"];
            base.Form.stype.Text = str;
            // Import type defaults to the frombilltype and frombillname page params, or empty when
            // absent.
            base.Form.ImportType.Value = base.PageParams.GetValue<string>("frombilltype", "");
            base.Form.ImportType.Text = base.PageParams.GetValue<string>("frombillname", "");
        }

        public void onLoading(object sender, EventArgs e)
        {
            // Bill type 186 relabels the counterparty field and the grid's dealbtypeid column with
            // the caption below.
            if (Convert.ToInt32(base.PageParams.GetValue<BillType>("billType")) == 186)
            {
                string caption = "保险公司";
                base.Form.btypeFullName.Label = caption + "：";
                (base.Form.grid.Columns["dealbtypeid"] as XWBaseInfoColumn).DisplayCaptions = caption;
            }
        }

        public void doQuery(object sender, EventArgs e)
        {
            // para1 only serves the date checks; obj3 is the filter actually sent to the pager.
            HashObject para1 = new HashObject();
            HashObject obj3 = new HashObject();
            para1["startDate"] = DateUtils.DateToStr(base.Form.startDate.Value);
            para1["endDate"] = DateUtils.DateToStr(base.Form.endDate.Value);
            // Bill type 214 may query without dates: a missing start date then reaches obj3 as ""
            // instead of raising the alert.
            if ((para1["startDate"] == null) && ((base.Form.billtype.Value).ToString() != "214"))
            {
                UIUtils.CheckAlert(true, "请输入开始时间！");
            }
            else if ((para1["endDate"] == null) && ((base.Form.billtype.Value).ToString() != "214"))
            {
                UIUtils.CheckAlert(true, "请输入结束时间！");
            }
            else
            {
                // A clone of the form data supplies the fields read by key below that have no
                // direct control reference here.
                IHashObject obj4 = base.Form.SaveData().Clone();
                obj3["startDate"] = (DateUtils.DateToStr(base.Form.startDate.Value) == null) ? "" : DateUtils.DateToStr(base.Form.startDate.Value);
                obj3["endDate"] = (DateUtils.DateToStr(base.Form.endDate.Value) == null) ? "" : DateUtils.DateToStr(base.Form.endDate.Value);
                // Bill type 414 takes the counterparty from the Btype control instead of
                // btypeFullName.
                if ((base.Form.billtype.Value).ToString().Equals("414"))
                {
                    obj3["dealbtypeid"] = base.Form.Btype.Value;
                }
                else
                {
                    obj3["dealbtypeid"] = base.Form.btypeFullName.Value;
                }
                obj3["btypeid"] = base.Form.Denominated.Value;
                obj3["etypeid"] = base.Form.etypeFullName.Value;
                obj3["billcode"] = base.Form.billcode.Value;
                obj3["ifaudit"] = base.Form.auditState.Value;
                obj3["ratypeid"] = obj4.GetValue<string>("ratypeid");
                obj3["rafullname"] = obj4.GetValue<string>("rafullname");
                obj3["dtypeid"] = obj4.GetValue<string>("dtypeid");
                obj3["stypeid"] = obj4.GetValue<string>("stypeid");
                obj3["stypeid2"] = obj4.GetValue<string>("stypeid2");
                obj3["strCurrencyID"] = base.Form.Currency.Value;
                obj3["fapiaocode"] = base.Form.FaPiaoCode.Value;
                obj3["chargeofftype"] = base.Form.ChargeOffType.Value;
                obj3["frombilltype"] = base.Form.ImportType.Value;
                obj3["ktypeid"] = obj4.GetValue<string>("ktypeid");
                obj3["Checke"] = base.Form.Checke.Value;
                // IfAudit is updated only after the refresh, so confirm and show later use the
                // audit state of the last query, not a value changed since.
                base.Form.grid.Pager.Refresh(obj3);
                this.IfAudit = obj3.GetValue<int>("ifaudit");
            }
        }

        public void doReverseAudit(object sender, EventArgs e)
        {
            new AuditBill().doReverseAudit(base.Form.grid);
        }

        /// <summary>
        /// Empty text leaves the Enter press alone; unchanged non-empty text just cancels it;
        /// changed text looks up the car and cancels it.
        /// </summary>
        public void doSearch(object sender, EnterPressEventArgs e)
        {
            SelectorEdit edit = sender as SelectorEdit;
            string text = edit.Text;
            if ((text != "") && !edit.IsTextChanged)
            {
                e.Cancel = true;
            }
            else if (text != "")
            {
                base.Service.SelectCar(text, delegate (IList dt) {
                    // Exactly one match fills the selector at once; zero or several open the car
                    // picker filtered by the typed text.
                    if (dt.Count == 1)
                    {
                        // typeid goes to Value and platenumber to Text, and both are also written
                        // through the selector's DataField and DisplayField so the saved data
                        // matches what is shown.
                        HashObject obj2 = dt[0] as HashObject;
                        edit.Value = obj2.GetValue<int>("typeid");
                        edit.Text = obj2.GetValue<string>("platenumber");
                        base.Form.DataController.SetValue(edit.DataField, obj2["typeid"]);
                        base.Form.DataController.SetValue(edit.DisplayField, obj2["platenumber"]);
                    }
                    else
                    {
                        CarSelectorAction action = ObjectFactory.Create<CarSelectorAction>(typeof(CarSelectorAction), new object[0]);
                        action.PageParams["filter"] = text;
                        action.PageParams["condition"] = "condition";
                        action.ExecuteModal();
                        // When the picker confirms, its ReturnRowData fills the selector the same
                        // way as a single match.
                        action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                            IHashObject returnRowData = action.ReturnRowData;
                            edit.Value = returnRowData.GetValue<int>("typeid");
                            edit.Text = returnRowData.GetValue<string>("platenumber");
                            base.Form.DataController.SetValue(edit.DataField, returnRowData["typeid"]);
                            base.Form.DataController.SetValue(edit.DisplayField, returnRowData["platenumber"]);
                        };
                    }
                });
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Opens the car picker with no text filter and copies the confirmed row into the selector
        /// and its bound fields.
        /// </summary>
        public void doSelect(object sender, EventArgs e)
        {
            SelectorEdit edit = sender as SelectorEdit;
            CarSelectorAction action = ObjectFactory.Create<CarSelectorAction>(typeof(CarSelectorAction), new object[0]);
            action.PageParams["condition"] = "condition";
            action.ExecuteModal();
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject returnRowData = action.ReturnRowData;
                edit.Value = returnRowData.GetValue<int>("typeid");
                edit.Text = returnRowData.GetValue<string>("platenumber");
                base.Form.DataController.SetValue(edit.DataField, returnRowData["typeid"]);
                base.Form.DataController.SetValue(edit.DisplayField, returnRowData["platenumber"]);
            };
        }

        /// <summary>
        /// Opens the selected row's bill in DraftBill mode through ShowBillTraveler, after checking
        /// that CommonUtils gives the bill type a non-empty url.
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            int bill;
            IHashObject row;
            IHashObject urlInfo;
            ShowBillTraveler.AfterShowBillFormClosedHandler handler = null;
            bill = Convert.ToInt32(base.Form.billtype.Value);
            row = base.Form.grid.SelectedRowData;
            if (row != null)
            {
                urlInfo = CommonUtils.doReturnVchUrl(bill);
                if (urlInfo["url"].ToString() == "")
                {
                    UIUtils.CheckAlert(true, "没有找到单据链接地址！");
                }
                else
                {
                    ShowBillTraveler traveler;
                    Form form;
                    traveler = new ShowBillTraveler(EShowBillModel.DraftBill);
                    // The traveler carries the audit filter from the last query.
                    traveler.IfAudit = this.IfAudit;
                    traveler.ShowBillGetFrom(base.Form.grid, 3, bill);
                    form = traveler.form;
                    // ifClose is set on the opened bill form's params.
                    form.FormParams.Add("ifClose", true);
                    foreach (IControl c in form.Controls)
                    {
                        // The exact type comparison skips subclasses of XWPrintButton; matching
                        // buttons lose print and export.
                        if ((c).GetType() == typeof(XWPrintButton))
                        {
                            ReportAction action = ((XWPrintButton)c).Action as ReportAction;
                            action.AllowPrint = false;
                            action.AllowExport = false;
                        }
                    }
                    traveler.AfterShowBillConfirm += delegate (object sender_ , EventArgs e_) {
                        // draftselectclose "1" closes this picker; else needrefresh "1" only
                        // reloads the grid.
                        string str = form.FormParams.GetValue<string>("draftselectclose");
                        string str2 = form.FormParams.GetValue<string>("needrefresh");
                        if (str == "1")
                        {
                            base.Form.Close();
                        }
                        else if (str2 == "1")
                        {
                            base.Form.grid.Pager.Refresh();
                        }
                    };
                    ShowBillTraveler traveler2 = traveler;
                    // handler is always null at this point, so a new refresh delegate is built on
                    // each call and the grid reloads whenever the bill form closes.
                    if (handler == null)
                    {
                        handler = delegate (object s1 , EventArgs e1) {
                            base.Form.grid.Pager.Refresh();
                        };
                    }
                    traveler2.AfterShowBillFormClosed += handler;
                }
            }
        }

        /// <summary>
        /// Opens the comment editor prefilled with a copy of the row; on Ok, explain and comment
        /// are saved for billNumberID, and a result of 0 shows failure while any other refreshes
        /// the grid.
        /// </summary>
        private void updateLendBillComment(IHashObject row, string billNumberID)
        {
            PageAction action;
            action = ObjectFactory.Create<PageAction>(typeof(LendBorrowUpdateCommentAction), new object[0]);
            row.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Ok += delegate (object sender1 , CancelEventArgs e1) {
                IHashObject iho;
                int rec;
                iho = action.Form.SaveData();
                rec = this.Service.UpdateLendBillComment(billNumberID, iho["explain"].ToString(), iho["comment"].ToString());
                if (rec == 0)
                {
                    Galbenia.Windows.Common.MessageBox.Show("修改单据失败！");
                }
                else
                {
                    new MessageBoxDelegate().doMessageBoxRefreshGrid("修改单据成功！", base.Form.grid);
                }
            };
        }

        /// <summary>
        /// Holds the row built by doConfirm for the caller to read once the form reports Ok.
        /// </summary>
        public IHashObject ReturnRowData
        {
            get
            {
                return this.returnRowData;
            }
            set
            {
                this.returnRowData = value;
            }
        }

        /// <summary>
        /// True when the current bill type appears in ServerContext's ExtBillType list; it then
        /// skips doConfirm's first read-only branch.
        /// </summary>
        private bool ExtShowBill
        {
            get
            {
                return AppUtils.CheckExists(Convert.ToInt32(base.Form.billtype.Value).ToString(), (base.ServerContext["ExtBillType"]).ToString());
            }
        }
    }
}
