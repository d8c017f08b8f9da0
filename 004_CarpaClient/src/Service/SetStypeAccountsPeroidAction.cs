/*
 * Builds this page's form from the Service/SetStypeAccountsPeroid.gaml layout and ties it to its
 * service proxy through the PageAction base. Initialize adds nothing beyond the base setup.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;


namespace CarpaClient.Service
{
    /// <summary>
    /// 账期----
    /// 分支机构账期维护.
    /// </summary>
    public class SetStypeAccountsPeroidAction : PageAction<SetStypeAccountsPeroidForm, CarpaServer.Service.Proxy.SetStypeAccountsPeroidServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
             
        }


		public SetStypeAccountsPeroidAction(SetStypeAccountsPeroidForm form)
			: base(form)
		{
		}

		public SetStypeAccountsPeroidAction()
		{
		}

		protected override SetStypeAccountsPeroidForm CreateForm()
		{
			return GamlReader.LoadForm<SetStypeAccountsPeroidForm>("Service/SetStypeAccountsPeroid.gaml");
		}
	}
}
