/*
 * Runs the page that moves a fixed-asset card from one department to another. Picking a card
 * fetches its current department, location and depreciation account from the server and records
 * the branch selected at that moment in cardStypeId. Saving checks the entry against the server
 * and the form, then saves asynchronously. After a successful save the page is cleared and, when
 * the accounting system is in use, a voucher is requested with type 1. In read-only view the
 * voucher button requests one with type 2, and the voucher viewer can delete it again; either
 * change sets the form's "ischange" to true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Base;
using CarpaClient.AC;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Pairs FixedDepartmentChangeForm with FixedDepartmentChangeServiceProxy through PageAction;
    /// the public do* methods have the (sender, EventArgs) shape of event handlers.
    /// </summary>
    public class FixedDepartmentChangeAction : PageAction<FixedDepartmentChangeForm, FixedDepartmentChangeServiceProxy>
    {
        /// <summary>
        /// Wraps a form that is already built instead of loading one from the layout.
        /// </summary>
        public FixedDepartmentChangeAction(FixedDepartmentChangeForm form)
            : base(form)
        {
        }

        public FixedDepartmentChangeAction()
        {
        }

        protected override FixedDepartmentChangeForm CreateForm()
        {
            // The type argument fixes which form class the gaml layout at this relative path must
            // produce.
            return GamlReader.LoadForm<FixedDepartmentChangeForm>("Vch/FixedDepartmentChange.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Starts false on the action's params; voucher creation or deletion later writes true
            // under the same key on the form's params.
            this.PageParams["ischange"] = false;
            // Ctrl+S goes through DoCtrlS rather than straight to doOk, so the shortcut obeys the
            // OK button's enabled state.
            CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, DoCtrlS);
            // The business date is editable only when this limit flag is true; otherwise the field
            // keeps its initial date.
            this.Form.BusinessDate.IsEnabled = Limit.LIMIT_UPDATE_BILLDATE;
        }
        void DoCtrlS()
        {

            // A disabled OK button makes the shortcut do nothing.
            if (this.Form.btnOk.IsEnabled)
            {

                // The click is queued on the dispatcher rather than run inside the hotkey
                // callback, so the save follows the button's normal click path.
                this.Form.Dispatcher.BeginInvoke(() => { this.Form.btnOk.DoClick(); });
            }
        }
        /// <summary>
        /// Each CheckError gets a condition that marks a failure, checked in this order: the
        /// branch's accounts are opened, its fixed assets are initialised, the department actually
        /// changes, the depreciation account is allowed, the date lies in the current period, and
        /// the branch matches the card's. Only then is DoSave called, and its result arrives in a
        /// callback.
        /// </summary>
        public void doOk(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData(false, true);

            // A result of 0 means no opened period; the message names the selected branch when the
            // product name is A8 and the whole system otherwise.
            int sfacperiod = this.Service.GetExistsAc_AccountsPeroid_Stype(data.GetValue<string>("stypeid"));
            UIUtils.CheckError(sfacperiod == 0,
              string.Format("{0}未开账，请确认！", AppUtilsClient.produceName.ToUpper() == "A8" ? "所选分支机构" : "系统"));
            // Same pattern for fixed-asset initialisation: 0 means not initialised, and the
            // message wording follows the same A8 test.
            int sfFa = this.Service.GetAc_FixedAssetsInitByStype(data.GetValue<string>("stypeid"));
            UIUtils.CheckError(sfFa == 0,
              string.Format("{0}固定资产未初始化不能保存，请确认！", AppUtilsClient.produceName.ToUpper() == "A8" ? "所选分支机构" : "系统"));
            // Compares the ids as strings, so the old and new department must differ in id, not
            // only in name.
            UIUtils.CheckError(data.GetValue<string>("olddtypeid") == data.GetValue<string>("dtypeid"),
                "原部门与新部门相同，请重新选择！");
            // Only runs when the depreciation account field is shown. An id starting with "00001"
            // is rejected with the non-asset account message. An empty or shorter id does not
            // match.
            UIUtils.CheckError(this.Form.DisAType.IsVisible && (data.GetValue<string>("disatypeid") ?? "").StartsWith("00001", StringComparison.Ordinal),
                    string.Format("折旧分配科目{0}不属于非资产类科目，科目类别必须为“非资产”", data.GetValue<string>("disatypefullname")));
            //业务日期只能选择当前期间的值
            IHashObject FAcPeriod = this.Service.GetCurrentPeriodDate(data.GetValue<string>("stypeid"));
            // Both bounds are inclusive: with a period of the 1st to the 31st, a date on the 31st
            // passes and the 1st of the next month fails.
            UIUtils.CheckError(data.GetValue<DateTime>("businessdate").CompareTo(FAcPeriod.GetValue<DateTime>("begindate")) < 0 ||
                        data.GetValue<DateTime>("businessdate").CompareTo(FAcPeriod.GetValue<DateTime>("enddate")) > 0,
                        string.Format("业务日期只能选择当前{0}期间值！", AppUtilsClient.produceName.ToUpper() == "A8" ? "分支机构" : ""));
            // cardStypeId holds the branch that was selected when the card was loaded, so changing
            // the branch after picking a card fails here.
            UIUtils.CheckError(data.GetValue<string>("stypeid") != Form.cardStypeId.Value.ToString(), "当前分支机构与所选固定资产卡片所在分支不符，请确认！");
            Service.DoSave(data, delegate(IHashObject result)
            {
                // Only "ok" and "error" are handled; any other result type shows nothing.
                switch (result["type"].ToString())
                {
                    case "ok":
                        // The clear and the voucher request run in the message box callback, after
                        // the user dismisses the success message.
                        MessageBox.Show("部门转移成功！", delegate()
                        {
                            this.PageClear();
                            // The saved bill id from the server and type 1 go into the same hash;
                            // type 1 tells CreateVoucher not to update the voucher buttons.
                            data["billid"] = result["billid"];
                            data["type"] = 1;
                            if (SysData.isuseacsystem)
                                this.CreateVoucher(data);
                        });
                        break;
                    case "error":
                        MessageBox.Show(result["message"].ToString());
                        break;
                }
            }
            );
        }
        /// <summary>
        /// Empties the text and value of the card, department, location and depreciation account
        /// selectors and resets the business date. Stype and cardStypeId are left unchanged.
        /// </summary>
        public void PageClear()
        {

            this.Form.CardUserCode.Text = "";
            this.Form.CardUserCode.Value = "";
            this.Form.CardFullName.Text = "";
            this.Form.CardFullName.Value = "";
            this.Form.oldDepartment.Text = "";
            this.Form.oldDepartment.Value = "";
            this.Form.Department.Text = "";
            this.Form.Department.Value = "";
            this.Form.oldLocation.Text = "";
            this.Form.oldLocation.Value = "";
            this.Form.Location.Text = "";
            this.Form.Location.Value = "";
            this.Form.OldDisAType.Text = "";
            this.Form.OldDisAType.Value = "";
            this.Form.DisAType.Text = "";
            this.Form.DisAType.Value = "";
            // The date comes back from InitialBusinessDate as its string form.
            this.Form.BusinessDate.Text = this.Form.InitialBusinessDate.Value.ToString();
        }
        public void doView(object sender, EventArgs e)
        {
            // With no card selected there is nothing to show, so no editor opens.
            if (this.Form.CardUserCode.Value == null || this.Form.CardUserCode.Value.ToString() == "")
                return;
            // Opens the card editor modally in query mode for the selected card's id.
            PageAction vcpAction = ObjectFactory.Create<PageAction>(typeof(FixedassetscardEditAction));
            vcpAction.PageParams["type"] = "query";
            vcpAction.PageParams["cardid"] = this.Form.CardUserCode.Value;
            vcpAction.ExecuteModal();
        }
        /// <summary>
        /// Handles the card selectors. Tag "2" writes the result into CardFullName and Tag "3" into
        /// CardUserCode, so the selector that did not fire is filled. The new Location is preset to
        /// the card's current location.
        /// </summary>
        public void doCardChange(object sender, EventArgs e)
        {
            XWSelectorEdit button = sender as XWSelectorEdit;
            string cardid = button.Value.ToString();
            // An empty id clears the card, the old values and cardStypeId. The new department,
            // location and depreciation account keep what they held.
            if (cardid == "")
            {
                this.Form.CardFullName.Text = "";
                this.Form.CardFullName.Value = "";
                this.Form.CardUserCode.Text = "";
                this.Form.CardUserCode.Value = "";
                this.Form.oldDepartment.Text = "";
                this.Form.oldDepartment.Value = "";
                this.Form.oldLocation.Text = "";
                this.Form.oldLocation.Value = "";
                this.Form.OldDisAType.Text = "";
                this.Form.OldDisAType.Value = "";
                this.Form.cardStypeId.Value = "";

            }
            else
                this.Service.doGetOldInformation(cardid, delegate(IHashObject data)
                {
                    // A null or empty result leaves the page unchanged.
                    if (data != null && data.Count > 0)
                    {
                        // BeginInvoke queues these control updates, so the DataController writes
                        // below do not wait for them.
                        this.Form.Dispatcher.BeginInvoke(() =>
                        {
                            if (button.Tag.ToString() == "2")
                            {
                                this.Form.CardFullName.Text = data.GetValue<string>("fullname");
                                this.Form.CardFullName.Value = data["cardid"];
                            }
                            else if (button.Tag.ToString() == "3")
                            {
                                this.Form.CardUserCode.Text = data.GetValue<string>("usercode");
                                this.Form.CardUserCode.Value = data["cardid"];
                            }
                            this.Form.oldDepartment.Text = data.GetValue<string>("olddtypefullname");
                            this.Form.oldDepartment.Value = data["olddtypeid"];
                            this.Form.oldLocation.Text = data.GetValue<string>("oldlocationfullname");
                            this.Form.oldLocation.Value = data["oldlocationid"];
                            this.Form.Location.Text = data.GetValue<string>("locationfullname");
                            this.Form.Location.Value = data["locationid"];
                            this.Form.OldDisAType.Text = data.GetValue<string>("olddisatypefullname");
                            this.Form.OldDisAType.Value = data["olddisatypeid"];
                        }
                        );
                        // Mirrors each value into the data controller, with the id under the
                        // selector's DataField and the name under its DisplayField.
                        this.Form.DataController.SetValue(Form.oldDepartment.DataField, data["olddtypeid"]);
                        this.Form.DataController.SetValue(Form.oldDepartment.DisplayField, data.GetValue<string>("olddtypefullname"));
                        this.Form.DataController.SetValue(Form.oldLocation.DataField, data["oldlocationid"]);
                        this.Form.DataController.SetValue(Form.oldLocation.DisplayField, data.GetValue<string>("oldlocationfullname"));
                        this.Form.DataController.SetValue(Form.OldDisAType.DataField, data["olddisatypeid"]);
                        this.Form.DataController.SetValue(Form.OldDisAType.DisplayField, data.GetValue<string>("olddisatypefullname"));
                        this.Form.DataController.SetValue(Form.Location.DataField, data["locationid"]);
                        this.Form.DataController.SetValue(Form.Location.DisplayField, data.GetValue<string>("locationfullname"));
                        if (button.Tag.ToString() == "2")
                        {
                            this.Form.DataController.SetValue(Form.CardFullName.DataField, data["cardid"]);
                            this.Form.DataController.SetValue(Form.CardFullName.DisplayField, data.GetValue<string>("fullname"));
                        }
                        else if (button.Tag.ToString() == "3")
                        {
                            this.Form.DataController.SetValue(Form.CardUserCode.DataField, data["cardid"]);
                            this.Form.DataController.SetValue(Form.CardUserCode.DisplayField, data.GetValue<string>("usercode"));
                        }
                        // Records the branch selected at load time; doOk compares the form's
                        // stypeid against it.
                        this.Form.cardStypeId.Value = this.Form.Stype.Value;
                    }
                }
                );
        }

        /// <summary>
        /// isreadonly = 1 means view mode: the inputs are locked, OK is hidden, and which voucher
        /// button shows depends on whether voucherid is set. Any other value gives edit mode, with
        /// OK shown and the voucher and print buttons hidden. Without the accounting system, both
        /// voucher buttons end up hidden.
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            if (this.PageParams.ContainsKey("isreadonly") && this.PageParams.GetValue<int>("isreadonly") == 1)
            {
                //浏览

                this.Form.Stype.IsReadOnly = true;
                this.Form.CardUserCode.IsReadOnly = true;
                this.Form.CardFullName.IsReadOnly = true;
                this.Form.Department.IsReadOnly = true;
                this.Form.Location.IsReadOnly = true;
                this.Form.DisAType.IsReadOnly = true;
                this.Form.BusinessDate.IsReadOnly = true;
                if (this.Form.voucherid.Value != null && this.Form.voucherid.Value.ToString() != "")
                {
                    this.Form.btnVoucherBill.IsVisible = false;
                    // The view button shows only when the caller passed no "visible" key; the
                    // key's value is never read.
                    this.Form.btnVoucherBillView.IsVisible = (!PageParams.ContainsKey("visible")) ? true : false;
                }
                else
                {
                    this.Form.btnVoucherBill.IsVisible = true;
                    this.Form.btnVoucherBillView.IsVisible = false;
                }
                this.Form.btnOk.IsVisible = false;
            }
            else
            {
                this.Form.btnVoucherBill.IsVisible = false;
                this.Form.btnVoucherBillView.IsVisible = false;
                this.Form.btnOk.IsVisible = true;
                this.Form.btnPrint.IsVisible = false;
            }
            // Runs after both branches, so it overrides whatever they set for the voucher buttons.
            if (!SysData.isuseacsystem)
            {
                this.Form.btnVoucherBill.IsVisible = false;
                this.Form.btnVoucherBillView.IsVisible = false;
            }
        }

        /// <summary>
        /// Builds the voucher request for the bill already loaded in the form, using its ID and
        /// type 2.
        /// </summary>
        public void doVoucherBill(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            data["billid"] = this.Form.ID.Value;
            data["type"] = 2;
            CreateVoucher(data);
        }
        /// <summary>
        /// 生成凭证
        /// </summary>
        /// <param name="data"></param>
        private void CreateVoucher(IHashObject data)
        {
            // The server receives only the bill id, the business date, the type and a templetid of
            // 0, not the whole form hash.
            IHashObject data1 = new HashObject();
            data1["id"] = data["billid"];
            data1["businessdate"] = data["businessdate"];
            data1["type"] = data["type"];
            data1["templetid"] = 0;
            Service.doCreateVoucher(data1, delegate(IHashObject result)
            {
                var ok = result.GetValue<string>("ok");
                // A non-empty error string is reported before the success handling below.
                UIUtils.CheckError(result.GetValue<string>("error") != "", result.GetValue<string>("error"));
                // Only a type 2 request updates the page. After a type 1 save the page has already
                // been cleared, so there is nothing to switch.
                if (ok == "0" && data.GetValue<int>("type") == 2)
                {
                    this.Form.btnVoucherBillView.IsVisible = true;
                    this.Form.btnVoucherBill.IsVisible = false;
                    this.Form.voucherid.Value = result["voucherid"];
                    this.Form.PageParams["ischange"] = true;
                }
                // The success alert fires only when ok equals "0".
                UIUtils.CheckAlert(ok == "0", "凭证生成成功！");
            });
        }

        /// <summary>
        /// 查看凭证
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVoucherBillView(object sender, EventArgs e)
        {
            // NewVoucherShow chooses between two voucher viewers; both get the voucher id, the
            // source-bill flag and read-only params.
            if (SysData.NewVoucherShow)
            {
                SpecialtyUIVoucherBill vForm = new SpecialtyUIVoucherBill();
                vForm.PageParams.Add("billnumberid", this.Form.voucherid.Value);
                vForm.PageParams.Add("showsourcebill", "1");
                vForm.PageParams.Add("isquerymodify", "-1");
                vForm.PageParams.Add("isreadonly", 1);
                vForm.PageParams.Add("queryauditatype", 1);
                // If the viewer reports "deleted", the page returns to the no-voucher state and
                // the voucher can be generated again.
                vForm.Closed += (sender1, e1) =>
                {
                    if (vForm.PageParams.GetValue<bool>("deleted"))
                    {
                        this.Form.voucherid.Value = "";
                        this.Form.btnVoucherBill.IsVisible = true;
                        this.Form.btnVoucherBillView.IsVisible = false;
                        this.Form.PageParams["ischange"] = true;
                    }
                };
                vForm.ShowModal();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherBillAction));
                action.PageParams.Add("billnumberid", this.Form.voucherid.Value);
                action.PageParams.Add("showsourcebill", "1");
                action.PageParams.Add("isquerymodify", "-1");
                action.PageParams.Add("isreadonly", 1);
                action.Form.Width = 980;
                action.Form.Height = 600;
                action.ExecuteModal();
                // Same reset as above, driven by the form's "deleted" param once the viewer
                // closes.
                action.Form.Closed += (sender1, e1) =>
                {
                    if (action.Form.PageParams.GetValue<bool>("deleted"))
                    {
                       
                        this.Form.voucherid.Value = "";
                        this.Form.btnVoucherBill.IsVisible = true;
                        this.Form.btnVoucherBillView.IsVisible = false;
                        this.Form.PageParams["ischange"] = true;
                    }
                };
            }
        }
        /// <summary>
        /// Asks the server whether the chosen branch has a start period. If sfperiod is 0, the
        /// branch is cleared after the message is dismissed. PageClear runs at once, even when
        /// Stype is null, without waiting for the server's answer.
        /// </summary>
        public void doStypeChange(object sender, EventArgs e)
        {
            if (Form.Stype.Value != null) Service.getVerifyID(Form.Stype.Value.ToString(), delegate(IHashObject result)
            {
                result.GetValue<int>("sfperiod");
                if (result.GetValue<int>("sfperiod") == 0)
                    MessageBox.Show("请先设置当前分支机构的启用期间，再执行当前操作！", delegate()
                    {
                        this.Form.Stype.Text = "";
                        this.Form.Stype.Value = null;
                        this.Form.Stype.Value = null;
                        this.Form.Stype.Text = "";
                    }
                    );

            }
            );
            PageClear();
        }
    }
}
