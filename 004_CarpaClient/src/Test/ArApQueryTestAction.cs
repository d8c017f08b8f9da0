/*
 * Backs a test page that adds a record by code and name. The form is loaded from its markup, and
 * initialization hides the grid's fullname column and shows the add button. The add handler checks
 * the input, shows a waiting notice, then calls the service and reports the result with a message
 * while refreshing the grid.
 */
using Galbenia.Windows.Controls;
using CarpaServer.Test.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Test
{
    public class ArApQueryTestAction : PageAction<ArApQueryTestForm, ArApQueryTestServiceProxy>
    {
        public ArApQueryTestAction(ArApQueryTestForm form)
            : base(form)
        {
        }

        public ArApQueryTestAction()
        {
        }

        protected override ArApQueryTestForm CreateForm()
        {
            return GamlReader.LoadForm<ArApQueryTestForm>("Test/ArApQueryTest.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.grid.Columns["fullname"].IsVisible = false;
            Form.btnAdd.IsVisible = true;
        }
        

        public void doAdd(object sender, System.EventArgs e)
        {
            // Both fields are trimmed first, so input made only of spaces counts as empty for this
            // check.
            UIUtils.CheckError(Form.usercode.Text.Trim() == ""||Form.fullname.Text.Trim() == "","编号或者名称不能为空！");
            Service.ShowWaiting(Form,"Please Waiting....");
            Service.AddData(Form.usercode.Text.Trim(), Form.fullname.Text.Trim(), (r) =>
            {

                // Each result code sits in the same position in its list as its message text in
                // the next list.
                string code = "0,-1,-2";
                string message = "保存数据成功,编号已存在,保存数据失败";
                new ShowAlertMessage(r, code, message).doShowMessageRefreshPage(0,Form.grid);

            });
               
         
        }
    }
}
