/*
 * Binds a settings dialog to fields. The dialog is made of a page control, three tab pages, a
 * grid, check boxes chk1 through chk15, two radio buttons, a label and a number edit. The method
 * then routes the form's Loading event and one OK button's click to an ERPDownSetAction. Only
 * those two events are wired, so the check boxes, radio buttons and number edit carry no handlers
 * of their own here.
 */
using System;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other.SelveLio
{
    public class ERPDownSetForm:Form
    {
        internal PageControl wd;
        internal TabPage PriceInfo;
        internal XWGrid Grid;
        internal TabPage dj;
        /// <summary>
        /// The check boxes are declared and fetched out of numeric order (chk8 after chk2, chk7
        /// before chk6). Each lookup uses the control's own name, so this order does not change
        /// which control lands in which field.
        /// </summary>
        internal CheckBox chk1;
        internal CheckBox chk2;
        internal CheckBox chk8;
        internal CheckBox chk3;
        internal CheckBox chk4;
        internal CheckBox chk5;
        internal CheckBox chk7;
        internal CheckBox chk6;
        internal GraspLabel Outlable;
        internal TabPage gx;
        internal CheckBox chk9;
        internal CheckBox chk11;
        internal CheckBox chk10;
        internal CheckBox chk12;
        internal CheckBox chk14;
        internal RadioButton draft;
        internal RadioButton bill;
        internal CheckBox chk13;
        internal CheckBox chk15;
        internal NumberEdit AutoSave;

        #region InitializeAction
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            wd = this.GetControl<PageControl>("wd");
            PriceInfo = this.GetControl<TabPage>("PriceInfo");
            Grid = this.GetControl<XWGrid>("Grid");
            dj = this.GetControl<TabPage>("dj");
            chk1 = this.GetControl<CheckBox>("chk1");
            chk2 = this.GetControl<CheckBox>("chk2");
            chk8 = this.GetControl<CheckBox>("chk8");
            chk3 = this.GetControl<CheckBox>("chk3");
            chk4 = this.GetControl<CheckBox>("chk4");
            chk5 = this.GetControl<CheckBox>("chk5");
            chk7 = this.GetControl<CheckBox>("chk7");
            chk6 = this.GetControl<CheckBox>("chk6");
            Outlable = this.GetControl<GraspLabel>("Outlable");
            gx = this.GetControl<TabPage>("gx");
            chk9 = this.GetControl<CheckBox>("chk9");
            chk11 = this.GetControl<CheckBox>("chk11");
            chk10 = this.GetControl<CheckBox>("chk10");
            chk12 = this.GetControl<CheckBox>("chk12");
            chk14 = this.GetControl<CheckBox>("chk14");
            draft = this.GetControl<RadioButton>("draft");
            bill = this.GetControl<RadioButton>("bill");
            chk13 = this.GetControl<CheckBox>("chk13");
            chk15 = this.GetControl<CheckBox>("chk15");
            AutoSave = this.GetControl<NumberEdit>("AutoSave");
            // The OK button is a local used only to attach DoOK. It is a GraspOkButton, unlike the
            // plain GraspButton used for other buttons.
            GraspOkButton __graspOkButton1 = this.GetControl<GraspOkButton>("__graspOkButton1");
            ERPDownSetAction act = (ERPDownSetAction)this.Action;
            this.Loading += new System.EventHandler(act.DoFormLoading);
            __graspOkButton1.Click += new System.EventHandler(act.DoOK);
        }
        #endregion
    }
}
