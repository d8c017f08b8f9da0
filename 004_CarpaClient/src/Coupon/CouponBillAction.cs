/*
 * Runs the client side of a coupon bill page: it binds a bill form's header selectors, its three
 * coupon grids and a coupon card panel to a coupon bill service proxy. Initialize builds the
 * GoodsBillUI wrapper (Pack), the CouponPanelRunner and the PrintRunner, then wires grid
 * selectors, print limits and selector bill types, and hooks the form's Loaded event; almost every
 * later member reaches controls through Pack. Header change handlers ask the service for a new
 * bill code, and grid column handlers keep qty, price and costtotal in step. The coupon code
 * selectors merge picked coupons into rows. A save runs doVaildata, then GetFormData, the
 * doSaveCheck and doSaveCheckDetails checks, a confirm, Service.SaveBill and AfterSaveBill, and
 * then an optional print or Reload.
 */
using System.Collections.Generic;
using System.Linq;
using SelneFen.Vch;

namespace CarpaClient.Coupon
{
    using System;
    using System.Collections;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaServer.Coupon.Proxy;
    using CarpaClient.Vch;
    using CarpaServer.Utils.Proxy;
    using CarpaServer.Vch.Proxy;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaClient.Controls;
    using CarpaClient.AC;
    using CarpaClient.Utils;
    using System.Windows;
    using MessageBox = Galbenia.Windows.Common.MessageBox;

    public abstract partial class CouponBillAction<TForm, TService> : PageAction<TForm, TService>
        where TForm : Form
        where TService : CouponBillServiceProxy
    {
        /// <summary>
        /// Wrapper over this.Form built in Initialize and returned by Pack; it is null before
        /// Initialize, so any handler or helper that reads Pack assumes Initialize has already run.
        /// </summary>
        private GoodsBillUI pack;
        /// <summary>
        /// Built in Initialize from Pack; DoLoadCoupon hands this same instance to the panel's
        /// CouponPanelAction, so grid handlers and the panel load rows through one shared runner.
        /// </summary>
        protected CouponPanelRunner CouponPanelRunner;//优惠券类型为“打印联单”，联单卡片模式的逻辑实现类
        /// <summary>
        /// Backing field of PrintRunner, set in Initialize; the four report event handlers below
        /// forward to whatever runner this holds.
        /// </summary>
        private PrintRunner printRunner;

        protected CouponBillAction()
        {
        }

        protected CouponBillAction(TForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Builds the page's helpers in a fixed order: Pack must exist first, because the coupon
        /// panel runner, the grid selector wiring, the print limit, the print runner and the
        /// selector setup all read it.
        /// </summary>
        public override void Initialize()
        {
            // The base initialization runs before Pack wraps this.Form.
            base.Initialize();

            //从公共接口派生XXXUI
            pack = new GoodsBillUI(this.Form);

            new ControlAutoRank(this.Form).SetFlowPanelColumnCount();

            //优惠券UI实现
            this.CouponPanelRunner = new CouponPanelRunner(Pack);

            //初始化表格控件列表，过滤出CouponTypeColumnSelector，在单击优惠券类型选取器时，返回卡片号
            IniGridSelectorColumn(new DataGrid[] { Pack.Grid, Pack.GridIn, Pack.GridOut });

            // A missing billnumberid parameter gives -1, which GetPrintConfig treats as a new bill
            // and answers with the "print new" setting; any other id is answered from the draft or
            // order setting chosen by the server context's ifDraft.
            int billnumberid = PageParams.GetValue<int>("billnumberid", -1);
            //控制新增或者修改时的打印或者报表量
            BillPrintLimitUtils.SetBillPrintLimit(Pack, GetPrintConfig(billnumberid));

            // The report handlers (doInitReportDetailList, doGetReportMasterData and the coupon
            // variants) forward to this runner, so it has to be set before a report is requested.
            PrintRunner = new PrintRunner(Pack);

            // Loads the bill's receiving account(s) for the current BillNumberId through
            // GetMultAtype, which also sets whether the account and amount controls can be edited.
            _refreshUI();

            // Decides whether the post button may be shown, then hides any load or save button
            // that is disabled.
            _refreshVisible();

            // 初始化选择器的业务年份
            InitSelectors(new XWSelectorEdit[]{
                Pack.Employee,
                Pack.Department,
                Pack.stockEdit,
                Pack.stockInEdit,
                Pack.stockOutEdit,
                Pack.Btype,//往来单位
                Pack.Atype//账户
                ,Pack.Denominated //结算单位
            }, Pack.BillType);

            // Attaches the shared bill controller attributes and then the menu to the same Pack.
            AppBillUtils.DoAddControlerAttribute(Pack);
            AppBillUtils.BindMenu(Pack);

            //给单据页面加load事件
            InitFormLoaded();

            //销售单结算单位无权限查看时置灰
            if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "423,424,425,426") && UserConfig.BtypeIsReadonly)
            {
                //不能修改往来单位和结算单位
                if (Pack.Denominated != null) Pack.Denominated.IsEnabled = false;
            }
        }

        /// <summary>
        /// Read-only access to the form wrapper created in Initialize; subclasses and coupon
        /// selectors get their controls through it.
        /// </summary>
        public GoodsBillUI Pack
        {
            get { return pack; }
        }

        /// <summary>
        /// Protected so subclasses can swap in their own runner; the report forwarding methods use
        /// whichever value is set last.
        /// </summary>
        protected PrintRunner PrintRunner
        {
            get { return printRunner; }
            set { printRunner = value; }
        }

        #region 公共录单处理

        //---------------------当Stype变化时,重新获取单据号----------------------
        internal void doStypeChange(object sender, EventArgs e)
        {

            // Snapshot of the form sent to the service; the callback writes any returned code into
            // both the snapshot and the BillCode control, and an empty code leaves the current
            // number untouched.
            Carpa.Collections.IHashObject bill = this.Form.SaveData(true, true);
            // The label argument tells the service which header field changed, so it can build the
            // new bill code from that field.
            Service.ChangeEtypeKtypeGetNewBillCode(bill, "分支机构编号", result =>
            {
                if (string.IsNullOrEmpty(result.GetValue<string>("billcode"))) return;
                bill["billcode"] = result["billcode"];
                Pack.BillCode.Value = result["billcode"];
            });
            // When the employee selector has IfSetSubsite set, this branch change consumes the
            // flag (resets it to false) and skips the account lookup once; otherwise the counter
            // account is refreshed with ErrorId 0, which selects the branch-has-no-account
            // message.
            if (((ETypeSelector)Pack.Employee.Selector).IfSetSubsite)
            {
                ((ETypeSelector)Pack.Employee.Selector).IfSetSubsite = false;
            }
            else
            {
                SelectAtypeByStype(Pack.Subsite.Value.ToString(), (int)Pack.BillType, 0);
            }
        }

        //---------------------当Etype变化时,重新获取单据号----------------------
        public void doEtypeChange(object sender, EventArgs e)
        {
            // Same bill code refresh as the branch handler, but labelled as an employee change.
            Carpa.Collections.IHashObject bill = this.Form.SaveData(true, true);
            Service.ChangeEtypeKtypeGetNewBillCode(bill, "经手人编号", result =>
            {
                if (string.IsNullOrEmpty(result.GetValue<string>("billcode"))) return;
                bill["billcode"] = result["billcode"];
                Pack.BillCode.Value = result["billcode"];
            });  
            // In branch mode an employee change also refreshes the counter account for the current
            // branch, with ErrorId 1 selecting the message about the employee's branch.
            if (SysData.IfSType)
            {
                SelectAtypeByStype(Pack.Subsite.Value.ToString(), (int)Pack.BillType, 1);
            }
        }

        /// <summary>
        /// 往来单位改变后带出经手人、部门及分支机构
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBtypeChange(object sender, EventArgs e)
        {
            // Acts only when the sender is the control named "Btype"; for any other selector the
            // handler does nothing.
            if ((sender as XWSelectorEdit).Name == "Btype")//往来单位
            {
                Form form = Pack.Form;
                XWSelectorEdit employee = form.FindControl<XWSelectorEdit>("Employee");
                XWSelectorEdit department = form.FindControl<XWSelectorEdit>("Department");
                XWSelectorEdit Subsite = form.FindControl<XWSelectorEdit>("Subsite");
                string selecttext = Convert.ToString((sender as SelectorEdit).Value);//取得选择器的当前值

                // Edits are gathered in a cloned snapshot and assigned to form.DataSource in one
                // step further down, so the form rebinds once with the employee, branch and
                // department values together.
                IHashObject data = form.SaveData().Clone();
                // The employee lookup for the chosen value runs only when the service reports
                // IsEmployeeDisable as false for it.
                if (!new BillPublicServiceProxy().IsEmployeeDisable(selecttext))
                {
                    IHashObject empData = new BillPublicServiceProxy().GetEmployeeInfo(selecttext, UserInfo.UserID);
                    if (empData != null)
                    {
                        string etypeid = empData.GetValue<string>("etypeid", "");
                        string efullname = empData.GetValue<string>("efullname", "");
                        string eusercode = empData.GetValue<string>("eusercode", "");
                        string dtpiied = empData.GetValue<string>("dtypeid", "");
                        string dfullname = empData.GetValue<string>("dfullname", "");

                        string stypeid = empData.GetValue<string>("stypeid", "");
                        string sfullname = empData.GetValue<string>("sfullname", "");
                        // The fill-in runs only when the lookup returned both an employee id and a
                        // name; a partial record changes nothing.
                        if (etypeid != "" && efullname != "")//职员信息存在
                        {
                            string stemp = Convert.ToString(Subsite.Value);
                            bool needempdata = false;//是否改变经手人
                            bool needsubsitedata = false;//是否改变分支机构
                            bool needdepdata = false;

                            // With BillEditEmployee off, the employee is overwritten when
                            // Forbtyperefreshetype is on or the employee box is still blank; its
                            // change is raised at once and the values go into the snapshot.
                            if (!UserConfig.BillEditEmployee && (UserConfig.Forbtyperefreshetype || (employee.Text == "")))
                            {
                                employee.IsTabStop = false;
                                employee.Value = etypeid;
                                employee.Text = efullname;
                                employee.RaiseChange();
                                data["etypeid"] = etypeid;
                                data["efullname"] = efullname;
                                data["eusercode"] = eusercode;
                                needempdata = true;
                            }
                            else//UserConfig.BillEditEmployee为true时为允许修改，为false时不允许修改职员信息
                            {
                                // With BillEditEmployee on, only the user id "00001" gets the same
                                // refill rule; all other users keep the employee they entered.
                                if (UserInfo.UserID == "00001" && (UserConfig.Forbtyperefreshetype || (employee.Text == "")))
                                {
                                    employee.IsTabStop = false;
                                    employee.Value = etypeid;
                                    employee.Text = efullname;
                                    employee.RaiseChange();
                                    data["etypeid"] = etypeid;
                                    data["efullname"] = efullname;
                                    data["eusercode"] = eusercode;
                                    needempdata = true;
                                }
                            }
                            // The branch is filled only while Subsite is empty and the returned
                            // stypeid differs from it, so a branch the user already chose is never
                            // replaced.
                            if (stypeid != "" && sfullname != "" && stemp != stypeid && (Subsite.Value).ToString() == "")//选择往来单位时绑定分支机构
                            {
                                Subsite.Value = stypeid;
                                Subsite.Text = sfullname;
                                data["stypeid"] = stypeid;
                                data["sfullname"] = sfullname;
                                needsubsitedata = true;
                            }

                            // The department follows the employee only when the employee was
                            // refilled; if the user may not operate that department, or it is
                            // disabled, the department is cleared to empty instead of being left
                            // as it was.
                            if (dtpiied != "" && dfullname != "" && needempdata)//判定是否将部门更新成职员所属部门
                            {
                                if (!new BillPublicServiceProxy().IsEmployeeOper(dtpiied, UserInfo.UserID) || new BillPublicServiceProxy().IsDepartmentDisable(dtpiied))
                                {
                                    dtpiied = "";
                                    dfullname = "";
                                }
                                department.Value = dtpiied;
                                department.Text = dfullname;
                                data["dtypeid"] = dtpiied;
                                data["dfullname"] = dfullname;
                                department.RaiseChange();
                            }
                            // The snapshot is bound before the following change events fire, so
                            // their handlers read the new values.
                            form.DataSource = data;
                            // The branch change is raised only when the branch was filled; if only
                            // the employee was refilled, the employee change is raised again and
                            // then the department change.
                            if (needsubsitedata)
                                Subsite.RaiseChange();    //绑定分支机构
                            if (needsubsitedata == false && needempdata)
                            {
                                needdepdata = true;
                                employee.RaiseChange();
                            }
                            if (needdepdata)
                            {
                                department.RaiseChange();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Virtual so a bill can add more work on warehouse change; the base just refreshes the
        /// bill code the same way as the employee handler, labelled as a warehouse change.
        /// </summary>
        public virtual void doKtypeChange(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject bill = this.Form.SaveData(true, true);
            Service.ChangeEtypeKtypeGetNewBillCode(bill, "仓库编号", result =>
            {
                if (string.IsNullOrEmpty(result.GetValue<string>("billcode"))) return;
                bill["billcode"] = result["billcode"];
                Pack.BillCode.Value = result["billcode"];
            });  
        }
        #endregion

        /// <summary>
        /// 当日期变化时,重新获取单据号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillDateChange(object sender, EventArgs e)
        {
            // An empty date skips the request, so clearing the date keeps the current bill code.
            string date = Convert.ToString((sender as DateEdit).Value);
            if (string.IsNullOrEmpty(date)) return;

            // A cloned snapshot is sent to ChangeBillDateGetNewBillCode; the callback updates it
            // and BillCode only when a non-empty code comes back.
            Carpa.Collections.IHashObject bill = Pack.Form.SaveData(false, true).Clone();
            this.Service.ChangeBillDateGetNewBillCode(bill, result =>
            {
                if (string.IsNullOrEmpty(result.GetValue<string>("billcode"))) return;
                bill["billcode"] = result["billcode"];
                Pack.BillCode.Value = result["billcode"];
            });
        }
        /// <summary>
        /// 物流公司改变时同步显示名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doExpDataChange(object sender, EventArgs e)
        {
            // Non-selector senders are ignored; for the editor named "explain" (any case), its
            // text is written into the data source's display field, so the name is stored along
            // with the selected id.
            SelectorEdit editor = sender as SelectorEdit;
            if (editor == null) return;
            if (editor.Name.ToLower() == "explain")
                //物流公司
                (Pack.Form.DataSource as HashObject)[Pack.Explain.DisplayField] = Pack.Explain.Text;
        }

        /// <summary>
        /// Enter handler for the logistics selector, backed by Service.SearchExpOrCom with the
        /// "exp" key.
        /// </summary>
        public void doExpEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit editor = (SelectorEdit)sender;
            string para = editor.Text;
            // b is true only when the text is non-empty and has changed since the last pick: "abc"
            // unchanged gives (true && true) || false = true, so b is false and Enter is
            // cancelled; "" also cancels; "abc" edited gives b true and a search.
            bool b = !((editor.Text != string.Empty && !editor.IsTextChanged) || (para == string.Empty));
            if (!b)
            {
                e.Cancel = true;
                return;
            }
            // The first list element steers the result: 0 cancels Enter; 1 fills the value from
            // list[1] and the text and data field from list[2], then cancels; any other value
            // leaves the event uncancelled for the selector to handle.
            IList list = Service.SearchExpOrCom(para, "exp");
            if (Convert.ToInt32(list[0]) == 0)
            {
                e.Cancel = true;
                return;
            }
            else if (Convert.ToInt32(list[0]) == 1)
            {
                editor.Value = list[1].ToString();
                editor.Text = list[2].ToString();
                Form.DataController.SetValue(editor.DataField, list[2]);
                e.Cancel = true;
                return;
            }
        }
        /// <summary>
        /// 合作伙伴改变时同步显示名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doComDataChange(object sender, EventArgs e)
        {
            // Same display-name sync as doExpDataChange, for the editor named "comment".
            SelectorEdit editor = sender as SelectorEdit;
            if (editor == null) return;
            if (editor.Name.ToLower() == "comment")
                (Pack.Form.DataSource as HashObject)[((SelectorEdit)Pack.Comment).DisplayField] = Pack.Comment.Text;//合作伙伴
        }

        /// <summary>
        /// Same flow as doExpEnterPress, but it searches with the "com" key.
        /// </summary>
        public void doComEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit editor = (SelectorEdit)sender;
            string para = editor.Text;
            bool b = !((editor.Text != string.Empty && !editor.IsTextChanged) || (para == string.Empty));
            if (!b)
            {
                e.Cancel = true;
                return;
            }
            IList list = Service.SearchExpOrCom(para, "com");
            if (Convert.ToInt32(list[0]) == 0)
            {
                e.Cancel = true;
                return;
            }
            else if (Convert.ToInt32(list[0]) == 1)
            {
                editor.Value = list[1].ToString();
                editor.Text = list[2].ToString();
                Form.DataController.SetValue(editor.DataField, list[2]);
                e.Cancel = true;
                return;
            }
        }

        internal void CurrencyChange(object sender, EventArgs e)
        {
        }

        //---------------------数量修改时---含税单价、含税总额重新计算----------------------
        internal void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // Rows that are not HashObject become an empty object and return at the Count check,
            // so nothing is written back for them.
            HashObject row = e.RowData as HashObject ?? new HashObject();
            if (row.Count <= 0) return;
            // Clearing qty clears costtotal but keeps price.
            if (e.Value == null)
            {
                row["costtotal"] = null;
                e.Column.OwningGrid.ModifyRowData(e.RowIndex, row, true);
                return;
            }
            var qty = Convert.ToDecimal(e.Value);
            row["qty"] = qty;
            
            
            decimal? price = row.GetValue<decimal?>("price");
            decimal? costtotal = row.GetValue<decimal?>("costtotal");
            
            // Price wins: qty 3 and price 2.5 give costtotal 7.5 (no ToTotal rounding here); with
            // no price, costtotal 10 and qty 4 give price 2.5, and qty 0 leaves price as it is.
            if (price != null)
            {
                row["costtotal"] = qty * price;
            }
            else if (costtotal != null && qty != 0)
            {
                row["price"] = costtotal / qty;
            }
            e.Column.OwningGrid.ModifyRowData(e.RowIndex, row, true);
        }

        //---------------------含税单价修改时,含税总额重新计算----------------------
        internal void doCostPriceChange(object sender, ColumnChangeEventArgs e)
        {
            // Price edit: as in doQtyChange, a null value clears costtotal, and empty or
            // non-HashObject rows are left alone.
            HashObject row = e.RowData as HashObject ?? new HashObject();
            if (row.Count <= 0) return;
            if (e.Value == null)
            {
                row["costtotal"] = null;
                e.Column.OwningGrid.ModifyRowData(e.RowIndex, row, true);
                return;
            }
            var price = Convert.ToDecimal(e.Value);
            row["price"] = price;
            decimal? qty = row.GetValue<decimal?>("qty");

            // With qty 4 and price 2.255 the total is 9.02 before ToTotal applies its rounding;
            // with no qty only the new price is stored.
            if (qty != null)
            {
                row["costtotal"] = (qty * price).ToTotal();
            }

            e.Column.OwningGrid.ModifyRowData(e.RowIndex, row, true);
        }

        /// <summary>
        /// Total edit: a null total clears price; otherwise price = costtotal / qty through
        /// ToPrice, e.g. 9 / 4 = 2.25, and qty null or 0 leaves price unchanged.
        /// </summary>
        internal void doCostTotalChange(object sender, ColumnChangeEventArgs e)
        {
            HashObject row = e.RowData as HashObject;
            if (row == null)
            {
                row = new HashObject();
            }
            if (row.Count > 0)
            {
                if (e.Value == null)
                {
                    row["price"] = null;
                }
                else
                {
                    decimal costtotal = Convert.ToDecimal(e.Value);
                    row["costtotal"] = costtotal;
                    decimal? qty = row.GetValue<decimal?>("qty");
                    
                    if (qty != null && qty != 0.00M)
                    {
                        row["price"] = (costtotal / qty).ToPrice();
                    }
                }
                // The row is written back only when it had data; an empty or non-HashObject row is
                // never modified.
                e.Column.OwningGrid.ModifyRowData(e.RowIndex, row, true);
            }
        }
        //---------------------公共方法----------------------

        //多账户收/付/预收/预付款
        public void doMultAtypeSelect(object sender, EventArgs e)
        {
            // The bill date, and in branch mode the branch, are checked before the multi-account
            // dialog is built from them.
            UIUtils.CheckError(string.IsNullOrEmpty(Pack.BillDate.Text), "请先输入单据日期！");
            UIUtils.CheckError(SysData.IfSType && string.IsNullOrEmpty(Pack.Subsite.Text), "请先选择分支机构！");

            int basistype;
            string fcanedit;

            // SelectedIndex is checked first so that SelectedItem holds a currency row whose
            // basistype can be read.
            UIUtils.CheckError(Pack.Form.FindControl<DropDownEdit>("Currency").SelectedIndex == -1, "没有选择币种,所以不会计算本位币的价格和金额！");
            basistype = (int)((IHashObject)Pack.Form.FindControl<DropDownEdit>("Currency").SelectedItem)["basistype"];
            // fcanedit defaults to "0" and takes hdnGridReadOnly's text when that is set; it is
            // passed on as an int, so it must hold a number.
            fcanedit = "0";//收付款账户默认可编辑
            if (Pack.hdnGridReadOnly.Value != null && !string.IsNullOrEmpty(Pack.hdnGridReadOnly.Value.ToString()))
            {
                fcanedit = Pack.hdnGridReadOnly.Value.ToString();
            }
            // The local named pack hides the field; it carries the currency basis, account
            // controls, amount, date, bill type, edit flag, branch, exchange rate and currency id
            // into the dialog.
            var pack = new MulAtypeResult(Pack, basistype, Pack.MultAtype, Pack.Atype, Pack.TotalInmoney, "", Pack.BillDate.Value.ToString(), ((int)Pack.BillType).ToString(), Convert.ToInt32(fcanedit), Pack.Subsite.Value.ToString(), decimal.Parse(Pack.ExchangeRate.Value.ToString()), int.Parse(Pack.Form.FindControl<DropDownEdit>("Currency").Value.ToString()));
            //是否集中修改
            pack.ModifyAuditBill = PageParams.GetValue<int>("ModifyAuditBill", 0);
            MulAtypeUtils.SelectMulAtype(pack, Pack);
        }

        //根据传递的参数保存不同状态的单据
        public void doVaildata(object sender, EventArgs e)
        {
            // The clicked button's Tag is turned into the flag that doVaildata stores as
            // data["flag"]; 0 also picks the "save" wording in its confirm.
            doVaildata(Convert.ToInt32((sender as Button).Tag));
        }


        //载入草稿单
        public void doLoadDraft(object sender, EventArgs e)
        {
            // Parameters for the draft picker: bill type, branch and isini, plus the form's
            // currency locked in the picker, or cidnotexist when the form has no currency control.
            IHashObject parapack = new HashObject();
            parapack.Add("billType", (int)Pack.BillType);
            parapack.Add("stypeid", Pack.Subsite.Value);
            parapack.Add("isini", PageParams.GetValue<int>("isini"));
            
            if (Pack.Currency != null)
            {
                parapack.Add("cid", Pack.Currency.Value);
                parapack.Add("fullname", Pack.Currency.Text);
                parapack.Add("cidisreadonly", "1");
            }
            else
            {
                parapack.Add("cidnotexist", "1");
            }

            var action = ObjectFactory.Create<SelectDraftBillAction>(typeof(SelectDraftBillAction));
            action.PageParams = parapack;
            action.ExecuteModal();
            // On Ok, the billnumberid of the chosen draft row is passed to the virtual LoadBill.
            action.Form.Ok += (sender_, e_) =>
            {
                this.LoadBill((action as SelectDraftBillAction).ReturnRowData.GetValue<int>("billnumberid"));
            };
            // The account controls are refreshed from BillNumberId after the picker call returns.
            _refreshUI();
        }
        /// <summary>
        /// 载入指定单据
        /// </summary>
        /// <param name="billnumberId"></param>
        public virtual void LoadBill(int billnumberId)
        {
        }

        /// <summary>
        /// 获取单据的账户
        /// </summary>
        /// <param name="billnumberId"></param>
        public void GetMultAtype(int billnumberId)
        {
            // fcanedit is true when hdnGridReadOnly is "1", and in that case the account and
            // received-amount controls are locked; otherwise they are unlocked.
            bool fcanedit = Convert.ToString(Pack.hdnGridReadOnly.Value) == "1";

            if (fcanedit)
            {
                Pack.Atype.IsReadOnly = true;
                Pack.TotalInmoney.IsEnabled = false;
                Pack.TotalInmoney.IsReadOnly = true;
            }
            else
            {
                Pack.Atype.IsReadOnly = false;
                Pack.TotalInmoney.IsEnabled = true;
                Pack.TotalInmoney.IsReadOnly = false;
            }

            // A negative id, such as -1 for a new bill, stops after the lock state is set; no
            // accounts are fetched.
            if (billnumberId < 0) return;
            IList data = Service.GetMultAtype(billnumberId);

            if (data == null || data.Count == 0)
            {
                return;
            }

            // One account: its id and name go into Atype and the data display field; the value is
            // set again after SetValue, and the controls are unlocked unless the grid is
            // read-only.
            if (data.Count == 1)
            {
                var temp = data[0] as IHashObject;
                Pack.Atype.Value = temp.GetValue<string>("nid");
                Pack.Atype.Text = temp.GetValue<string>("afullname");
                Pack.Atype.Form.DataController.SetValue(Pack.Atype.DisplayField, temp.GetValue<string>("afullname"));
                Pack.Atype.Value = temp.GetValue<string>("nid"); //这句代码为了保证前面代码不会将此值改变
                if (!fcanedit)
                {
                    Pack.Atype.IsReadOnly = false;
                    Pack.TotalInmoney.IsEnabled = true;
                    Pack.TotalInmoney.IsReadOnly = false;
                }
            }
            else if (data.Count > 1)
            {
                //适用于单据有多个账户
                Pack.MultAtype.Value = data;
                // Several accounts: the list is kept in MultAtype, Atype shows a placeholder name
                // with the fixed value -99999, and account and amount are locked, because the
                // split lives in the multi-account list.
                Pack.Atype.Form.DataController.SetValue(Pack.Atype.DisplayField, "【多账户】");
                Pack.Atype.Value = -99999;
                Pack.Atype.IsReadOnly = true;
                Pack.TotalInmoney.IsEnabled = false;
                Pack.TotalInmoney.IsReadOnly = true;
            }
        }

        //载入审核过的单据
        public virtual void doLoadAuditBill(object sender, EventArgs e)
        {
            // The shared utility loads the audited bill into Pack, then the account controls are
            // refreshed for the new BillNumberId.
            SelneFen.Vch.AppBillUtils.doLoadAuditBill(Pack);
            this._refreshUI();
        }

        //优惠券UI是根据列表行的柜台优惠券类型显示不同的优惠券卡片模块
        public void DoLoadCoupon(object sender, EventArgs e)
        {
            // The grid that raised the event is used; its read-only state is read before the early
            // return when the page has no coupon panel.
            DataGrid grid = (DataGrid)sender;
            bool tempreadonly = grid.IsReadOnly;
            if (Pack.CouponPanel == null) return;
            // The panel action gets the shared runner and this grid so that its edits flow back to
            // the right rows; in a read-only grid, bulk input, delete-all and the delete column
            // are hidden and the coupon grid becomes modify-only.
            Pack.CouponPanelRun.IsReadOnly = grid.IsReadOnly;
            var couponpanelform = Pack.CouponPanelRun.ChildForm as CouponPanelForm;
            (couponpanelform.Action as CouponPanelAction).CouponPanelRunner = this.CouponPanelRunner;//定位到被修改的列表,以加载到优惠券的UI上并处理相关业务
            (couponpanelform.Action as CouponPanelAction).DealedGrid = grid;

            couponpanelform.MultInputCoupon.IsVisible = !tempreadonly;
            couponpanelform.DeletAllCoupon.IsVisible = !tempreadonly;
            couponpanelform.CouponGrid.FindColumn("delete").IsVisible = !tempreadonly;
            couponpanelform.CouponGrid.FindColumn("delete").DesignVisible = !tempreadonly;
            ((XWGrid)couponpanelform.CouponGrid).IsModifyOnly = tempreadonly;
            //表格数据改变,责任UI也改变
            var rowdata = grid.SelectedRowData;

            // The panel is rebuilt from the grid's selected row.
            this.CouponPanelRunner.CouponPanelLoadData(rowdata);

        }

        public void DoGetCouponCodeDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // The column shows a check mark when the row has a non-empty couponcode, and blank
            // otherwise, including rows that are not IHashObject.
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData != null && rowData.ContainsKey("couponcode") && !string.IsNullOrEmpty(Convert.ToString(rowData["couponcode"])))
            {
                e.Text = "√";
            }
            else
            {
                e.Text = "";
            }
        }


        /// <summary>
        /// doCellBeginEdit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // Only the usercode, fullname and couponcodesel columns can be edited on a row without
            // a couponid; every other column of such a row is cancelled until a coupon type is
            // picked, while rows with a couponid allow all columns.
            IHashObject data = e.RowData as HashObject;
            if (e.Column.DataField != "usercode" && e.Column.DataField != "fullname"
                && e.Column.DataField != "couponcodesel" && (data == null || data.GetValue<string>("couponid", "") == ""))
                e.Cancel = true;
        }

        internal void doDisplayRowSerial(object sender, EventArgs e)
        {
        }

        internal void doLoadSerial(object sender, EventArgs e)
        {
        }

        internal void doViewOutSerial(object sender, SelectorShortcutPressEventArgs e)
        {
        }
        /// <summary>
        /// Clearing the coupon type to null or "" wipes the whole selected row, not just that cell.
        /// </summary>
        internal void doCouponChange(object sender, ColumnChangeEventArgs e) {
            if(e.Value == null || (string)(object)e.Value == ""){
                e.Column.OwningGrid.ClearSelectedRowData();   
            }
        }

        internal void doInitReportDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            // Each report hook forwards to PrintRunner; the coupon report variants reuse the same
            // two runner methods.
            PrintRunner.doInitReportDetailList(sender, e);
        }

        internal void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            PrintRunner.doGetReportMasterData(sender, e);
        }

        internal void doGetCouponReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            PrintRunner.doGetReportMasterData(sender, e);
        }

        internal void doInitCouponReportDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            PrintRunner.doInitReportDetailList(sender, e);
        }

        //-------------------与CA系统结合----------
        internal void doAtypeChange(object sender, EventArgs e)
        {
        }

        #region 查询会计科目凭证
        /// <summary>
        /// 点击查看按钮触发查看单据对应凭证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQueryAuditAtype(object sender, EventArgs e)
        {
            // Without the accounting system, a bill needs a billnumberid and billtype, is refused
            // when ifyearbill is "1", and opens AccountCredence; with it, the service is asked for
            // the voucher bill id.
            IHashObject data = Pack.Form.SaveData(true).Clone();
            if (!SysData.isuseacsystem)
            {
                //查询该单据是否存在凭证，有的话获取凭证ID，通过科目ID生成凭证详细界面
                if (string.IsNullOrEmpty(data.GetValue<string>("billnumberid")) || string.IsNullOrEmpty(data.GetValue<string>("billtype"))) return;
                UIUtils.CheckError(data.GetValue<string>("ifyearbill") == "1", "年结前的单据无法查看会计凭证!");
                HashObject para = new HashObject { { "billnumberid", data["billnumberid"] }, { "billType", data["billtype"] } };
                AccountCredence bill = new AccountCredence();
                bill.PageParams = para;
                bill.ShowModal();
            }
            else
            {
                Button temp = sender as Button;
                if (temp.Name == "btnQueryAtype")//查看会计科目(不包含转账科目)
                {
                    // The button name picks the iscost filter: "0,2" for the account button, "1"
                    // for the transfer button; any other button sends the snapshot with no filter.
                    data["iscost"] = "0,2";//为了适应任何单据都统一调用这个函数，没有转账科目的就传0,2
                }
                else if (temp.Name == "btnQueryTransferAtype")//查看转账科目
                {
                    data["iscost"] = "1";
                }
                IHashObject retdata = Service.GetVourchBillId(data);
                // A missing or empty vourchbillid raises the "no target voucher" error, "-1"
                // raises the "not generated" error, and any other id opens the voucher through
                // doShowVoucherBill.
                if (retdata != null && retdata.ContainsKey("vourchbillid") && !string.IsNullOrEmpty(retdata.GetValue<string>("vourchbillid")))
                {
                    if (System.Convert.ToString(retdata["vourchbillid"]) != "-1")
                        doShowVoucherBill(retdata["vourchbillid"].ToString());
                    else
                        UIUtils.CheckError(true, "此单据未生成凭证，没有凭证可显示,如果单据金额字段不全为0，请检查模板后重新生成凭证！");
                }
                else
                {
                    UIUtils.CheckError(true, "该单据没有创建目标凭证！");
                }
            }
        }
        #endregion

        /// <summary>
        /// 初始化表格控件列表，过滤出XWSelectorColumn---卡片号，单据性质
        /// </summary>
        /// <param name="dataGrids"></param>
        private void IniGridSelectorColumn(DataGrid[] dataGrids)
        {
            // Null entries and grids that are not XWGrid are skipped, because the `as` cast gives
            // null for them.
            foreach (DataGrid col in dataGrids)
            {
                var xwGrid = col as XWGrid;
                if (xwGrid == null) continue;
                // The usercode and fullname columns both get Pack and the two callbacks when their
                // selector is a CouponTypeColumnSelector; the fullname column is also taken out of
                // the tab order.
                var couponTypeCol = xwGrid.Columns["usercode"] as XWSelectorColumn;
                var fullnameCol = xwGrid.Columns["fullname"] as XWSelectorColumn;
                fullnameCol.IsTabStop = false;
                foreach (XWSelectorColumn item in new XWSelectorColumn[] { couponTypeCol, fullnameCol })
                {
                    var couponTypeSelector = item.Selector as CouponTypeColumnSelector;//优惠券类型选取器
                    if (couponTypeSelector == null) continue;
                    couponTypeSelector.Pack = Pack;
                    couponTypeSelector.AfterEnterPress = AfterEnterPress;
                    couponTypeSelector.SetSelectedRowData = SetSelectedRowData;
                }
                // The coupon code column's selector gets Pack, the grid, and the out and in
                // callbacks that merge picked codes into rows.
                var retailnumberColumn = xwGrid.Columns["couponcodesel"] as XWSelectorColumn;//优惠券编码选取器
                var retailnumberSelector = retailnumberColumn.Selector as CouponCodeColumnSelector;
                if (retailnumberSelector != null)
                {
                    retailnumberSelector.Pack = Pack;
                    retailnumberSelector.grid = xwGrid;
                    retailnumberSelector.CouponOutAfterRunner = CouponOutAfterCouponCodeSelector;
                    retailnumberSelector.CouponInAfterRunner = CouponInAfterCouponCodeSelector;
                }
            }
        }

        /// <summary>
        /// Stype变化时，改变往来科目
        /// </summary>
        /// <param name="stypeid"></param>
        /// <param name="billtypeid"></param>
        public void SelectAtypeByStype(string stypeid, int billtypeid,int ErrorId)
        {
            // Bill types for which the accounting counter account is looked up; other types leave
            // the account controls untouched.
            int[] billtypearr = { 11, 12, 45, 46, 160, 141, 34, 6, 161, 145, 167, 170, 172, 116, 115, 128, 129, 189, 190, 148, 168, 150, 149, 151, 4, 66, 181, 85, 84, 36, 93, 400, 401, 402, 403, 404, 405,423,424,425,426 };
            // Acts only with the accounting system on, a listed bill type, and a counter account
            // control that has a display field.
            if (SysData.isuseacsystem && billtypearr.Contains(billtypeid) && Pack.Atypeid1CanSelect != null && Pack.Atypeid1CanSelect.DisplayField != null)
            {
                // An empty branch clears the account instead of asking the service.
                if (stypeid == string.Empty)
                {
                    Pack.Atypeid1CanSelect.Value = null;
                    Pack.Atypeid1CanSelect.Text = null;
                }
                else
                {
                    string message = string.Empty;
                    
                    // When produceName is "V3" the message is fixed regardless of ErrorId;
                    // otherwise ErrorId 0 or 1 picks the text, and any other ErrorId leaves it
                    // empty.
                    if ("V3" == AppUtilsClient.produceName)
                    {
                        message = "该单据没有选择往来科目！";
                    }
                    else if (0==ErrorId)
                    {
                        message = "分支机构没有设置往来科目！";
                    }
                    else if (1==ErrorId)
                    {
                        message = "该职员所在分支机构的记账单位没有选择往来科目！";
                    }
                    IHashObject data = new HashObject();
                    data["stypeid"] = stypeid;
                    data["billtypeid"] = billtypeid;
                    IHashObject billInfo = Service.GetAtypeId1(data);
                    // Lookup fails on a null result, a null or empty atypeid1, a null
                    // atypeid1name, or bill type 404 with no atypeid2; for example 404 with
                    // atypeid1 "12" and atypeid2 "" fails and clears both accounts.
                    if (billInfo==null
                        || billInfo["atypeid1"] == null
                        || billInfo["atypeid1name"] == null
                        || billInfo["atypeid1"].ToString() == string.Empty
                        ||
                        (billInfo.GetValue<string>("atypeid2", string.Empty) == string.Empty && billtypeid==404)
                        )
                    {
                        // The message is shown unless aloneusebsys is set; either way, the account
                        // is cleared and the method returns.
                        if (!SysData.aloneusebsys)
                        {
                            MessageBox.Show(message);
                        }
                        Pack.Atypeid1CanSelect.Value = null;
                        Pack.Atypeid1CanSelect.Text = null;
                        if (billtypeid == 404)
                        {
                            Pack.Atypeid2CanSelect.Value = null;
                            Pack.Atypeid2CanSelect.Text = null;
                        }
                        return;
                    }
                    // Success copies atypeid1 and its name, plus atypeid2 and its name for bill
                    // type 404.
                    Pack.Atypeid1CanSelect.Value = billInfo["atypeid1"].ToString();
                    Pack.Atypeid1CanSelect.Text = billInfo["atypeid1name"].ToString();
                    if (billtypeid == 404)
                    {
                        Pack.Atypeid2CanSelect.Value = billInfo["atypeid2"].ToString();
                        Pack.Atypeid2CanSelect.Text = billInfo["atypeid2name"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// 单据是否可以打印
        /// </summary>
        /// <returns></returns>
        protected bool GetPrintConfig(int billnumberId)
        {
            // For a new bill (-1) only the "print new" setting counts; for a saved bill, ifDraft
            // in the server context picks the draft or order setting, e.g. ifDraft true with
            // canprintdraft false gives false.
            bool canprintnew = UserConfig.BillPrintNew(Pack.BillType);
            bool canprintdraft = UserConfig.BillPrintDraft(Pack.BillType);
            bool canprintorder = UserConfig.BillPrintOrder(Pack.BillType);
            if (billnumberId == -1)
            {
                return canprintnew;
            }
            else
            {
                bool ifDraft = Convert.ToBoolean((Pack.Form.ServerContext)["ifDraft"]);
                return (ifDraft && canprintdraft) || (!ifDraft && canprintorder);
            }
        }

        /// <summary>
        /// 单据保存后是否需要打印
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected bool IsPrintTipRequired(IHashObject data)
        {

            // Returns false when the user has neither print nor report rights; otherwise it is
            // true when both skip settings are on, or when the setting matching the flag is on (1
            // with orderskip, 0 with draftskip); orderskip alone with flag 0 gives false.
            int billtype = data.GetValue<int>("billtype");
            bool orderskip = UserConfig.BillPrintOrderSkip(billtype);
            bool draftskip = UserConfig.BillPrintDraftSkip(billtype);

            if ((!BillPrintLimitUtils.GetPrintLimit(Pack.BillType) && !BillPrintLimitUtils.GetReportLimit(Pack.BillType))) { return false; }//无权限不需要打印			
            if (draftskip && orderskip) { return true; }//草稿单及正式单都设置自动跳过打印			
            else if (orderskip && data.GetValue<int>("flag") == 1) { return true; }//设置正式单自动跳过打印且当前单为正式单			
            else if (draftskip && (data.GetValue<int>("flag") == 0)) { return true; }//设置草稿单自动跳过打印且当前单为草稿单
            else { return false; }
        }

        /// <summary>
        /// 给单据页面加载事件
        /// </summary>
        protected void InitFormLoaded()
        {
            // CreatePopup runs only once the form has loaded, when Pack's controls exist to hold
            // the print count control.
            Pack.Form.Loaded += (sender, e) =>
            {
                CreatePopup();  //打印数量控件放这里
            };
        }

        /// <summary>
        /// 显示凭证单据
        /// </summary>
        /// <param name="vourchbillid"></param>
        public void doShowVoucherBill(string vourchbillid)
        {
            // The older path looks up a page address by a fixed id, fails if none is found, forces
            // width 970 and keeps the returned height; the newer path opens SpecialtyUIVoucherBill
            // at 1024 x 600; both pass the same four parameters.
            if (!SysData.NewVoucherShow)
            {
                IHashObject url=CommonUtils.doReturnVchUrl(210);
                UIUtils.CheckError(url["url"]==null, "没有找到单据链接地址！");

                HashObject param = new HashObject();
                param.Add("showsourcebill", "1");//显示修改按钮
                param.Add("isquerymodify", "-1");//是否传递进入修改模式
                param.Add("queryauditatype", "1");//是否传递进来查账
                param.Add("BillnumberId", vourchbillid);

                url["width"]=970;
                Galbenia.Windows.Controls.PageManager.ShowModal(url["url"].ToString(), param,Convert.ToDouble(url["width"]), Convert.ToDouble(url["height"]));
            }
            else
            {
                SpecialtyUIVoucherBill ui = new SpecialtyUIVoucherBill();
                ui.PageParams.Add("showsourcebill", "1");//显示修改按钮
                ui.PageParams.Add("isquerymodify", "-1");//是否传递进入修改模式
                ui.PageParams.Add("queryauditatype", "1");//是否传递进来查账
                ui.PageParams.Add("BillnumberId", vourchbillid);
                ui.Width = 1024;
                ui.Height = 600;
                ui.ShowModal();
            }
        }

        protected virtual void InitSelectors(XWSelectorEdit[] selectors, CarpaServer.Common.Proxy.BillType billtype)
        {
            // Null entries (controls the bill lacks) are skipped; every other selector is cast to
            // BaseTypeSelector and given the bill type number.
            foreach (XWSelectorEdit selector in selectors)
            {
                if (selector != null)
                {
                    ((BaseTypeSelector)selector.Selector).BillType = Convert.ToInt32(billtype);
                    // Only the selector named "denominated" (any case) of the three unit selector
                    // kinds gets the Sell caption type; the others keep their default.
                    if (selector.Selector is BTypeSelector && selector.Selector.OwningEdit.Name.ToLower() == "denominated")
                    {
                        ((BTypeSelector)selector.Selector).captionType = BtypeTypeEnum.Sell;
                    }
                    else if (selector.Selector is BKTypeSelector && selector.Selector.OwningEdit.Name.ToLower() == "denominated")
                    {
                        ((BKTypeSelector)selector.Selector).captionType = BtypeTypeEnum.Sell;
                    }
                    else if (selector.Selector is BGTypeSelector && selector.Selector.OwningEdit.Name.ToLower() == "denominated")
                    {
                        ((BGTypeSelector)selector.Selector).captionType = BtypeTypeEnum.Sell;
                    }
                }
            }
        }

        //单据表格控件实现
        public virtual void InitlizeIniBillGrid(DataGrid grid) {
            //初始化网格不允许导出数据
            (grid as XWGrid).AllowExport = false;
        }
        //单据选取器回车过后要实现的方法
        public virtual void AfterEnterPress(object sender, EnterPressEventArgs e, IHashObject data) {

        }

        //优惠券类型选择器选出的行数据填入表格前的处理
        public virtual void SetSelectedRowData(ref IHashObject rowdata, IHashObject currentrowdata)
        {
            // A picked coupon type fills the row without a coupon code and with qty null, so codes
            // and quantity come only from the coupon code selector; the panel is then rebuilt from
            // the row.
            rowdata["couponcode"] = "";//优惠券编码不回填
            rowdata["qty"] = null;

            //表格数据改变,责任UI也改变
            this.CouponPanelRunner.CouponPanelLoadData(rowdata);

        }

        /// <summary>
        /// 获取单据数据
        /// </summary>
        /// <returns></returns>
        protected virtual IHashObject GetFormData()
        {
            // The deep clone keeps the totals written below out of the form's own data.
            IHashObject data = Form.SaveData(false, true).Clone(true);
            // totalinmoney mirrors ntotalinmoney, defaulting to 0.
            data["totalinmoney"] = data.GetValue<decimal>("ntotalinmoney", 0);
            data["totalqty"] = data.GetValue<decimal>("totalqty", 0);//实际"销售数量" 
            // Only the "details" grid is summed: rows with costtotal 10 and 5.5 and qty 2 and 1
            // give 15.5 for both ntotalmoney and totalmoney, and 3 for totalqty, replacing the
            // value set above; an absent list gives 0.
            HashObjectList products = data.GetValue<HashObjectList>("details", new HashObjectList());
            decimal nptotal = 0;
            decimal nptotalqty = 0;
            foreach (IHashObject product in products)
            {
                nptotal += product.GetValue<decimal>("costtotal", 0);
                nptotalqty += product.GetValue<decimal>("qty", 0);
            }
            data["ntotalmoney"] = nptotal;
            data["totalmoney"] = nptotal;
            data["totalqty"] = nptotalqty;
            return data;
        }

        /// <summary>
        /// 单据数据的验证
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected virtual bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
           // The checks run in a fixed order and the first that CheckAlert reports stops the save,
           // focuses its control and returns false; each check applies only when the form has that
           // control.
           if (UIUtils.CheckAlert(pack.BillCode != null && string.IsNullOrEmpty(data.billcode), "单据编号不能为空！"))
            {
                pack.BillCode.Focus();
                return false;
            }
            else if (UIUtils.CheckAlert(pack.BillDate != null && data.billdate == DateTime.MinValue, "单据日期不能为空！"))
            {
                pack.BillDate.Focus();
                return false;
            }
            else if (UIUtils.CheckAlert(pack.Subsite != null && SysData.IfSType && string.IsNullOrEmpty(data.stypeid), "分支机构不能为空!"))
            {
                pack.Subsite.Focus();
                return false;
            }
            else if (UIUtils.CheckAlert(pack.Employee != null && string.IsNullOrEmpty(data.etypeid), "经手人不能为空！"))
            {
                pack.Employee.Focus();
                return false;
            }
            else if (UIUtils.CheckAlert(pack.Department != null && string.IsNullOrEmpty(data.dtypeid), "部门不能为空！"))
            {
                pack.Department.Focus();
                return false;
            }
            else
            {
                // For bill types 423 and 424, Btype and Denominated are required only when
                // fromtype is 2; for other types they are required whenever the control is enabled
                // or not read-only.
                if (data.billtype == 423 || data.billtype == 424)//销售单
                {
                    if (UIUtils.CheckAlert(pack.Btype != null && data.fromtype == 2 && string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                    {
                        pack.Btype.Focus();
                        return false;
                    }
                    if (UIUtils.CheckAlert(pack.Denominated != null && data.fromtype == 2 && string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                    {
                        pack.Denominated.Focus();
                        return false;
                    }
                }
                else {//非销售单的单据
                    if (UIUtils.CheckAlert(pack.Btype != null && (pack.Btype.IsEnabled||!pack.Btype.IsReadOnly) && string.IsNullOrEmpty(data.dealbtypeid), "往来单位不能为空！"))
                    {
                        pack.Btype.Focus();
                        return false;
                    }
                    if (UIUtils.CheckAlert(pack.Denominated != null && (pack.Denominated.IsEnabled || !pack.Denominated.IsReadOnly)  && string.IsNullOrEmpty(data.btypeid), "结算单位不能为空！"))
                    {
                        pack.Denominated.Focus();
                        return false;
                    }
                }
                
                
                // Warehouse, out-warehouse and in-warehouse ids are required for each of those
                // controls the form has.
                if (UIUtils.CheckAlert(pack.stockEdit != null && string.IsNullOrEmpty(data.ktypeid), "仓库不能为空！"))
                {
                    pack.stockEdit.Focus();
                    return false;
                }
                else if (UIUtils.CheckAlert(pack.stockOutEdit != null && string.IsNullOrEmpty(data.outktypeid), "调出仓库不能为空！"))
                {
                    pack.stockOutEdit.Focus();
                    return false;
                }
                else if (UIUtils.CheckAlert(pack.stockInEdit != null && string.IsNullOrEmpty(data.inktypeid), "调入仓库不能为空！"))
                {
                    pack.stockInEdit.Focus();
                    return false;
                }
                else if (UIUtils.CheckAlert(pack.Atype != null && (pack.Atype.IsEnabled || !pack.Atype.IsReadOnly) && (data.nid == 0 || string.IsNullOrEmpty(Pack.Atype.Text)) && data.ntotalinmoney != 0, "账户不能为空！"))
                {
                    pack.Atype.Focus();
                    return false;
                }
                else if (UIUtils.CheckAlert(data.details != null && data.details.Count == 0, "没有填写优惠券！"))
                {
                    pack.Grid.Focus();
                    pack.Grid.SelectedRowIndex = 0;
                    pack.Grid.FocusSelectedRowColumn("usercode");
                    return false;
                }
                else if (UIUtils.CheckAlert(data.detailsin != null && data.detailsin.Count == 0, "没有填写入库优惠券！"))
                {
                    pack.GridIn.Focus();
                    pack.GridIn.SelectedRowIndex = 0;
                    pack.GridIn.FocusSelectedRowColumn("usercode");
                    return false;
                }
                else if (UIUtils.CheckAlert(data.detailsout != null && data.detailsout.Count == 0, "没有填写出库优惠券！"))
                {
                    pack.GridOut.Focus();
                    pack.GridOut.SelectedRowIndex = 0;
                    pack.GridOut.FocusSelectedRowColumn("usercode");
                    return false;
                }
            }
            // The subclass header hook runs only after every built-in check has passed.
            if(!doSaveCheckHeadByBill(data)) return false;
            return true;
        }

        protected virtual bool doSaveCheckHeadByBill(CarpaClient.Vch.Bill data) { return true;}

        /// <summary>
        /// 单据表体数据验证
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        protected virtual bool doSaveCheckDetails(IHashObject bill)
        {
            // 货品录入检验
            IList details = bill.GetValue<HashObjectList>("details");
            // Only the "details" rows are checked; __rowIndex is 0-based, so row index 2 gives the
            // message for row 3.
            for (int i = 0; details != null && i < details.Count; i++)
            {
                IHashObject row = details[i] as HashObject;
                int rowindex = row.GetValue<int>("__rowIndex", 0);
                string namederror = string.Format("第{0}行优惠券没有填写", rowindex+1);
                // A missing couponcode alerts and returns whatever FocusColumn returns, after
                // moving the cursor to that row's couponcodesel cell in the main grid.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.GetValue<string>("couponcode", "")), namederror + "券编码！"))
                    return CursorControl.FocusColumn((XWGrid)Pack.Grid,"couponcodesel", rowindex);
                // The per-row subclass hook runs after the row's coupon code check passes.
                if (!doSaveCheckDetailsByBill(row, rowindex)) return false;
            }
            return true;
        }

        //校验表格的内容
        protected virtual bool doSaveCheckDetailsByBill(IHashObject row, int rowindex) { return true; }

        //每种单据重写修改此处
        /// <summary>
        /// 单据的保存操作
        /// </summary>
        /// <param name="flag"></param>
        public virtual void doVaildata(int flag)
        {
            // The main grid is rebound to its own SaveData before the form snapshot is taken.
            if (Pack.Grid != null) Pack.Grid.DataSource = Pack.Grid.SaveData();
            // The snapshot carries the summed totals; atid is fixed at 0, flag holds the save or
            // post choice, and isini defaults to "0".
            IHashObject data_ = GetFormData();
            data_["atid"] = 0;
            data_["flag"] = flag;
            data_["isini"] = pack.isini.Value == null ? "0" : pack.isini.Value;

            // The form stays disabled from here until a check fails, the user cancels, or
            // AfterSaveBill or Reload re-enables it.
            Pack.Form.IsEnabled = false;
            // The typed Bill built from the snapshot is used for the header checks; the raw
            // snapshot is used for the detail checks and the save.
            var bill = new AppBillUtils(Pack).GetBill<Vch.Bill>(data_);
            if (!doSaveCheck(bill) || !doSaveCheckDetails(data_))//不对单据数据进行保存
            {
                Pack.Form.IsEnabled = true;
                return;
            }

            // With the accounting system, the form is re-enabled so the cursor can move to an
            // empty counter account before the error, then disabled again.
            if (SysData.isuseacsystem)//启用会计系统检验往来科目是否为空
            {
                Pack.Form.IsEnabled = true;
                if (!SysData.aloneusebsys && Pack.Atypeid1CanSelect != null && Pack.Atypeid1CanSelect.DisplayField != null && (Pack.Atypeid1CanSelect.Value == null || Pack.Atypeid1CanSelect.Value.ToString() == string.Empty))
                {
                    CursorControl.CheckControl(Pack.Atypeid1CanSelect);
                    UIUtils.CheckError(true, "往来科目为空！");
                }
                Pack.Form.IsEnabled = false;
            }

            // Atypeid1CanSelect is read only when the form has it. This runs even when the accounting
            // system is off.
            if (pack.Atypeid1CanSelect != null)
            {
                data_["atypeid1"] = pack.Atypeid1CanSelect.Value;
                data_["atypeid1name"] = pack.Atypeid1CanSelect.Text;
            }
            // atypeid2 is overwritten only when the snapshot already has that key, and then
            // Atypeid2CanSelect is read without a null check.
            if (data_.ContainsKey("atypeid2"))
            {
                data_["atypeid2"] = pack.Atypeid2CanSelect.Value;
                data_["atypeid2name"] = pack.Atypeid2CanSelect.Text;
            }

            //多账户时校验各账户金额之和与收付款金额是否一致
            if (data_.ContainsKey("multatype"))
            {
                // With more than one account, the account amounts must add up to ntotalinmoney:
                // 300 + 200 against 500 passes and sets ifmulaccount 1, while 300 + 150 alerts,
                // re-enables the form and stops.
                IList multatype = (IList)data_["multatype"];
                if (multatype != null && multatype.Count > 1)
                {
                    decimal sum = 0;
                    decimal inmoney = data_.GetValue<decimal>("ntotalinmoney", 0);
                    foreach (var atype in multatype)
                    {
                        sum += ((IHashObject)atype).GetValue<decimal>("ntotalmoney", 0);
                    }
                    if (sum != inmoney)
                    {
                        Pack.Form.IsEnabled = true;
                        UIUtils.CheckAlert(true, "多账户收付款金额的和与收付款金额值不一致，请核实修改后再保存！");
                        return;
                    }
                    data_["ifmulaccount"] = 1;
                }
            }

            // flag 0 fills the confirm with the save wording, and any other flag with the post
            // wording.
            string message = "请您确定是否{0}？\n\n请注意：在您确定之后，系统还会将这张单据进行一遍常规检查。  \n";
            MessageBox.Confirm(string.Format(message, flag == 0 ? "要将本张单据保存" : "进行审核过账"), isConfirm =>
            {
                DebugUtils.Log(data_);
                if (isConfirm)
                {
                    // On confirm the save goes to the service with AfterSaveBill as callback, and
                    // the form stays disabled until that callback runs; on cancel it is
                    // re-enabled.
                    Service.SaveBill(data_, AfterSaveBill);
                }
                else
                {
                    Pack.Form.IsEnabled = true;
                }
            });
        }

        /// <summary>
        /// 单据保存后的处理
        /// </summary>
        /// <param name="data"></param>
        public virtual void AfterSaveBill(IHashObject data)
        {
            // A non-"ok" type with a message: "recode" offers a new code from GetBillCode on
            // confirm and re-enables the form either way; any other type alerts, re-enables and
            // returns.
            if (data.ContainsKey("type") && data.GetValue<string>("type", "") != "ok" && !string.IsNullOrEmpty(data.GetValue<string>("message", "")))
            {
                if ((data.GetValue<string>("type", "")) == "recode")
                {
                    string msgsave = data.GetValue<string>("message") + "\n  1.[确定]系统自动生成新编号\n  2.[取消]手动修改编号";
                    MessageBox.Confirm(msgsave, (isConfirm) =>
                    {
                        if (isConfirm)
                        {
                            IHashObject para = data.GetValue<HashObject>("bill", new HashObject());
                            Service.GetBillCode(para, result => Pack.BillCode.Text = result);
                        }
                        Pack.Form.IsEnabled = true;
                    }
                            );
                }
                else
                {
                    UIUtils.CheckAlert(true, data.GetValue<string>("message"));
                    Pack.Form.IsEnabled = true;
                    return;
                }
            }
            // An "ok" result with a message is shown first; after it, IsPrintTipRequired on
            // newbill and a page isini other than "1" lead to the print prompt, otherwise straight
            // to Reload.
            if (data.ContainsKey("type") && data.GetValue<string>("type", "") == "ok" && !string.IsNullOrEmpty(data.GetValue<string>("message")))
            {
                string msg = data.GetValue<string>("message");
                MessageBox.Show(msg, () =>
                {
                    if (IsPrintTipRequired((IHashObject)data["newbill"]) && ((PageAction)this).PageParams.GetValue<string>("isini", "0") != "1")
                    {
                        string printmss = "是否打印该张单据？";
                        MessageBox.Confirm(printmss, (isConfirm) =>
                        {
                            if (isConfirm)
                            {
                                // Printing keeps the form disabled while it sets BillNumberId from
                                // the result and tags the print button.
                                Form.IsEnabled = false;
                                Pack.BillNumberId.Value = (data).GetValue<int>("billnumberid");
                                ((Button)Pack.btnPrint).Tag = data as Vch.Bill;
                                HiddenField temphidden=null;
                                // Any earlier hidRelategivebill field and btnReload button are
                                // removed before new ones are made, so the form holds one of each.
                                if (pack.btnPrint.Form.FindControl<HiddenField>("hidRelategivebill") != null) pack.btnPrint.Form.RemoveControl(pack.btnPrint.Form.FindControl<HiddenField>("hidRelategivebill"));
                                temphidden = pack.btnPrint.Form.CreateControl<HiddenField>();
                                temphidden.Name = "hidRelategivebill";
                                temphidden.Tag = null;
                                Button tempbtn = null;
                                if (pack.btnPrint.Form.FindControl<Button>("btnReload") != null) pack.btnPrint.Form.RemoveControl(pack.btnPrint.Form.FindControl<Button>("btnReload"));
                                tempbtn = pack.btnPrint.Form.CreateControl<Button>();
                                // The hidden reload button carries the save result in its Tag;
                                // clicking it runs doReload.
                                tempbtn.Name = "btnReload";
                                tempbtn.Click+=new EventHandler(doReload);
                                tempbtn.Tag = data;
                                tempbtn.Text = "1";
                                tempbtn.Visibility = Visibility.Collapsed;
                                // Print and export are allowed on the report before the print
                                // button is clicked, and the form is re-enabled after the click.
                                ReportAction tempreport = Pack.btnPrint.Action as ReportAction;
                                tempreport.AllowPrint = true;
                                tempreport.AllowExport = true;
                                Pack.btnPrint.DoClick();
                                Pack.btnPrint.IsEnabled = true;
                                Pack.Form.IsEnabled = true;
                            }
                            else
                            {
                                // Declining the print prompt reloads the saved bill at once.
                                Reload(data);
                            }

                        });
                    }
                    else
                    {
                        Reload(data);
                    }
                });
            }
        }

        public void doReload(object sender, EventArgs e)
        {
            // The button's Tag is the save result whose "newbill" entry Reload binds.
            Button btn = sender as Button;
            Reload(btn.Tag as HashObject);
        }

        //单据保存（载入）后的值，个别单据会复写此方法
        protected virtual void Reload(IHashObject data)
        {
            //按照单头单体模式加载数据到界面
            Pack.Form.DataSource = (IHashObject)data["newbill"];
            // After newbill is bound, the form is re-enabled and the accounts refreshed; a page
            // opened with showsourcebill 1 closes.
            Pack.Form.IsEnabled = true;
            _refreshUI();
            if (Pack.Form.PageParams.GetValue<int>("showsourcebill") == 1)
            {
                Pack.Form.Close();
            }
            // The print limit is reset with -1, so the new-bill print setting applies to the page.
            BillPrintLimitUtils.SetBillPrintLimit(Pack, GetPrintConfig(-1));
            // Floating popups and the print count control left from the old bill are cleared.
            FloatingControlImplement.ClearAllPopup(Pack.Form);
            ClientBillUtils.ClearPrintCountControl(Pack);

            //销售单结算单位无权限查看时置灰
            if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "423,424,425,426") && UserConfig.BtypeIsReadonly)
            {
                //不能修改往来单位和结算单位
                if (Pack.Denominated != null) Pack.Denominated.IsEnabled = false;
            }
        }

        //优惠券UI单击确定选中优惠券
        public virtual void CouponOutAfterCouponCodeSelector(SelectorSelectedEventArgs e, Galbenia.Windows.Controls.DataGrid grid, System.Collections.IList data, bool ifMult)
        {
            // Builds two maps keyed by __rowIndex: row data, and couponid with -1 for rows without
            // a coupon.
            if (data == null) return;
            IList rows = grid.SaveData();
            Dictionary<int, IHashObject> rowPair = new Dictionary<int, IHashObject>();//选取货品所在行及对应行数据
            Dictionary<int, int> rowCouponPair = new Dictionary<int, int>();//行号与货品id对
            int rwindex = -1;
            foreach (IHashObject row in rows)
            {
                rwindex = row.GetValue<int>("__rowIndex", -1);
                rowPair.Add(rwindex, row);
                rowCouponPair.Add(rwindex, row.GetValue<int>("couponid", -1));
            }
            // Missing indexes below the highest one are filled with empty rows marked -1: rows 0
            // and 3 give new entries 1 and 2, so later steps can place coupons in gaps.
            if (rowPair.Count > 0)
            {
                for (int i = 0; i < rowPair.Keys.Max(); i++)
                {
                    if (!rowPair.ContainsKey(i))
                    {
                        rowPair.Add(i, new Carpa.Collections.HashObject());
                        rowCouponPair.Add(i, -1);
                    }
                }
            }

            IList couponlist;
            if (ifMult)
            {
                // With ifMult, the selector action's multSelectedData is processed instead of the
                // single data list.
                couponlist = ((e.Form.Action as CouponCodeSelectorAction)).multSelectedData;
            }
            else
            {
                couponlist = data;
            }
            int tempcouponid = 0;
            string tempCouponCodes = string.Empty;
            string tempexplain = string.Empty;
            int tempQty = 0;

            int selectedRowIndex = grid.SelectedRowIndex;//当前行号

            int tempFocusnRowIndex = 0;
            if (grid != null)
            {
                foreach (IHashObject temprow in couponlist)
                {
                    tempcouponid = temprow.GetValue<int>("couponid", 0);
                    // A couponid that no row holds yet becomes a new row with qty 1; a couponid
                    // already in a row is merged into that row in the else branch.
                    if (!rowCouponPair.ContainsValue(tempcouponid))
                    {
                        
                        #region 无货品行数据，重构加单行
                        var newdata = new HashObject();
                        temprow.CopyTo(newdata);
                        newdata["qty"] = 1;

                        newdata["fromtype"] = temprow.GetValue<int>("fromtype", 0);

                        // CouponOutGift bills skip pricing, the out date and expiry for new rows.
                        if (!(this.Pack.BillType == CarpaServer.Common.Proxy.BillType.CouponOutGift))//销售赠送单不计价格
                        {
                            // A FromType choice other than "2" zeroes price and total; otherwise
                            // coupontype 3 takes price and total from GetCouponTotal, and a row
                            // that already has a price sets costtotal to that price (qty is 1).
                            if (Pack.Form.FindControl<Galbenia.Windows.Controls.RadioButtonList>("FromType") != null && Pack.Form.FindControl<Galbenia.Windows.Controls.RadioButtonList>("FromType").Value!= null && Pack.Form.FindControl<Galbenia.Windows.Controls.RadioButtonList>("FromType").Value.ToString() != "2")
                            {
                                newdata["price"] = 0;
                                newdata["costtotal"] =0;
                            }
                            else if (newdata.GetValue<int>("coupontype", -1) == 3)
                            {
                                IHashObject data1 = Service.GetCouponTotal(newdata.GetValue<int>("couponid"));
                                newdata["price"] = data1.GetValue<decimal>("price");
                                newdata["costtotal"] = data1.GetValue<decimal>("price");
                            }
                            else if (!string.IsNullOrEmpty(newdata.GetValue<string>("price",string.Empty)))
                            {
                                newdata["costtotal"] = newdata.GetValue<decimal>("price");
                            }

                            newdata["outdatetime"] = Pack.BillDate.Text;

                            // When both invalidtype and invalidstartdatetype are 2, expiry is the
                            // out date plus invalidterm years, months or days (term type 1, 2 or
                            // 3) minus one day; a 3-month term ends the day before the same date
                            // three months on.
                            if (newdata.GetValue<int>("invalidtype",0) ==2 && newdata.GetValue<int>("invalidstartdatetype",0)==2 && !string.IsNullOrEmpty(newdata.GetValue<string>("outdatetime")))
                            {
                                int tempnum = newdata.GetValue<int>("invalidterm", 0);//数量
                                int tempcounttype = newdata.GetValue<int>("invalidtermtype", 0);//数量单位
                                DateTime tempday=newdata.GetValue<DateTime>("outdatetime");
                                switch (tempcounttype)
                                { 
                                    case 1:
                                        tempday = tempday.AddYears(tempnum);
                                        break;
                                    case 2:
                                        tempday = tempday.AddMonths(tempnum);
                                        break;
                                    case 3:
                                        tempday=tempday.AddDays(tempnum);
                                        break;
                                }
                                newdata["invaliddate"] = tempday.AddDays(-1).ToShortDateString().ToString();
                            }
                        }

                        // Placement: the selected row when it is empty or unknown; else the first
                        // empty row if any; else a new row appended at the highest index plus 1.
                        if (!rowCouponPair.ContainsKey(selectedRowIndex) || rowCouponPair[selectedRowIndex] == -1)//行数据为空
                        {
                            rowPair[selectedRowIndex] = newdata;//选货品数据
                            rowCouponPair[selectedRowIndex] = tempcouponid;
                            grid.ModifyRowData(selectedRowIndex, newdata, true);
                            tempFocusnRowIndex =selectedRowIndex;
                        }
                        else if (!rowCouponPair.ContainsValue(-1) && rowCouponPair[selectedRowIndex] != -1)
                        {
                            //没有空行，追加新行
                            int tempindex = rowCouponPair.Count == 0 ? 0 : rowCouponPair.Keys.Max() + 1;
                            rowPair.Add(tempindex, newdata);//选货品数据
                            rowCouponPair.Add(tempindex, tempcouponid);
                            grid.AppendRowData(newdata);
                            tempFocusnRowIndex = tempindex;
                        }
                        else if (rowCouponPair.ContainsValue(-1) && rowCouponPair[selectedRowIndex] != -1)//填入第一个空行
                        {
                            // The first key with -1, in the dictionary's enumeration order,
                            // receives the new row.
                            int tempindex = rowCouponPair.Where(item => item.Value.Equals(-1)).First().Key;
                            rowPair[tempindex] = newdata;//选货品数据
                            rowCouponPair[tempindex] = tempcouponid;
                            grid.ModifyRowData(tempindex, newdata, true);
                            tempFocusnRowIndex = tempindex;
                        }
                        #endregion

                    }
                    else
                    {
                        #region 查找到行相应值，更新相应字段
                        IHashObject temprowdata = new HashObject();
                        // The first row holding this couponid is used, but the selected row is
                        // preferred when it holds the same coupon.
                        int tempindexnow = rowCouponPair.Where(item => item.Value.Equals(tempcouponid)).First().Key;//返回行号
                        if (rowCouponPair.ContainsKey(selectedRowIndex) && rowCouponPair[selectedRowIndex] == temprow.GetValue<int>("couponid")) {
                            tempindexnow = selectedRowIndex;//当前行是相同优惠券时更新当前行
                        }
                        rowPair.TryGetValue(tempindexnow, out temprowdata);//返回行号对应的行数据
                        tempCouponCodes = temprow.GetValue<string>("couponcode", string.Empty);
                        tempQty = temprowdata.GetValue<int>("qty",0);//取到数量
                        tempexplain = rowPair[tempindexnow].GetValue<string>("couponcode", string.Empty);

                        // Codes are kept in one 'я'-joined string; "A1яA2" plus "A3" gives
                        // "A1яA2яA3" and qty 2 becomes 3, while a code already listed leaves both
                        // unchanged.
                        if (!tempexplain.Split(new char[] { 'я' }).Contains(tempCouponCodes))
                        {
                            if (!string.IsNullOrEmpty(temprowdata.GetValue<string>("couponcode", string.Empty)))
                            {
                                tempexplain = string.Join("я", tempexplain, temprow.GetValue<string>("couponcode", string.Empty));
                            }
                            else {
                                tempexplain = temprow.GetValue<string>("couponcode", string.Empty);
                            }
                            tempQty = tempQty + 1;
                        }
                        rowPair[tempindexnow]["couponcode"] = tempexplain;
                        rowPair[tempindexnow]["qty"] = tempQty;
                        if (!(this.Pack.BillType == CarpaServer.Common.Proxy.BillType.CouponOutGift))//销售赠送单不计价格
                        {
                            if (!string.IsNullOrEmpty(rowPair[tempindexnow].GetValue<string>("price", string.Empty)))//有价格
                            {
                                // Price wins: qty 3 at price 4 gives costtotal 12; with no price
                                // but a total, price = costtotal / qty.
                                rowPair[tempindexnow]["costtotal"] = tempQty * rowPair[tempindexnow].GetValue<decimal>("price");
                            }
                            else if (!string.IsNullOrEmpty(rowPair[tempindexnow].GetValue<string>("costtotal", string.Empty)))//无单价有总价
                            {

                                rowPair[tempindexnow]["price"] = rowPair[tempindexnow].GetValue<decimal>("costtotal") / tempQty;
                            }

                            // The out date is filled from the bill date only when the row has
                            // none.
                            if (string.IsNullOrEmpty(rowPair[tempindexnow].GetValue<string>("outdatetime")))
                            {
                                rowPair[tempindexnow]["outdatetime"] = Pack.BillDate.Text;
                            }


                            if (rowPair[tempindexnow].GetValue<int>("invalidtype", 0) == 2 && rowPair[tempindexnow].GetValue<int>("invalidstartdatetype", 0) == 2 && !string.IsNullOrEmpty(rowPair[tempindexnow].GetValue<string>("outdatetime")))
                            {
                                int tempnum = rowPair[tempindexnow].GetValue<int>("invalidterm", 0);//数量
                                int tempcounttype = rowPair[tempindexnow].GetValue<int>("invalidtermtype", 0);//数量单位
                                DateTime tempday = rowPair[tempindexnow].GetValue<DateTime>("outdatetime");
                                switch (tempcounttype)
                                {
                                    case 1:
                                        tempday = tempday.AddYears(tempnum);
                                        break;
                                    case 2:
                                        tempday = tempday.AddMonths(tempnum);
                                        break;
                                    case 3:
                                        tempday = tempday.AddDays(tempnum);
                                        break;
                                }
                                rowPair[tempindexnow]["invaliddate"] = tempday.AddDays(-1).ToShortDateString().ToString();
                            }
                            else {
                                // Coupons without a start-from-issue term take invaliddate
                                // straight from the picked row.
                                rowPair[tempindexnow]["invaliddate"] = temprow.GetValue<string>("invaliddate");
                            }
                        }
                        rowPair[tempindexnow]["fromtype"] = temprow.GetValue<int>("fromtype", 0);
                        grid.ModifyRowData(tempindexnow, rowPair[tempindexnow], true);
                        tempFocusnRowIndex = tempindexnow;
                        #endregion
                    }
                }

                //检测新增优惠券货品类型，组合联单类型选择面板
                this.CouponPanelRunner.CouponPanelLoadData(rowPair[tempFocusnRowIndex==-1?0:tempFocusnRowIndex]);
            }

        }

        //优惠券UI入库选优惠券
        public virtual void CouponInAfterCouponCodeSelector(SelectorSelectedEventArgs e, Galbenia.Windows.Controls.DataGrid grid, System.Collections.IList data, bool ifMult)
        {
            // Inbound picks are handled only when exactly one coupon is chosen and its code is
            // non-empty; the code is merged into the selected row's 'я' list as in the outbound
            // case.
            if (data == null) return;
            string backID = string.Empty;
            int tempQty = 0;

            IHashObject currentRow = grid.SelectedRowData;
            int selectedRowIndex = grid.SelectedRowIndex;
            if (grid != null && data.Count == 1)
            {
                if (string.IsNullOrEmpty((data[0] as IHashObject).GetValue<string>("couponcode", string.Empty))) return;//优惠券编码为空
                tempQty = currentRow.GetValue<int>("qty", 0);
                backID = currentRow.GetValue<string>("couponcode", string.Empty);

                //多券记录
                if (!backID.Split(new char[] { 'я' }).Contains((data[0] as IHashObject).GetValue<string>("couponcode", string.Empty)))
                {
                    if (!string.IsNullOrEmpty(currentRow.GetValue<string>("couponcode", string.Empty)))
                    {
                        backID = string.Join("я", backID, (data[0] as IHashObject).GetValue<string>("couponcode", string.Empty));
                    }
                    else
                    {
                        backID = (data[0] as IHashObject).GetValue<string>("couponcode", string.Empty);
                    }
                    tempQty = tempQty + 1;
                }
                currentRow["qty"] = tempQty;
                currentRow["couponcode"] = backID;

                // Pricing follows the same rule as doQtyChange: qty 2 at price 5 gives 10; with
                // only a total, 10 over qty 4 gives price 2.5.
                if (currentRow.GetValue<decimal?>("price") != null)//有价格
                {
                    currentRow["costtotal"] =( tempQty * currentRow.GetValue<decimal>("price"));
                }
                else if (currentRow.GetValue<decimal?>("costtotal") != null && tempQty!=0)//无单价有总价
                {

                     currentRow["price"] = (currentRow.GetValue<decimal>("costtotal") / tempQty);
                }
                grid.ModifyRowData(selectedRowIndex, currentRow, true);

                this.CouponPanelRunner.CouponPanelLoadData(currentRow);
            }
        }

        public virtual void _refreshUI()
        {
            // BillNumberId must hold an integer; -1 for a new bill just sets the edit state of the
            // account controls.
            GetMultAtype(Convert.ToInt32(Pack.BillNumberId.Value.ToString()));
        }

        public virtual void _refreshVisible() {
                // Without the draft-edit limit, the post button needs the pass limit and allowPass
                // "1"; with it, Limit.LIMIT_PASS is also required.
                if (!Vch.ClientBillUtils.GetDraftEditLimit((int)Pack.BillType))
                {
                    //添加对单据权限里'允许过帐'的判断
                    if (Vch.ClientBillUtils.GetVchPassLimit((int)Pack.BillType) && PageParams.GetValue<string>("allowPass", "0") == "1")
                    {
                        Pack.VaildataSave.IsVisible = true;
                        Pack.VaildataSave.IsEnabled = true;
                    }
                }
                else
                {
                    if (Vch.ClientBillUtils.GetVchPassLimit((int)Pack.BillType) && Limit.LIMIT_PASS && PageParams.GetValue<string>("allowPass","0")=="1")
                    {
                        Pack.VaildataSave.IsVisible = true;
                        Pack.VaildataSave.IsEnabled = true;
                    }
                }
                Galbenia.Windows.Controls.IControl[] controls = new Galbenia.Windows.Controls.IControl[] {Pack.LoadAuditBill,Pack.LoadDraft,Pack.VaildataDraft,Pack.VaildataSave };
                
                // Each of the four buttons the form has stays visible only if it is enabled, so a
                // disabled load or save button is hidden.
                foreach (var item in controls.Where(item => null != item))
                {
                    item.IsVisible = item.IsEnabled && item.IsVisible;
                }
        }

        /// <summary>
        /// 更改多个控件的状态
        /// </summary>
        /// <param name="controles"></param>
        public virtual void BatchEnabled(Galbenia.Windows.Controls.IControl[] controles, bool isEnabled)
        {
            // Null controls are skipped; number edits and non-text controls toggle IsEnabled,
            // while other text edits toggle IsReadOnly.
            foreach (Galbenia.Windows.Controls.IControl control in controles.Where(item => null != item))
            {
                if (control is Galbenia.Windows.Controls.ITextEditControl)
                {
                    if (control is Galbenia.Windows.Controls.NumberEdit)
                    {
                        control.IsEnabled = isEnabled;
                        continue;
                    }
                    // The account selector toggles both read-only and enabled, so it matches the
                    // lock state set by GetMultAtype.
                    if (control.Name == "Atype")//账户
                    {
                        ((Galbenia.Windows.Controls.XWSelectorEdit)control).IsReadOnly = !isEnabled;
                        ((Galbenia.Windows.Controls.XWSelectorEdit)control).IsEnabled = isEnabled;
                        continue;
                    }
                    // The employee is left alone when billeditemployee is "1" for any user other
                    // than "00001", and BillCode when nobillcode is "1".
                    if (control.Name == "Employee" && this.Pack.UserConfigHash.GetValue<string>("billeditemployee") == "1" && this.Pack.UserConfigHash.GetValue<string>("userid") != "00001")
                    {
                        continue;
                    }
                    if (control.Name == "BillCode" && this.Pack.UserConfigHash.GetValue<string>("nobillcode") == "1")
                    {
                        continue;
                    }
                    // Without LIMIT_UPDATE_BILLDATE the date is forced read-only even when
                    // isEnabled is true.
                    if (control.Name == "BillDate" && !Limit.LIMIT_UPDATE_BILLDATE)
                    {
                        ((Galbenia.Windows.Controls.DateEdit)control).IsReadOnly = true;
                        continue;
                    }
                    //过程中用控件统一操作属性
                    (control as Galbenia.Windows.Controls.ITextEditControl).IsReadOnly = !isEnabled;
                    
                }
                else
                {
                    control.IsEnabled = isEnabled;
                }
            }
        }

        /// <summary>
        /// Shows a saved bill's print count on the page once it is loaded (a new bill, -1, has none),
        /// as the print count control of the bill pages.
        /// </summary>
        protected void CreatePopup()
        {
            string billNumberId = Pack.BillNumberId.Value.ToString();
            if (billNumberId == "-1") return;
            PrintService print = new PrintService();
            // The print service reuses the bill service's RequestId, and the print count control
            // is created in the callback once the count arrives.
            print.Service.RequestId = Service.RequestId;
            print.Service.GetBillPrintCount(billNumberId, Pack.BillTypeEdit.Value.ToString(), printCount =>
            {
                ClientBillUtils.CreatePrintCountControl(Pack, printCount);
            });
        }
    }
}
