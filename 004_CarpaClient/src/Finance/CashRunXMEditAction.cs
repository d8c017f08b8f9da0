/*
 * Edits one "ctype" base record in a dialog whose behaviour follows Status (Add, Modify,
 * ViewModal, ReadOnly or Reference). Status must be set before Initialize, which reads it.
 * Initialize keeps a copy of "cashrunxminfo" from the server context when not adding, and sets
 * focus and the enabled or read-only state. It also prepares the automatic user code. Confirm
 * validates the user code, waits for CheckBaseInfo, and then either creates a record or modifies
 * one. Creating leaves the dialog open, reset for the next entry. Modifying ends with Form.DoOk.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaServer.Common;
using CarpaClient;
using Galbenia.Windows;
using CarpaServer.Common.Proxy;
using CarpaServer.Finance.Proxy;

namespace CarpaClient.Finance
{
    public class CashRunXMEditAction : PageAction<CashRunXMEditForm, CashRunXMEditServiceProxy>
    {
        /// <summary>
        /// When set, every successful save refreshes this form's grid and updates the client
        /// "ctype" cache for the saved id.
        /// </summary>
        public Form TargetForm { get; set; }
        /// <summary>
        /// Defaults to view-only. Callers choose another mode through Status before Initialize.
        /// </summary>
        private BaseTypePageStatus status = BaseTypePageStatus.ViewModal;
        private string typeIDR = string.Empty;
        /// <summary>
        /// Parent id for created records. It is replaced in Initialize by the "parid" page
        /// parameter, which also defaults to "00000".
        /// </summary>
        private string parID = "00000";
        //新增成功标志
        public bool newAddSucceed = false;
        /// <summary>
        /// Copy of the record taken with Clone(true). SetFormData reloads the form from it after a
        /// save in non-Add modes.
        /// </summary>
        private IHashObject cashRunXMCopyInfo;
        public BaseTypePageStatus Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        public CashRunXMEditAction(CashRunXMEditForm form) : base(form) { }

        public CashRunXMEditAction() : base() { }

        protected override CashRunXMEditForm CreateForm()
        {
            return GamlReader.LoadForm<CashRunXMEditForm>("Finance/CashRunXMEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            //get modify mode
            if (status != BaseTypePageStatus.Add)
            {

                //从编辑页面进入时，如果用户数据已被删除时，检查
                if (!(ServerContext["cashrunxminfo"] is IHashObject))
                {
                    // Returning here skips InitForm and the user-code setup. DoFormLoaded then
                    // reports the missing record and closes the form.
                    return;
                }
                //复制数据
                cashRunXMCopyInfo = new HashObject();
                cashRunXMCopyInfo = (ServerContext["cashrunxminfo"] as IHashObject).Clone(true);
            }

            InitForm();

            // Read after InitForm, so they are in place for UserCodeAutoUp and for SaveData.
            typeIDR = PageParams.GetValue<string>("typeid");
            parID = PageParams.GetValue<string>("parid", "00000");
            ReportCommon.UserCodeAutoUp("c", status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode, "");
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
        }


        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Repeats the focus choice of InitForm once the form is loaded. Existing records start
            // on the user code and new ones on the full name.
            Form.ActiveControl = (status == CarpaServer.Common.Proxy.BaseTypePageStatus.Modify
                || status == CarpaServer.Common.Proxy.BaseTypePageStatus.ViewModal) ?
                "UserCode" : "Fullname";

            if (status != BaseTypePageStatus.Add)
            {
                //从编辑页面进入时，如果用户数据已被删除时，检查
                if (!(ServerContext["cashrunxminfo"] is IHashObject))
                {
                    UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                    Form.Close();
                }
            }
        }

        private void InitForm()
        {
            if (status == CarpaServer.Common.Proxy.BaseTypePageStatus.Modify
                || status == CarpaServer.Common.Proxy.BaseTypePageStatus.ViewModal)
            {
                Form.UserCode.Focus();
            }
            else
            {
                Form.Fullname.Focus();
            }

            if (status == CarpaServer.Common.Proxy.BaseTypePageStatus.Add)
            {
                Form.CIS.SelectedIndex = 0;
            }
            // The "readonly" page parameter disables only the auto-number and Confirm controls.
            // ViewModal then makes every field read-only, whatever that parameter says.
            SetButton(PageParams.GetValue<bool>("readonly"));
            if (status == CarpaServer.Common.Proxy.BaseTypePageStatus.ViewModal)
            {
                SetReadOnly(true);
            }
        }

        private void SetReadOnly(bool bReadOnly)
        {
            Form.Fullname.IsReadOnly = bReadOnly;
            Form.UserCode.IsReadOnly = bReadOnly;
            Form.Name.IsReadOnly = bReadOnly;
            Form.NamePY.IsReadOnly = bReadOnly;
            Form.CIS.IsEnabled = !bReadOnly;
            Form.IncreaseNumber.IsEnabled = !bReadOnly;
            Form.Confirm.IsEnabled = !bReadOnly;

        }
        private void SetButton(bool value)
        {
            Form.IncreaseNumber.IsEnabled = !value;
            Form.Confirm.IsEnabled = !value;
        }


        internal void DoConfirmClick(object sender, EventArgs e)
        {
            CheckAndSaveData();
        }

        private void CheckAndSaveData()
        {

            // Validation runs on the data read here. A blank user code moves focus to that field,
            // and a code longer than its MaxLength raises an error message.
            IHashObject data = Form.SaveData();
            Form.UserCode.Focus();
            AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("cusercode", string.Empty) == string.Empty,
                Form.UserCode.Label + "不能为空！", Form.UserCode);
            UIUtils.CheckError(data.GetValue<string>("cusercode").Length > Form.UserCode.MaxLength,
                                Form.UserCode.Label + "长度超出限制！");
            // SaveData runs only from the CheckBaseInfo callback, after the server has checked the
            // page's "typeid".
            Service.CheckBaseInfo(PageParams.GetValue<string>("typeid"), (bool result) =>
                {
                    SaveData(data);
                });

        }

        private void SaveData(IHashObject data)
        {
            //需要传的参数
            data["typeIDR"] = typeIDR;
            // Sent with every save, together with "typeIDR" and "rowIndex", which defaults to 0
            // when the page gives none.
            data["cmode"] = "C";
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            string name = data.GetValue<string>("cname", string.Empty);
            string namepy = data.GetValue<string>("cnamepy", string.Empty);
            switch (status)
            {
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.ReadOnly:
                case BaseTypePageStatus.Reference:
                    // Add, ReadOnly and Reference all create a new record under parID, the parent
                    // given in the page parameters or "00000".
                    data["parid"] = parID;
                    // A blank short name or pinyin code is derived from the full name before
                    // saving, in both the create and modify branches.
                    if (string.IsNullOrEmpty(name) == true)
                    {
                        data["cname"] = Report.GetBasicInformation.GetSimpleName(Form.Fullname.Text);
                    }
                    if (string.IsNullOrEmpty(namepy) == true)
                    {
                        data["cnamepy"] = Report.GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
                    }
                    Service.SaveCtypeDataCreate(data, (returnObj) =>
                    {
                        // The new record's id from the server becomes typeIDR, so the cache calls
                        // below use the created id.
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        if (TargetForm != null)
                        {
                            // Only in the create branch is the returned parameter set kept as the
                            // page's parameters. The modify branch discards it.
                            PageParams = Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("ctype", typeIDR);
                            XWClientBaseInfoCache.UpdateCache("ctype", "ctypeid", typeIDR);
                        }

                        // Resets the dialog for the next entry and then sets newAddSucceed. A
                        // caller can read the flag after the dialog to know at least one record
                        // was created.
                        SetFormData(data);
                        this.newAddSucceed = true;
                    });
                    break;

                case BaseTypePageStatus.Modify:
                    if (string.IsNullOrEmpty(name) == true)
                    {
                        data["cname"] = Report.GetBasicInformation.GetSimpleName(Form.Fullname.Text);
                    }
                    if (string.IsNullOrEmpty(namepy) == true)
                    {
                        data["cnamepy"] = Report.GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
                    }
                    //带入参数typeid
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveCtypeDataModify(data, () =>
                    {
                        if (TargetForm != null)
                        {
                            Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("ctype", data["typeid"]);
                            XWClientBaseInfoCache.UpdateCache("ctype", "ctypeid", data["typeid"]);
                        }
                        Form.DoOk();
                    });
                    break;
                // View mode saves nothing and only calls Form.DoOk. Statuses without a case do
                // nothing.
                case BaseTypePageStatus.ViewModal:
                    Form.DoOk();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Add clears the form. Other create modes reload the record copied in Initialize, so the
        /// next entry starts from the same values.
        /// </summary>
        private void SetFormData(IHashObject data)
        {
            //清空Form数据
            if (status == BaseTypePageStatus.Add)
            {
                Form.DataSource = null;
            }
            else
            {
                Form.DataSource = cashRunXMCopyInfo.Clone(true);
            }
            // With auto-numbering ticked, the next user code under parID is generated and the CIS
            // choice goes back to its first item.
            if (Form.IncreaseNumber.IsChecked == true)
            {
                ReportCommon.UserCodeAutoUp("c", parID, Form.UserCode, "");
                Form.CIS.SelectedIndex = 0;
            }
            Form.Fullname.Focus();
        }

        /// <summary>
        /// Each change trims the full name and regenerates the pinyin code and short name. Edits
        /// typed directly into those two fields are overwritten the next time the full name
        /// changes. View mode is left untouched.
        /// </summary>
        internal void DoFullnameChange(object sender, EventArgs e)
        {
            if (status == BaseTypePageStatus.ViewModal)
            {
                return;
            }
            Form.Fullname.Text = Form.Fullname.Text.Trim();
            Form.NamePY.Text = Report.GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
            Form.Name.Text = Report.GetBasicInformation.GetSimpleName(Form.Fullname.Text);
        }

        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void DoAltD(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Trims surrounding spaces as the code is typed, except in view mode, so the saved code
        /// has none.
        /// </summary>
        internal void DoUserCodeChange(object sender, EventArgs e)
        {
            if (status == BaseTypePageStatus.ViewModal)
            {
                return;
            }
            Form.UserCode.Text = Form.UserCode.Text.Trim();
        }
    }
}
