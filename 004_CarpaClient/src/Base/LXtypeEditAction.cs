/*
 * Drives the add, copy, modify and view page for one source-type record. Initialize reads the page
 * status and the lxtypeinfo record from the server context, sets focus and read-only state, then
 * reads typeid and parid from the page parameters. DoFormLoaded closes the page if a non-Add page
 * has no record. Confirm validates the user code and calls the modify or create service by status.
 * A successful create refreshes the target grid and cache, resets the form for the next entry, and
 * sets newAddSucceed.
 */
namespace CarpaClient.Base {

    #region using

    using System;

    using Carpa;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;

    using CarpaClient;
    using CarpaClient.Common;
    using CarpaServer.Base.Proxy;
    using CarpaServer.Common.Proxy;
    using CarpaClient.Common;

    #endregion


    /// <summary>
    /// 来源类型编辑界面的动作器。
    /// </summary>
    public class LXtypeEditAction : PageAction<LXtypeEditForm, LXtypeEditServiceProxy> {

        /// <summary>专用属性，标示是否成功新增一条记录，以供新增后弹出对话框时使用。</summary>
        /// <remarks>专用属性，标示是否成功新增一条记录，以供新增后弹出对话框时使用。</remarks>
        public bool newAddSucceed = false;


        /// <summary>
        /// 来源类型页面状态
        /// </summary>
        private BaseTypePageStatus status = BaseTypePageStatus.View;

        /// <summary>
        /// 传到页面的参数使用:空白新增使用,00000特殊表示
        /// </summary>
        private string typeIDR = string.Empty;

        /// <summary>
        /// 上层类型表示
        /// </summary>
        private string parID = "00000";

        /// <summary>
        /// 目标过录组的Form(来源类型)
        /// </summary>
        public Form TargetForm { get; set; }

        /// <summary>
        /// 页面的状态
        /// </summary>
        public BaseTypePageStatus Status {
            get { return this.status; }
            set { this.status = value; }
        }

        private Carpa.Collections.IHashObject lxtypeCopyInfo;
        private Carpa.Collections.IHashObject lxtypeCustomInfo;

        /// <summary>
        /// 初始化页面动作器
        /// </summary>
        public override void Initialize() {
            // 请勿删除本行，否则功能点会为系列。
            base.Initialize();

            // Status must be set before Initialize runs, because only Add skips the record lookup;
            // it defaults to View.
            if (status != BaseTypePageStatus.Add) {
                // With no lxtypeinfo record the method returns before focus, read-only state and
                // typeid/parid are set up, and DoFormLoaded then alerts and closes the form.
                if ((((GamlContext)this.ServerContext)["lxtypeinfo"] as IHashObject) == null) {
                    return;
                }
                lxtypeCopyInfo = new HashObject();
                lxtypeCopyInfo = ((GamlContext)this.ServerContext)["lxtypeinfo"] as IHashObject;
                // A clone is kept so SetFormData can put the original record back on the form
                // after a non-Add save, whatever the user typed in between.
                lxtypeCopyInfo = lxtypeCopyInfo.Clone(true);
            }
            this.InitForm();

            #region 取得Dialog或者Page的对应参数
            typeIDR = this.PageParams.GetValue<string>("typeid");
            // "00000" is the parent used when the caller passes no parid, so new records are
            // created under it.
            parID = this.PageParams.GetValue<string>("parid", "00000");
            #endregion

            // Runs after the parameters are read because it is passed parID and typeIDR along with
            // the auto-increment box and the code box.
            ReportCommon.UserCodeAutoUp("lx", status, parID, typeIDR, this.Form.IncreaseNumber, this.Form.UserCode, "");

            //注册帮助页面
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(this.Form);
        }
        private void InitForm() {
            //焦点控制
            if (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View) {
                // Modify and View focus the code box, while the other modes focus the full name.
                // DoFormLoaded must keep this same rule.
                this.Form.UserCode.Focus();
            }
            else {
                this.Form.FullName.Focus();
            }
            // A missing readonly parameter reads as false, which leaves the page editable.
            this.SetButton(this.PageParams.GetValue<bool>("readonly"));
        }

        /// <summary>
        /// 按钮状态
        /// </summary>
        /// <param name="value">输入状态</param>
        private void SetButton(bool value) {
            // True makes the page read-only: the two edit groups get the value, and the
            // auto-increment box and Confirm button are disabled.
            CarpaClient.ControlUtils.SetTextChange(this.Form.Controls, "GroupEdit", value);
            CarpaClient.ControlUtils.SetTextChange(this.Form.Controls, "GroupSelectEdit", value);
            this.Form.IncreaseNumber.IsEnabled = !value;
            this.Form.Confirm.IsEnabled = !value;
        }

        #region  Event handlers

        internal void DoFormLoaded(object sender, EventArgs e) {
            // Uses the same status rule as InitForm, so focus matches whether or not Initialize
            // returned early.
            this.Form.ActiveControl = (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.View) ? "UserCode" : "FullName";

            //是否弹出对话框
            if (status == BaseTypePageStatus.Add) {
                return;
            }
            // Catches the case where Initialize returned early because the record is gone, so the
            // user is told before the page is closed.
            if ((((GamlContext)this.ServerContext)["lxtypeinfo"] as IHashObject) == null) {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                this.Form.Close();
            }
        }

        internal void DoConfirmClick(object sender, EventArgs e) {
            CheckAndSaveData();
        }

        /// <summary>
        /// 检查并保存页面数据
        /// </summary>
        private void CheckAndSaveData() {
            // The form data is read before any check, so the checks test the values as typed.
            IHashObject data = this.Form.SaveData();

            //输入校验
            this.Form.UserCode.Focus();
            #region 

            // An empty or missing code fails this check and focus is sent to the code box.
            AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("lxusercode", string.Empty) == string.Empty,
                string.Format("{0}不能为空！", this.Form.UserCode.Label), this.Form.UserCode);
            //依据数据库动态长度限制
            UIUtils.CheckError(data.GetValue<string>("lxusercode").Length > this.Form.UserCode.MaxLength, string.Format("{0}长度超出限制！", this.Form.UserCode.Label));

            #endregion

            this.SaveData(data);
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="data"></param>
        private void SaveData(IHashObject data) {
            // typeIDR is still empty on a first Add; after a create it holds the id the server
            // returned.
            data["typeIDR"] = typeIDR;
            data["cmode"] = "LX";
            // The row index defaults to 0 when the caller gives none.
            data["rowIndex"] = this.PageParams.GetValue<int>("rowIndex", 0);
            // View closes the form without calling the service. Modify updates the existing
            // typeid. Add and Copy create a new row under parid and keep the form open.
            switch (this.status) {
                case BaseTypePageStatus.View:
                    Form.DoOk();
                    break;
                case BaseTypePageStatus.Modify:
                    data["typeid"] = this.PageParams.GetValue<string>("typeid");
                    Service.SaveLXtypeDataModify(data, () => {
                        // The grid and cache are refreshed only when a calling form was given; the
                        // form is closed either way.
                        if (TargetForm != null) {
                            Report.GetBasicInformation.RefreshGrid(this.TargetForm, this.status, this.PageParams);
                            // The cached entry for this typeid is invalidated and then reloaded,
                            // so other pages see the new values.
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("lxtype", data["typeid"]);
                            XWClientBaseInfoCache.UpdateCache("lxtype", "lxtypeid", data["typeid"]);
                        }
                        Form.DoOk();
                    });
                    break;
                default:
                    data["parid"] = this.parID;
                    Service.SaveLXtypeDataCreate(data, returnObj => {
                        // The new id from @rlttypeid replaces typeIDR and is used for the cache
                        // refresh.
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        if (TargetForm != null) {
                            // PageParams is replaced by what RefreshGrid returns, so later saves
                            // read the refreshed parameters.
                            this.PageParams = Report.GetBasicInformation.RefreshGrid(this.TargetForm, this.status, this.PageParams);
                            XWClientBaseInfoCache.InvalidateBaseInfoCache("lxtype", this.typeIDR);
                            XWClientBaseInfoCache.UpdateCache("lxtype", "lxtypeid", this.typeIDR);
                        }
                        // The form is reset for the next entry: blank after Add, or the
                        // original copy after other modes.
                        SetFormData(data);
                        // Set only inside the success callback, so the flag stays false when the
                        // create call does not return.
                        this.newAddSucceed = true;
                    });
                    break;
            }
        }

        /// <summary>
        /// 此方法为新增的时候, 使用的页面解脱专用形式
        /// </summary>
        /// <param name="data"></param>
        private void SetFormData(IHashObject data) {
            if (this.status == BaseTypePageStatus.Add) {
                this.Form.DataSource = null;
            }
            else {
                // Another clone is taken so the kept copy stays unchanged across repeated saves.
                this.Form.DataSource = lxtypeCopyInfo.Clone(true);
                CarpaClient.Custom.CustomHelper.SetBsfData(this.Form, lxtypeCustomInfo);
            }
            if (this.Form.IncreaseNumber.IsChecked) {
                // With auto-increment checked, a new user code is generated under the same parent
                // for the next record.
                ReportCommon.UserCodeAutoUp("lx", this.parID, this.Form.UserCode, "");
            }
            this.Form.FullName.Focus();
        }
        #endregion

        internal void DoAltC(object sender, EventArgs e) {
            this.Form.Close();
        }

        #region Method

        public LXtypeEditAction(LXtypeEditForm form)
            : base(form) {
        }

        public LXtypeEditAction() {
        }


        protected override LXtypeEditForm CreateForm() {
            // The form layout is loaded from the Base/LXtypeEdit.gaml resource.
            return GamlReader.LoadForm<LXtypeEditForm>("Base/LXtypeEdit.gaml");
        }
        #endregion
    }

}
