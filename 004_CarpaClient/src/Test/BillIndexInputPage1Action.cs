/*
 * Prompts for a bill type and a date range, prefilled with the month processing date and the
 * current date, then opens BillIndexCxPage1Action as an MDI page and closes. Before the form
 * values are copied in, a fixed set of filter keys is seeded with defaults. Keys the form also
 * carries override those defaults, and the rest keep them. Changing the bill type clears and
 * re-enables the etype picker.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Test.Proxy;
using CarpaClient.Utils;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Test
{
    public class BillIndexInputPage1Action : PageAction<BillIndexInputPage1Form, BillIndexInputPage1ServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.tstartdate.Text = SysData.MonthProcDate;
            Form.tenddate.Text = SysData.CruDate;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject o = Form.SaveData();
            // Both dates are converted to strings through DateUtils.DateToStr before being passed
            // on.
            o["startdate"] = Galbenia.Common.DateUtils.DateToStr(o["startdate"]);
            o["enddate"] = Galbenia.Common.DateUtils.DateToStr(o["enddate"]);           

            var action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BillIndexCxPage1Action));

            action.PageParams["billtype"] = o["billtype"];
            action.PageParams["btypeid"] = "";
            action.PageParams["ktypeid"] = "";
            action.PageParams["ktypeid1"] = "";
            action.PageParams["atypeid"] = "";
            action.PageParams["ptypeid"] = "";
            action.PageParams["stypeid"] = "00000";
            action.PageParams["mxcomment"] = "";
            // The amount bounds span ±9.99999999999e11, i.e. ±999,999,999,999.
            action.PageParams["mintotal"] = -9.99999999999e11;
            action.PageParams["maxtotal"] = 9.99999999999e+11;
            action.PageParams["dtypeid"] = "";
            action.PageParams["areatypeid"] = "";
            action.PageParams["billcode"] = "";
            action.PageParams["comment"] = "";
            action.PageParams["redword"] = "0";
            action.PageParams["explain"] = "";
            // CopyTo runs last, so any key the form carries replaces the default set above; e.g.
            // billtype is rewritten from o itself.
            o.CopyTo(action.PageParams);
            action.ExecuteMDI();

            Form.Close();
        }
        public void doTypeChange(object sender, EventArgs e)
        {
            int type = 0;
            // The all-types entry is recognised by its displayed text; for any other selection,
            // Value is converted to int. In both cases the etype field is cleared and enabled.
            if (Form.billtype.Text != "所有单据类型")
                type = Convert.ToInt32(Form.billtype.Value);
            Form.etypeFullName.Value = "";
            Form.etypeFullName.IsEnabled = true;
        }

        public BillIndexInputPage1Action(BillIndexInputPage1Form form) : base(form)
        {
        }

        public BillIndexInputPage1Action()
        {
        }

        protected override BillIndexInputPage1Form CreateForm()
        {
            return GamlReader.LoadForm<BillIndexInputPage1Form>("Test/BillIndexInputPage1.gaml");
        }
    }
}
