/*
 * Edits or creates one fm type record in a modal form. Initialize keeps a clone of the server
 * record (skipped for Create), sets focus and read-only state, and reads typeid and parid from the
 * page parameters. Confirm checks the user code, then calls the service check, and only in its
 * callback does SaveData run. SaveData's path depends on status: a create, a modify, or just
 * closing. After a successful create the form is reset from the kept clone so the next record can
 * be entered.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using System.Windows;
using CarpaServer.Common.Proxy;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaServer.Finance.Proxy;

namespace CarpaClient.Finance
{
    public class AcFmtypeEditAction : PageAction<AcFmtypeEditForm, AcFmtypeEditServiceProxy>
    {
        //是否新建成功
        public bool newAddSucceed = false;
        /// <summary>
        /// This is the page whose grid is refreshed after a save. When it is null, both the grid
        /// refresh and the cache update are skipped.
        /// </summary>
        public Form TargetForm { get; set; }

        //页面参数
        //参数说明：参考 BaseTypePageStatus 的 status .  status 决定 新增/修改
        private BaseTypePageStatus status = BaseTypePageStatus.ModifyConcise;
        private string typeIDR = string.Empty;
        /// <summary>
        /// "00000" is also the default used when PageParams has no parid.
        /// </summary>
        private string parID = "00000";

        /// <summary>
        /// This clone of ServerContext["fmtypeinfo"] is kept so SetFormData can restore the form
        /// after a create. It stays null when status is Create.
        /// </summary>
        private IHashObject fmtypeCopyInfo;

        public AcFmtypeEditAction() : base() { }
        public AcFmtypeEditAction(AcFmtypeEditForm form) : base(form) { }

        protected override AcFmtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<AcFmtypeEditForm>("Finance/AcFmtypeEdit.gaml");
        }


        //页面状态
        public BaseTypePageStatus Status { get { return status; } set { status = value; } }

        public override void Initialize()
        {
            base.Initialize();
            if (status != BaseTypePageStatus.Create)
            {
                // When the server record is missing, Initialize returns here, before InitForm and
                // before typeIDR and parID are read. DoFormLoaded then shows the alert and closes
                // the form.
                if (!(ServerContext["fmtypeinfo"] is IHashObject)) { return; }
                fmtypeCopyInfo = new HashObject();
                fmtypeCopyInfo = (ServerContext["fmtypeinfo"] as IHashObject).Clone(true);
            }
            InitForm();

            typeIDR = this.PageParams.GetValue<string>("typeid");
            parID = this.PageParams.GetValue<string>("parid", "00000");
            // Status, parent id and current type id are passed so the user code can be filled or
            // stepped when the IncreaseNumber box asks for it.
            CarpaClient.Common.ReportCommon.UserCodeAutoUp("fm", status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode, "");
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
        }

        #region InitForm

        internal void DoFormLoaded(object sender, System.EventArgs e)
        {
            // Modify statuses start on the code field and every other status starts on the full
            // name. This matches the focus choice made in InitForm.
            Form.ActiveControl = (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.ModifyConcise) ? "UserCode" : "Fullname";
            // A new record has no server data to check, so the missing-record alert below only
            // applies when editing.
            if (status == BaseTypePageStatus.Create)
            {
                return;
            }
            if (ServerContext["fmtypeinfo"] is IHashObject)
            {

            }
            else
            {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                Form.Close();
            }
        }


        private void InitForm()
        {

            if (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.ModifyConcise)
            {
                Form.UserCode.Focus();
            }
            else
            {
                Form.Fullname.Focus();
            }

            // When the readonly page parameter is true, the text fields are locked and the
            // increase and confirm controls are disabled. A missing parameter gives false, so the
            // form stays editable.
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

        #endregion

        #region Confirm  CheckAndSaveData

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            CheckAndSaveData();
        }

        private void CheckAndSaveData()
        {
            var data = Form.SaveData();

            // The code field gets focus first, so it is focused when the empty-code message is
            // shown.
            Form.UserCode.Focus();
            AppUtilsClient.CheckMessageAndForcus((data.GetValue<string>("fmusercode", string.Empty)) == string.Empty,
                "" + Form.UserCode.Label + "不能为空！", Form.UserCode);

            // The length check runs after the empty check and compares against the control's own
            // MaxLength.
            UIUtils.CheckError((data.GetValue<string>("fmusercode").Length > (Form.UserCode.MaxLength)), "" + Form.UserCode.Label + "长度超出限制！");

            //检查编码重复
            Service.CheckBaseInfo(PageParams.GetValue<string>("typeid"),
                    result =>
                    {
                        // Saving starts only in the callback of the service check, after it
                        // completes.
                        SaveData(data);
                    });
            
        }

        private void SaveData(IHashObject data)
        {
            data["typeIDR"] = typeIDR;
            data["cmode"] = "Fm";
            // The row index defaults to 0 when the caller passed none.
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            switch (status)
            {
                case BaseTypePageStatus.New:
                case BaseTypePageStatus.Copy:
                case BaseTypePageStatus.Create:
                    data["parid"] = parID;
                    Service.SaveFmtypeDataCreate(data,
                        returnObj =>
                        {
                            typeIDR = returnObj.GetValue<string>("@rlttypeid");
                            if (TargetForm != null)
                            {
                                // In the create path the page parameters returned by RefreshGrid
                                // replace PageParams. In the modify path that result is not kept.
                                PageParams = CarpaClient.Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                                XWClientBaseInfoCache.InvalidateBaseInfoCache("fmtype", typeIDR);
                                XWClientBaseInfoCache.UpdateCache("fmtype", "fmtypeid", typeIDR);
                            }
                            // The form stays open after a create, so the next record can be
                            // entered.
                            SetFormData(data);
                            newAddSucceed = true;
                        });
                    break;
                case BaseTypePageStatus.Modify:
                    data["typeid"] = PageParams.GetValue<string>("typeid");

                    Service.SaveFmtypeDataModify(data,
                        () =>
                        {
                            if (TargetForm != null)
                            {
                                CarpaClient.Report.GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                                XWClientBaseInfoCache.InvalidateBaseInfoCache("fmtype", data["typeid"]);
                                XWClientBaseInfoCache.UpdateCache("fmtype","fmtypeid", data["typeid"]);
                            }
                            Form.DoOk();
                        });
                    break;
                // ModifyConcise sends nothing to the service and only confirms the form.
                case BaseTypePageStatus.ModifyConcise:
                    Form.DoOk();
                    break;
            }

        }

        private void SetFormData(IHashObject data)
        {
            //临时置空,只修改需要获取的数据到界面
            if (status == BaseTypePageStatus.Create)
            {
                // Create has no kept server copy, so the form is emptied instead.
                Form.DataSource = null;
            }
            else
            {
                // A new clone is used, so edits in the form do not change the kept copy used by
                // later creates.
                Form.DataSource = fmtypeCopyInfo.Clone(true);
            }

            if (Form.IncreaseNumber.IsChecked)
            {
                //增加数据并自动增量顺序号
                CarpaClient.Common.ReportCommon.UserCodeAutoUp("fm", parID, Form.UserCode, "");
            }
            Form.Fullname.Focus();
        }

        #endregion

        #region Child events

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
        #endregion
    }
}
