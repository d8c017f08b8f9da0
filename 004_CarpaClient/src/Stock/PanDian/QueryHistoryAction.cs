/*
 * Binds the QueryHistory page to its service proxy. CreateForm builds the form from the
 * Stock/PanDian/QueryHistory.gaml layout, and Initialize does no more than the base page setup. No
 * page-specific event handlers are defined here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Controls;
using CarpaServer.Stock.PanDian.Proxy;
using AppUtils = CarpaClient.AppUtils;
using CarpaClient;

namespace CarpaClient.Stock.PanDian {
	public class QueryHistoryAction : PageAction<QueryHistoryForm, QueryHistoryServiceProxy> {

		public QueryHistoryAction(QueryHistoryForm form)
			: base(form) {
		}

		public QueryHistoryAction() {
		}

		protected override QueryHistoryForm CreateForm() {
			return GamlReader.LoadForm<QueryHistoryForm>(@"Stock/PanDian/QueryHistory.gaml");
		}

		public override void Initialize() {
			base.Initialize();
		}
	}
}
