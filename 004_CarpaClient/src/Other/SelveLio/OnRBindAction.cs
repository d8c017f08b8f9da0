/*
 * Collects a company name and password on a binding form, checks them and the server database,
 * then asks the service proxy to bind and closes the form when the reply reports success.
 * Initialize hooks Form_Loaded, which puts focus on the company name field. DoOK does the
 * validation, asks for confirmation when e-commerce data already exists, then makes the bind call,
 * logs it and shows the result message. Exceptions raised inside its try block are written to the
 * error log instead of propagating.
 */
using CarpaServer.Other.SelveLio.Proxy;
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Other.SelveLio;
namespace CarpaClient.Other.SelveLio
{
    public class OnRBindAction : PageAction<OnRBindForm, OnRBindServiceProxy>
    {
        public OnRBindAction(OnRBindForm form)
            : base(form)
        {
        }

        public OnRBindAction()
        {
        }

        protected override OnRBindForm CreateForm()
        {
            return GamlReader.LoadForm<OnRBindForm>("Other/SelveLio/OnRBind.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.Loaded += Form_Loaded;
        }

        /// <summary>
        /// Splits str on sp and returns the piece at index, or an empty string when str is null or
        /// empty or has too few pieces; for example "a_b_c" with index 1 gives "b" and with index 3
        /// gives "".
        /// </summary>
        public static string GetSplitStr(string str,int index, char sp='_')
        {
            if(string.IsNullOrEmpty(str))
                return "";


            string[] arr = str.Split(sp);
            if (arr.Length > index)
                return arr[index];
            return "";
        }

        private void Form_Loaded(object sender, EventArgs e)
        {
            // BeginInvoke queues the focus call on the dispatcher, so it runs after the Loaded
            // handler has returned rather than during loading.
            Form.Dispatcher.BeginInvoke(() => { Form.CompanyName.Focus(true); });
        }

        internal void DoOK(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Form.CompanyName.Text.Trim()))
            {
                Form.CompanyName.Focus(true);
                UIUtils.CheckError(true, "公司名称不能为空！");
            }

            if (string.IsNullOrEmpty(Form.Password.Text.Trim()))
            {
                Form.Password.Focus(true);
                UIUtils.CheckError(true, "密码不能为空！");
            }

            // A true result from GetSQLVersion means the server database is an older version, and
            // the message asks the user to upgrade it before trying again.
            if (Service.GetSQLVersion())
            {
                UIUtils.CheckError(true, "当前数据库为2000版本，请升级到2008版本后重新操作！"); 
            }
            try
            {
                // A nonzero result means e-commerce data already exists, so the bind runs only
                // after the user confirms; otherwise it runs straight away with the same trimmed
                // field values.
                int ExistErpData = Service.ErpCheckerpdataProc("C");
                if (ExistErpData != 0)
                {
                    string message = "已存在电商数据，是否继续绑定？";
                    CarpaClient.GraspMessageBox.Confirm(message, (ok) =>
                    {
                        if (!ok)
                            return;

                        IHashObject paramss = new HashObject();
                        paramss["companyname"] = Form.CompanyName.Text.Trim();
                        paramss["password"] = Form.Password.Text.Trim();
                        var re1 = Service.bind(paramss);
                        string Message = re1.GetValue<string>("message", "");
                        BusinessComm.WriteLog(Form.Title, "完成", "", 0);
                        GraspMessageBox.Show(Message, () =>
                        {
                            // A missing code reads as -1, so only an explicit code of 0 closes the
                            // form through DoOk once the message is dismissed.
                            if (re1.GetValue<int>("code", -1) == 0)  
                            {
                                Form.DoOk();
                            }
                        });
                    });
                }
                else
                {
                    IHashObject paramss = new HashObject();
                    paramss["companyname"] = Form.CompanyName.Text.Trim();
                    paramss["password"] = Form.Password.Text.Trim();
                    var re = Service.bind(paramss);
                    string Message = re.GetValue<string>("message", "");
                    BusinessComm.WriteLog(Form.Title, "完成", "", 0);
                    GraspMessageBox.Show(Message, () =>
                    {
                        if (re.GetValue<int>("code", -1) == 0)  
                        {
                            Form.DoOk();
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                BusinessComm.WriteErrorLog("账户绑定;" + ex.Message);
            }
        }
    }
}
