/*
 * Runs the asset working condition edit page. When the form loads, it snapshots its data source.
 * On save, it checks that the comment is filled, sends the form data to the service and reacts to
 * the returned result. The data's type value chooses the follow-up: "2" shows a modification alert
 * through ShowAlertMessage. Other values show an add message and reset the form from the load-time
 * snapshot so the next entry can be typed. Ctrl+S clicks the OK button, so it follows the same
 * path as a mouse click.
 */
using System;
using Carpa;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Carpa.Silverlight;

namespace CarpaClient.Base
{
    public class AssetWorkingConditionEditAction : PageAction<AssetWorkingConditionEditForm, CarpaServer.Base.Proxy.AssetWorkingConditionEditServiceProxy>
    {
        /// <summary>
        /// Copy of the data source taken at load time. It serves as the template for the form after
        /// each successful add.
        /// </summary>
        private IHashObject oldData;

        public override void Initialize()
        {
            base.Initialize();
            Form.Loaded += new EventHandler(Form_Loaded);

            //添加ctrl+s快捷键处理
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, new Galbenia.Windows.Common.Internal.HotKeyMethod(DoCtrlS));
        }

        //ctrl+s处理(保存)
        void DoCtrlS()
        {
            // Follows the OK button's enabled state, so the shortcut cannot save when a click
            // could not.
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = false;
                //异步操作
                Form.Dispatcher.BeginInvoke(() => Form.btnOk.DoClick());
            }
        }

        bool isShortcut = false;

        void Form_Loaded(object sender, EventArgs e)
        {
            oldData = Form.DataSource.Clone();
        }

        public void doOk(object sender, EventArgs e)
        {
            if (!isShortcut)
            {
                var data = Form.SaveData(false, true);
                UIUtils.CheckError(string.IsNullOrEmpty(Form.Comment.Text), "使用状况不能为空！");

                Service.AutoDisableOwningForm = true;
                Service.DoSave(data, (result) =>
                {
                    // A result of -1 means the save failed. The message says add when type is "1"
                    // and modify otherwise.
                    UIUtils.CheckError(result == -1, string.Format("信息'{0}'失败！", (data["type"].ToString() == "1" ? "添加" : "修改")));
                    if (data["type"].ToString() == "2") new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
                    else
                        MessageBox.Show("信息添加成功!", () =>
                        {
                            // Each new entry starts from a fresh clone, so the snapshot itself
                            // stays unchanged. The clone's location is blanked and focus returns
                            // to the comment field.
                            var newData = oldData.Clone();
                            newData["location"] = "";
                            Form.DataSource = newData;
                            Form.Comment.Focus();
                        });
                });
            } 
        }
        public AssetWorkingConditionEditAction(AssetWorkingConditionEditForm form)
            : base(form)
        {
        }

        public AssetWorkingConditionEditAction()
        {
        }

        protected override AssetWorkingConditionEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AssetWorkingConditionEditForm>("Base/AssetWorkingConditionEdit.gaml");
        }
    }
}
