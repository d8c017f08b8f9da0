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

}
