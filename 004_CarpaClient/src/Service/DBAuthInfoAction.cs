/*
 * Tests database credentials typed into a GAML-loaded form. btnConn sends the trimmed user name
 * and password, with the server address taken from this action's page parameters, to the service's
 * DBConn. If the connection succeeds, the form is confirmed and closed. If it fails, a message box
 * is shown and the form stays open for another try.
 */
using CarpaClient.Controls;
using System;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
	/// <summary>
	/// DBAuthInfoAction
	/// </summary>
    public class DBAuthInfoAction : PageAction<DBAuthInfoForm,CarpaServer.Service.Proxy.DBAuthInfoServiceProxy>
    {
        public DBAuthInfoAction(DBAuthInfoForm form)
            : base(form)
        {
        }

        public DBAuthInfoAction()
        {
        }

        protected override DBAuthInfoForm CreateForm()
        {
            return GamlReader.LoadForm<DBAuthInfoForm>("Service/DBAuthInfo.gaml");
        }

		public override void Initialize()
		{
			base.Initialize();
		}

        public void OnValidate(object sender, EventArgs e)
        {
        }

        public void btnConn(object sender, EventArgs e)
        {
            // Trimming makes whitespace-only input count as empty, and the same trimmed text is
            // what gets sent to DBConn.
            UIUtils.CheckError(string.IsNullOrEmpty(Form.DBUserName.Text.Trim()), "用户名不能为空");
            UIUtils.CheckError(string.IsNullOrEmpty(Form.DBPWD.Text.Trim()), "密码不能为空");
            string ServerIP = PageParams.GetValue<string>("ServerIP");
            // isSuccess arrives in a callback, so the form's result is decided only after the
            // service replies.
            Service.DBConn(ServerIP, Form.DBUserName.Text.Trim(), Form.DBPWD.Text.Trim(), isSuccess =>
                {
                    if (isSuccess)
                    {
                        Form.DoOk();
                        Form.Close();
                    }
                    else
                    {
                        // The form is left open, so the user can correct the credentials and press
                        // the button again.
                        MessageBox.Show("连接失败");
                    }
                });
        }

    }
}
