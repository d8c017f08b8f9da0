/*
 * Adds or edits a change-reason record. When the form loads, a snapshot of its data is taken, and
 * the codes BG001 and BG002 are locked against editing. doOk requires a code and a name, then
 * saves through the service. A saved type "3" counts as a modification and goes through the
 * OK/cancel alert. Any other type counts as an addition, and the form is reset from the snapshot
 * with the next auto-numbered code so another record can be entered. doLoaded makes the fields and
 * grid read-only when the page parameter isused is nonzero.
 */
namespace CarpaClient.Base
{
    #region 变更原因类型（添加/修改）

    using System;
    using System.Windows;
    using System.Windows.Controls;
    using CarpaClient.Plug;
    using CarpaClient.Utils;
    using CarpaServer.Base.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using MessageBox = Galbenia.Windows.Common.MessageBox;

    public class ReasonsForChangeEditAction : PageAction<ReasonsForChangeEditForm,
        ReasonsForChangeEditServiceProxy>
    {
        /// <summary>
        /// Set in the Loaded handler; the add branch of doOk clones it, so it must be filled before
        /// a save succeeds.
        /// </summary>
        private IHashObject oldData;

        public override void Initialize()
        {
            base.Initialize();

            Form.Loaded += (sender, e) =>
            {
                // A clone is stored so that later edits to the form's data do not alter the
                // snapshot used to reset the form after an add.
                oldData = Form.DataSource.Clone();

                if (Form.txtUserCode.Text == "BG001" || Form.txtUserCode.Text == "BG002")
                {
                    Form.txtUserCode.IsEnabled = false;
                }
            };
        }

        #region 按钮
        /// <summary>
        /// 保存
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            // The data is read before the empty-code and empty-name checks are made.
            var data = Form.SaveData(false);

            UIUtils.CheckError(Form.txtUserCode.Text == "", "变更编码不能为空！");
            UIUtils.CheckError(Form.txtFullName.Text == "", "变更名称不能为空！");


            Service.doSave(data, result =>
            {
                if (result)
                {
                    // Type "3" is read from the saved data here, while the failure message below
                    // reads Form.Type.
                    if (data["type"].ToString() == "3")
                        new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
                    else
                    {
                        MessageBox.Show("信息添加成功！",
                        new MessageBoxShowClosedHandler(() =>
                        {
                            IHashObject row;
                            // Both branches do the same thing: clone the snapshot, set usercode to
                            // AutoNumber of the code just saved, rebind the form and focus the
                            // code box.
                            if (Form.Type.Value.ToString() == "2")
                            {
                                row = oldData.Clone();
                                row["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                                Form.DataSource = row;
                                Form.txtUserCode.Focus();
                            }
                            else
                            {
                                row = oldData.Clone();
                                row["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode")); ;
                                Form.DataSource = row;
                                Form.txtUserCode.Focus();
                            }
                        })
                       );
                    }
                }
                else
                {
                    // The failure text says "修改" for type "3" and "添加" otherwise.
                    MessageBox.Show(string.Format("信息{0}失败！", Form.Type.Value.ToString() == "3" ? "修改" : "添加"));
                }
            });
        }



        internal void doLoaded(object sender, EventArgs e)
        {
            // isused defaults to 0 when absent, leaving the record editable.
            if (this.PageParams.GetValue<int>("isused", 0) != 0)
            {
                Form.txtUserCode.IsReadOnly = true;
                Form.txtFullName.IsReadOnly = true;
                Form.grid.IsReadOnly = true;
            }
        }

        public ReasonsForChangeEditAction(ReasonsForChangeEditForm form) : base(form) { }
        public ReasonsForChangeEditAction() { }

        protected override ReasonsForChangeEditForm CreateForm()
        {
            // Loads the edit form layout from its GAML file.
            return GamlReader.LoadForm<ReasonsForChangeEditForm>("Base/ReasonsForChangeEdit.gaml");
        }
        #endregion

    }
    #endregion
}
