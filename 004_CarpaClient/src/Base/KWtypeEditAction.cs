/*
 * Runs the edit page for one "KW" type record, opened to add, copy, add under a category, modify
 * or view it. Initialize reads the page status, the parent id (default "00000") and the record
 * that the server context holds, then sets the labels and the read-only state. On Confirm,
 * CheckAndSaveData checks the code field, asks the server to check the record and then calls
 * SaveData. SaveData sends a create or modify request depending on the status, refreshes the
 * calling grid and the client cache, and then either resets the form for the next entry or closes
 * it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Base;
using CarpaClient;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;


namespace CarpaClient.Base
{
    /// <summary>
    /// 类型管理界面操作类
    /// </summary>
    public class KWtypeEditAction : PageAction<KWtypeEditForm, KWtypeEditServiceProxy>
    {
        #region 变量定义

        /// <summary>
        /// 界面状态
        /// </summary>
        private BaseTypePageStatus status = BaseTypePageStatus.View;

        /// <summary>
        /// 类型标识，即主键值
        /// </summary>
        private string typeIDR = string.Empty;
        /// <summary>
        /// ParID
        /// </summary>
        private string parID = "00000";

        /// <summary>
        /// 新建完成标记
        /// </summary>
        public bool newAddSucceed = false;

        /// <summary>
        /// 目标界面（通常指Grid）
        /// </summary>
        public Form TargetForm { get; set; }

        /// <summary>
        /// 保存行级实体数据
        /// </summary>
        private IHashObject kwtypeCopyInfo;
        /// <summary>
        /// 保存该单位基本信息的扩展信息
        /// </summary>
        private IHashObject kwtypeCustomInfo;
        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form">界面对象</param>
        public KWtypeEditAction(KWtypeEditForm form) : base(form)
        {
        }

        /// <summary>
        /// 被IDE调用的构造函数。
        /// </summary>
        public KWtypeEditAction()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns>界面对象</returns>
        protected override KWtypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<KWtypeEditForm>("Base/KWtypeEdit.gaml");
        }

        #region 属性定义
        /// <summary>
        /// 界面状态
        /// </summary>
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
        #endregion

        #region 可重载的方法
        public override void Initialize()
        {
            base.Initialize();
            // In Add status no source record is needed; any other status needs "kwtypeinfo" in the
            // server context, and without it the rest of the setup is skipped and DoFormLoaded
            // later alerts and closes the page.
            if (status != BaseTypePageStatus.Add)
            {
                if (!(this.ServerContext["kwtypeinfo"] is IHashObject))
                {
                    return;
                }
                kwtypeCopyInfo = new HashObject();
                // The clone is kept so that SetFormData can refill the form after each successful
                // create in Copy or ClassfiyAdd status.
                kwtypeCopyInfo = (this.ServerContext["kwtypeinfo"] as IHashObject).Clone(true);
            }
            PageParams["custommode"] = "KW";
            Form.Title = Form.PageTitle.Text = string.Format("{0}信息", CarpaClient.SysData.KwTypeName);
            Form.Fullname.Label = string.Format("{0}全名", CarpaClient.SysData.KwTypeName);
            Form.UserCode.Label = string.Format("{0}编号", CarpaClient.SysData.KwTypeName);
            Form.NamePY.Label = string.Format("{0}拼音码", CarpaClient.SysData.KwTypeName);
            Form.Name.Label = string.Format("{0}简名", CarpaClient.SysData.KwTypeName);
            //初始化界面数据
            this.InitForm();
            //初始化界面按钮状态
            SetButton(PageParams.GetValue<bool>("readonly"));

            typeIDR = PageParams.GetValue<string>("typeid");
            parID = PageParams.GetValue<string>("parid", "00000");
            // The code field is prepared for the "kw" kind from the status, the parent and the
            // current id, using the IncreaseNumber checkbox.
            CarpaClient.Common.ReportCommon.UserCodeAutoUp("kw", status, parID, typeIDR, Form.IncreaseNumber, Form.UserCode,"");

            SelneFen.Other.BaseTypeHelp.RegisterLableClick(Form);
        }
        #endregion
        #region 私有方法
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            // ActiveControl takes a control name, so the same focus choice as InitForm is applied
            // again once the form has loaded.
            Form.ActiveControl = ((status == BaseTypePageStatus.Modify) || (status == BaseTypePageStatus.View)) ? "UserCode" : "Fullname";
            if (status == BaseTypePageStatus.Add)
            {
                return;
            }
            if (!(this.ServerContext["kwtypeinfo"] is IHashObject))
            {
                UIUtils.CheckAlert(true, "该记录已经被删除或数据不完整，请检查！");
                Form.Close();
            }
        }
        /// <summary>
        /// 初始化界面数据
        /// </summary>
        private void InitForm()
        {
            if ((status == BaseTypePageStatus.Modify) || (status == BaseTypePageStatus.View))
            {
                Form.UserCode.Focus();
                return;
            }
            Form.Fullname.Focus();
        }

        /// <summary>
        /// 设置界面按钮状态
        /// </summary>
        /// <param name="value">只读状态</param>
        private void SetButton(bool value)
        {

            // The read-only flag is applied to every control in the "GroupEdit" group;
            // IncreaseNumber and Confirm are switched the opposite way so that no save can start.
            ControlUtils.SetTextChange(Form.Controls, "GroupEdit", value);

            Form.IncreaseNumber.IsEnabled = !value;
            Form.Confirm.IsEnabled = !value;
            if (value)
            {
                CarpaClient.Custom.CustomHelper.SetBsfReadOnly(Form);
            }
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            CheckAndSaveData();
        }

        /// <summary>
        /// 校验并且保存数据
        /// </summary>
        private void CheckAndSaveData()
        {
            IHashObject data = Form.SaveData();
            Form.UserCode.Focus();
            // Both checks take a condition that is true on failure and run before any server call,
            // so a blank or too-long code never reaches CheckBaseInfo.
            AppUtilsClient.CheckMessageAndForcus(data.GetValue<string>("kwusercode", string.Empty) == string.Empty, Form.UserCode.Label + "不能为空！", this.Form.UserCode);
            UIUtils.CheckError(data.GetValue<string>("kwusercode").Length > Form.UserCode.MaxLength, Form.UserCode.Label + "长度超出限制！");
            CarpaClient.Custom.CustomHelper.CheckBsfInput(Form);

            IHashObject checkInfo = new HashObject();
            // The type id and the status go to the server check, and the save only runs from its
            // callback.
            checkInfo["kwTypeId"] = PageParams.GetValue<string>("typeid");
            checkInfo["status"] = status;
            Service.CheckBaseInfo(checkInfo, (bool result) =>
            {
                SaveData(data);
            });
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="data"></param>
        private void SaveData(IHashObject data)
        {
            // Pinyin is derived from the full name only when the field is blank, so a pinyin the
            // user typed is kept.
            if (data.GetValue<string>("kwnamepy", string.Empty) == string.Empty)
            {
                Form.NamePY.Text = Report.GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
                data["kwnamepy"] = Form.NamePY.Text;
            }
            // The stop flag is sent as a number: a checked "isstop" (true) becomes 1 and false
            // becomes 0.
            data["isstop"] = data.GetValue<bool>("isstop") ? 1 : 0;
            data["typeIDR"] = typeIDR;
            data["cmode"] = "KW";
            // The caller's grid row index, 0 if none was given, travels with the data.
            data["rowIndex"] = PageParams.GetValue<int>("rowIndex", 0);
            switch (status)
            {
                case BaseTypePageStatus.Copy:
                case BaseTypePageStatus.Add:
                // Copy, Add and ClassfiyAdd all create a new record under parID, the parent passed
                // to the page or "00000".
                case BaseTypePageStatus.ClassfiyAdd:
                    data["parid"] = parID;
                    Service.SaveKWtypeDataCreate(data, (IHashObject returnObj) =>
                    {
                        // The id of the new record comes back as "@rlttypeid" and replaces
                        // typeIDR, so the cache calls below use the new record and not the one it
                        // was copied from.
                        typeIDR = returnObj.GetValue<string>("@rlttypeid");
                        if (TargetForm != null)
                        {
                            // On the create path the parameters returned by the grid refresh
                            // replace PageParams; the modify path below drops them.
                            PageParams = CarpaClient.Report.GetBasicInformation.RefreshGrid(this.TargetForm, status, PageParams);

                            XWClientBaseInfoCache.InvalidateBaseInfoCache("kwtype", typeIDR);
                            XWClientBaseInfoCache.UpdateCache("kwtype", "kwtypeid", typeIDR);
                        }

                        // After a create the form stays open and is reset for another entry, while
                        // a modify closes it with DoOk.
                        SetFormData(data);
                        newAddSucceed = true;
                    });
                    return;
                case BaseTypePageStatus.Modify:
                    data["typeid"] = PageParams.GetValue<string>("typeid");
                    Service.SaveKWtypeDataModify(data, delegate
                    {
                        if (TargetForm != null)
                        {
                            CarpaClient.Report.GetBasicInformation.RefreshGrid(this.TargetForm, status, PageParams);

                            XWClientBaseInfoCache.InvalidateBaseInfoCache("kwtype", data["typeid"]);
                            XWClientBaseInfoCache.UpdateCache("kwtype", "kwtypeid", data["typeid"]);
                        }

                        Form.DoOk();
                    });
                    return;
                case BaseTypePageStatus.View:
                    //查看状态直接退出
                    Form.DoOk();
                    return;
            }
        }

        /// <summary>
        /// 设置界面数据
        /// </summary>
        /// <param name="data"></param>
        private void SetFormData(IHashObject data)
        {
            // Add clears the form; Copy and ClassfiyAdd reload a fresh clone of the record
            // captured in Initialize, so each further entry starts from the same values.
            if (status == BaseTypePageStatus.Add)
            {
                Form.DataSource = null;
            }
            else
            {
                Form.DataSource = kwtypeCopyInfo.Clone(true);
                //界面显示扩展信息
                CarpaClient.Custom.CustomHelper.SetBsfData(Form, kwtypeCustomInfo);
            }
            // With auto-increment checked, a new code is set under the same parent for the next
            // entry.
            if (this.Form.IncreaseNumber.IsChecked)
            {
                CarpaClient.Common.ReportCommon.UserCodeAutoUp("kw", parID, Form.UserCode, "");
            }
            
            Form.Fullname.Focus();
        }

        /// <summary>
        /// 全名改变时自动生成拼音码和简名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFullnameChange(object sender, EventArgs e)
        {
            // Names are not regenerated in View status.
            if (status == BaseTypePageStatus.View)
            {
                return;
            }
            // The full name is trimmed first so spaces at the ends do not carry into the derived
            // pinyin and short name.
            Form.Fullname.Text = Form.Fullname.Text.Trim();
            Form.NamePY.Text = Report.GetBasicInformation.GetPinyinCode(Form.Fullname.Text);
            Form.Name.Text = Report.GetBasicInformation.GetSimpleName(Form.Fullname.Text);
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }

        /// <summary>
        /// 扩展按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCustomClick(object sender, EventArgs e)
        {
        }
        #endregion

    }
}
