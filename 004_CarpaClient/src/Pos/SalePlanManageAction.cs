/*
 * Page action for the sales plan management page: it loads the form from its gaml file and binds
 * the service proxy. Initialize only calls the base class, and no event handlers are defined here.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;


using CarpaServer.Pos.Proxy;

namespace CarpaClient.Pos
{
    public class SalePlanManageAction : PageAction<SalePlanManageForm, SalePlanManageServiceProxy>  
    {	
        public override void Initialize()
        {
            base.Initialize();
        }
        #region 构造函数
        public SalePlanManageAction(SalePlanManageForm form)
			: base(form)
        { 
        }

        public SalePlanManageAction()
		{ 
        }
        #endregion

        #region 创建 Form Controller Service
        protected override SalePlanManageForm CreateForm()
        {
		    // The form layout comes from "Pos/SalePlanManage.gaml".
		    return GamlReader.LoadForm<SalePlanManageForm>("Pos/SalePlanManage.gaml");
        }
        #endregion

        #region 方法
        #endregion
    }
}
