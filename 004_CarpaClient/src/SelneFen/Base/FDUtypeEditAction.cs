/*
 * Edits an fdu type record. Unless the status is New, Initialize deep-clones the record held in
 * ServerContext["fdutypeinfo"], sets focus and read-only state, reads the typeid and parid page
 * params, and sets up user-code auto-increment. Confirm reads the form data, checks the code
 * field, and then SaveData branches on status. Query, New and ModifyCopyBuilding call the create
 * service and reset the form for another entry. Modify calls the modify service and closes;
 * ModifyTradeOne closes without calling the service. Changing the full name fills in the short
 * name and pinyin code, except in ModifyTradeOne.
 */
using CarpaClient;
using CarpaClient.Report;
namespace SelneFen.Base
{
    using System;
    using Carpa.Collections;
    using Carpa.Net;
    using SelneFen;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using CarpaServer.Base.Proxy;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaServer.Common.Proxy;

    using System.Windows.Controls;
    using SelneFen.Report;
    using SelneFen.Common;
    public partial class FDUtypeEditAction
    {
        /// <summary>
        /// 刷新列表
        /// </summary>
        public Form TargetForm
        {
            // When null, a successful save skips the grid refresh and the fdutype cache update;
            // when set, its grid is refreshed.
            get;
            set;
        }

        /// <summary>
        /// Set to true only inside the create callback, after the service answers; nothing here
        /// sets it back to false.
        /// </summary>
        public bool newAddSucceed = false;

        /// <summary>
        /// 页面状态
        /// </summary>
        public BaseTypePageStatus Status
        {
            set
            {
                this.status = value;
            }
            get
            {
                return this.status;
            }
        }

        /// <summary>
        /// Defaults to ModifyTradeOne. In that mode Confirm closes without a service call and
        /// FullName edits leave the derived fields alone.
        /// </summary>
        private BaseTypePageStatus status = BaseTypePageStatus.ModifyTradeOne;

        /// <summary>
        /// 客户类别标识
        /// </summary>
        private string typeIDR = string.Empty;

        /// <summary>
        /// Parent id used for creation and for code auto-increment. Initialize replaces it with the
        /// parid page param, which defaults to the same "00000".
        /// </summary>
        private string parID = "00000";


        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Edit modes need the record passed in ServerContext. Without it Initialize returns
            // before InitForm runs and before typeIDR and parID are read, and DoFormLoaded then
            // alerts and closes the form.
            if (status != BaseTypePageStatus.New)
            {
                if (!(ServerContext["fdutypeinfo"] is IHashObject))
                    return;
                fdutypeCopyInfo = new HashObject();
                // This Clone(true) copy is what SetFormData puts back as the form's data after a
                // create in modes other than New.
                fdutypeCopyInfo = (ServerContext["fdutypeinfo"] as IHashObject).Clone(true);
            }
            this.InitForm();
            typeIDR = this.PageParams.GetValue<string>("typeid");
            parID = this.PageParams.GetValue<string>("parid", "00000");
            // Prepares the user-code auto-increment for the "fdu" kind from the status, parent id
            // and type id, using the IncreaseNumber box and the UserCode field.
            CarpaClient.Common.ReportCommon.UserCodeAutoUp("fdu", this.status, parID, typeIDR, this.Form.IncreaseNumber, this.Form.UserCode);

            Other.BaseTypeHelp.RegisterLableClick(this.Form);
        }
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Both modify modes put the cursor on the code field; every other mode starts at the
            // full name.
            if(this.status== BaseTypePageStatus.Modify|| status==BaseTypePageStatus.ModifyTradeOne)
            {
                this.Form.ActiveControl = "UserCode";
            }
            else
            {
                this.Form.ActiveControl = "FullName";
            }
            // A New record has no source record to check, so the missing-record alert below can
            // only appear in the other modes.
            if (status == BaseTypePageStatus.New)
                return;
            if (!(ServerContext["fdutypeinfo"] is IHashObject))
            {
                // Reached when an edit mode opens and the source record is missing or is not an
                // IHashObject.
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                this.Form.Close();
            }
        }
        /// <summary>
        /// 初始化Form
        /// </summary>
        private void InitForm()
        {
            if (this.status == BaseTypePageStatus.Modify|| status== BaseTypePageStatus.ModifyTradeOne)
            {
                this.Form.UserCode.Focus();
            }
            else
            {
                this.Form.FullName.Focus();
            }
            // The readonly page param is read as a bool; when absent, it is passed on as
            // GetValue's default for bool.
            this.SetButton(this.PageParams.GetValue<bool>("readonly"));

        }

        /// <summary>
        /// 设置按钮是否可用
        /// </summary>
        /// <param name="value"></param>
        private void SetButton(bool value)
        {
            // value is the read-only flag. True turns off text change in both edit groups and
            // disables IncreaseNumber and Confirm; false turns them back on.
            ControlUtils.SetTextChange(this.Form.Controls, "GroupEdit", value);
            ControlUtils.SetTextChange(this.Form.Controls, "GroupSelectEdit", value);
            this.Form.IncreaseNumber.IsEnabled = !value;
            this.Form.Confirm.IsEnabled = !value;
        }

        /// <summary>
        /// 确定按钮操作
        /// </summary>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            this.CheckAndSaveData();
        }

        #region privateMethod

        /// <summary>
        /// 验证数据并保存
        /// </summary>
        private void CheckAndSaveData()
        {
            var data = this.Form.SaveData();
            // Focus moves to UserCode before the checks. An empty fixeduseofcode fails the first
            // check; with a MaxLength of 10, for example, an 11-character code fails the second.
            this.Form.UserCode.Focus();
            AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("fixeduseofcode", string.Empty) == string.Empty, this.Form.UserCode.Label + "不能为空！", this.Form.UserCode);
            UIUtils.CheckError(data.GetValue<string>("fixeduseofcode").Length > this.Form.UserCode.MaxLength, this.Form.UserCode.Label + "长度超出限制！");
            this.SaveData(data);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData(IHashObject data)
        {
            // typeIDR, cmode "FDU" and rowIndex are sent in every branch; rowIndex is 0 when the
            // page param is absent.
            data["typeIDR"] = this.typeIDR;
            data["cmode"] = "FDU";
            data["rowIndex"] = this.PageParams.GetValue<int>("rowIndex", 0);
            // Query, New and ModifyCopyBuilding create a record, Modify updates the record named
            // by the typeid param, ModifyTradeOne just closes, and any other status does nothing.
            switch (this.status)
            {
                case BaseTypePageStatus.Query:
                case BaseTypePageStatus.New:
                case BaseTypePageStatus.ModifyCopyBuilding:
                    {
                        data["parid"] = parID;
                        this.Service.SaveFDUtypeDataCreate(data, (returnObj) =>
                        {
                            // The returned @rlttypeid becomes typeIDR, so the cache calls below
                            // and any later save use the new id.
                            this.typeIDR = returnObj.GetValue<string>("@rlttypeid");
                            if (TargetForm != null)
                            {
                                // Only the create path keeps the PageParams that RefreshGrid
                                // returns; the Modify path discards them.
                                this.PageParams = GetBasicInformation.RefreshGrid(this.TargetForm, this.status, this.PageParams);
                                // 对于新建的
                                Galbenia.Windows.Common.XWClientBaseInfoCache.InvalidateBaseInfoCache("fdutype", this.typeIDR);
                                Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("fdutype", "fdutypeid", this.typeIDR);
                            }
                            // After a create the form stays open and is reset for the next entry
                            // instead of closing.
                            this.SetFormData(data);
                            this.newAddSucceed = true;
                        });
                    }
                    break;
                case BaseTypePageStatus.Modify:
                    {
                        data["typeid"] = this.PageParams.GetValue<string>("typeid");
                        this.Service.SaveFDUtypeDataModify(data, () =>
                        {
                            if (TargetForm != null)
                            {
                                GetBasicInformation.RefreshGrid(this.TargetForm, this.status, this.PageParams);
                                // 对于编辑的
                                Galbenia.Windows.Common.XWClientBaseInfoCache.InvalidateBaseInfoCache("fdutype", data["typeid"]);
                                Galbenia.Windows.Common.XWClientBaseInfoCache.UpdateCache("fdutype", "fdutypeid", data["typeid"]);
                            }
                            // Modify closes the form only inside the service callback, after the
                            // save returns.
                            this.Form.DoOk();
                        });
                    }
                    break;
                case BaseTypePageStatus.ModifyTradeOne:
                    this.Form.DoOk();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// 设置FormData值
        /// </summary>
        /// <param name="data"></param>
        private void SetFormData(IHashObject data)
        {
            // New clears the form. The other create modes reload the cloned source record and its
            // custom fields, so each copy-based entry starts from the same data.
            if (this.status == BaseTypePageStatus.New)
            {
                this.Form.DataSource = null;
            }
            else
            {
                this.Form.DataSource = this.fdutypeCopyInfo.Clone(true);
                CarpaClient.Custom.CustomHelper.SetBsfData(this.Form, this.fdutypeCustomInfo);
            }

            // With IncreaseNumber checked, the next user code is generated under parID.
            if (this.Form.IncreaseNumber.IsChecked == true)
            {
                CarpaClient.Common.ReportCommon.UserCodeAutoUp("fdu",parID, this.Form.UserCode);
            }
            this.Form.FullName.Focus();
        }
        #endregion
        internal void DoAltC(object sender, EventArgs e)
        {
            this.Form.Close();
        }

        internal void DoFullNameChange(object sender, EventArgs e)
        {
            // ModifyTradeOne leaves the full name and the fields derived from it as they are.
            if (this.status == BaseTypePageStatus.ModifyTradeOne)
            {
                return;
            }
            // The text is trimmed first, so the short name and pinyin code come from the trimmed
            // full name.
            this.Form.FullName.Text = this.Form.FullName.Text.Trim();
            this.Form.Name.Text = GetBasicInformation.GetSimpleName(this.Form.FullName.Text);
            this.Form.PinyinCode.Text = GetBasicInformation.GetPinyinCode(this.Form.FullName.Text);
        }
    }
}
