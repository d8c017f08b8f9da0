/*
 * Drives the edit form for an "FD" type record, covering add, copy, class-add, modify and view.
 * The caller sets Status, and optionally TargetForm, before Initialize runs. Initialize
 * deep-clones the record from ServerContext["fdtypeinfo"], reads typeid and parid from the page
 * parameters and sets up code auto-numbering. Confirm validates the code and then sends the record
 * to a create or modify service call, chosen by Status. After a create, SetFormData resets the
 * form so another entry can be made; after a modify, Form.DoOk is called.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Custom;
using CarpaClient.Other;
using CarpaClient.Report;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient;

namespace CarpaClient.Base
{
    /// <summary>
    /// 分销
    /// </summary>
    public class FDtypeEditAction : PageAction<FDtypeEditForm, FDtypeEditServiceProxy>
    {
        #region 成员变量
        /// <summary>
        /// Defaults to View; Initialize and every save path branch on this value, so it must be set
        /// before Initialize runs.
        /// </summary>
        private BaseTypePageStatus status = BaseTypePageStatus.View;
        /// <summary>
        /// Starts as the "typeid" page parameter and is replaced by the server-returned id after
        /// each successful create, so the cache calls use the new record.
        /// </summary>
        private string typeIDR = string.Empty;
        private string parID = "";
        /// <summary>
        /// Deep clone of the server record, kept so copy-style adds can reload the original values
        /// after each save.
        /// </summary>
        private IHashObject fdtypeCopyInfo;
        private IHashObject fdtypeCustomInfo;
        /// <summary>
        /// Set to true only in the create callback, once a new record has been saved.
        /// </summary>
        public bool newAddSucceed = false;
        /// <summary>
        /// Grid page to refresh after saving; when it is null, the grid refresh and cache updates
        /// are skipped.
        /// </summary>
        public Form TargetForm
        {
            get;
            set;
        }

        public BaseTypePageStatus Status
        {
            get { return status; }
            set { status = value; }
        }
        #endregion
        public FDtypeEditAction(FDtypeEditForm form) : base(form) { }
        public FDtypeEditAction() : base() { }
        #region 初始化

        protected override FDtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<FDtypeEditForm>("Base/FDtypeEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Add mode has no source record, so it skips the ServerContext lookup.
            if (status != BaseTypePageStatus.Add)
            {
                // When the record is missing, this returns before InitForm and auto-numbering, and
                // DoFormLoaded then alerts and closes the form.
                if (!(ServerContext["fdtypeinfo"] is IHashObject)) return;
                fdtypeCopyInfo = new HashObject();
                fdtypeCopyInfo = (ServerContext["fdtypeinfo"] as IHashObject).Clone(true);
            } InitForm();
            typeIDR = PageParams.GetValue<string>("typeid");
            // "00000" is the parent used when no parid is passed; numbering and every create path
            // share this value.
            parID = PageParams.GetValue<string>("parid", "00000");
            //注册用户编码更改
            Common.ReportCommon.UserCodeAutoUp("fd", status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode);
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(this.Form);
        }

        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // Existing records start on the code field and new ones on the full name, matching the
            // focus set in InitForm.
            this.Form.ActiveControl = (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View) ? "UserCode" : "FullName";
            if (status != BaseTypePageStatus.Add)
            {
                // Repeats the Initialize check, now that the form is loaded and can show an alert
                // and close.
                if (!(ServerContext["fdtypeinfo"] is IHashObject))
                {
                    UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                    Form.Close();
                }
            }
        }

        private void InitForm()
        {
            if (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View)
            {
                Form.UserCode.Focus();
            }
            else
            {
                Form.FullName.Focus();
            }
            // A missing "readonly" parameter yields false, leaving the form editable.
            SetButton(PageParams.GetValue<bool>("readonly"));
        }

        /// <summary>
        /// With value true, the edit groups are locked and Confirm and IncreaseNumber are disabled,
        /// so nothing can be saved.
        /// </summary>
        private void SetButton(bool value)
        {
            ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);
            ControlUtils.SetTextChange(Form.Controls, "GroupSelectEdit", value);
            Form.IncreaseNumber.IsEnabled = !value;
            Form.Confirm.IsEnabled = !value;
        }
        #endregion

        #region ToolBar事件

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            this.CheckAndSaveData();
        }

        #region 检查数据
        /// <summary>
        /// 保存数据之前进行数据的检查
        /// </summary>
        private void CheckAndSaveData()
        {
            // Checks run in this order before SaveData: the code is tested for empty first, then
            // its length against UserCode.MaxLength.
            IHashObject data = Form.SaveData();
            Form.UserCode.Focus();
            //判断编码是否为空
            AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("fixedtypecode", string.Empty) == string.Empty, 
                string.Concat(Form.UserCode.Label, "不能为空！"), Form.UserCode);
            UIUtils.CheckError((data.GetValue<string>("fixedtypecode").Length > this.Form.UserCode.MaxLength), 
                string.Concat(Form.UserCode.Label, "长度超出限制！"));

            //保存数据
            SaveData(data);
        }
        #endregion

        #region 保存数据
        private void SaveData(IHashObject data)
        {
            // All modes send typeIDR, the fixed mode "FD" and the grid row index, which defaults
            // to 0.
            data["typeIDR"] = typeIDR;
            data["cmode"] = "FD";
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            switch (status)
            {
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.ClassfiyAdd:
                case BaseTypePageStatus.Copy:
                    // Every create path sends parID, the parent from the page parameters or
                    // "00000", the same parent that numbering used.
                    data["parid"] = parID;
                    // The create path never calls Form.DoOk; after the callback the form stays
                    // open and is reset for the next entry.
                    Service.SaveFDtypeDataCreate(data, delegate(IHashObject returnObj)
                    {
                        // The new id is read from "@rlttypeid" before the refresh, so the cache is
                        // invalidated and updated for the record just created.
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        if (TargetForm != null)
                        {
                            PageParams = GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("fdtype", typeIDR);
                            XWClientBaseInfoCache.UpdateCache("fdtype", "fdtypeid", typeIDR);
                        }
                        // The reset runs after the grid refresh, whether or not TargetForm is set.
                        SetFormData(data);
                        newAddSucceed = true;
                    });
                    break;
                case BaseTypePageStatus.Modify:
                    // Modify sends the original page parameter id rather than typeIDR.
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveFDtypeDataModify(data, delegate
                    {
                        if (TargetForm != null)
                        {
                            GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("fdtype", data["typeid"]);
                            XWClientBaseInfoCache.UpdateCache("fdtype", "fdtypeid", data["typeid"]);
                        }
                        Form.DoOk();
                    });
                    break;
                // View saves nothing and only calls Form.DoOk.
                case BaseTypePageStatus.View:
                    Form.DoOk();
                    break;
            }
        }

        #endregion



        private void SetFormData(IHashObject data)
        {
            // Plain Add clears the form. Copy and ClassfiyAdd restore a clone, so fdtypeCopyInfo
            // itself is never changed.
            if (status == BaseTypePageStatus.Add)
            {
                Form.DataSource = null;
            }
            else
            {//复制新增的话，将修改的索引恢复成可复制内容
                // ClassfiyAdd and Copy reload a fresh clone of the original record, so each new entry
                // starts from the source values rather than the last save.
                Form.DataSource = fdtypeCopyInfo.Clone(true);
                CustomHelper.SetBsfData(Form, fdtypeCustomInfo);
            } 
            // With auto-increment checked, the next code under parID is generated for the
            // following entry.
            if (Form.IncreaseNumber.IsChecked)
            {
                Common.ReportCommon.UserCodeAutoUp("fd", parID, Form.UserCode);
            }
            Form.FullName.Focus();
        }
        #endregion

        #region 键盘处理
        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }
        #endregion

        #region 输入变化事项
        internal void DoFullNameChange(object sender, EventArgs e)
        {
            // View mode leaves the fields unchanged. Otherwise the name is trimmed, and the short
            // name and pinyin code are derived from the trimmed text.
            if (status == BaseTypePageStatus.View) return;
            Form.FullName.Text = Form.FullName.Text.Trim();
            //赋值中文简称
            Form.Name.Text = GetBasicInformation.GetSimpleName(Form.FullName.Text);
            //赋值拼音码
            Form.PinyinCode.Text = GetBasicInformation.GetPinyinCode(Form.FullName.Text);
        }
        #endregion

    }
}
