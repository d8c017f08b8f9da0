/*
 * Serves as a menu page that opens the administration sub-pages. Each handler builds a new action
 * of the named type through ObjectFactory and shows it modally, so the menu waits until that page
 * closes and every click starts a fresh page instance.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using SelneFen.Base;
using CarpaClient.Plug;

namespace CarpaClient.Base
{
    public class OM_ManagerListAction : PageAction<OM_ManagerListForm, OM_ManagerListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        public void doUser(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(OM_UserManageAction)).ExecuteModal();
        }
        public void doGZ(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(OM_CodeGZAction)).ExecuteModal();
        }
        public void doRepeat(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(OM_BannerUploadPicAction)).ExecuteModal();
        }

        internal void btnBannerPath(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(OM_BannerPathAction)).ExecuteModal();
        }


        public OM_ManagerListAction(OM_ManagerListForm form)
            : base(form)
		{

		}

		public OM_ManagerListAction()
		{
		}

		#region Form Create
		/// <summary>
		/// Loads this form's layout from its GAML file each time a form is created.
		/// </summary>
		protected override OM_ManagerListForm CreateForm()
		{
            return GamlReader.LoadForm<OM_ManagerListForm>("Base/OM_ManagerList.gaml");
		}
		#endregion
    }
}
