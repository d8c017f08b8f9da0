/*
 * Selector dialog: on confirm it gathers the form's data and, unless the page was opened with a
 * "notre" parameter, opens the product class management page as an MDI page with that data as its
 * page parameters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Base
{
	public class OM_PtypeClassManageSeletorAction : PageAction<OM_PtypeClassManageSeletorForm, CarpaServer.Base.Proxy.OM_PtypeClassManageSeletorServiceProxy> 
	{
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData();

            // Only the presence of the "notre" key matters here, not its value.
            if (!PageParams.ContainsKey("notre"))
            {
                PageAction action = ObjFty.New<OM_PtypeClassManageAction>();
                action.PageParams = data;
                action.ExecuteMDI();
            }

            return;
        }
        public OM_PtypeClassManageSeletorAction(OM_PtypeClassManageSeletorForm form)
            : base(form)
        {
        }
        public OM_PtypeClassManageSeletorAction()
        {
        }
        protected override OM_PtypeClassManageSeletorForm CreateForm()
        {
             return GamlReader.LoadForm<OM_PtypeClassManageSeletorForm>("Base/OM_PtypeClassManageSeletor.gaml");
        }
	}
}
