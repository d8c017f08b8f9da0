/*
 * Validates and saves a settings form with an enterprise ID, an application ID and a middleware
 * server address. doSave tests each text against a regular expression and raises
 * UIUtils.CheckError on a mismatch. It then sends the collected form data to the service, and the
 * completion callback shows a message and closes the form with DoOk.
 */
using System.Windows.Browser;
using CarpaClient.Plug;
using CarpaServer.Tray.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Collections;
using System.Text.RegularExpressions;

namespace CarpaClient.Tray
{
    public class DDInfoConfigAction : PageAction<DDInfoConfigForm, DDInfoConfigServiceProxy>
    {
        public DDInfoConfigAction(DDInfoConfigForm form) : base(form)
        {

        }
        public DDInfoConfigAction()
            : base()
        {
           
        }
        protected override DDInfoConfigForm CreateForm()
        {
            return GamlReader.LoadForm<DDInfoConfigForm>("Tray/DDInfoConfig.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();            
        }

        //保存
        internal void doSave(object sender, EventArgs e)
        {
            // One or more ASCII letters or digits and nothing else; an empty text fails.
            string pattern1 = @"^[A-Za-z0-9]+$";
            if(!Regex.IsMatch(this.Form.CorpID.Text,pattern1))
                UIUtils.CheckError(true, "钉钉企业ID必须由数字和字母组成！");
            // Digits only, at least one.
            string pattern2 =@"^\d+$";
            if (!Regex.IsMatch(this.Form.AppID.Text, pattern2))
                UIUtils.CheckError(true, "钉钉应用ID必须由纯数字组成！");
            string pattern3 = @"\b(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.(25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\b";
            if (!Regex.IsMatch(this.Form.ServerIP.Text, pattern3))
                UIUtils.CheckError(true, "中间件地址格式不正确！");
            var data = Form.SaveData(false, true);
            Service.doSave(data, ()=>
                {
                    MessageBox.Show("保存成功！");
                    this.Form.DoOk();
                });
        }
    }
}
