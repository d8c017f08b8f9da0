/*
 * Edit page for a zc type record, driven by Status (新增, 复制, 另存为, 修改 or 查看). Initialize keeps a
 * clone of ServerContext["zctypeinfo"] for every state except 新增, sets focus and the read-only
 * state, reads typeid and parid, and sets up automatic user codes. DoFormLoaded then fills the PHR
 * selector from that clone. Confirm runs CheckAndSaveData, which checks the user code and calls
 * the service check; SaveData then creates or modifies the record according to Status and
 * refreshes TargetForm's grid and the base-info cache. After a create, SetFormData reloads the
 * form and leaves it open, while the modify and view states close through DoOk.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Custom;
using CarpaClient.Report;
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using SelneFen.Custom;
using SelneFen.Other;
using SelneFen.Report;
using SelneFen;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;

namespace SelneFen.Base
{
    /// <summary>
    /// 往来对象编辑
    /// </summary>
    public class ZCtypeEditAction : PageAction<ZCtypeEditForm, ZCtypeEditServiceProxy>
    {
        /// <summary>
        /// Set to true only at the end of a successful create callback, and never set back to false
        /// in this class.
        /// </summary>
        public bool newAddSucceed = false;
        #region 属性

        /// <summary>
        /// 编辑状态
        /// </summary>
        public BaseTypePageStatus Status { get { return status; } set { status = value; } }

        /// <summary>
        /// 编辑状态
        /// </summary>
        private BaseTypePageStatus status = BaseTypePageStatus.查看;

        /// <summary>
        /// 未修改前的虚拟公司编辑对象
        /// </summary>
        private IHashObject zctypeCopyInfo;

        /// <summary>
        /// 自定义信息对象
        /// </summary>
        private IHashObject zctypeCustomInfo;

        /// <summary>
        /// 往来公司ID
        /// </summary>
        private string typeIDR = string.Empty;

        /// <summary>
        /// 所属往来对象Id
        /// </summary>
        private string parID = "00000";

        /// <summary>
        /// 目标窗口
        /// </summary>
        public Form TargetForm { get; set; }

        #endregion

        #region 构造器

        /// <summary>
        /// 虚拟公司编辑构造器
        /// </summary>
        /// <param name="form"></param>
        public ZCtypeEditAction(ZCtypeEditForm form)
            : base(form)
        {
        }

        /// <summary>
        /// 构造器
        /// </summary>
        public ZCtypeEditAction()
        {
        }

        #endregion

        #region 事件

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            #region 复制记录


            // Every state except 新增 keeps a clone of the server record; SetFormData restores from
            // it later and it supplies the PHR name.
            if (status != BaseTypePageStatus.新增)
            {
                if (!(this.ServerContext["zctypeinfo"] is IHashObject))
                {
                    // Returning here skips InitForm, the typeid and parid reads and the user-code
                    // setup, so typeIDR stays empty and parID stays "00000".
                    return;
                }
                zctypeCopyInfo = new HashObject();
                zctypeCopyInfo = (this.ServerContext["zctypeinfo"] as IHashObject).Clone(true);
              
            }
            InitForm();
            typeIDR = PageParams.GetValue<string>("typeid");
            // The default "00000" matches the field's initial value.
            parID = PageParams.GetValue<string>("parid", "00000");
            // Called after typeIDR and parID are read, because both are passed in.
            ReportCommon.UserCodeAutoUp("zc", status, parID, this.typeIDR,
                this.Form.IncreaseNumber, this.Form.UserCode, string.Empty);

            #endregion
            //注册Lable的click事件
            BaseTypeHelp.RegisterLableClick(this.Form);
        }

        /// <summary>
        /// 界面被加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // The control is chosen by name: 修改 and 查看 focus UserCode, while 新增, 复制 and 另存为 focus
            // FullName, the same split as InitForm.
            this.Form.ActiveControl = ((status == BaseTypePageStatus.修改 || status == BaseTypePageStatus.查看) ? "UserCode" : "FullName");

            if (status == BaseTypePageStatus.新增)
            {
                return;
            }

            // Reports a deleted or incomplete record when ServerContext holds no record for a
            // non-新增 state.
            if (!(this.ServerContext["zctypeinfo"] is IHashObject))
            {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                this.Form.Close();
            }

            #region 复制/修改
            if (status != BaseTypePageStatus.新增)
            {
                // zctypeCopyInfo is still null when Initialize returned early, and this guard
                // stops the PHR lookup in that case.
                if (zctypeCopyInfo == null) return;

                string phrName = zctypeCopyInfo.GetValue<string>("phr");
                ReportCommon.SetSelectorEditName(this.Form.PHR, phrName, "e");
            }
            #endregion
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        private void InitForm()
        {
            if (status == BaseTypePageStatus.修改 || status == BaseTypePageStatus.查看)
            {
                this.Form.UserCode.Focus();
            }
            else
            {
                this.Form.FullName.Focus();
            }
            // The readonly page param decides which editing controls can be used.
            SetButton(PageParams.GetValue<bool>("readonly"));
            
        }

        /// <summary>
        /// 当界面是只读的时候，相应的控件显示不可选择
        /// </summary>
        /// <param name="value"></param>
        private void SetButton(bool value)
        {
            // The readonly flag is applied to the GroupEdit and GroupSelectEdit controls.
            // IncreaseNumber and Confirm are enabled only when the flag is false.
            ControlUtils.SetTextChange(this.Form.Controls, "GroupEdit", value);
            ControlUtils.SetTextChange(this.Form.Controls, "GroupSelectEdit", value);
            this.Form.IncreaseNumber.IsEnabled = !value;
            this.Form.Confirm.IsEnabled = !value;
        }


        /// <summary>
        /// 点击确定时候的动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            CheckAndSaveData();
        }

        /// <summary>
        /// 数据检查与保存
        /// </summary>
        private void CheckAndSaveData()
        {
            // The data is taken from the form before any checks, and focus moves to UserCode so
            // that a failed check leaves the cursor there.
            var data = this.Form.SaveData();
            this.Form.UserCode.Focus();
            AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("zcusercode", string.Empty) == string.Empty,
                this.Form.UserCode.Label + "不能为空！", this.Form.UserCode);
            // Compares against the control's own MaxLength: with MaxLength 10, an 11-character
            // code fails.
            UIUtils.CheckError(data.GetValue<string>("zcusercode").Length > this.Form.UserCode.MaxLength, this.Form.UserCode.Label + "长度超出限制！");
            // SaveData runs only inside the CheckBaseInfo callback, so nothing is saved before the
            // service check returns, and its result value is not read.
            Service.CheckBaseInfo(data, result =>
            {
                SaveData(data);
            });
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="data"></param>
        private void SaveData(IHashObject data)
        {
            // An empty pinyin code is built from FullName and written both to the form and to the
            // data being saved.
            if (data.GetValue<string>("zcpym", string.Empty) == string.Empty)
            {
                this.Form.ZCPYM.Text = GetBasicInformation.GetPinyinCode(this.Form.FullName.Text);
                data["zcpym"] = this.Form.ZCPYM.Text;
            }
            data["typeIDR"] = this.typeIDR;
            data["cmode"] = "ZC";
            // rowIndex falls back to 0 when the page params lack it.
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            switch (status)
            {

                case BaseTypePageStatus.新增:
                case BaseTypePageStatus.复制:
                case BaseTypePageStatus.另存为:
                    // New, copy and save-as all create a new record under parID, the parid given
                    // by the caller or "00000".
                    data["parid"] = parID;
                    // The callback replaces typeIDR with the new id returned under "@rlttypeid".
                    Service.SaveZCtypeDataCreate(data, returnObj =>
                    {
                        this.typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        // The grid refresh and cache update happen only when the page was opened
                        // with a TargetForm.
                        if (this.TargetForm != null)
                        {
                            // In the create path, the PageParams returned by RefreshGrid replace
                            // the current ones.
                            this.PageParams = GetBasicInformation.RefreshGrid(this.TargetForm, status, this.PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("zctype", this.typeIDR);
                            XWClientBaseInfoCache.UpdateCache("zctype", "zctypeid", this.typeIDR);
                        }

                        SetFormData(data);
                        // The form stays open after a create, and the flag is set last.
                        newAddSucceed = true;
                    });
                    break;
                case BaseTypePageStatus.修改:
                    // Modify takes typeid from the page params rather than from typeIDR.
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveZCtypeDataModify(data, () =>
                    {
                        if (this.TargetForm != null)
                        {
                            GetBasicInformation.RefreshGrid(this.TargetForm, status, this.PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("zctype", data["typeid"]);
                            XWClientBaseInfoCache.UpdateCache("zctype", "zctypeid", data["typeid"]);
                        }

                        // The form is closed through DoOk only after the modify callback has run.
                        this.Form.DoOk();
                    });
                    break;
                case BaseTypePageStatus.查看:
                    // The view state saves nothing and goes straight to DoOk.
                    this.Form.DoOk();
                    break;
            }

        }

        /// <summary>
        /// 设置界面数据
        /// </summary>
        /// <param name="data"></param>
        private void SetFormData(IHashObject data)
        {
            // State 新增 clears the form. 复制 and 另存为 restore the saved clone, the PHR name and the
            // custom data instead.
            if (status == BaseTypePageStatus.新增)
            {
                this.Form.DataSource = null;
            }
            else
            {
                this.Form.DataSource = zctypeCopyInfo.Clone(true);
                string phrName = zctypeCopyInfo.GetValue<string>("phr");
                ReportCommon.SetSelectorEditName(this.Form.PHR, phrName, "e");
                CustomHelper.SetBsfData(this.Form, zctypeCustomInfo);
            }

            // When IncreaseNumber is checked, the next user code is generated under the same
            // parID, ready for the next entry.
            if (this.Form.IncreaseNumber.IsChecked)
            {
                ReportCommon.UserCodeAutoUp("zc", parID, this.Form.UserCode, string.Empty);
            }

            this.Form.FullName.Focus();
        }

        /// <summary>
        /// 全称变动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFullNameChange(object sender, EventArgs e)
        {
            // In the view state the name and pinyin are left untouched.
            if (status == BaseTypePageStatus.查看)
            {
                return;
            }
            // FullName is trimmed before the pinyin is built, so each change overwrites any ZCPYM
            // typed by hand.
            this.Form.FullName.Text = this.Form.FullName.Text.Trim();
            this.Form.ZCPYM.Text = GetBasicInformation.GetPinyinCode(this.Form.FullName.Text);
        }
        #endregion
        /// <summary>
        /// Alt+C关闭窗口
        /// </summary>
        internal void DoAltC(object sender, EventArgs e)
        {
            this.Form.Close();
        }


        /// <summary>
        /// AltD
        /// </summary>
        internal void DoAltD(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 用于创建Ge窗口
        /// </summary>
        /// <returns></returns>
        protected override ZCtypeEditForm CreateForm()
        {
            // Loads the form layout from the Base/ZCtypeEdit.gaml file.
            return GamlReader.LoadForm<ZCtypeEditForm>("Base/ZCtypeEdit.gaml");
        }
    }
}
