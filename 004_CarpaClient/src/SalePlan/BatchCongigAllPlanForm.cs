/*
 * Sets up the batch plan configuration form. Two checkboxes, two radio buttons, a grid and
 * OK/clear buttons are stored in fields. Both checkboxes share one handler on
 * BatchCongigAllPlanAction, both radio buttons share another, and the two buttons confirm or
 * clear.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.SalePlan
{
    public class BatchCongigAllPlanForm:Form
    {
        /// <summary>
        /// TimeDivide is a hidden field with no handler; it is only stored for other code to read.
        /// </summary>
        internal HiddenField TimeDivide;
        internal CheckBox totalindex;
        internal CheckBox totalplan;
        internal RadioButton avershare;
        internal RadioButton pershare;
        internal XWGrid grid;
        internal Button btnOk;
        internal Button btnclear;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.TimeDivide = this.GetControl<HiddenField>("TimeDivide");
            this.totalindex = this.GetControl<CheckBox>("totalindex");
            this.totalplan = this.GetControl<CheckBox>("totalplan");
            this.avershare = this.GetControl<RadioButton>("avershare");
            this.pershare = this.GetControl<RadioButton>("pershare");
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnOk = this.GetControl<Button>("btnOk");
            this.btnclear = this.GetControl<Button>("btnclear");
            BatchCongigAllPlanAction action = (BatchCongigAllPlanAction)this.Action;
            
           
            // totalindex and totalplan both raise doChangeGridData, so that method receives either
            // checkbox as sender and must not assume which one changed.
            this.totalindex.Change += new EventHandler(action.doChangeGridData);
            this.totalplan.Change += new EventHandler(action.doChangeGridData);
            // avershare and pershare share doChangeType in the same way, so the handler can be
            // called by whichever radio button changes.
            this.avershare.Change += new EventHandler(action.doChangeType);
            this.pershare.Change += new EventHandler(action.doChangeType);
            // Confirm and clear are the only button hookups; the grid itself gets no handler here.
            this.btnOk.Click += new EventHandler(action.doConfirm);
            this.btnclear.Click += new EventHandler(action.doClear);
        }
    }
}
