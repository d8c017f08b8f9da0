/*
 * Edits one common explanation or summary entry. PageParams supplies ntype, optype ("a" for add,
 * "m" for modify), id and usercode. Initialize sets the title, registers Ctrl+S to click OK while
 * it is enabled, locks editing by permission when modifying, and saves a snapshot of the loaded
 * form data. doSave checks the fields, adds the params to the saved data, shows a wait message and
 * passes the data to AddData or ModifyData. Both of these call Service.SaveData and read its
 * result code: 0 success, -1 duplicate code, -2 failure. After a successful add, the form is reset
 * from the snapshot with a new code so another entry can be typed.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Carpa.Net;
using CarpaServer.QP.Base.Proxy;
using CarpaClient.Base;

namespace CarpaClient.QP.Base
{
    public class ExpAndCommentEditAction : PageAction<ExpAndCommentEditForm, ExpAndCommentEditServiceProxy>
    {
        #region Field
        /// <summary>
        /// Form data as it was when the form loaded, before any edits. AddData clones it as a blank
        /// template after each successful add.
        /// </summary>
        Carpa.Collections.IHashObject oldData;

        #endregion
        #region Public Methods
        public override void Initialize()
        {
            base.Initialize();
            //注册热键保存
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
            //设置界面数据
            Form.Loaded += (sender, e) =>
            {
                oldData = Form.DataSource.Clone();
            };

            //标题
            var title = "常用" + (PageParams["ntype"].ToString().ToLower() == "exp" ? "说明" : "摘要");
            Form.Title = title;
            Form.infoName.Caption = title;

            // Any optype other than "m", including "a", leaves OK enabled and both fields
            // editable.
            if (PageParams["optype"].ToString() == "m")
            {
                //全公司共享编辑权限控制
                if (PageParams["ntype"].ToString() == "com")
                {
                    Form.btnOk.IsEnabled = Limit.LIMIT_COMMON_EXPANDCOM_COM_EDIT;
                    Form.usercode.IsReadOnly = !Limit.LIMIT_COMMON_EXPANDCOM_COM_EDIT;
                    Form.content.IsReadOnly = !Limit.LIMIT_COMMON_EXPANDCOM_COM_EDIT;
                }
                else
                {
                    Form.btnOk.IsEnabled = Limit.LIMIT_COMMON_EXPANDCOM_EXP_EDIT;
                    Form.usercode.IsReadOnly = !Limit.LIMIT_COMMON_EXPANDCOM_EXP_EDIT;
                    Form.content.IsReadOnly = !Limit.LIMIT_COMMON_EXPANDCOM_EXP_EDIT;
                }
            }
            else { Form.btnOk.IsEnabled = true; Form.usercode.IsReadOnly = false; Form.content.IsReadOnly = false; }
        }
        /// <summary>
        /// Ctrl + S
        /// </summary>
        void DoCtrlS()
        {
            if (Form.btnOk.IsEnabled)
                Form.btnOk.DoClick();
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSave(object sender, System.EventArgs e)
        {
            // A code or content that is empty after trimming stops the save with an error message.
            if (Form.usercode.Value.ToString().Trim() == "" || Form.content.Value.ToString().Trim() == "")
            {
                UIUtils.CheckError(true, "编号与内容不能为空");
                return;
            }

            // id, ntype and optype come from a clone of the page params and are added to the
            // form's data as strings.
            var param = Form.PageParams.Clone();
            var data = Form.SaveData();

            //为数据添加数据明细ID

            data["id"] = param["id"].ToString();
            data["ntype"] = param["ntype"].ToString();
            data["optype"] = param["optype"].ToString();//新增标识

            //显示等待窗体

            Service.ShowWaiting(Form, "请稍候...");

            // Only optype "a" adds. Every other value goes through ModifyData.
            if (param["optype"].ToString() == "a") AddData(data); else ModifyData(data);

        }

        /// <summary>
        /// 新增基本信息
        /// </summary>
        /// <param name="data"></param>
        public void AddData(IHashObject data)
        {
            Service.SaveData(data, (r) =>
            {
                // Result codes other than 0, -1 and -2 show no message.
                switch (r)
                {
                    case 0:
                        MessageBox.Show("基本信息添加成功！", () =>
                        {
                            //成功新增后提取最新原数据，再将编号加一作为界面默认编号
                            var dataOld = oldData.Clone();
                            // The saved code is replaced by BaseUtilsClient.AutoNumber of the code
                            // just saved. The rest of the fields go back to their values at load
                            // time.
                            dataOld["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                            Form.DataSource = dataOld;
                            Form.usercode.Focus();//编号栏聚焦
                        });
                        break;
                    case -1:
                        MessageBox.Show("编号重复，请检查！\n\n要放弃编辑，按【Esc】键可关闭窗口退出！");
                        break;
                    case -2://update失败
                        MessageBox.Show("基本信息添加失败！");
                        break;
                }
            });
        }

        /// <summary>
        /// 修改基本信息
        /// </summary>
        /// <param name="data"></param>
        public void ModifyData(IHashObject data)
        {
            Service.SaveData(data, (r) =>
            {
                // Any result other than -1 or -2 is reported as a successful change.
                if (r == -1)//主键重复
                {
                    MessageBox.Show("编号重复，请检查！\n\n要放弃编辑，按【Esc】键可关闭窗口退出！");
                }
                else if (r == -2)//update失败
                {
                    MessageBox.Show("基本信息修改失败！");
                }
                else//更改成功
                {
                    new MessageBoxDelegate().doMessageBoxDelegateOk("基本信息修改成功", this.Form);
                }
            });
        }

        /// <summary>
        /// 添加了自动编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoaded(object sender, System.EventArgs e)
        {
            // For a new entry, the usercode box is filled with AutoNumber of the usercode passed
            // in PageParams.
            if (PageParams["optype"].ToString() == "a")
            {
                //为新增
                Form.GetControl<Galbenia.Windows.Controls.TextEdit>("usercode").Text = BaseUtilsClient.AutoNumber(PageParams["usercode"].ToString());
            }
        }
        #endregion
        #region Public Constructors
        public ExpAndCommentEditAction(ExpAndCommentEditForm form)
            : base(form) { }
        public ExpAndCommentEditAction() { }
        #endregion

        protected override ExpAndCommentEditForm CreateForm()
        {
            return GamlReader.LoadForm<ExpAndCommentEditForm>("QP/Base/ExpAndCommentEdit.gaml");
        }

        private void Loaded(object sender, System.EventArgs e)
        {
            // Takes the same snapshot as the Loaded handler set up in Initialize.
            oldData = Form.DataSource.Clone();
        }
    }
}
