/*
 * Drives the edit dialog for an stype record in add, insert, copy, modify or browse status.
 * Outside Add status, Initialize reads the record from the server context and keeps a copy for
 * later resets. It also reads typeid and parid from the page parameters and sets up user-code
 * numbering. Confirm validates the user code, waits for the server's CheckBaseInfo reply, and then
 * saves. After a create the dialog stays open with a reset form, while Modify and Browse finish
 * through DoOk. When TargetForm is set, each save refreshes its grid and updates the stype cache
 * entry.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Report;
using CarpaServer.Common.Proxy;
using CarpaServer.Finance.Proxy;

namespace CarpaClient.Finance
{
    public class AcStypeEditAction : PageAction<AcStypeEditForm, AcStypeEditServiceProxy>
    {
        /// <summary>
        /// Becomes true after a successful create and is never reset in this code.
        /// </summary>
        public bool newAddSucceed;
        /// <summary>
        /// Holds the record taken from the server context in Initialize, which SetFormData uses to
        /// refill the form after a non-Add create.
        /// </summary>
        private IHashObject stypeCopyInfo;
        /// <summary>
        /// Stays Browse until the Status property is set; Initialize, DoFormLoaded and SaveData all
        /// branch on it.
        /// </summary>
        private BaseTypePageStatus status = BaseTypePageStatus.Browse;
        private string typeIDR = string.Empty;
        /// <summary>
        /// Parent id attached to new records; it is "00000" unless the page parameters supply a
        /// parid.
        /// </summary>
        private string parID = "00000";

        public AcStypeEditAction(AcStypeEditForm form)
            : base(form)
        {
        }

        public AcStypeEditAction()
        {
        }

        protected override AcStypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<AcStypeEditForm>("Finance/AcStypeEdit.gaml");
        }

        public Form TargetForm { get; set; }

        public BaseTypePageStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
            if (status != BaseTypePageStatus.Add)
            {
                // Without a record in the context, Initialize stops here and skips InitForm and
                // the user-code setup. DoFormLoaded then reports the record as missing and closes
                // the form.
                if (!(((GamlContext)ServerContext)["stypeinfo"] is IHashObject))
                {
                    return;
                }
                stypeCopyInfo = new HashObject();
                stypeCopyInfo = (((GamlContext)ServerContext)["stypeinfo"] as IHashObject).Clone(true);
            }
            InitForm();
            typeIDR = PageParams.GetValue<string>("typeid");
            parID = PageParams.GetValue<string>("parid", "00000");
            ReportCommon.UserCodeAutoUp("s", status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode, "");
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
        }

        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Existing records start on UserCode and new ones on Fullname.
            Form.ActiveControl = (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.Browse) ? "UserCode" : "Fullname";
            if (status == BaseTypePageStatus.Add)
            {
                return;
            }
            if (!(((GamlContext)ServerContext)["stypeinfo"] is IHashObject))
            {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                Form.Close();
            }
        }

        private void InitForm()
        {
            if (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.Browse)
            {
                Form.UserCode.Focus();
            }
            else
            {
                Form.Fullname.Focus();
            }
            // The readonly page parameter locks the three text fields and disables IncreaseNumber
            // and Confirm.
            SetButton(PageParams.GetValue<bool>("readonly"));
        }

        private void SetButton(bool value)
        {
            Form.Fullname.IsReadOnly = value;
            Form.UserCode.IsReadOnly = value;
            Form.Comment.IsReadOnly = value;
            Form.IncreaseNumber.IsEnabled = !value;
            Form.Confirm.IsEnabled = !value;
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            CheckAndSaveData();
        }

        private void CheckAndSaveData()
        {
            IHashObject data = Form.SaveData();
            Form.UserCode.Focus();
            // An empty user code, or one longer than the field's MaxLength, is rejected before any
            // server call.
            AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("susercode", string.Empty) == string.Empty, Form.UserCode.Label + "不能为空！", Form.UserCode);
            UIUtils.CheckError(data.GetValue<string>("susercode").Length > Form.UserCode.MaxLength, Form.UserCode.Label + "长度超出限制！");
            // Saving runs in the callback, so nothing is written until the server replies.
            Service.CheckBaseInfo(PageParams.GetValue<string>("typeid"), (result) =>
            {
                SaveData(data);
            });
        }

        private void SaveData(IHashObject data)
        {
            data["typeIDR"] = typeIDR;
            // Every save sends cmode "S" and rowIndex (default 0), and typeIDR carries the last id
            // this dialog knows.
            data["cmode"] = "S";
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            switch (status)
            {
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.Insert:
                case BaseTypePageStatus.Copy:
                    // All three create statuses share this path and attach the parent id.
                    data["parid"] = parID;
                    Service.SaveStypeDataCreate(data, (returnObj) =>
                    {
                        // The new id replaces typeIDR, so later saves from the same dialog carry
                        // the id of the record just created.
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        if (TargetForm != null)
                        {
                            // PageParams is replaced with RefreshGrid's result here, whereas the
                            // Modify branch discards that result.
                            PageParams = GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("stype", typeIDR);
                            XWClientBaseInfoCache.UpdateCache("stype", "stypeid", typeIDR);
                        }
                        SetFormData(data);
                        newAddSucceed = true;
                    });
                    break;
                case BaseTypePageStatus.Modify:
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveStypeDataModify(data, () =>
                    {
                        if (TargetForm != null)
                        {
                            GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("stype", data["typeid"]);
                            XWClientBaseInfoCache.UpdateCache("stype", "stypeid", data["typeid"]);
                        }
                        // Modify closes through DoOk, whereas creates reset the form and stay open
                        // for another entry.
                        Form.DoOk();
                    });
                    break;
                // Browse saves nothing and only finishes the form; statuses not listed here do
                // nothing.
                case BaseTypePageStatus.Browse:
                    Form.DoOk();
                    break;
            }
        }

        private void SetFormData(IHashObject data)
        {
            if (status == BaseTypePageStatus.Add)
            {
                Form.DataSource = null;
            }
            else
            {
                // Non-Add creates refill the form from Clone(true) of the stored record instead of
                // assigning stypeCopyInfo itself.
                Form.DataSource = stypeCopyInfo.Clone(true);
            }
            if (Form.IncreaseNumber.IsChecked)
            {
                // With IncreaseNumber checked, the next user code under parID is filled in for the
                // following entry.
                ReportCommon.UserCodeAutoUp("s", parID, Form.UserCode, "");
            }
            Form.Fullname.Focus();
        }

        internal void DoFullnameChange(object sender, EventArgs e)
        {
        }

        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }

        internal void DoAltD(object sender, EventArgs e)
        {
        }
    }
}
