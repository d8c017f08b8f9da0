/*
 * Binds this client to a WMS account. On load, the company name, user name and password stored in
 * SysData fill the three text boxes. The login handler sends the form's saved data to the
 * service's WMSBind and shows the message it returns. The reset handler clears the three boxes.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WMS.Proxy;
using System;
using System.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.WMS
{
    /// <summary>
    /// WMSBindAction wms绑定操作实现
    /// </summary>
    public class WMSBindAction : PageAction<WMSBindForm,
        WMSBindServiceProxy>
    {
        public WMSBindAction(WMSBindForm form) : base(form)
        {
        }

        public WMSBindAction()
        {
        }

        protected override WMSBindForm CreateForm()
        {
            return GamlReader.LoadForm<WMSBindForm>("WMS/WMSBind.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
           
        }

        internal void DoLogin(object sender, EventArgs e)
        {
            var data = Form.SaveData();
            // The returned message is shown as it is, or empty when the result has none; this page
            // makes no success check of its own.
            Service.WMSBind(data, (result) =>
            {
                MessageBox.Show(result.GetValue<string>("message", ""));
            });
        }

        internal void ReSetLoginInfo(object sender, System.EventArgs e)
        {
            Form.txtCompanyName.Text = "";
            Form.txtUserName.Text = "";
            Form.txtPass.Text = "";
        }

        internal void doFormLoaded(object sender, System.EventArgs e)
        {
            Form.txtCompanyName.Text = SysData.wms_companyname;
            Form.txtUserName.Text = SysData.wms_username;
            Form.txtPass.Text = SysData.wms_password;
            // When a company name is stored, the watermarks on the company and user boxes are
            // cleared; the password box's watermark is left as it is.
            if (!string.IsNullOrEmpty(SysData.wms_companyname))
            {
                Form.txtCompanyName.Watermark = "";
                Form.txtUserName.Watermark = "";
            }
        }
    }
}
