/*
 * Edits one operation type record, inserting when the opid page parameter is not positive and
 * updating otherwise. Initialize sets the title and visibility flags through virtual hooks, then
 * registers txtOperName for a length check. ClickBtnOk runs Validation, which fills errorMessage
 * from the registered rules, and only input with no failures reaches Save or Update. Service
 * result codes map to messages: a successful insert resets the form for the next entry and reloads
 * the parent list, while an update closes the dialog through Form.DoOk. Subclasses can override
 * the hooks and register more controls.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using System.Text;

namespace CarpaClient.Base
{
    public class OperationEditAction : PageAction<OperationEditForm, OperationEditServiceProxy>
    {
        /// <summary>
        /// Cleared at the start of each Validation call and shown whole by ClickBtnOk.
        /// </summary>
        private StringBuilder errorMessage = new StringBuilder();
        /// <summary>
        /// These five lists are parallel, with entry i of each describing the same registered
        /// control; ValidationRegister adds to all five together.
        /// </summary>
        private List<int> validationMinLength = new List<int>();
        private List<int> validationMaxLength = new List<int>();
        private List<string> validationControlName = new List<string>();
        private List<string> validationMessage = new List<string>();
        private List<Type> validationControlType = new List<Type>();

        #region 构造方法
        public OperationEditAction(OperationEditForm form)
            : base(form)
        {
        }

        public OperationEditAction()
            : base()
        {
        }
        #endregion

        #region 初始化方法
        protected override OperationEditForm CreateForm()
        {
            return GamlReader.LoadForm<OperationEditForm>("Base/OperationEdit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            InitialEditTitle();
            InitialEditControlVisible();
            InitialOhterParameters();
            // txtOperName must hold 1 to 50 characters; an empty value, for example, has length 0,
            // fails the minimum and produces the name-required message.
            ValidationRegister(typeof(TextEdit), "txtOperName", 1, 50, "名称不能为空。");
        }
        #endregion

        #region 事件-->保存方法
        internal virtual void ClickBtnOk(object sender, EventArgs e)
        {
            // Validation returns true when any rule failed, so true here means showing the
            // collected messages instead of saving.
            if (Validation())
            {
                MessageBox.Show(errorMessage.ToString());
            }
            else
            {
                IHashObject hsObj = this.Form.SaveData();
                // An opid of 0, as set after a successful insert, sends the next save down the
                // insert path.
                if (PageParams.GetValue<int>("opid") > 0)
                    this.Update(hsObj);
                else
                    this.Save(hsObj);
            }
        }

        private void RefreshParForm()
        {
            if (this.PageParams.ContainsKey("parForm"))
            {
                // The parent list form is optional; when present, its grid pager is refreshed so
                // the list reflects the change.
                OperationListForm PForm = PageParams["parForm"] as OperationListForm;
                PForm.grid.Pager.Refresh();
            }
        }

        #region 保存方法
        //保存
        public virtual void Save(IHashObject hsObj)
        {
            this.Service.OperationInsert(hsObj, delegate(int res)
            {
                // Negative codes report a duplicate or a missing account and keep the dialog open
                // with its input; codes 0 and 1 both count as success.
                switch (res)
                {
                    case -4:
                        MessageBox.Show("会计科目不存在或已被删除。");
                        break;

                    case -3:
                        MessageBox.Show("已经存在了编码和名称完全相同的项。(可以在【系统配置】中控制该检查。)");
                        break;

                    case -2:
                        MessageBox.Show("已经存在了相同编码的项。(可以在【系统配置】中控制该检查。)");
                        break;

                    case -1:
                        MessageBox.Show("已经存在了相同名称的项。(可以在【系统配置】中控制该检查。)");
                        break;

                    case 0:
                    case 1:

                        //取消事件引用
                        object Params = PageParams["parForm"];
                        // parForm is taken out before the fields are blanked and Form.Refresh
                        // runs, then put back, so RefreshParForm can still find the list form
                        // afterwards.
                        this.PageParams.Remove("parForm");
                        // Resetting opid to 0 keeps the next ClickBtnOk on the insert path.
                        this.PageParams["opid"] = 0;
                        this.PageParams["issysdefault"] = string.Empty;
                        this.PageParams["isdefault"] = string.Empty;
                        this.PageParams["usercode"] = string.Empty;
                        this.PageParams["opername"] = string.Empty;
                        this.PageParams["comment"] = string.Empty;
                        this.PageParams["cfullname"] = string.Empty;
                        this.PageParams["atypeid"] = string.Empty;
                        this.Form.Refresh();
                        this.PageParams["parForm"] = Params;
                        MessageBox.Show("基本信息添加成功");
                        RefreshParForm();
                        break;
                }
            });
        }

        //修改
        public virtual void Update(IHashObject hsObj)
        {
            this.Service.OperationUpdate(hsObj, delegate(int res)
            {
                switch (res)
                {
                    // Code -5 means the record no longer exists, so the dialog closes as well;
                    // other negative codes leave it open for correction.
                    case -5:
                        MessageBox.Show("当前基本信息不存在或已被删除。");
                        Form.DoOk();
                        break;

                    case -4:
                        MessageBox.Show("会计科目不存在或已被删除。");
                        break;

                    case -3:
                        MessageBox.Show("已经存在了编码和名称完全相同的项。(可以在【系统配置】中控制该检查。)");
                        break;

                    case -2:
                        MessageBox.Show("已经存在了相同编码的项。(可以在【系统配置】中控制该检查。)");
                        break;

                    case -1:
                        MessageBox.Show("已经存在了相同名称的项。(可以在【系统配置】中控制该检查。)");
                        break;

                    case 0:
                        Form.DoOk();
                        break;
                    // Code 1 is a success in which the service reports it made the first item the
                    // system default; the user is told, then the dialog closes.
                    case 1:
                        MessageBox.Show("必须设置一个系统默认，系统将第一项设置为系统默认。");
                        Form.DoOk();
                        break;
                }
            });

        }
        #endregion

        #endregion

        #region 其它辅助方法
        #region 界面元素方法
        /// <summary>
        /// 初始化窗口标题
        /// </summary>
        public virtual void InitialEditTitle()
        {
            this.PageParams["title"] = "类型管理";
        }

        /// <summary>
        /// 初始化编辑页面时控件的可见性
        /// </summary>
        public virtual void InitialEditControlVisible()
        {
            this.PageParams["visibleusercode"] = true;
            this.PageParams["visibleopername"] = true;
            this.PageParams["visiblecfullname"] = false;
            this.PageParams["visibleiscontrol"] = false;

            this.PageParams["visibleisdefault"] = true;
            this.PageParams["visibleiscomment"] = true;
            this.PageParams["visiblebranch"] = false;
        }

        /// <summary>
        /// 初始化其它变量
        /// </summary>
        public virtual void InitialOhterParameters()
        {

        }
        #endregion

        #region 数据验证
        /// <summary>
        /// 注册需要非空验证等验证的文本框
        /// </summary>
        public virtual void ValidationRegister(Type controlType, string controlName, int minLength, int maxLength, string message)
        {
            // A control name that is already registered is ignored, so the first rule for a name
            // wins and repeated Initialize calls add no duplicates.
            if (validationControlName.IndexOf(controlName) < 0)
            {
                this.validationControlType.Add(controlType);
                this.validationMessage.Add(message);
                this.validationControlName.Add(controlName);
                this.validationMaxLength.Add(maxLength);
                this.validationMinLength.Add(minLength);
            }
        }

        /// <summary>
        /// 验证文本框中值长度是否符合要求
        /// </summary>
        public virtual bool Validation()
        {
            errorMessage.Clear();
            bool res = false;
            try
            {
                bool existsce = false;
                string valueString = string.Empty;
                for (int i = 0; i < validationControlName.Count; i++)
                {
                    // Only TextEdit and XWSelectorEdit are read, and a null Value counts as an
                    // empty string of length 0.
                    switch (this.validationControlType[i].Name)
                    {
                        case "TextEdit":
                            valueString = (this.Form.GetControl<TextEdit>(this.validationControlName[i]).Value ?? string.Empty).ToString();
                            break;
                        case "XWSelectorEdit":
                            valueString = (this.Form.GetControl<XWSelectorEdit>(this.validationControlName[i]).Value ?? string.Empty).ToString();
                            break;
                    }
                    // A value fails if it is shorter than the minimum or longer than the maximum;
                    // each failing control adds its own message line rather than stopping at the
                    // first.
                    existsce = valueString.Length > this.validationMaxLength[i] || valueString.Length <this.validationMinLength[i];
                    if (existsce)
                    {
                        errorMessage.Append(this.validationMessage[i] + "\n");
                        res = true;
                    }
                }
            }
            catch
            {
            }
            return res;
        }
        #endregion
        #endregion
    }
}
