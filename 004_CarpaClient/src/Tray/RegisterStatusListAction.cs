/*
 * Sends a dog number and registration code to the server and shows the returned status text, after
 * both inputs pass a non-empty check; a second handler clears that text.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Tray.Proxy;

namespace CarpaClient.Tray
{
    public class RegisterStatusListAction : PageAction<RegisterStatusListForm, RegisterStatusListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        internal void doQuery(object sender, EventArgs e)
        {
            string dogno = Form.txtDogNo.Text;
            string registercode = Form.txtRegisterCode.Text;
            // Both fields must be non-empty before the service call; CheckError receives each
            // failing condition with its message.
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(dogno), "查询狗号不能为空！");
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(registercode), "验证码不能为空！");

            Service.DoVerificaDogInfo(dogno, registercode, delegate(string result)
            {
                // The server's result string is shown exactly as received, once the callback runs.
                Form.txtDogStatus.Text = result;
            });


        }

        internal void doClearStatus(object sender, EventArgs e)
        {

            this.Form.txtDogStatus.Text = "";
        }


        #region 构造
        public RegisterStatusListAction(RegisterStatusListForm form) : base(form) { }
        public RegisterStatusListAction() { }
        protected override RegisterStatusListForm CreateForm()
        {
            return GamlReader.LoadForm<RegisterStatusListForm>("Tray/RegisterStatusList.gaml");
        }

        #endregion
    }
}
