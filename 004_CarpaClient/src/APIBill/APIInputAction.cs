/*
 * Collects audit-list query conditions in a dialog and hands them to the audit list page. On
 * confirm, the form's saved data becomes the page parameters of a new API_BillAuditListAction.
 * That page opens as an MDI page only when at least one bill state is chosen, and this dialog then
 * closes.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.APIBill.Proxy;

namespace CarpaClient.APIBill
{
    /// <summary>
    ///  API查询(输入)
    /// </summary>
    public class APIInputAction : PageAction<APIInputForm, APIInputServiceProxy>
    {
        #region 公共方法
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        #region 页面事件
        public void doConfirm(object sender, EventArgs e)
        {
            var _action = ObjectFactory.Create<PageAction>(typeof(API_BillAuditListAction));
            _action.PageParams = Form.SaveData();
            // An empty billstate array stops here with a prompt, before the list page is opened or
            // this dialog is closed.
            if (_action.PageParams.GetValue<Array>("billstate").Length == 0)
            {
                MessageBox.Show("请选择审核状态！");
                return;
            }
            _action.ExecuteMDI();
            Form.DoOk();
        }
        #endregion

        #region 构造函数
        public APIInputAction(APIInputForm form)
            : base(form)
        {
        }

        public APIInputAction()
            : base()
        {
        }
        #endregion
        
        protected override APIInputForm CreateForm()
        {
            return GamlReader.LoadForm<APIInputForm>("APIBill/APIInput.gaml");
        }
    }
}
