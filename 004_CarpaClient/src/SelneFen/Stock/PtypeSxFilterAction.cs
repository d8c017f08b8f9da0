/*
 * Page action for the free-item filter dialog, built from Stock/PtypeSxFilter.gaml with only base
 * initialisation. The virtual stock list reads the fields saved from its form once the dialog's Ok
 * event fires.
 */
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Stock;

namespace SelneFen.Stock
{
	/// <summary>
	/// 自由项添加-业务动作
	/// </summary>
	public class PtypeSxFilterAction : PageAction<PtypeSxFilterForm, PtypeSxFilterServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
        }
		public PtypeSxFilterAction(PtypeSxFilterForm form )
			: base(form)
		{
		}
		public PtypeSxFilterAction()
		{
		}
		protected override PtypeSxFilterForm CreateForm()
		{
			return GamlReader.LoadForm<PtypeSxFilterForm>("Stock/PtypeSxFilter.gaml");
		}
	}
}
