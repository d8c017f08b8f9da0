/*
 * Holds the actions of a data import demo page. DoClick passes the form's ra report action, with
 * fixed id and filter strings, to the shared CommonUtils.RunImport. RunImport creates a browser
 * ActiveX import object and calls its RunIDWS method with the import service address. If the
 * object cannot be created, it offers an install prompt instead. DoBaseClick calls a service test
 * with an empty callback.
 */
using System.Windows.Browser;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Demo.Proxy;
using Galbenia.Common;

namespace CarpaClient.Demo
{
    /// <summary>
    /// 数据导入测试
    /// </summary>
    public class DataImportDemoAction : PageAction<DataImportDemoForm, DataImportDemoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoClick(object sender, System.EventArgs e)
        {
            //唯一ID,模板对应的过滤条件
            CommonUtils.RunImport(this.Form.ra, "唯一ID","模板过滤串");
        }

        private void RunImport(ReportAction ra,string typeid, string filterString)
        {
            ScriptObject oImport = null;
            try
            {
                // Creating the object is inside the outer try, so a failure there leads to the
                // install prompt. Failures in the call itself are caught by the inner try and show
                // an error message.
                oImport = HtmlPage.Window.CreateInstance("ActiveXObject", "xwImport.XwComImport");
                try
                {
                    string baseAddress = BrowserUtils.ConvertUrl("~/ImportService/QueryService.asmx");
                    // Null id or filter values are sent as empty strings.
                    oImport.Invoke("RunIDWS", baseAddress, typeid ?? "", filterString ?? "");
                }
                catch
                {
                    MessageBox.Show("执行导入时出错，请联系开发人员。");
                }
            }
            catch
            {
                MessageBox.Ask("数据导入工具尚未安装，必须安装“任我行打印管理器”之后才能继续导入，是否现在安装？", new string[] { "是", "否" }, result =>
                {
                    // Result 0 is the first button, "是", and only then is the installation check
                    // run.
                    if (result == 0)
                    {
                        if (!ra.CheckInstall())
                            return;
                    }
                });
            }
            finally
            {
                oImport = null;
            }
        }

        internal void DoBaseClick(object sender, System.EventArgs e)
        {
            // The callback is empty, so nothing happens on the client once the call returns.
            Service.DoBaseInfoTest(() =>
            {
            });
        }

        public DataImportDemoAction(DataImportDemoForm form) : base(form) { }
        public DataImportDemoAction() { }
        protected override DataImportDemoForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DataImportDemoForm>("Demo/DataImportDemo.gaml");
        }
    }
}
