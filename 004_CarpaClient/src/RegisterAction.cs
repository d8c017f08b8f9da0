/*
 * Registration dialog. GetRegNumber asks the service for a serial string and spreads it over four
 * fields, and Regstering sends the form to the service and closes the dialog on success. The
 * public Regster flag links registering to closing. doClosing, run when the form is about to
 * close, checks the flag; while it is still false, the handler cancels the close and closes the
 * browser window that hosts the page.
 */
using System;
using CarpaClient;
using CarpaClient.Plug;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Framework;
using Galbenia.Windows.Gaml;
using CarpaServer.Proxy;
using CarpaClient.Utils;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CommonAttribute;
using System.Windows.Browser;

namespace CarpaClient
{
   [ExtendMap]
    public class RegisterAction : PageAction<RegisterForm, RegisterServiceProxy>
    {
        public bool Regster = false;
         public override void Initialize()
        {
            base.Initialize();
        }
        //获取序列号
        public void GetRegNumber(object sender, EventArgs e) {
            IHashObject hashobj = Form.SaveData();
            string strNumber=Service.GetSerialsNumber(hashobj);
            // A reply that is not 14 characters after trimming is shown to the user as a message;
            // only a 14-character reply is split into ES1 to ES4.
            if (strNumber.Trim().Length != 14)
            {
                UIUtils.CheckAlert(true,strNumber);
            }
            else {
                Form.ES1.Value = strNumber.Substring(0, 4);
                Form.ES2.Value = strNumber.Substring(3, 4);
                Form.ES3.Value = strNumber.Substring(7, 4);
                Form.ES4.Value = strNumber.Substring(11, 2);
            }
        }

         public void Regstering(object sender, EventArgs e)
         {
             IHashObject hashobj = Form.SaveData();
             string str = hashobj.GetValue<string>("key");
             // A missing key is reported first, then s1 is checked, and the service is called only
             // when both checks pass.
             if (string.IsNullOrEmpty(str))
             {

                 UIUtils.CheckAlert(true,"升级序列号错误!");
             }
             else if (string.IsNullOrEmpty((hashobj.GetValue<string>("s1")).Trim()) || string.IsNullOrEmpty((hashobj.GetValue<string>("s1")).Trim())
             || string.IsNullOrEmpty((hashobj.GetValue<string>("s1")).Trim()) || string.IsNullOrEmpty((hashobj.GetValue<string>("s1")).Trim()))
             {
                 UIUtils.CheckAlert(true,"请输入注册码！");

             }
             else
             {
                  bool isTrue = Service.Register(hashobj);
                  if (isTrue == true)
                  {
                      UIUtils.CheckAlert(true,"注册成功！");
                      // Set before DoOk, so the closing handler sees a successful registration and
                      // lets the form close.
                      Regster = true;
                      Form.DoOk();
                  }
                  else
                  {

                      UIUtils.CheckAlert(true,"注册失败，请重新注册！");
                  }

             }


         }

         public void doClosing(object sender, System.ComponentModel.CancelEventArgs e)
         {
             if (Regster == false)
             {
                 HtmlPage.Window.Eval("window.parent.opener = null");
                 HtmlPage.Window.Eval("window.parent.close()");
                 // Cancelling keeps the form itself from closing; the page is closed through the
                 // browser window instead.
                 e.Cancel = true;
                 return;
             };
         }


    

        public RegisterAction(RegisterForm form)
            : base(form)
        {
        }

        public RegisterAction()
        {
        }

        protected override RegisterForm CreateForm()
        {
            return GamlReader.LoadForm<RegisterForm>("Register.gaml");
        }
    }
}
