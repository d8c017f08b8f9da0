/*
 * Guide page with one button that opens the user settings page. Initialize enables the button from
 * Limit.LIMIT_USERCONFIGE, and the click handler creates a FunctionConfigBaseAction and runs it
 * modally.
 */
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using SelneFen.Service;

namespace CarpaClient.Service
{
    /// <summary>
    /// 成本类
    /// </summary>
    public class StartOkGuide1Action : PageAction<StartOkGuide1Form, CarpaServer.Service.Proxy.StartOkGuide1ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.btnUserConfig.IsEnabled = Limit.LIMIT_USERCONFIGE;//系统设置的条件

	    }
        
        /// <summary>
        /// 用户设置
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
        public void doUserConfig(object sender, System.EventArgs e)
        {
          
            // Created through ObjectFactory by type rather than with new, like the other page
            // actions opened from these pages.
            var userset = ObjectFactory.Create<PageAction>(typeof(FunctionConfigBaseAction));
          
            // Opened modally and with no page parameters, unlike the MDI page opened from the
            // borrow guide step.
            userset.ExecuteModal();
        }

        public StartOkGuide1Action(StartOkGuide1Form form) : base(form)
        {
        }

        public StartOkGuide1Action() { }

        #region 其他方法
        /// <summary>
        /// 创建表单对象
        /// </summary>
        /// <returns>表单对象</returns>
        protected override StartOkGuide1Form CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StartOkGuide1Form>("Service/StartOkGuide1.gaml");
        }

        #endregion
    }
}
