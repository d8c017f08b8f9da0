using System;
using System.Xml.Serialization;

namespace CarpaClient.Other.EShop
{
    public partial class EshopItemConfigureForm : Galbenia.Windows.Controls.Form
    {
        
        internal GraspControls.GraspLabel PageTitle;
        
        internal Galbenia.Windows.Controls.DropDownEdit Eshop;
        
        internal GraspControls.GraspXWSelectorEdit Btype;
        
        internal GraspControls.GraspXWSelectorEdit ZFBAtype;
        
        internal GraspControls.GraspXWSelectorEdit YFSRAtype;
        
        internal GraspControls.GraspXWSelectorEdit YFZCAtype;
        
        internal GraspControls.GraspXWSelectorEdit SCKFBtype;
        
        internal GraspControls.GraspXWSelectorEdit SCKFAtype;
        
        internal GraspControls.GraspXWSelectorEdit SaleAtype;
        
        internal GraspControls.GraspXWSelectorEdit BUYAtype;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction() {
            this.PageTitle = base.GetControl<GraspControls.GraspLabel>("PageTitle");
            this.Eshop = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Eshop");
            this.Btype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
            this.ZFBAtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("ZFBAtype");
            this.YFSRAtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("YFSRAtype");
            this.YFZCAtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("YFZCAtype");
            this.SCKFBtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("SCKFBtype");
            this.SCKFAtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("SCKFAtype");
            this.SaleAtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("SaleAtype");
            this.BUYAtype = base.GetControl<GraspControls.GraspXWSelectorEdit>("BUYAtype");
            GraspControls.GraspButton graspButton1 = base.GetControl<GraspControls.GraspButton>("__graspButton1");
            EshopItemConfigureAction action = ((EshopItemConfigureAction)(this.Action));
            this.Loaded += new System.EventHandler(action.DoFormLoaded);
            this.Eshop.Change += new System.EventHandler(action.DpEshoChange);
            graspButton1.Click += new System.EventHandler(action.DoSure);
        }
    }
}
