using System;
using System.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using CarpaClient.Report;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Base
{
    /// <summary>
    /// Edit page for Z-type expense categories; Status picks add, copy, modify or view behaviour
    /// and must be set before Initialize runs.
    /// </summary>
    public class ZtypeEditAction : PageAction<ZtypeEditForm, ZtypeEditServiceProxy>
    {
        private BaseTypePageStatus status = BaseTypePageStatus.View;
        private string typeIDR = string.Empty;
        /// <summary>
        /// Default parent ID used when the page params give no "parid"; it is also the fallback
        /// used for auto-numbering.
        /// </summary>
        private string parID = "00000";

        /// <summary>
        /// Set to true after any successful create, so the caller can tell that at least one record
        /// was added before the dialog closed.
        /// </summary>
        public bool newAddSucceed = false;

        public ZtypeEditAction(ZtypeEditForm form) : base(form) { }

        public ZtypeEditAction()
        {

        }
        private IHashObject ztypeCopyInfo;

        public Form TargetForm { get; set; }

        public BaseTypePageStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        protected override ZtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<ZtypeEditForm>("Base/ZtypeEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Every mode except Add needs the record in ServerContext. If it is missing, setup
            // stops here, and DoFormLoaded then alerts and closes the form.
            if (status != BaseTypePageStatus.Add)
            {
                if (!(ServerContext["ztypeinfo"] is IHashObject))
                {
                    return;
                }
                ztypeCopyInfo = new HashObject();
                // The copy is kept so that SetFormData can reload the original values after each
                // create in Copy mode.
                ztypeCopyInfo = (ServerContext["ztypeinfo"] as IHashObject).Clone(true);
            }
            InitForm();
            typeIDR = PageParams.GetValue<string>("typeid");
            parID = PageParams.GetValue<string>("parid", "00000");
            // The code is generated only after typeIDR and parID are read from the page params,
            // because the call depends on both.
            ReportCommon.UserCodeAutoUp("z", this.Status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode, "");
            SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
        }

        #region 窗体表单事件

        internal void DoFormLoaded(System.Object sender, EventArgs e)
        {
            if (status == BaseTypePageStatus.Add)
            {
                return;
            }
            if (!(ServerContext["ztypeinfo"] is IHashObject))
            {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                Form.Close();
            }
        }

        #endregion

        #region 检查维护内容的正确性
        //当打开窗体时更改Form的界面状态
        private void InitForm()
        {
            if (status == BaseTypePageStatus.Modify || status == BaseTypePageStatus.Copy || status == BaseTypePageStatus.View)
            {
                // In Add mode no stored record exists, so the else branch defaults the negative
                // flag to checked.
                Form.Negative.IsChecked = ((IHashObject)ServerContext["ztypeinfo"]).GetValue<bool>("negative");
            }
            else
            {
                Form.Negative.IsChecked = true;
            }
            Form.Fullname.Focus();
            // The readonly page param locks the editable group and disables both save and
            // auto-increment.
            SetButton(PageParams.GetValue<bool>("readonly"));
        }

        private void SetButton(bool value)
        {
            ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);
            Form.IncreaseNumber.IsEnabled = !value;
            Form.Confirm.IsEnabled = !value;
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
            // This check runs before the server call, so an overlong user code never reaches the
            // service.
            UIUtils.CheckError(data.GetValue<string>("zusercode").Length > Form.UserCode.MaxLength, Form.UserCode.Label + "长度超出限制！");
            // The save only happens in the CheckBaseInfo callback, which makes it asynchronous;
            // nothing after this line can rely on the data being saved.
            Service.CheckBaseInfo(PageParams.GetValue<string>("typeid"), result => SaveData(data));
        }

        /// <summary>
        /// 将数据保存至数据库
        /// </summary>
        /// <param name="data"></param>
        private void SaveData(IHashObject data)
        {
            // A blank pinyin field is filled from the full name, so a record is not saved without
            // a pinyin code.
            if (data.GetValue<string>("znamepy", string.Empty) == string.Empty)
            {
                Form.NamePY.Text = GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
                data["znamepy"] = Form.NamePY.Text;
            }
            // The server expects 1/0 rather than a bool for this flag.
            data["negative"] = Form.Negative.IsChecked ? 1 : 0;
            data["typeIDR"] = typeIDR;
            data["cmode"] = "Z";
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            switch (status)
            {
                case BaseTypePageStatus.Add:
                case BaseTypePageStatus.Copy:
                    // Add and Copy both create a new record under parID, the parent from the page
                    // params or "00000", the same parent that numbering used.
                    data["parid"] = parID;
                    Service.SaveZtypeDataCreate(
                        data,
                        returnObj =>
                        {
                            if (TargetForm != null)
                                PageParams = GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                            // The new record's ID comes back as "@rlttypeid" and is kept as the
                            // reference for the next add.
                            typeIDR = returnObj.GetValue<string>("@rlttypeid");
                            SetFormData(data);
                            newAddSucceed = true;
                        }
                        );
                    break;
                case BaseTypePageStatus.Modify:
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveZtypeDataModify(
                        data,
                        () =>
                        {
                            if (TargetForm != null)
                            {
                                // In Modify mode the cache entry for this typeid is invalidated
                                // and then reloaded, so other screens see the edit.
                                GetBasicInformation.RefreshGrid(TargetForm, status, PageParams);
                                XWClientBaseInfoCache.InvalidateBaseInfoCache("ztype", data["typeid"]);
                                XWClientBaseInfoCache.UpdateCache("ztype", "ztypeid", data["typeid"]);
                            }
                            // Modify closes the dialog after saving, while Add and Copy stay
                            // open for further entry.
                            Form.DoOk();
                        }
                        );
                    break;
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
                Form.DataSource = null;
            }
            else
            {
                // Copy resets the form to a fresh clone of the original copy, so repeated saves
                // each start from the same source values.
                Form.DataSource = ztypeCopyInfo.Clone(true);
            }
            #region 自动增编
            if (Form.IncreaseNumber.IsChecked)
            {
                // When auto-increment is checked, the next user code is produced for the following
                // entry.
                ReportCommon.UserCodeAutoUp("z", parID, Form.UserCode, "");
            }
            #endregion
            Form.Fullname.Focus();
            #endregion
        }
        #endregion

        #region 辅助控件处理逻辑
        //全称
        internal void DoFullnameChange(System.Object sender, EventArgs e)
        {
            if (status == BaseTypePageStatus.View) return;
            // Trimming here also changes the text that is stored, and the pinyin code is then
            // regenerated from the trimmed name.
            Form.Fullname.Text = Form.Fullname.Text.Trim();
            Form.NamePY.Text = GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
        }
        #endregion
        #region 快捷键事件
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
