/*
 * Checks a password entered in the BillPrintPwd dialog against the server. doOK reads pwd from the
 * form, stores it in PageParams and, when it is not empty, calls checkPwd, whose callback receives
 * a string result. "success" closes the dialog through Form.DoOk, "failed" shows a retry message
 * and refreshes the form, and "error" shows a verification error. Any other string leaves the
 * dialog as it is.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Controls;
using CarpaServer.vch.Retail.Proxy;
using AppUtils = CarpaClient.AppUtils;
using CarpaClient;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.vch.Retail {
	public class BillPrintPwdAction : PageAction<BillPrintPwdForm, BillPrintPwdServiceProxy> {

		public BillPrintPwdAction(BillPrintPwdForm form)
			: base(form) {
		}

		public BillPrintPwdAction() {
		}

		protected override BillPrintPwdForm CreateForm() {
			return GamlReader.LoadForm<BillPrintPwdForm>(@"vch/Retail/BillPrintPwd.gaml");
		}

		public override void Initialize() {
			base.Initialize();
		}

        internal void doOK(object sender, EventArgs e) {
            // A null SaveData result returns before pwd is read or stored.
            if (Form.SaveData() == null) return;
            string pwd = Form.SaveData().GetValue<string>("pwd");
            // pwd is written to PageParams before the emptiness check, so even an empty entry
            // replaces the previous value there.
            PageParams["pwd"] = pwd;
            if (string.IsNullOrEmpty(pwd))
            {
                MessageBox.Show("请输入密码");
            }
            else
            {
                // The server receives the whole PageParams, not just the password.
                Service.checkPwd(
                    PageParams,
                     (res) =>
                     {
                         if (res.Equals("success"))
                         {
                             Form.DoOk();
                         }
                         else if (res.Equals("failed"))
                         {
                             MessageBox.Show("您输入的密码有误，请重试");
                             Form.Refresh();                                                    
                         }
                         else if (res.Equals("error"))
                         {
                             MessageBox.Show("验证出错");
                         }
                     }
                     );            
            }
        }
	}
}
