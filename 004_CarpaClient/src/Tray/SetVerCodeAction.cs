/*
 * Saves the verification-code setting: doOnClick sends 1 when the check box is ticked and 0
 * otherwise to SetVerification asynchronously.
 */
using System;
using CarpaClient.Utils;
using CarpaServer.Tray.Proxy;
using Carpa;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Tray
{
    public class SetVerCodeAction
        : PageAction<SetVerCodeForm, SetVerCodeServiceProxy>
    {


        public override void Initialize()
        {
            base.Initialize();
        }
        public void doOnClick(object sender, EventArgs e)
        {
            int v = Form.VerCheck.IsChecked ? 1 : 0;
            Service.SetVerification(v,Result =>
                {
                    // Only a true result shows the confirmation and closes the page when it is
                    // dismissed; a false result shows nothing.
                    if (Result)
                               MessageBox.Show("验证码配置成功！", () => { Form.Close(); });
                
                });
        }

        public SetVerCodeAction(SetVerCodeForm form)
            : base(form)
        {
        }

        public SetVerCodeAction()
        {
        } 
        protected override SetVerCodeForm CreateForm()
        {
            return GamlReader.LoadForm<SetVerCodeForm>("Tray/SetVerCode.gaml");
        }
    }
}
