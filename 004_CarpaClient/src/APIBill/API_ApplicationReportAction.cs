/*
 * Runs the application report page. The filter handler opens the query input page modally, passing
 * a "notre" flag. When that page is confirmed, this report reloads at its own URL with the data
 * the query form saved.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.APIBill.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.APIBill {
    /// <summary>
    /// API_ApplicationReportAction操作实现
    /// </summary>
    public class API_ApplicationReportAction : PageAction<API_ApplicationReportForm, API_ApplicationReportServiceProxy> {
        public API_ApplicationReportAction(API_ApplicationReportForm form) : base(form) {
        }

        public API_ApplicationReportAction() {
        }

        protected override API_ApplicationReportForm CreateForm() {
            return GamlReader.LoadForm<API_ApplicationReportForm>("APIBill/API_ApplicationReport.gaml");
        }

        public override void Initialize() {
            base.Initialize();
        }

        internal void doFilter(object sender, EventArgs e) {
            var MyParams = new HashObject();
            MyParams["notre"] = 1;

            // The query page's PageParams are assigned before ExecuteModal, so the page starts
            // with the flag already set.
            var action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(API_ApplicationQueryInputAction));
            action.PageParams = MyParams;
            //showModal
            action.ExecuteModal();
            // On OK, the query form's saved fields become this report's page parameters, and the
            // report keeps its current URL.
            action.Form.Ok += (sender1, e1) => {
                var data = action.Form.SaveData();
                //以自己的page参数，刷新自己
                Form.Refresh(Form.Url,data);
            };


        }
    }
}
