/*
 * Binds a query condition form's scheme panel, scheme grid, scheme buttons, date range and two
 * selectors by name, but wires only the unnamed __button1 click to
 * OtherInOutBillConditionAction.doConfirm.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.OtherInOutBill
{
    public class OtherInOutBillConditionForm : Form
    {
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit btypeFullName;
        internal Button defaultScheme;

        #region ctor & load event 窗体工作逻辑的入口。

        protected override void InitializeAction()
        {
            this.schemePanel = this.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = this.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = this.GetControl<Button>("saveAsScheme");
            this.delectScheme = this.GetControl<Button>("delectScheme");
            this.showScheme = this.GetControl<SpeedButton>("showScheme");
            this.startdate = this.GetControl<DateEdit>("startdate");
            this.enddate = this.GetControl<DateEdit>("enddate");
            this.stypeFullName = this.GetControl<XWSelectorEdit>("stypeFullName");
            this.btypeFullName = this.GetControl<XWSelectorEdit>("btypeFullName");
            this.defaultScheme = this.GetControl<Button>("defaultScheme");

			// saveAsScheme, delectScheme, showScheme and defaultScheme are looked up yet get no
			// handler in this method, and SchemeGrid and the date edits raise nothing here either.
			// __button1 has no field and is fetched directly by its layout name, which must match
			// this string.
			this.GetControl<Button>("__button1").Click += new EventHandler(((OtherInOutBillConditionAction)this.Action).doConfirm);
        }
        #endregion


    }
}
