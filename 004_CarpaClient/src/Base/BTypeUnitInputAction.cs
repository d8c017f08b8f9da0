/*
 * Gathers the bill-type index and three chosen values from the input form into the shared page
 * parameters, then either just closes the form or also opens a BTypeUnitAction page that reuses
 * those same parameters. ChangeBillsType points the btype control at a different type list for
 * each bill type, and doUnitSelect blocks unit selection until Sname holds text.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using System.Collections;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaServer;
using System.Collections.Generic;
namespace CarpaClient.Base {
    public class BTypeUnitInputAction: ReportBasePager<BTypeUnitInputForm, BTypeUnitInputServiceProxy> {
        public override void Initialize() {
            base.Initialize();
        }
		/// <summary>
		/// Each value is written into PageParams viewed as a dictionary, so whatever reads
		/// PageParams later sees these four keys.
		/// </summary>
		internal void doConfirm(object sender, EventArgs e) {
			(PageParams as IDictionary<string, object>)["BillType"]=Form.BillType.SelectedIndex;
			(PageParams as IDictionary<string, object>)["btypeid"]=Form.btype.Value;
			(PageParams as IDictionary<string, object>)["unitid"]=Form.Scategory.Value;
			(PageParams as IDictionary<string, object>)["ptypeid"]=Form.Sname.Value;
			// With a "flag" key present the form only closes; without it, the same PageParams
			// object is handed to a new BTypeUnitAction opened as MDI before closing.
			if ((PageParams as IDictionary<string, object>).ContainsKey ("flag")) {
				Form.DoOk ();
			} else {
				var action = ObjectFactory.Create<PageAction> (typeof(BTypeUnitAction));
				action.PageParams = PageParams;
				action.ExecuteMDI ();
				Form.DoOk ();
				// Saving the input as the default scheme happens only on the path that opens the
				// new page.
				if (UserConfig.saveinput) {
					schemeEvent.DefaultSchemeRegClick (true);
				}
			}
		}
		public void ChangeBillsType(object sender,EventArgs e){
			// An index outside 0 to 2 leaves btype's TypeName as it was.
			if (Form.BillType.SelectedIndex == 0) {
				Form.btype.TypeName="rmbtype";

			}
			if (Form.BillType.SelectedIndex == 1) {
				Form.btype.TypeName="rmgtype";

			}
			if (Form.BillType.SelectedIndex == 2) {
				Form.btype.TypeName="rmjtype";

			}
		}


		public void doUnitSelect(object sender,EventArgs e){
			// Raises the error message while Sname's text is empty.
			UIUtils.CheckError (Form.Sname.Text == "", "请先选择商品！");
		}
        public BTypeUnitInputAction(BTypeUnitInputForm form)
            : base(form) { }

        public BTypeUnitInputAction() { }

        protected override BTypeUnitInputForm CreateForm() {
            return GamlReader.LoadForm<BTypeUnitInputForm>("Base/BTypeUnitInput.gaml");
        }
	}
}
