using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
namespace CarpaClient.Commission 
{
    public class Newjs_CommissionConditionInputForm : Form
    {
        protected override void InitializeAction()
        {
            this.lblReport = base.GetControl<Label>("lblReport");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.StartDate = base.GetControl<DateEdit>("StartDate");
            this.EndDate = base.GetControl<DateEdit>("EndDate");
            this.HSType = base.GetControl<HPanel>("HSType");
            this.ptypecategory = base.GetControl<XWSelectorEdit>("ptypecategory");
            this.ptypeFullName = base.GetControl<XWSelectorEdit>("ptypeFullName");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");
            //
            // Newjs_CommissionConditionInputForm
            //
            Newjs_CommissionConditionInputAction action = (Newjs_CommissionConditionInputAction)this.Action;
            // Only btnOk is wired here; the scheme buttons, the scheme grid and showScheme are
            // fetched but get no handlers from this form.
            btnOk.Click += new EventHandler(action.doConfirm);
        }
        internal Label lblReport;
        internal VPanel schemePanel;
        internal DataGrid SchemeGrid;
        internal Button saveAsScheme;
        internal Button delectScheme;
        internal SpeedButton showScheme;
        internal DateEdit StartDate;
        internal DateEdit EndDate;
        internal HPanel HSType;
        internal XWSelectorEdit ptypecategory;
        internal XWSelectorEdit ptypeFullName;
        internal Button defaultScheme;
        internal Button btnOk;
    }
}
