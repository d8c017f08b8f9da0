/*
 * Builds the parameters for a stock query. Initialize ticks the OnlyNot box and gives the Ktype
 * and Ptype selector edits their selector modes, each with BaseInfoOnly added. DoOK then copies
 * both selected values and the checkbox state into PageParams under ktypeid, ptypeid and isbf.
 */
using CarpaServer.Other.SelveLio.Proxy;
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Tc;

namespace CarpaClient.Other.SelveLio {

    public class ErpStockQueryQueryAction : PageAction<ErpStockQueryQueryForm, ErpStockQueryQueryServiceProxy> {

        public ErpStockQueryQueryAction(ErpStockQueryQueryForm form) : base(form) {
        }

        public ErpStockQueryQueryAction() {
        }

        protected override ErpStockQueryQueryForm CreateForm() {
            return GamlReader.LoadForm<ErpStockQueryQueryForm>("Other/SelveLio/ErpStockQueryQuery.gaml");
        }

        public override void Initialize() {
            base.Initialize();
            Form.OnlyNot.IsChecked = true;
            
            var kalltype = GraspSelectorManager.FindSelector("ktype", "kalltypemode");
            kalltype.Units.Add(GraspControls.Tc.SelectorUnit.BaseInfoOnly);
            Form.Ktype.Mode = kalltype;

            var ptypenoserver = GraspSelectorManager.FindSelector("ptype", "pnoserver");
            ptypenoserver.Units.Add(GraspControls.Tc.SelectorUnit.BaseInfoOnly);
            Form.Ptype.Mode = ptypenoserver;
        }

        internal void DoOK(Object sender, EventArgs e) {
            PageParams["ktypeid"] = Form.Ktype.Value;
            PageParams["ptypeid"] = Form.Ptype.Value;
            // The checkbox is sent as the string "1" when checked and "0" otherwise.
            PageParams["isbf"] =  Form.OnlyNot.IsChecked ? "1" : "0";
        }
    }
}
