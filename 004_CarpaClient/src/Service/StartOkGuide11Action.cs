/*
 * Drives one step of a startup guide page. The form is loaded from Service/StartOkGuide11.gaml,
 * Initialize enables the goods-opening button only when the user holds LIMIT_INI_GOODS, and
 * doIniGoods opens a warehouse selector as a modal dialog.
 */
using System;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;


namespace CarpaClient.Service
{
    public class StartOkGuide11Action : PageAction<StartOkGuide11Form, StartOkGuide11ServiceProxy>
    {
        #region  构造函数

        public StartOkGuide11Action(StartOkGuide11Form form)
            : base(form)
        {
        }

        public StartOkGuide11Action()
        {
        }
        #endregion

        #region Action事件方法

        public override void Initialize()
        {
            base.Initialize();
            //权限控制
            Form.btnIniGoods.IsEnabled = Limit.LIMIT_INI_GOODS;
        }

        public void doIniGoods(object sender, EventArgs e)
        {
            PageAction pt = ObjectFactory.Create<PageAction>(typeof(KtypeSelectorForReportAction));
            pt.PageParams["showAll"] = 0;
            // The selector gets the page to open after a warehouse is chosen through durl, here
            // the stock start base page, and showAll is set to 0.
            pt.PageParams["durl"] = "~/Service/StockStartBase.gaml";
            pt.ExecuteModal();
        }

        #endregion

        #region 用户代码

        protected override StartOkGuide11Form CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StartOkGuide11Form>("Service/StartOkGuide11.gaml");
        }

        #endregion
    }
}
