using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    /// <summary>
    /// Customer-service message settings, opened from the tray ("CustomerServiceMsgConfig"): its one
    /// button saves the form's data and closes it once the server has saved.
    /// </summary>
    public class CustomerServiceMsgConfigAction : PageAction<CustomerServiceMsgConfigForm, CustomerServiceMsgConfigServiceProxy>
    {
        public CustomerServiceMsgConfigAction(CustomerServiceMsgConfigForm form)
            : base(form)
        {
        }

        public CustomerServiceMsgConfigAction()
            : base()
        {
        }

        protected override CustomerServiceMsgConfigForm CreateForm()
        {
            return GamlReader.LoadForm<CustomerServiceMsgConfigForm>("Base/CustomerServiceMsgConfig.gaml");
        }

        internal void doSave(object sender, EventArgs e)
        {
            var data = Form.SaveData(false, true);
            Service.doSave(data, () =>
            {
                MessageBox.Show("保存成功！");
                this.Form.DoOk();
            });
        }
    }
}
