/*
 * Prepares QP_BInteAnsiInputForm. InitializeAction fetches the scheme panel and its buttons, a
 * date range, a selector, three low and high NumberEdit pairs and the accurrency drop-down into
 * fields, then subscribes only the unnamed button, held in a local, to doConfirm on
 * QP_BInteAnsiInputAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
    public partial class QP_BInteAnsiInputForm : Form
    {
        protected override void InitializeAction()
        {

            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            // Each range is two independent edits, Low then Hight, for AR, AP and KY; this method
            // only fetches them and subscribes nothing to them.
            this.ARRangeLow = base.GetControl<NumberEdit>("ARRangeLow");
            this.ARRangeHight = base.GetControl<NumberEdit>("ARRangeHight");
            this.APRangeLow = base.GetControl<NumberEdit>("APRangeLow");
            this.APRangeHight = base.GetControl<NumberEdit>("APRangeHight");
            this.KYRangeLow = base.GetControl<NumberEdit>("KYRangeLow");
            this.KYRangeHight = base.GetControl<NumberEdit>("KYRangeHight");
            this.accurrency = base.GetControl<DropDownEdit>("accurrency");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            Button __button1 = base.GetControl<Button>("__button1");

            // The cast throws InvalidCastException if Action holds a different action type, so no
            // handler gets attached.
            QP_BInteAnsiInputAction _action = (QP_BInteAnsiInputAction)this.Action;
            __button1.Click += new EventHandler(_action.doConfirm);
        }
    }
}
