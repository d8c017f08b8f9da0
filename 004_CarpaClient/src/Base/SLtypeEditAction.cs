/*
 * Edits one SL type record in a dialog whose mode comes from status, which defaults to View and
 * must be set through Status before Initialize, because Initialize and InitForm read it.
 * Initialize keeps a clone of the record from ServerContext["sltypeinfo"] in every mode but Add,
 * and sets up user code numbering under "00000" for the ktypeid page parameter. On confirm,
 * CheckAndSaveData validates the user code, and SaveData fills defaults and routing fields, then
 * calls the create or modify service by mode. After a create, SetFormData resets the form for the
 * next entry and newAddSucceed is set, while Modify and View end through Form.DoOk.
 */
using System;
using System.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using CarpaClient.Report;
using CarpaClient;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Base
{
    public class SLtypeEditAction : PageAction<SLtypeEditForm, SLtypeEditServiceProxy>
    {
        /// <summary>
        /// With View, InitForm locks the edit group and disables Confirm and IncreaseNumber.
        /// </summary>
        private BaseTypePageStatus status = BaseTypePageStatus.View;
        private string typeIDR = string.Empty;
        public SLtypeEditAction(SLtypeEditForm form) : base(form) { }

        public SLtypeEditAction() { }

        /// <summary>
        /// Stays null in Add mode or when ServerContext holds no record, and SetFormData reads it
        /// only outside Add.
        /// </summary>
        private IHashObject sltypeCopyInfo;//用来保存窗体的原始值，保存成功后就使用这个来刷新窗体里面的Data

        /// <summary>
        /// Only the create callback sets this, and nothing in this class resets it to false.
        /// </summary>
        public bool newAddSucceed = false; //用来判断是否新加成功

        /// <summary>
        /// When null, saves skip the grid refresh.
        /// </summary>
        public Form TargetForm { get; set; }

        public BaseTypePageStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        protected override SLtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<SLtypeEditForm>("Base/SLtypeEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            InitForm();
            typeIDR = PageParams.GetValue<string>("typeid");
            // If the record is missing, Initialize returns before numbering and label
            // registration, and DoFormLoaded then alerts and closes the form.
            if (status != BaseTypePageStatus.Add)
            {
                if (!(ServerContext["sltypeinfo"] is IHashObject))
                {
                    return;
                }
                sltypeCopyInfo = new HashObject();
                sltypeCopyInfo = (ServerContext["sltypeinfo"] as IHashObject).Clone(true);
            }
            // Parent and type are both "00000", and numbering is scoped to the ktypeid page
            // parameter and tied to the IncreaseNumber checkbox and UserCode field.
            ReportCommon.UserCodeAutoUp("sl", this.Status, "00000", "00000", Form.IncreaseNumber, Form.UserCode, Form.PageParams.GetValue<string>("ktypeid",""));
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
        }

        /// <summary>
        /// 第一次打开窗体时设置窗体只读属性
        /// </summary>
        private void InitForm()
        {
            // KType is never typed into, and its value always comes from the ktypeid page
            // parameter.
            Form.KType.IsReadOnly = true;
            if (status == BaseTypePageStatus.View)
            {
                SetButton(true);
            }
        }

        /// <summary>
        /// 设置窗体只读属性
        /// </summary>
        /// <param name="value"></param>
        private void SetButton(bool value)
        {
            // Passing true locks the "GroupEdit" controls and disables saving and auto numbering,
            // and false does the reverse.
            ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);
            Form.Confirm.IsEnabled = !value;
            Form.IncreaseNumber.IsEnabled = !value;
        }

        #region 窗体表单的检查及保存逻辑

        /// <summary>
        /// 窗体加载事件
        /// </summary>
        internal void DoFormLoaded(System.Object sender, EventArgs e)
        {
            // Modify and View focus UserCode, while Add, Copy and any other mode focus Fullname.
            Form.ActiveControl = status == BaseTypePageStatus.Modify ||
                                 status == BaseTypePageStatus.View
                                     ? "UserCode"
                                     : "Fullname";
            string ktypeID = Form.PageParams.GetValue<string>("ktypeid");
            IHashObject ktypeInfo = AppUtilsClient.GetbaseInfoCach("ktype", ktypeID);
            // Add has no stored record, so it fills the KType fields and returns before the
            // ServerContext check.
            if (status == BaseTypePageStatus.Add)
            {
                Form.KtypeID.Value = ktypeID;
                Form.KType.Text = ktypeInfo.GetValue<string>("kfullname", string.Empty);
                return;
            }
            if (!(ServerContext["sltypeinfo"] is IHashObject))
            {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                Form.Close();
            }
            Form.KtypeID.Value = ktypeID;
            Form.KType.Text = ktypeInfo.GetValue<string>("kfullname", string.Empty);
        }


        /// <summary>
        /// 当全称改变时，改变拼音码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFullnameChange(System.Object sender, EventArgs e)
        {
            // Each change trims the full name and regenerates both the pinyin code and the short
            // name, overwriting anything typed into them.
            if (status == BaseTypePageStatus.View) return;
            Form.Fullname.Text = Form.Fullname.Text.Trim();
            Form.NamePY.Text = GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
            Form.Name.Text = GetBasicInformation.GetSimpleName(Form.Fullname.Text);

        }

        internal void DoUsercodeChange(System.Object sender, EventArgs e)
        {
            if (status == BaseTypePageStatus.View) return;
            Form.UserCode.Text = Form.UserCode.Text.Trim();
        }
        /// <summary>
        /// 点保存按键
        /// </summary>
        internal void DoConfirmClick(System.Object sender, EventArgs e)
        {
            CheckAndSaveData();
        }

        /// <summary>
        ///检查Form是否正确，将数据从Form中取出来并保核查后保存 
        /// </summary>
        private void CheckAndSaveData()
        {
            IHashObject data = Form.SaveData();
            Form.UserCode.Focus();
            // The user code is required and must fit MaxLength before SaveData runs.
            AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("slusercode", string.Empty) == string.Empty,
                                                   Form.UserCode.Label + "不能为空！", Form.UserCode);
            UIUtils.CheckError(data.GetValue<string>("slusercode").Length > Form.UserCode.MaxLength, Form.UserCode.Label + "长度超出限制！");
            SaveData(data);
        }


        /// <summary>
        /// 将数据保存至数据库
        /// </summary>
        /// <param name="data"></param>
        private void SaveData(IHashObject data)
        {
            data["operatorid"] = UserInfo.UserID;
            // Pinyin code and short name are derived from the full name only when left blank, and
            // are written to both the form and data so they match.
            if (data.GetValue<string>("slnamepy", string.Empty) == string.Empty)
            {
                Form.NamePY.Text = GetBasicInformation.GetPinyinCode(Form.Fullname.Text.Trim());
                data["slnamepy"] = Form.NamePY.Text;
            }
            if (data.GetValue<string>("slname", string.Empty) == string.Empty)
            {
                Form.Name.Text = GetBasicInformation.GetSimpleName(Form.Fullname.Text.Trim());
                data["slname"] = Form.Name.Text;
            }

            // The stop flag is sent as 1 or 0 rather than a bool.
            data["isstop"] = data.GetValue<bool>("isstop") ? 1 : 0;
            data["cmode"] = "SL";
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            data["typeIDR"] = typeIDR;
            switch (status)
            {
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.Copy:
                // ClassfiyAdd is handled as a create, the same as Add and Copy, and SL types are
                // always created under the root "00000".
                case BaseTypePageStatus.ClassfiyAdd:
                    data["parid"] = "00000";
                    // On success the new id is kept before the grid refresh, and the form is then
                    // reset for further entry.
                    Service.SaveSLtypeDataCreate(
                        data,
                        returnobj =>
                        {
                            typeIDR = returnobj.GetValue<string>("@rlttypeid");
                            if (TargetForm != null)
                                PageParams = GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            SetFormData(data);
                            newAddSucceed = true;
                        }
                        );
                    break;
                case BaseTypePageStatus.Modify:
                    // Modify targets the original typeid page parameter, not typeIDR.
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveSLtypeDataModify(
                        data,
                        () =>
                        {
                            if (TargetForm != null)
                            {
                                // Unlike create, the PageParams returned here are discarded.
                                GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            }
                            Form.DoOk();
                        }
                        );
                    break;
                // View sends nothing to the service.
                case BaseTypePageStatus.View:
                    Form.DoOk();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 保存成功后,重置窗体以便继续新加
        /// </summary>
        /// <param name="data"></param>
        private void SetFormData(IHashObject data)
        {
            #region
            if (status == BaseTypePageStatus.Add)
            {
                // Add clears the form, while Copy and ClassfiyAdd load a fresh clone of the
                // original record, so each repeated create starts from the same values.
                Form.DataSource = null;
            }
            else
            {
                Form.DataSource = sltypeCopyInfo.Clone(true);
            }
            #region 自动增编
            if (Form.IncreaseNumber.IsChecked)
            {
                // When the checkbox is on, the next user code under "00000" for the same ktypeid
                // is generated.
                ReportCommon.UserCodeAutoUp("sl", "00000", Form.UserCode, PageParams.GetValue<string>("ktypeid",""));
            }
            #endregion
            string ktypeID = Form.PageParams.GetValue<string>("ktypeid");
            IHashObject ktypeInfo = AppUtilsClient.GetbaseInfoCach("ktype", ktypeID);
            // The ktype fields are set again after DataSource is replaced, so the next entry stays
            // under the same ktypeid.
            Form.KtypeID.Value = ktypeID;
            Form.KType.Text = ktypeInfo.GetValue<string>("kfullname", string.Empty);
            Form.Fullname.Focus();
            #endregion
        }
        #endregion

        #region 快捷方式处理
        /// <summary>
        /// Cancel and DoAltC both close the form without saving.
        /// </summary>
        internal void DoCancelClick(System.Object sender, EventArgs e)
        {
            Form.Close();
        }
        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }
        #endregion
    }
}
