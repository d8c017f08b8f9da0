/*
 * Drives the repair-mode edit page. It loads the form from its gaml layout and, on confirm, sends
 * the form's saved data to the service proxy's UpdateRepairMode. A false reply shows a failure
 * message and leaves the form as it is. A true reply shows a success message and calls Form.DoOk
 * only once that message box is closed.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Repair.Proxy;
using Galbenia.Windows.Controls;

namespace CarpaClient.Repair
{
    public class WxRepairModeAction : PageAction<WxRepairModeForm, WxRepairModeServiceProxy>
    {
        #region 构造重载
        public WxRepairModeAction(WxRepairModeForm form)
            : base(form)
        {
        }

        public WxRepairModeAction()
        {
        }
        protected override WxRepairModeForm CreateForm()
        {
            // The form layout is read from this relative gaml path, so renaming or moving the file
            // breaks page creation.
            return GamlReader.LoadForm<WxRepairModeForm>("Repair/WxRepairMode.gaml");
        }
        #endregion 构造重载
        #region 事件
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // SaveData collects the edited values into the hash sent as the update request.
            IHashObject hash = Form.SaveData();

            // The success handler checks the returned bool; only true marks the change as saved.
            Service.UpdateRepairMode(
                 hash,
            new WebServiceSucceedEventHandler<bool>((bool result) =>
                    {
                        if (!result)
                        {
                            MessageBox.Show("修改维修方式失败!", new MessageBoxShowClosedHandler(delegate() { }));
                            return;
                        }
                        MessageBox.Show("修改维修方式成功!", new MessageBoxShowClosedHandler(delegate()
                        {
                            Form.DoOk();
                        }));
                    }
            ));
        }
        #endregion 事件
    }
}
