/*
 * Binds an edit form for a credit setting. It looks up the selectors, the IsCredit and OperateSign
 * drop-downs and the Credit number box by name. It then hands the IsCredit change and both save
 * buttons to BrandBtypeCreditSetAction. stypePanel is kept as a field but given no handler.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
namespace CarpaClient.Base
{ 
    public class BrandBtypeCreditSetForm : Galbenia.Windows.Controls.Form
    {   
        internal Galbenia.Windows.Controls.HPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
        internal Galbenia.Windows.Controls.XWSelectorEdit Lanvato;
        internal Galbenia.Windows.Controls.DropDownEdit IsCredit;
        internal Galbenia.Windows.Controls.DropDownEdit OperateSign;
        internal Galbenia.Windows.Controls.NumberEdit Credit;
        internal Galbenia.Windows.Controls.Button btnSaveExit;
        internal Galbenia.Windows.Controls.Button btnSaveGoon;
        protected override void InitializeAction()
        {
            this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
            this.Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
            this.Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
            this.Lanvato = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Lanvato");
            this.IsCredit = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("IsCredit");
            this.OperateSign = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("OperateSign");
            this.Credit = base.GetControl<Galbenia.Windows.Controls.NumberEdit>("Credit");
            this.btnSaveExit = base.GetControl<Galbenia.Windows.Controls.Button>("btnSaveExit");
            this.btnSaveGoon = base.GetControl<Galbenia.Windows.Controls.Button>("btnSaveGoon");
        
            BrandBtypeCreditSetAction action = (BrandBtypeCreditSetAction)this.Action;
        
            // IsCredit is the only input control that raises an event to the action. OperateSign,
            // Credit and the three selectors are only held as fields.
            this.IsCredit.Change += new EventHandler(action.doChange);
            // Both save buttons share doSave. Anything that separates saving and exiting from
            // saving and continuing has to come from what doSave receives, such as the sender.
            this.btnSaveExit.Click += new EventHandler(action.doSave);
            this.btnSaveGoon.Click += new EventHandler(action.doSave);
        }
    }
}
