/*
 * Lets the user choose between the two units of the ptype passed in PageParams and returns the
 * choice in SelectedResult. Initialize fills a two-item radio list from unit1 and unit2 and
 * preselects the item matching curunit. doOK writes the chosen unit first, the other unit second
 * and the matching rate, then closes with DoOk.
 */
using System;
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
using CarpaServer.vch.Proxy;
using AppUtils = CarpaClient.AppUtils;
using CarpaClient;

namespace CarpaClient.vch {
	public class UnitSelectAction : PageAction<UnitSelectForm, UnitSelectServiceProxy> {

        public IHashObject SelectedResult = new HashObject();

        private IHashObject objPtype;

        public UnitSelectAction(UnitSelectForm form)
            : base(form) {
		}

		public UnitSelectAction() {
		}

		protected override UnitSelectForm CreateForm() {
			return GamlReader.LoadForm<UnitSelectForm>(@"vch/UnitSelect.gaml");
		}

		public override void Initialize() {
			base.Initialize();
            // PageParams must hold the ptype hash, since its units and unitrate1 are read here and
            // again in doOK.
            objPtype = PageParams.GetValue<IHashObject>("ptype");
            Form.rblUnitList.ListItems = "1=基本单位:"+objPtype.GetValue<string>("unit1") + ",2=辅助单位:"+objPtype.GetValue<string>("unit2");
            string curunit = PageParams.GetValue<string>("curunit");
            // Any curunit other than unit1, including a missing one, selects the second item.
            Form.rblUnitList.SelectedIndex = (objPtype.GetValue<string>("unit1") == curunit ? 0 : 1);
		}

        internal void doOK(object sender, EventArgs e) {
            if (Form.rblUnitList.SelectedIndex == 0)
            {
                SelectedResult["unit1"] = objPtype.GetValue<string>("unit1");
                SelectedResult["unit2"] = objPtype.GetValue<string>("unit2");
                // Choosing the first unit gives the reciprocal of unitrate1 and SingleUnit 0;
                // choosing the second gives unitrate1 itself and 1. With a unitrate1 of 12, for
                // example, the rate is 1/12 or 12.
                SelectedResult["unitrate"] = 1 / objPtype.GetValue<decimal>("unitrate1");
                SelectedResult[DressClientSettings.SingleUnit] = 0;
            }
            else
            {
                SelectedResult["unit1"] = objPtype.GetValue<string>("unit2");
                SelectedResult["unit2"] = objPtype.GetValue<string>("unit1");
                SelectedResult["unitrate"] = objPtype.GetValue<decimal>("unitrate1");
                SelectedResult[DressClientSettings.SingleUnit] = 1;
            }

            Form.DoOk();
        }

    }
}
