namespace CarpaClient
{
    using Carpa;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Common;
    using CarpaClient.Vch;
    using System;
    using System.ComponentModel;

    public class ShowBillTraveler
    {
        private EShowBillModel showBillModel = EShowBillModel.None;
        private EShowModal eshowmodal = EShowModal.Modal;
        private int ifAudit = 999;
        private Form _form = new Form();

        public ShowBillTraveler(EShowBillModel _showBillModel = EShowBillModel.AuditBill)
        {
            this.showBillModel = _showBillModel;
        }

        public event AfterShowBillFormClosedHandler AfterShowBillFormClosed;

        public event AfterShowBillDoConfirmHandler AfterShowBillConfirm;

        public EShowModal EShowModal
        {
            get
            {
                return this.eshowmodal;
            }
            set
            {
                this.eshowmodal = value;
            }
        }

        public Form form
        {
            get
            {
                return this._form;
            }
        }

        public int IfAudit
        {
            get
            {
                return this.ifAudit;
            }
            set
            {
                this.ifAudit = value;
            }
        }

        private IHashObject GetShowBillPramas(IHashObject data, int billtype)
        {
            IHashObject param = new HashObject();
            param.Add("BillnumberId", data["billnumberid"]);
            param.Add("billnumberid", data["billnumberid"]);
            param.Add("showsourcebill", "1");
            param.Add("ifaudit", data.GetValue<string>("ifaudit", ""));
            param.Add("billtype", billtype);
            // Both helpers run on every call, and each checks the display mode itself, so at most
            // one of them adds keys for a given mode.
            this.GetAuditBillParams(param, data, billtype);
            this.GetDraftBillParams(param, data, billtype);
            return param;
        }

        private void GetAuditBillParams(IHashObject param, IHashObject data, int billtype)
        {
            if ((this.showBillModel == EShowBillModel.AuditBill) || (this.showBillModel == EShowBillModel.SourceBill))
            {
                param.Add("ischeck", "1");
                param.Add("ifauditbill", "1");
                param.Add("ifyearbill", data.GetValue<string>("ifyearbill", "0"));
                if (data.GetValue<string>("ifyearbill") == "期初单据")
                {
                    param.Add("isini", "1");
                }
                if (billtype == 0x137)
                {
                    // The new object is assigned only to the local parameter, so the caller's
                    // dictionary is untouched and keeps the keys added above; this reset has no
                    // effect on the returned parameters.
                    param = new HashObject();
                    param.Add("billnumberid", data["billnumberid"]);
                    param.Add("ischeck", "1");
                }
            }
        }

        private void GetDraftBillParams(IHashObject param, IHashObject data, int billType)
        {
            if ((this.showBillModel == EShowBillModel.DraftBill) && (this.eshowmodal == EShowModal.Modal))
            {
                // 0x3e7 is 999, the constructor default of ifAudit, so a draft opened as a modal
                // dialog fails here unless IfAudit was set first.
                UIUtils.CheckError(this.ifAudit == 0x3e7, "没有设置审核状态值！");
                string ifcheck = string.Empty;
                // Any ifcheck value other than "t", including a missing key, counts as unchecked
                // and yields "0".
                string str2 = data.GetValue<string>("ifcheck", "f").Equals("t") ? "1" : "0";
                param.Add("ischeck", str2);
                // 0 and -1 always give allowPass "0"; every other audit value gives the inverse of
                // ischeck, so a checked row ("1") gives "0" and an unchecked row gives "1".
                if ((this.ifAudit == 0) || (this.ifAudit == -1))
                {
                    ifcheck = "0";
                }
                else if (this.ifAudit == 1)
                {
                    ifcheck = str2.Equals("1") ? "0" : "1";
                }
                else
                {
                    ifcheck = str2.Equals("1") ? "0" : "1";
                }
                param.Add("ismodalform", "1");
                param.Add("allowPass", ifcheck);
                // This overwrites the row's own ifaudit string added earlier with the integer set
                // on this instance; the indexer is used because the key already exists.
                param["ifaudit"] = this.ifAudit;
                param.Add("ShowAudit", this.ifAudit);
            }
            else if ((this.showBillModel == EShowBillModel.DraftBill) && (this.eshowmodal == EShowModal.Mdi))
            {
                param.Add("DraftReadOnly", 0);
                param["ifaudit"] = this.ifAudit;
                // The follow-up keys are copied only when isallchange is present, so
                // ModifyAuditBill and statekey on a row without it are ignored.
                if (data.ContainsKey("isallchange"))
                {
                    param.Add("isallchange", data.GetValue<bool>("isallchange", false));
                    if (data.ContainsKey("ModifyAuditBill"))
                    {
                        param.Add("ModifyAuditBill", data["ModifyAuditBill"]);
                    }
                    if (data.ContainsKey("statekey"))
                    {
                        // The row names its own parameter key through statekey; statevalue is
                        // copied even if it is null or absent.
                        param[data["statekey"].ToString()] = data["statevalue"];
                    }
                }
                param.Add("ifClose", true);
            }
        }

        public void ShowBill(IHashObject data, int billtype = 0)
        {
            if (data != null)
            {
                // othertype overrides billtype in the caller's row data itself, not only in a
                // copy, so the change stays on the selected row.
                if (data.ContainsKey("othertype"))
                {
                    data["billtype"] = data["othertype"];
                }
                // GetValue<int> throws when billtype holds non-numeric text; the catch maps two
                // known status labels to type 11 and 0x24 (36) and any other text to 0x2d (45).
                try
                {
                    // A zero or missing billtype keeps the billtype argument, so callers can pass
                    // the type for rows that do not carry one.
                    if (data.GetValue<int>("billtype", 0) > 0)
                    {
                        billtype = data.GetValue<int>("billtype", 0);
                    }
                }
                catch
                {
                    if (data.GetValue<string>("billtype", string.Empty) == "已发货")
                    {
                        billtype = 11;
                    }
                    else if (data.GetValue<string>("billtype", string.Empty) == "退款不退货")
                    {
                        billtype = 0x24;
                    }
                    else
                    {
                        billtype = 0x2d;
                    }
                }
                if (this.showBillModel == EShowBillModel.AuditBill)
                {
                    // The permission check applies only in AuditBill mode; draft and source-bill
                    // views skip it.
                    UIUtils.CheckError(!AppUtils.GetLoadBillLimit(billtype), "你没有此单据的调阅权限！");
                }
                IHashObject obj3 = CommonUtils.doReturnVchUrl(billtype);
                UIUtils.CheckError(obj3["url"] == null, "没有找到单据链接地址！");
                IHashObject obj2 = this.GetShowBillPramas(data, billtype);
                obj2["from"] = data.GetValue<string>("from", "0");
                // If EShowModal is neither Modal nor Mdi, this empty Form is what the events
                // attach to and what the form property returns.
                Form form = new Form();
                switch (this.EShowModal)
                {
                    case EShowModal.Modal:
                        form = PageManager.ShowModal(obj3["url"].ToString(), obj2, new double?(Convert.ToDouble(obj3["width"])), new double?(Convert.ToDouble(obj3["height"])));
                        break;

                    case EShowModal.Mdi:
                        form = PageManager.ShowPage(obj3["url"].ToString(), obj2);
                        break;
                }
                // The form property exposes the most recently opened bill, so callers can reach it
                // after ShowBill returns.
                this._form = form;
                if (form is RetailBillForm)
                {
                    // This assumes every RetailBillForm has a VPanel named pnlList; FindControl
                    // returning nothing would throw here.
                    form.FindControl<VPanel>("pnlList").Height = 100.0;
                }
                // The handlers read the events when the form raises them, so subscribers added
                // after ShowBill still receive the notifications.
                form.Closed += delegate (object sender, EventArgs e)
                {
                    if (this.AfterShowBillFormClosed != null)
                    {
                        this.AfterShowBillFormClosed(sender, e);
                    }
                };
                form.Ok += delegate (object sender, CancelEventArgs e)
                {
                    if (this.AfterShowBillConfirm != null)
                    {
                        this.AfterShowBillConfirm(sender, e);
                    }
                };
            }
        }

        /// <summary>
        /// Same flow as ShowBill(IHashObject, int), but a non-numeric billtype throws instead of
        /// being mapped, and frompage and billcode are added to the parameters.
        /// </summary>
        public void ShowBillByFromPage(IHashObject data, int b, int billtype = 0)
        {
            if (data != null)
            {
                if (data.ContainsKey("othertype"))
                {
                    data["billtype"] = data["othertype"];
                }
                if (data.GetValue<int>("billtype", 0) > 0)
                {
                    billtype = data.GetValue<int>("billtype", 0);
                }
                if (this.showBillModel == EShowBillModel.AuditBill)
                {
                    UIUtils.CheckError(!AppUtils.GetLoadBillLimit(billtype), "你没有此单据的调阅权限！");
                }
                IHashObject obj3 = CommonUtils.doReturnVchUrl(billtype);
                UIUtils.CheckError(obj3["url"] == null, "没有找到单据链接地址！");
                IHashObject param = this.GetShowBillPramas(data, billtype);
                // Add is used, so row data that already puts frompage in the parameters would
                // collide here.
                param.Add("frompage", b);
                param.Add("billcode", data.GetValue<string>("billcode", ""));
                Form form = new Form();
                switch (this.EShowModal)
                {
                    case EShowModal.Modal:
                        form = PageManager.ShowModal(obj3["url"].ToString(), param, new double?(Convert.ToDouble(obj3["width"])), new double?(Convert.ToDouble(obj3["height"])));
                        break;

                    case EShowModal.Mdi:
                        form = PageManager.ShowPage(obj3["url"].ToString(), param);
                        break;
                }
                this._form = form;
                if (form is RetailBillForm)
                {
                    form.FindControl<VPanel>("pnlList").Height = 100.0;
                }
                form.Closed += delegate (object sender, EventArgs e)
                {
                    if (this.AfterShowBillFormClosed != null)
                    {
                        this.AfterShowBillFormClosed(sender, e);
                    }
                };
                form.Ok += delegate (object sender, CancelEventArgs e)
                {
                    if (this.AfterShowBillConfirm != null)
                    {
                        this.AfterShowBillConfirm(sender, e);
                    }
                };
            }
        }

        public void ShowBillGetFrom(DataGrid grid, int from, int billtype = 0)
        {
            IHashObject data = grid.SelectedRowData;
            // Unlike ShowBill(DataGrid, int), this reports an error instead of returning silently
            // when no row is selected.
            UIUtils.CheckError((object)data == null, "请选择单据！");
            // The from value is written into the selected row itself; ShowBill copies it into the
            // parameters, with "0" as the default.
            data["from"] = from;
            this.ShowBill(data, billtype);
        }

        public void ShowBill(DataGrid grid, int billtype = 0)
        {
            IHashObject data = grid.SelectedRowData;
            if ((data == null) || (data.Count == 0))
            {
                return;
            }
            // Rows with a billnumber column always take the caller's billtype, even 0, before
            // othertype is applied.
            if (data.ContainsKey("billnumber"))
            {
                data["billtype"] = billtype;
            }
            this.ShowBill(data, billtype);
        }

        public void ShowBillFromPage(DataGrid grid, int fromPage, int billtype = 0)
        {
            IHashObject data = grid.SelectedRowData;
            // No null check here; ShowBillByFromPage ignores a null selection.
            this.ShowBillByFromPage(data, fromPage, billtype);
        }

        /// <summary>
        /// Opens a modal view of the row's own bill type with red-word marks hidden, independent of
        /// showBillModel and EShowModal.
        /// </summary>
        public void ShowBillBanlance(DataGrid grid)
        {
            IHashObject data = grid.SelectedRowData;
            if (data != null)
            {
                IHashObject obj3 = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
                UIUtils.CheckError(obj3["url"] == null, "没有找到单据链接地址！");
                HashObject param = new HashObject();
                param.Add("BillnumberId", data["billnumberid"]);
                param.Add("HidenRedWord", "1");
                param.Add("showsourcebill", "1");
                param.Add("ischeck", 1);
                PageManager.ShowModal(obj3["url"].ToString(), param, new double?(Convert.ToDouble(obj3["width"])), new double?(Convert.ToDouble(obj3["height"])));
            }
        }

        public delegate void AfterShowBillDoConfirmHandler(object sender, EventArgs e);

        public delegate void AfterShowBillFormClosedHandler(object sender, EventArgs e);
    }

    public class ShowRowRenderingTraveler
    {
        public void ShowRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData;
            if (rowData != null)
            {
                // "2" shows red text and "1" blue; any other value leaves the grid's default
                // colour.
                string str = rowData.GetValue<string>("redword");
                if (str == "2")
                {
                    e.TextColor = "red";
                }
                else if (str == "1")
                {
                    e.TextColor = "blue";
                }
            }
        }

        public void doDraftRowRender(string rowField, string flag, object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData;
            if (rowData != null)
            {
                // Rows without the field are skipped, so ToString below never sees null.
                if (rowData[rowField] == null) return;

                if (rowData[rowField].ToString() == flag)
                {
                    e.TextColor = "blue";
                }
            }
        }

        public void doRowRendering(bool zlyeVisible, object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData;
            if (rowData != null)
            {
                rowData.GetValue<string>("redword");
                // bgColor must be present: a null value throws here even when the colour would not
                // be used.
                string str = rowData["bgColor"].ToString();
                if (rowData["teamno"] != null)
                {
                    if (zlyeVisible)
                    {
                        e.BackColor = str;
                        return;
                    }
                }
                // Rows without teamno, or with zlyeVisible off, have any background colour
                // cleared.
                e.BackColor = "";
            }
        }

        public void doDraftRowRendering(string rowField, string flag, object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData;
            if (rowData != null)
            {
                if (rowData[rowField] == null) return;

                if (rowData[rowField].ToString() == flag)
                {
                    e.TextColor = "#009933";
                }
            }
        }
    }

    public class GetRowNoTraveler
    {
        public void GetRowNo(object sender, DataGridGetRowNoEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData != null)
            {
                // Rows with child rows get ".." after their row number to show they can be
                // expanded.
                if (rowData.GetValue<int>("sonnum") > 0)
                {
                    e.RowNo += "..";
                }
            }
        }
    }

    public abstract class MouseTipTraveler
    {
        private string prefix = "";

        protected abstract string[] Hints { get; }

        protected virtual string decisionKey
        {
            get
            {
                return "sonnum";
            }
        }

        public void Set(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Subclasses must supply at least one hint; one hint is shown on every row, two choose
            // by decisionKey.
            if (Hints == null || Hints.Length == 0) throw new Exception("开发提示:MouseTipTraveler的继承类没有配置提示信息");
            if (Hints.Length == 1)
                e.Hint = this.prefix + Hints[0];
            else
            {
                // RowData is assumed to be an IHashObject; rows lacking decisionKey keep their
                // previous hint.
                IHashObject wl_ety = e.RowData as IHashObject;
                if (wl_ety.ContainsKey(this.decisionKey))
                {
                    var wl_row_val = wl_ety.GetValue<int>(this.decisionKey);
                    // A positive decisionKey value (e.g. sonnum 3) picks the first hint, zero or
                    // less picks the second.
                    e.Hint = this.prefix + (wl_row_val > 0 ? Hints[0] : Hints[1]);
                }
            }
        }
    }

    /// <summary>
    /// Same logic as MouseTipTraveler, but the deciding column is 父节点 instead of sonnum.
    /// </summary>
    public abstract class MouseTipFatherTraveler
    {
        private string prefix = "";

        protected abstract string[] Hints { get; }

        protected virtual string decisionKey
        {
            get
            {
                return "父节点";
            }
        }

        public void Set(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if (Hints == null || Hints.Length == 0) throw new Exception("开发提示:MouseTipTraveler的继承类没有配置提示信息");
            if (Hints.Length == 1)
                e.Hint = this.prefix + Hints[0];
            else
            {
                IHashObject wl_ety = e.RowData as IHashObject;
                if (wl_ety.ContainsKey(this.decisionKey))
                {
                    var wl_row_val = wl_ety.GetValue<int>(this.decisionKey);
                    e.Hint = this.prefix + (wl_row_val > 0 ? Hints[0] : Hints[1]);
                }
            }
        }
    }

    public class ArapMouseTipTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入明细账本" };
            }
        }
    }

    public class CommonMouseTipTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击选中" };
            }
        }
    }

    public class ViewBillMouseTipTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "查看原始单据" };
            }
        }
    }

    public class SetTipListTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入明细表" };
            }
        }
    }

    public class SetTipLineTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击进入明细表" };
            }
        }
    }

    public class SetTipDetailTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击查看原始单据" };
            }
        }
    }

    public class SetTipDirectDetailTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击查看明细账本" };
            }
        }
    }

    public class SetTipFatherListTraveler : MouseTipFatherTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入明细表" };
            }
        }
    }

    public class SetTipChartTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入图形分析" };
            }
        }
    }

    public class SetTipDepartmentListTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                return new string[] { "鼠标双击即可进入子层", "鼠标双击进入往来单位对账" };
            }
        }
    }

    public class SetTipCustomerTraveler
    {
        private string hint = string.Empty;

        public SetTipCustomerTraveler(string hint)
        {
            this.hint = hint;
        }

        public void SetTipCustomer(object sender, DataGridRowMouseEnterEventArgs e)
        {
            e.Hint = this.hint;
        }
    }

    public class SetTipSearchOneTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                // Leaf rows get an empty hint, so only rows with children show one.
                return new string[] { "鼠标双击即可进入子层", "" };
            }
        }
    }

    public class SetTipPmSetTraveler
    {
        private bool disableEditTip = true;

        public SetTipPmSetTraveler(bool disableEditTip)
        {
            this.disableEditTip = disableEditTip;
        }

        public void SetTipPmSet(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                e.Hint = "鼠标双击即可进入子层";
            else if (this.disableEditTip)
                e.Hint = "鼠标双击可以编辑该信息";
        }
    }

    public class SetTipMLevelTraveler : MouseTipTraveler
    {
        protected override string[] Hints
        {
            get
            {
                // These are data labels rather than actions: the hint names the node kind by
                // sonnum.
                return new string[] { "父节点", "子节点" };
            }
        }
    }

    public class SetTipBaseTraveler
    {
        private bool disableEditTip = true;

        public SetTipBaseTraveler(bool disableEditTip)
        {
            this.disableEditTip = disableEditTip;
        }

        public void SetTipBase(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                e.Hint = "鼠标双击即可进入子层";
            else if ((e.RowData as IHashObject).ContainsKey("ifhavestop") && (e.RowData as IHashObject).GetValue<string>("ifhavestop").Equals("true") && (e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
            else if (!(e.RowData as IHashObject).ContainsKey("ifhavestop") && (e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
            else if (this.disableEditTip)
                e.Hint = "鼠标双击可以编辑该信息";
            else
                e.Hint = "鼠标双击可以查看该信息";
        }
    }

    public class SetTipAtypeTraveler
    {
        private bool disableEditTip = true;

        public SetTipAtypeTraveler(bool disableEditTip)
        {
            this.disableEditTip = disableEditTip;
        }

        public void SetTipAtype(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                e.Hint = "鼠标双击即可进入子层";
            else if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.Hint = "此行资料已经“停用”，选中后\n点击【启用】按钮可恢复成正常状态";
            else if ((e.RowData as IHashObject).GetValue<int>("sysrow") == 1 || (e.RowData as IHashObject).GetValue<int>("ifcanedit") == 0)
                e.Hint = "系统科目，不能编辑！";
            else if (this.disableEditTip)
                e.Hint = "鼠标双击可以编辑该信息";
            else
                e.Hint = "鼠标双击可以查看该信息";
        }
    }

    public class SetTipAc_CashMoneyItemsTraveler
    {
        public void SetTipAc_CashMoneyItems(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                e.Hint = "鼠标双击即可进入子层";
            else if ((e.RowData as IHashObject).GetValue<int>("sysrow") == 1)
                e.Hint = "系统科目，不能编辑！";
        }
    }

    public class SearchOneBillDataSelectorInitTraveler
    {
        private string strflag = "B";
        private string btypelx = "3";
        private string durl = string.Empty;
        private string filterstr = string.Empty;
        private string dbilltypeflag = "0";
        public SearchOneBillDataSelectorInitTraveler(string btypelx, string durl, string dbilltypeflag)
        {
            if (!string.IsNullOrEmpty(btypelx)) this.btypelx = btypelx;
            if (!string.IsNullOrEmpty(durl)) this.durl = durl;
            if (!string.IsNullOrEmpty(dbilltypeflag)) this.dbilltypeflag = dbilltypeflag;
        }
        public void doBillDataSelectorInit(object sender, EventArgs e)
        {
            SelectorEdit selector = ((SelectorEdit)sender);
            // The filter text is updated only when Enter was pressed on changed text, so it
            // persists across later opens of the picker until replaced.
            if (((ButtonEdit)selector).IsEnterPressed && selector.IsTextChanged) filterstr = ((EditBase)selector).Text;
            // strflag keeps its last value when DisplayField matches none of these names, starting
            // from "B".
            if (selector.DisplayField == "pfullname") strflag = "P";
            if (selector.DisplayField == "bfullname") strflag = "B";
            if (selector.DisplayField == "jfullname") strflag = "J";
            if (selector.DisplayField == "gfullname") strflag = "G";
            if (selector.DisplayField == "efullname") strflag = "E";
            if (selector.DisplayField == "kfullname") strflag = "K";
            if (selector.DisplayField == "dfullname") strflag = "D";
            if (selector.DisplayField == "fyfullname") strflag = "FY";
            if (selector.DisplayField == "fybfullname") strflag = "FYB";
            if (selector.DisplayField == "afullname") strflag = "A";
            if (selector.DisplayField == "gdzcfullname") strflag = "GDZC";
            if (selector.DisplayField == "srfullname") strflag = "SR";
            if (selector.DisplayField == "srbfullname") strflag = "SRB";
            if (selector.DisplayField == "areafullname") strflag = "AREA";
            selector.SelectorPageParams["strflag"] = strflag;
            selector.SelectorPageParams["btypelx"] = btypelx;
            selector.SelectorPageParams["durl"] = durl;
            selector.SelectorPageParams["filterstr"] = filterstr;
            selector.SelectorPageParams["dbilltypeflag"] = dbilltypeflag;
            selector.SelectorPage = "~/Common/SearchOne.gaml";
        }
    }
}
