/*
 * Drives the payment bill page. Initialize hooks the selectors' enter-key handlers and grid row
 * deletion. _refreshUI enables or locks header controls from the hidden read-only flag and the
 * "isallchange" parameter, then scans grid rows for a relevancebillid to set FromOrderBill, which
 * later limits cell editing. The vendor, branch and employee selector handlers build a query from
 * the header's Denominated, Subsite and Currency values, ask the service for payable figures and
 * show them through doGetBtypeArApTotal. Saving chains the base check, the settle-by-bill check
 * and the shared detail check. Loading orders is refused while a preference amount or manually
 * entered account rows exist.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using Carpa.Silverlight.Framework;
using System.Windows;
using System.Windows.Controls;
using System.IO.IsolatedStorage;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using Carpa;
using System.Windows.Threading;
using CarpaClient.Vch.Extensions;

namespace CarpaClient.Vch
{
    public class PayBillAction : MoneyBillAction<PayBillForm, PayBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //根据客商类型选择而填充应收应付
            (Form.Btype.Selector as BaseTypeSelector).AfterEnterPress = doBtypeSelectorEnterPress;
            (Form.Denominated.Selector as BaseTypeSelector).AfterEnterPress = doBtypeSelectorEnterPress;
            (Form.Subsite.Selector as BaseTypeSelector).AfterEnterPress = doStypeSelectorEnterPress;
            (Form.Employee.Selector as BaseTypeSelector).AfterEnterPress = doEmployeeSelectorEnterPress;
            // Row deletion is routed to Grid_RowDeleting, which comes from the base class.
            Form.Grid.RowDeleting += Grid_RowDeleting;
        }
        /// <summary>
        /// 此处统一存放单据的界面控制逻辑
        /// </summary>
        public override void _refreshUI()
        {
            PayBillForm gform = Form;
            string readonlyvalue = gform.hdnGridReadOnly.Value.ToString();
            bool IsEnable = readonlyvalue != "1";
            // An "isallchange" parameter of 1 overrides the read-only flag, so a bill already
            // posted can still be edited when it is modified after posting.
            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                IsEnable = true;
            }
            var UIControls = new IControl[] {
                        gform.BillDate, gform.BillCode, gform.Employee, gform.Subsite,
                        gform.Department, gform.Btype, gform.Explain,gform.Comment, gform.ShowHeadDetail,
                gform.Preference,
                gform.btnBalance,gform.UserCodeOrFullName,gform.QueryFilter,gform.QueryPtype,
                gform.btnSendMessage,gform.LoadAuditBill,gform.LoadDraft,gform.VaildataDraft,gform.VaildataSave,
                gform.Denominated,gform.Currency,gform.Atypeid1CanSelect
            };
            // The same IsEnable value also sets the grid, close button and audit marker just
            // below, but the close button and audit marker take the opposite value, so they show
            // only when the bill is locked.
            BatchEnabled(UIControls, IsEnable);
            gform.Grid.IsReadOnly = (!IsEnable);
            gform.btnClose.IsEnabled = !IsEnable;
            gform.auditBill.IsVisible = !IsEnable;
            if (IsEnable) RateVisible();//新建或修改界面
            this.Form.UserCodeOrFullName.IsVisible = true;
            this.Form.QueryFilter.IsVisible = true;
            this.Form.QueryPtype.IsVisible = true;
            // FromOrderBill is reset and the query controls are shown again before the scan, so
            // each refresh works out the order-origin state from the current rows alone.
            FromOrderBill = false;
            var gridData = this.Form.Grid.SaveData();

            if (gridData != null)
            {
                if (gridData.Count == 0)
                {
                    FromOrderBill = false;
                    this.Form.UserCodeOrFullName.IsVisible = true;
                    this.Form.QueryFilter.IsVisible = true;
                    this.Form.QueryPtype.IsVisible = true;
                }
                foreach (HashObject o in gridData)
                {
                    // A row came from an order when its relevancebillid is neither 0 nor -1. The
                    // missing-key defaults also fall on those values, so rows without the key are
                    // treated as manual. The first such row hides the query controls, locks vendor
                    // and branch, and ends the scan.
                    if (o.GetValue<int>("relevancebillid", 0) != 0 && o.GetValue<int>("relevancebillid", -1) != -1)//订单选择带入保存状态下设置客商，分公司，往来金额类型不可更改。
                    {
                        FromOrderBill = true;
                        this.Form.UserCodeOrFullName.IsVisible = false;
                        this.Form.QueryFilter.IsVisible = false;
                        this.Form.QueryPtype.IsVisible = false;
                        this.Form.Btype.IsReadOnly = true;
                        this.Form.Subsite.IsReadOnly = true;
                        break;
                    }
                }
            }
            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                // This runs after the order scan, so the post-modification control rules see the
                // read-only state the scan has already set.
                ControlUIWhenModifyPostedBill();
            }
            // This applies only to a new bill (BillNumberId -1) when the config says the bill's
            // employee follows the operator, and the operator's ID is not "00001". The operator's
            // ID and name are written to the control, its text and the data controller, so display
            // and saved data agree.
            if (UserConfig.BillEditEmployee && UserInfo.UserID != "00001" && (int)this.Form.BillNumberId.Value == -1)//业务员需要与经办人一致
            {
                Form.Employee.Value = UserInfo.UserID;
                Pack.Employee.Text = UserInfo.UserName;
                Pack.Form.DataController.SetValue(this.Pack.Employee.DisplayField, UserInfo.UserName);
            }
        }

        /// <summary>
        /// 远程加载完毕, 实现绑定.
        /// </summary>
        /// <param name="billInfo"></param>
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            this.Form.Preference.IsVisible = true;
            if (billInfo != null && billInfo.Count > 0 && billInfo.ContainsKey("details"))
            {
                // When the loaded draft carries a "details" list, those rows decide which controls
                // stay available, in the same way as order-sourced rows.
                this.SetControlAvailabilityWhenLoadedOrderBill(billInfo["details"] as IList);
            }
        }

        private void RateVisible()
        {
            //如果启用外币开关，且单据表头选的币种不是本位币，才能修改汇率。
            var c = Form.Currency.SelectedItem as IHashObject;
            if (c != null)
            {
                // The rate is editable only when foreign currency is switched on and the selected
                // currency's cid, trimmed, is not "1". With no selected currency both properties
                // keep their previous values.
                this.Form.ExchangeRate.IsEnabled = SysData.IsForeignCurrency && (c["cid"].ToString().Trim() != "1");
                this.Form.ExchangeRate.IsReadOnly = !(SysData.IsForeignCurrency) && (c["cid"].ToString().Trim() != "1");
            }
        }

        public override void _doRefresh()
        {
            RateVisible();
        }
        protected override bool doSaveCheck(Bill data)
        {
            // The checks short-circuit in order, so a base failure skips the settlement check and
            // a settlement failure skips the detail check.
            return base.doSaveCheck(data) && this.CheckHeadData(data) && this.CheckDetailsData(data);
        }

        /// <summary>
        /// 检查表头数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool CheckHeadData(Bill data)
        {
            // A bill marked for settle-by-bill (ifbalance) must have BaLanceDetails filled in.
            // flag 1 gives the audit-and-post message and flag 0 the save message, and either case
            // alerts and stops the save.
            if (UIUtils.CheckAlert(data.flag == 1 && data.ifbalance && Form.BaLanceDetails.Value == null, "请先点击按单结算按钮，并确认后才能审核过账！"))
                return false;
            if (UIUtils.CheckAlert(data.flag == 0 && data.ifbalance && Form.BaLanceDetails.Value == null, "请先点击按单结算按钮，并确认后才能保存！"))
                return false;
            return true;
        }
        private bool CheckDetailsData(Bill data)
        {
            return CursorControl.CheckMoneyDetailsData(data, Form.Grid, Pack.BillType); //收付单用统一检查方法
        }
        #region 选择事件

        public void doLoading(object sender, EventArgs e)
        {


        }
        public void doEmployeeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject results)
        {
            if (results == null) return;//此处加空值判断，在组织选择后更换客商，避免空指针捕获
            if (string.IsNullOrEmpty(results["stypeid"].ToString()) || Form.Denominated.Value == null) return;
            // The header's Subsite wins when it is set. Otherwise the branch comes from the chosen
            // employee's stypeid, which has already been checked as non-empty above.
            string stypeid = (Form.Subsite.Value == null) ? results["stypeid"].ToString() : Form.Subsite.Value.ToString();
            IHashObject total = Service.GetBtypeArApTotalByCID(Form.Denominated.Value.ToString(), stypeid, Form.Currency.Value.ToString());
            doGetBtypeArApTotal(total);
        }

        public void doEmployeeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Both the counterparty and the branch are needed to query the totals. Without either
            // one the displayed totals are left unchanged.
            if ((Form.Denominated.Value == null) || (Form.Subsite.Value == null)) return;//此处加空值判断，在组织选择后更换客商，避免空指针捕获
            var total = Service.GetBtypeArApTotalByCID(Form.Denominated.Value.ToString(), Form.Subsite.Value.ToString(), Form.Currency.Value.ToString());
            doGetBtypeArApTotal(total);
        }
        public void doStypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject results)
        {
            if (results == null) return;//此处加空值判断，在组织选择后更换客商，避免空指针捕获
            if ((Form.Denominated.Value == null) || (Form.Subsite.Value == null)) return;
            var total = Service.GetBtypeArApTotalByCID(Form.Denominated.Value.ToString(), Form.Subsite.Value.ToString(), Form.Currency.Value.ToString());
            doGetBtypeArApTotal(total);
        }
        public void doStypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            if ((Form.Denominated.Value == null) || (Form.Subsite.Value == null)) return;//此处加空值判断，在组织选择后更换客商，避免空指针捕获
            var total = Service.GetBtypeArApTotalByCID(Form.Denominated.Value.ToString(), Form.Subsite.Value.ToString(), Form.Currency.Value.ToString());
            doGetBtypeArApTotal(total);
        }
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            if (result == null) return;//此处加空值判断，在组织选择后更换客商，避免空指针捕获
            // The selector's result object is changed in place and passed as the service query.
            // The stypeid default added here is replaced a few lines down by the header's Subsite
            // value.
            if (!result.ContainsKey("stypeid")) result["stypeid"] = "";
            // For any selector not named "denominated" (compared in lower case), typeid is
            // replaced with the row's denominatedid. This way the Btype selector also queries by
            // the counterparty that is billed.
            if ((sender as XWSelectorEdit).Name.ToLower() != "denominated")
            {
                result["typeid"] = result["denominatedid"];
            }
            result["stypeid"] = Form.Subsite.Value;
            //这儿以前是为了处理客商都半角对方币种的问题，现在去掉会导致回显结算币种不用
            //因为客商带的是半角对方的币，而表体用的是半角用币，因为客商带的币原币，导致半角用币和原币不一样，无法匹配订单。所以客商币种存的还是对方原币。
            result["cid"] = string.IsNullOrEmpty(result.GetValue<string>("cid")) ? Form.Currency.Value : result["cid"];
            result["dealbtypeid"] = Form.Btype.Value;
            IHashObject total = Service.GetArApFromBType(result);
            doGetBtypeArApTotal(total);
        }

        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            var select = (sender as XWSelectorEdit).Selector as BTypeSelector;
            IHashObject result = select.SelectedData as IHashObject;
            // The same query is built from the selector's SelectedData rather than from an
            // enter-key result, and the edit's name is taken from the event instead of the sender.
            if (!result.ContainsKey("stypeid")) result["stypeid"] = "";
            if ((e.Edit as XWSelectorEdit).Name.ToLower() != "denominated")
            {
                result["typeid"] = result["denominatedid"];
            }
            result["stypeid"] = Form.Subsite.Value;
            result["cid"] = string.IsNullOrEmpty(result.GetValue<string>("cid")) ? Form.Currency.Value : result["cid"];
            result["dealbtypeid"] = Form.Btype.Value;
            IHashObject total = Service.GetArApFromBType(result);
            doGetBtypeArApTotal(total);
        }
        public void doGetBtypeArApTotal(IHashObject result)
        {
            // A missing "aptotal" or "yftotal" is shown as 0, formatted to two decimals.
            Form.araptotal.Text = AppUtils.FormatNumberZero(result["aptotal"] ?? "0", 2);
            Form.ysyftotal.Text = AppUtils.FormatNumberZero(result["yftotal"] ?? "0", 2);
        }
        /// <summary>
        /// 单据保存时，显示此次客商应收应付情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGetBtypeArAp(object sender, EventArgs e)
        {
            // Nothing is shown in template mode, or when the bill uses auditing and its audit
            // value is not 2.
            if (Form.Grid.IsReadOnly)//模板模式
                return;
            if (Pack._auditFlag && Pack.AuditValue != 2)//不是未审状态
                return;
            string id = Convert.ToString(Form.Denominated.Value);
            string sid = Convert.ToString(Form.Subsite.Value);
            //表头的客商为空,则不做操作
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(sid))
                return;
            IHashObject o = new HashObject();
            o["btypeid"] = id;
            o["stypeid"] = sid;
            o["flag"] = "ap";
            o["cid"] = Form.Currency.Value.ToString();
            decimal bal = Service.GetBtypeArApByCID(o);
            // The grid's "total" column summary is used, and a missing summary counts as 0. With a
            // prior payable balance of 1000, a total of 300 and a preference of 50, the new amount
            // is 350 and the label reads 1000 before and 650 after.
            decimal total = Convert.ToDecimal(Form.FindControl<Galbenia.Windows.Controls.DataGrid>("Grid").FindColumn("total").SummaryValue ?? new decimal(0));
            decimal preference = Convert.ToDecimal(Form.Preference.Value);
            decimal newbal = total + preference;
            this.Form.BtypeArAp.IsVisible = true;
            this.Form.BtypeArAp.Text = "此前应付余额 ：" + Math.roundTo(bal, 2).toString() + "， 此后应付余额 ：" + Math.roundTo((bal - newbal), 2).toString();
            // A new timer is created on each call. Three seconds later its tick clears and hides
            // the label and stops that same timer, which it receives as the sender.
            DispatcherTimer d = new DispatcherTimer();
            d.Interval = TimeSpan.FromSeconds(3);
            d.Tick += (s1, e1) =>
            {
                SetBtypeArApLabelNoVisible(s1, e1);
            };
            d.Start();
        }
        public void SetBtypeArApLabelNoVisible(object sender, EventArgs e)
        {
            this.Form.BtypeArAp.IsVisible = false;
            this.Form.BtypeArAp.Text = "";
            ((DispatcherTimer)sender).Stop();
        }
        #endregion

        #region 工具条所有按钮事件入口

        /// <summary>
        /// 显示附加信息事件
        /// </summary>
        public void doXxxx(object sender, EventArgs e)
        {
            // Each of these toolbar wrappers runs the real action only when its button is visible
            // and enabled, so a shortcut cannot trigger a hidden or disabled command.
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }
        /// <summary>
        /// 修订事件
        /// </summary>
        public void doModiBill1(object sender, EventArgs e)
        {
            if (Form.modifyBill.IsVisible && Form.modifyBill.IsEnabled)
                doModiBill(sender, e);
        }
        /// <summary>
        /// 红冲事件
        /// </summary>
        public void doRedWord1(object sender, EventArgs e)
        {
            if (Form.RedWord.IsVisible && Form.RedWord.IsEnabled)
                doRedWord(sender, e);
        }
        public void dobtnPrintRecord1(object sender, EventArgs e)
        {
            if (Form.btnPrintRecord.IsVisible && Form.btnPrintRecord.IsEnabled)
                dobtnPrintRecord(sender, e);
        }
        public void dobtnBillLog1(object sender, EventArgs e)
        {
            if (Form.btnBillLog.IsVisible && Form.btnBillLog.IsEnabled)
                dobtnBillLog(sender, e);
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
            IHashObject opt = new HashObject();
            // The upload page gets the read-only flag, bill type, bill number and bill GUID
            // through its PageParams. billindextype is fixed at 0.
            opt["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            opt["billtype"] = Form.BillType.Value;
            opt["billindextype"] = 0;
            opt["billnumberid"] = Form.BillNumberId.Value;
            opt["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            opt.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // When the upload page returns OK, the attachment popup is cleared. Only if at least
            // one file was uploaded ("count" > 0) is the form marked changed and the popup
            // rebuilt.
            upAction.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                var result = upAction.GetUpData;
                if (result.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Over);
                }
            };
        }
        public void RateChange(object sender, EventArgs e)
        {
            //重新计算

            if (string.IsNullOrWhiteSpace(this.Form.ExchangeRate.Text))
            {
                // An empty rate box is set to 0, so the row recalculation below always works with
                // a numeric rate.
                this.Form.ExchangeRate.Value = 0;
            }
            IList gridData = this.Form.Grid.SaveData();
            for (int i = 0; i < gridData.Count; i++)
            {
                var line = (HashObject)gridData[i];
                if (line == null)
                {
                    continue;
                }
                else
                {
                    // Only rows with a non-empty total are recalculated. Each one is written back
                    // at its own index so the grid shows the new amounts.
                    if (!string.IsNullOrEmpty(line.GetValue<string>("total")))
                    {
                        GridCalcRunner.CalcNTotalSPChange(line);
                        this.Form.Grid.ModifyRowData(i, line);
                    }
                }
            }
            //重取联动数据
            doStypeSelectorSelected(null, null);
        }

        /// <summary>
        /// 币种变化时运行用户自定义代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            var exchangerate = Form.ExchangeRate.Text;
            //重取联动数据
            doStypeSelectorSelected(null, null);
        }
        /// <summary>
        /// 订单带入的收付明细行不可修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (FromOrderBill)
            {
                // On order-sourced bills only the ntotal column stays editable.
                e.Cancel = e.Column.DataField != "ntotal";
            }
            //修订过账后正常收付款单订单带入的收付明细
            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                // This assignment comes last, so when "isallchange" is 1 it replaces the
                // order-origin decision with the modify-state check for order-referenced rows.
                e.Cancel = this.CheckModifyState(EPublicBillState.ReferenceOrder);
            }
        }


       
        #endregion

        /// <summary>
        /// 检查表体中的行是否为带入订单产生
        /// </summary>
        internal void RowDeleted(object sender, EventArgs e)
        {
            // Once the grid has no rows left, the bill no longer counts as order-sourced. The
            // query controls come back and the preference amount can be edited again.
            if (this.Form.Grid.SaveData(true).Count == 0)
            {
                FromOrderBill = false;
                this.Form.UserCodeOrFullName.IsVisible = true;
                this.Form.QueryFilter.IsVisible = true;
                this.Form.QueryPtype.IsVisible = true;
                this.Form.Preference.IsEnabled = true;
            }
        }


        /// <summary>
        /// 保存按钮触发
        /// 因为基类无法修改所以将有关数据检查业务要求的代码直接在这里进行设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doVaildata(object sender, EventArgs e)
        {
            // The displayed payable total is copied into smsaraptotal before the base validation
            // runs, so the value that gets checked and saved is the one on screen.
            this.Form.smsaraptotal.Value = this.Form.araptotal.Text;
            base.doVaildata(sender, e);
        }
        /// <summary>
        /// 调用订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void LoadOrder(object sender, EventArgs e)
        {
            if (this.Form.Preference.Value != null)
            {
                // decimal.Parse is applied to the preference text, and any value other than 0
                // makes loading orders fail with an error.
                decimal Preferencenum = decimal.Parse(this.Form.Preference.Value.ToString());
                UIUtils.CheckError(Preferencenum != 0, "本单录入了优惠金额，不能调入订单！");
            }
            //判断是否存在手工选择账户的行，如果存在，则报错提示
            var gridData = this.Form.Grid.SaveData();
            for (int i = 0; i < gridData.Count; i++)
            {
                var curLine = gridData[i] as IHashObject;
                if (!string.IsNullOrWhiteSpace(curLine.GetValue<string>("usercode", string.Empty)) || !string.IsNullOrWhiteSpace(curLine.GetValue<string>("usercode", string.Empty)))
                {
                    //已经存在表体行
                    if (curLine.GetValue<int>("relevancebillid", 0) == 0 || curLine.GetValue<int>("relevancebillid", -1) == -1)//存在明细选择账户带入的明细,且明细check中最后一行也带入了信息，listsource中行数不为0.
                    {
                        UIUtils.CheckError(true, "表体不能存在手工选择账户记录，请删除后重试！");
                    }
                }
            }
            // Order loading is handed to the base class and uses this page's service proxy.
            this.LoadOrderBill(this.Service);
        }
        public PayBillAction(PayBillForm form) : base(form) { }
        public PayBillAction() {; }
        protected override PayBillForm CreateForm() { return GamlReader.LoadForm<PayBillForm>("Vch/PayBill.gaml"); }
    }
}
