/*
 * Turns the query-condition form into report parameters and opens the goods purchase statistics
 * page with them. Initialize hides the Dtype and Ptype fields. Confirm takes the saved form data,
 * normalises the voucher-type flags and type ids, adds fixed values, then launches GoodsBuyStat
 * and closes the form. CreateForm builds the form from its GAML layout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient;

namespace CarpaClient.Report {
    public class QueryConditionAction : PageAction<QueryConditionForm, QueryConditionServiceProxy> {
        public override void Initialize() {
            base.Initialize();
            Form.Dtype.IsVisible = false;
            Form.Ptype.IsVisible = false;
        }

        /// <summary>
        /// Builds the parameter set for GoodsBuyStat from the form and then closes the form; the
        /// report is launched before DoOk runs.
        /// </summary>
        internal void Confirm(object sender, EventArgs e) {
            IHashObject postdata = Form.SaveData();
            // Each checked voucher box sends the integer in its Tag and each unchecked one sends
            // -1. For example, if VchType1 is checked with Tag "11", vchtype1 becomes 11.
            postdata["vchtype1"] = Form.VchType1.IsChecked ? Convert.ToInt32(Form.VchType1.Tag) : -1;
            postdata["vchtype2"] = Form.VchType2.IsChecked ? Convert.ToInt32(Form.VchType2.Tag) : -1;
            postdata["vchtype3"] = Form.VchType3.IsChecked ? Convert.ToInt32(Form.VchType3.Tag) : -1;
            postdata["vchtype4"] = Form.VchType4.IsChecked ? Convert.ToInt32(Form.VchType4.Tag) : -1;
            postdata["vchtype5"] = Form.VchType5.IsChecked ? Convert.ToInt32(Form.VchType5.Tag) : -1;
            // A type id that is absent or an empty string falls back to "00000". Any non-empty
            // value saved by the form is kept as it is.
            postdata["ptypeid"] = (postdata.ContainsKey("ptypeid") && postdata["ptypeid"].ToString() != "") ? postdata["ptypeid"] : "00000";
            postdata["btypeid"] = (postdata.ContainsKey("btypeid") && postdata["btypeid"].ToString() != "") ? postdata["btypeid"] : "00000";
            postdata["etypeid"] = (postdata.ContainsKey("etypeid") && postdata["etypeid"].ToString() != "") ? postdata["etypeid"] : "00000";
            postdata["ktypeid"] = (postdata.ContainsKey("ktypeid") && postdata["ktypeid"].ToString() != "") ? postdata["ktypeid"] : "00000";
            postdata["rtypeid"] = (postdata.ContainsKey("rtypeid") && postdata["rtypeid"].ToString() != "") ? postdata["rtypeid"] : "00000";
            postdata["dtypeid"] = (postdata.ContainsKey("dtypeid") && postdata["dtypeid"].ToString() != "") ? postdata["dtypeid"] : "00000";
            // These three keys are always fixed here and overwrite whatever SaveData returned for
            // them.
            postdata["incltax"] = 0;
            postdata["mode"] = "B";
            postdata["operator"] = "00000";
            new GoodsBuyStat { PageParams = postdata}.ExecuteMDI();
            Form.DoOk();
        }

        public QueryConditionAction(QueryConditionForm form) : base(form) {            
        }
        public QueryConditionAction() {            
        }
        protected override QueryConditionForm CreateForm() {
            return GamlReader.LoadForm<QueryConditionForm>("Report/QueryCondition.gaml");
        }
    }
}
