/*
 * Connects the column login count check page to its form and its service proxy. The form is loaded
 * from a GAML layout when the action creates it. Initialization does nothing beyond the base page
 * setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaServer.NewOA.Proxy;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;


namespace CarpaClient.NewOA {
	public class BBS_ColLoginCountCheckAction : PageAction<BBS_ColLoginCountCheckForm,BBS_ColLoginCountCheckServiceProxy> {
		public BBS_ColLoginCountCheckAction(BBS_ColLoginCountCheckForm form) : base(form) {
		}

		public BBS_ColLoginCountCheckAction() {
		}

		protected override BBS_ColLoginCountCheckForm CreateForm() {
			return GamlReader.LoadForm<BBS_ColLoginCountCheckForm>("NewOA/BBS_ColLoginCountCheck.gaml");
		}

		public override void Initialize() {
			base.Initialize();
		}
	}
}
