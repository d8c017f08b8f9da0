/*
 * Drives the asset storage location edit form. When the form loads it keeps a copy of the form
 * data, Ctrl+S presses the OK button, and doOk checks the input and sends the record to the
 * service. The "type" value in the saved data decides the outcome: "1" means an add and "2" means
 * a modify. After a successful add, the form is reset from the load-time copy with an empty
 * location so the next entry can be typed; after a modify, an alert is shown.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;


namespace CarpaClient.Base
{
    public class AssetStorageLocationEditAction : PageAction<AssetStorageLocationEditForm,
            AssetStorageLocationEditServiceProxy>
    {
        /// <summary>
        /// doOk saves only while this is false, and DoCtrlS sets it to false before clicking OK.
        /// </summary>
        private bool isShortcut = false;  //判断快捷键是否生效

        public override void Initialize()
        {
            base.Initialize();
            // The copy is taken after loading, so the reset after an add restores the fields as
            // they were when the form opened, not the values just typed.
            Form.Loaded += (sender, e) =>
            {
                oldData = Form.DataSource.Clone();
            };
            CarpaBrowser.RegisterHotKeyMethod(Form, Shortcut.CtrlS, DoCtrlS);
        }

        /// <summary>
        /// Load-time copy of the form data, set by the Loaded handler and read when the form is
        /// reset after an add.
        /// </summary>
        private IHashObject oldData;
        void DoCtrlS()
        {
            // The shortcut does nothing while OK is disabled, so it cannot save when the button
            // itself could not.
            if (Form.btnOk.IsEnabled)
            {
                isShortcut = false;
                // The click is queued through the form's dispatcher instead of being run inside
                // the hot-key call.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.btnOk.DoClick();
                });

            }
        }

        public void doOk(object sender, EventArgs e)
        {
            if (!isShortcut)
            {

                IHashObject data = Form.SaveData(false, true);

                // An empty location is reported as an error before the save request is made.
                UIUtils.CheckError(string.IsNullOrEmpty(Form.Location.Text),
                    "存放地点不能为空！");

                Service.AutoDisableOwningForm = true;
                Service.DoSave(data, result =>
                    {
                        // A result of -1 is a failure, and the message names the operation: "1"
                        // gives the add wording, anything else the modify wording.
                        UIUtils.CheckError(result == -1,
                           string.Format("信息'{0}'失败！", data["type"].ToString() == "1" ? "添加" : "修改"));
                        // Type "2" shows a success alert. Any other type shows a message box whose
                        // callback resets the form.
                        if (data["type"].ToString() == "2")
                            new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, this.Form, true, false);
                        else
                            MessageBox.Show("信息添加成功!", () =>
                            {
                                // Cloning leaves oldData untouched, so every later add can reset
                                // from the same load-time values.
                                IHashObject obj = oldData.Clone();
                                obj["location"] = "";
                                Form.DataSource = obj;
                                Form.Location.Focus();
                            });
                    });
            }
        }
        public AssetStorageLocationEditAction(AssetStorageLocationEditForm form)
            : base(form)
        {
        }

        public AssetStorageLocationEditAction()
        {
        }

        protected override AssetStorageLocationEditForm CreateForm()
        {
            return GamlReader.LoadForm<AssetStorageLocationEditForm>("Base/AssetStorageLocationEdit.gaml");
        }
    }


}
