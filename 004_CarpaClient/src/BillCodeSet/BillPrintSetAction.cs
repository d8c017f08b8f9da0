/*
 * Edits one bill type's print-control settings: a control switch, a maximum print count and a
 * password pair. Initialize fills the fields from page parameters, docontrol enables or clears the
 * print fields whenever the switch changes, and doOK validates the input before sending it to the
 * service. Validation applies only when control is 1, and the first failing check stops the save.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using CarpaServer.BillCodeSet.Proxy;
using CarpaServer.Base.Proxy;
using Carpa.Net;

namespace CarpaClient.BillCodeSet
{
	public class BillPrintSetAction: PageAction<BillPrintSetForm, BillPrintSetServiceProxy>
	{
		public override void Initialize()
		{
            // The fields are filled from page parameters before base.Initialize runs. Missing
            // parameters default to an empty text or 0.
            Form.vchtype.Text = PageParams.GetValue("vchtype", ""); 
            Form.billname.Text = PageParams.GetValue("billname", "");
            Form.control.Value = PageParams.GetValue("control", 0); 
            Form.printnum.Value = PageParams.GetValue("printnum", 0); 
            Form.pwd.Text = PageParams.GetValue("pwd", "");
            Form.surepwd.Text = PageParams.GetValue("surepwd", "");
            base.Initialize();
		}

        internal void doOK(object sender, EventArgs e)
        {
           
            // A null result from SaveData stops the save without any message.
            IHashObject data = Form.SaveData();
            if (data == null) return;
            string billname = Form.billname.Text.ToString();
            // The bill type and name are copied from their text boxes into the saved data so that
            // the service receives them together with the other values.
            data["vchtype"] = Form.vchtype.Text.ToString();
            data["billname"] = billname;
            int control = data.GetValue<int>("control", 0);
            int printnum = data.GetValue<int>("printnum", 0);
            string pwd = data.GetValue<string>("pwd", "");
            string surepwd = data.GetValue<string>("surepwd", "");
            // The checks run in a fixed order, and each one focuses the field it reports on. For
            // example, with control 1, printnum 5 and both passwords "abc12", the count, empty and
            // match checks pass, and the length check fails because 5 is less than 6.
            if (control == 1 && printnum == 0)
            {
                MessageBox.Show("请输入最大打印次数");
                Form.printnum.Focus();
                return;
            }
            else if (control == 1 && printnum != 0 && printnum.ToString().Length > 12)
            {
                MessageBox.Show("打印次数位数最大不允许超过12位");
                Form.printnum.Focus();
                return;
            }
            else if (control == 1 && string.IsNullOrEmpty(pwd))
            {
                MessageBox.Show("请输入密码");
                Form.pwd.Focus();
                return;
            }
            else if (control == 1 && string.IsNullOrEmpty(surepwd))
            {
                MessageBox.Show("请输入确认密码");
                Form.surepwd.Focus();
                return;
            }
            else if (control == 1 && !pwd.Equals(surepwd))
            {
                MessageBox.Show("密码和确认密码不一致，请重新输入");
                Form.pwd.Focus();
                return;
            }
            else if (control == 1 && (pwd.Length < 6 || pwd.Length > 12))
            {
                MessageBox.Show("密码长度要求在6-12位");
                Form.pwd.Focus();
                return;
            }
            Service.doOk(data, res =>
            {
                // Only "success" completes the form through DoOk and only "failed" shows a
                // message; any other reply does nothing.
                if (res.Equals("success"))
                {
                    Form.DoOk();
                }
                if (res.Equals("failed"))
                {
                    MessageBox.Show("配置保存失败");
                }

            });
        }

        internal void docontrol(object sender, EventArgs e)
        {

            IHashObject data = Form.SaveData();
            if (data == null) return;
            string billname = Form.billname.Text.ToString();
            int control = data.GetValue<int>("control", 0);
            // Turning control off clears the count and both passwords and disables those fields,
            // so no stale values stay on screen. A control value other than 0 or 1 changes
            // nothing.
            if (control == 0)
            {
                Form.printnum.Value = "";
                Form.pwd.Text = "";
                Form.surepwd.Text = "";
                Form.printnum.IsEnabled = false;
                Form.pwd.IsEnabled = false;
                Form.surepwd.IsEnabled = false;
             
            }
            if (control == 1)
            {
                Form.printnum.IsEnabled = true;
                Form.pwd.IsEnabled = true;
                Form.surepwd.IsEnabled = true;
            }
         
        }

        public BillPrintSetAction(BillPrintSetForm form)
            : base(form)
        {

        }

        public BillPrintSetAction()
        {

        }
      
        protected override BillPrintSetForm CreateForm()
		{
            return GamlReader.LoadForm<BillPrintSetForm>("BillCodeSet/BillPrintSet.gaml");
        }

    }
}
