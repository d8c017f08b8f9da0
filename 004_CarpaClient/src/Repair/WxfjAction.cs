
/*
 * Binds the form loaded from Repair/Wxfj.gaml to its service proxy. It defines no event handlers,
 * so initialization only runs the base setup.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Gaml;

using CarpaServer.Repair.Proxy;


namespace CarpaClient.Repair
{
    public class WxfjAction : PageAction<WxfjForm,WxfjServiceProxy>
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();   
        }
        #endregion

        #region 事件


        #endregion

        #region 构造函数

        public WxfjAction(WxfjForm form)
            : base(form)
        {

        }
        public WxfjAction()
        {

        }
        protected override WxfjForm CreateForm()
        {
            return GamlReader.LoadForm<WxfjForm>("Repair/Wxfj.gaml");
        }
        #endregion
    }
}
