using System.Collections.Generic;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClientScheme.Input
{
    /// <summary>
    /// The form of the reports' condition dialog (Input/InputBasePage.gaml): a selector for each
    /// kind of base information, the date range and the list style; InputBasePageAction shows the
    /// ones its mode asks for.
    /// </summary>
    public class InputBasePageForm : Form
    {
        internal Label Lable;
        internal VPanel BaseTypePanel;
        internal GraspXWSelectorEdit Ptype;
        internal GraspXWSelectorEdit Btype;
        internal GraspXWSelectorEdit Etype;
        internal GraspXWSelectorEdit Etype2;
        internal GraspXWSelectorEdit Ktype;
        internal GraspXWSelectorEdit Ktype2;
        internal GraspXWSelectorEdit Dtype;
        internal GraspXWSelectorEdit Atype;
        internal GraspXWSelectorEdit Rtype;
        internal GraspXWSelectorEdit SLtype;
        internal GraspXWSelectorEdit Vtype;
        /// <summary>往来类型 (the stock-bill search's partner kind, lxtypeid).</summary>
        internal GraspXWSelectorEdit LXtype;
        internal VPanel DataPanel;
        internal GraspDateEdit BeginDate;
        internal GraspDateEdit EndDate;
        internal DropDownEdit ListStyle;
        internal CheckBox QueryByJHDate;
        internal CheckBox IsAudit;

        /// <summary>
        /// The selectors, in the order the dialog shows them.
        /// </summary>
        internal IEnumerable<GraspXWSelectorEdit> Selectors
        {
            get { return new[] { Ptype, Btype, Etype, Etype2, Ktype, Ktype2, Dtype, Atype, Rtype, SLtype, Vtype, LXtype }; }
        }

        protected override void InitializeAction()
        {
            Lable = GetControl<Label>("Lable");
            BaseTypePanel = GetControl<VPanel>("BaseTypePanel");
            Ptype = GetControl<GraspXWSelectorEdit>("Ptype");
            Btype = GetControl<GraspXWSelectorEdit>("Btype");
            Etype = GetControl<GraspXWSelectorEdit>("Etype");
            Etype2 = GetControl<GraspXWSelectorEdit>("Etype2");
            Ktype = GetControl<GraspXWSelectorEdit>("Ktype");
            Ktype2 = GetControl<GraspXWSelectorEdit>("Ktype2");
            Dtype = GetControl<GraspXWSelectorEdit>("Dtype");
            Atype = GetControl<GraspXWSelectorEdit>("Atype");
            Rtype = GetControl<GraspXWSelectorEdit>("Rtype");
            SLtype = GetControl<GraspXWSelectorEdit>("SLtype");
            Vtype = GetControl<GraspXWSelectorEdit>("Vtype");
            LXtype = GetControl<GraspXWSelectorEdit>("LXtype");
            DataPanel = GetControl<VPanel>("DataPanel");
            BeginDate = GetControl<GraspDateEdit>("BeginDate");
            EndDate = GetControl<GraspDateEdit>("EndDate");
            ListStyle = GetControl<DropDownEdit>("ListStyle");
            QueryByJHDate = GetControl<CheckBox>("QueryByJHDate");
            IsAudit = GetControl<CheckBox>("IsAudit");
            InputBasePageAction action = (InputBasePageAction)Action;
            Ok += action.DoOK;
        }
    }
}
