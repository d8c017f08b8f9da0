/*
 * Guide page with a button that opens the borrow detail entry page. The button is enabled from
 * Limit.LIMIT_LENDSTAR at start. Clicking it creates a Js_LendStarBaseAction, passes
 * UserInfo.StypeID as its stypeid parameter, and shows it as an MDI page.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using SelneFen.Service;

namespace CarpaClient.Service
{
    /// <summary>
    /// 库存与仓库
    /// </summary>
    public class StartOkGuide14Action : PageAction<StartOkGuide14Form, CarpaServer.Service.Proxy.StartOkGuide14ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.btnLENDSTAR.IsEnabled = Limit.LIMIT_LENDSTAR;
        }

        
        /// <summary>
        /// 借入明细录入
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void doIniLS(object sender, System.EventArgs e)
        {
            var lendwork = ObjectFactory.Create<PageAction>(typeof(CarpaClient.LendBorrow.Js_LendStarBaseAction));
            // The parameter has to be set before ExecuteMDI, since the new page reads its
            // parameters when it opens.
            lendwork.PageParams["stypeid"] = UserInfo.StypeID ;
            lendwork.ExecuteMDI();
        }

        public StartOkGuide14Action(StartOkGuide14Form form) : base(form)
        {
        }

        public StartOkGuide14Action() { }

        #region 其他方法
        /// <summary>
        /// 创建表单对象
        /// </summary>
        /// <returns>表单对象</returns>
        protected override StartOkGuide14Form CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StartOkGuide14Form>("Service/StartOkGuide14.gaml");
        }

        #endregion
    }
}
