/*
 * Sets up PtypeBuyAnalysisInputForm. InitializeAction fetches the report label, the scheme panel,
 * grid and buttons, three selector edits and four check boxes by name into fields, then casts
 * Action to PtypeBuyAnalysisInputAction. Only btnOk gets a handler here, doConfirm; the scheme
 * buttons and check boxes are fetched but not subscribed in this method.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.PtypeBuyAnalysis
{
    public partial class PtypeBuyAnalysisInputForm : Form
    {
        protected override void InitializeAction()
        {

            this.lblReport = base.GetControl<Label>("lblReport");
            this.schemePanel = base.GetControl<VPanel>("schemePanel");
            this.SchemeGrid = base.GetControl<DataGrid>("SchemeGrid");
            this.saveAsScheme = base.GetControl<Button>("saveAsScheme");
            this.delectScheme = base.GetControl<Button>("delectScheme");
            this.showScheme = base.GetControl<SpeedButton>("showScheme");
            this.vstype = base.GetControl<VSpacer>("vstype");
            this.stypeFullName = base.GetControl<XWSelectorEdit>("stypeFullName");
            this.ptypeFullName = base.GetControl<XWSelectorEdit>("ptypeFullName");
            this.pttypeFullName = base.GetControl<XWSelectorEdit>("pttypeFullName");
            this.rk = base.GetControl<CheckBox>("rk");
            this.th = base.GetControl<CheckBox>("th");
            this.hh = base.GetControl<CheckBox>("hh");
            this.dj = base.GetControl<CheckBox>("dj");
            this.defaultScheme = base.GetControl<Button>("defaultScheme");
            this.btnOk = base.GetControl<Button>("btnOk");

            PtypeBuyAnalysisInputAction _action = (PtypeBuyAnalysisInputAction)this.Action;
            // btnOk must already be assigned above, or this subscription would dereference null;
            // an Action of another type makes the cast throw first.
            this.btnOk.Click += new EventHandler(_action.doConfirm);
        }
    }
}
