using SelneFen.Other;
using System;
using System.Xml.Serialization;
using Galbenia.Windows.Controls;
using System.Windows;
using System.Windows.Controls;

namespace CarpaClient.Other
{
    public partial class DocumentChargeForm : Galbenia.Windows.Controls.Form
    {
        
        internal Galbenia.Windows.Controls.Label PageTitle;
        
        internal GraspControls.GraspDropDownEdit VoucherType;
        
        internal GraspControls.GraspDateEdit BeginDate;
        
        internal GraspControls.GraspDateEdit EndDate;
        
        internal GraspControls.GraspDropDownEdit DocumentType;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.PageTitle = base.GetControl<Galbenia.Windows.Controls.Label>("PageTitle");
            this.VoucherType = base.GetControl<GraspControls.GraspDropDownEdit>("VoucherType");
            this.BeginDate = base.GetControl<GraspControls.GraspDateEdit>("BeginDate");
            this.EndDate = base.GetControl<GraspControls.GraspDateEdit>("EndDate");
            this.DocumentType = base.GetControl<GraspControls.GraspDropDownEdit>("DocumentType");
            GraspControls.GraspButton __graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            DocumentChargeAction action = ((DocumentChargeAction)(this.Action));
            this.VoucherType.Change += new System.EventHandler(action.DoVoucherTypeChange);
            __graspButton1.Click += new System.EventHandler(action.DoOK);
        }
    }
}
