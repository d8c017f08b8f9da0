/*
 * Drives an inventory-type edit page: it loads the form from a GAML layout, snapshots the form's
 * data once it loads, and saves through a service proxy. doOk collects the form data and checks
 * that the code and name are filled in. On success it shows an edit message for type "3";
 * otherwise an add message whose callback refills the form from the snapshot with a new
 * auto-numbered code. doLoaded locks fields when the record is in use or the page type is 4, and
 * Ctrl+S presses the OK button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    public class Ac_InventoryTypeEditAction : PageAction<Ac_InventoryTypeEditForm, ZalmeZa.Base.Proxy.Ac_InventoryTypeEditServiceProxy>
    {
        public Ac_InventoryTypeEditAction(Ac_InventoryTypeEditForm form) : base(form)
        { }

        public Ac_InventoryTypeEditAction()
            : base()
        { }

        protected override Ac_InventoryTypeEditForm CreateForm()
        {
            return GamlReader.LoadForm<Ac_InventoryTypeEditForm>("Base/Ac_InventoryTypeEdit.gaml"); ;
        }

        private bool isShortcut = false; //是否为快捷操作

        private IHashObject oldData; //老的数据

        public override void Initialize()
        {
            base.Initialize();
            Form.Loaded += (sender, e) =>
            {
                // Snapshot of the data as the form first appears; after each successful add, doOk
                // clones it to start the next entry from these values.
                oldData = Form.DataSource.Clone();
            };
            // Routes Ctrl+S on this form to DoCtrlS.
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, new HotKeyMethod(DoCtrlS));
        }

        //ctrl+s 对应的方法
        private void DoCtrlS()
        {
            // Only acts while OK is enabled, so a type 4 page, whose button doLoaded disables,
            // ignores Ctrl+S.
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = false;
                // The click is queued on the dispatcher rather than run inside the hotkey handler.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.btnOk.DoClick();
                });
            }
        }

        internal void doOk(object sender, EventArgs e) //提交数据
        {
            IHashObject data = Form.SaveData(false);
            // These checks run after SaveData has already read the form.
            UIUtils.CheckError(Form.txtUserCode.Text == "", "编号不能为空！");
            UIUtils.CheckError(Form.txtFullName.Text == "", "名称不能为空！");

            Service.doSave(data, (result) =>
            {
                if (result)
                {
                    // The saved data's type "3" selects the edit message; any other type is
                    // treated as an add.
                    if (data["type"].ToString() == "3")
                        new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
                    else
                        MessageBox.Show("信息添加成功！", () =>
                        {                           
                                if (Form.Type.Value.ToString() == "2")
                                {
                                    IHashObject hash = oldData.Clone();
                                    // The saved code is passed through AutoNumber to give the next
                                    // entry's code.
                                    hash["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                                    Form.DataSource = hash;
                                    Form.txtUserCode.Focus();
                                }
                                else
                                {
                                    IHashObject hash = oldData.Clone();
                                    hash["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
                                    Form.DataSource = hash;
                                    Form.txtUserCode.Focus();
                                }
                        });
                }
                else
                {
                    // Here the add/edit wording follows the form's Type value, not the saved data.
                    MessageBox.Show("信息" + ((Form.Type.Value.ToString() == "3") ? "修改" : "添加") + "失败！");
                }
            }
            );
        }

        internal void doLoaded(object sender, EventArgs e)
        {
            // Code and name become read-only when isUsed is "1" or the page type is 4.
            if (Form.isUsed.Value.ToString() == "1" || PageParams.GetValue<int>("type") == 4)
            {
                Form.txtUserCode.IsReadOnly = true;
                Form.txtFullName.IsReadOnly = true;

                // Type 4 also disables the grid, comment and OK button, making the page view-only.
                if (PageParams.GetValue<int>("type") == 4)
                {
                    Form.grid.IsEnabled = false;
                    Form.comment.IsEnabled = false;
                    Form.btnOk.IsEnabled = false;
                }
            }
        }
    }
}
