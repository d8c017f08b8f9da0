/*
 * Binds a query condition form: a hidden IsAddValues field, the scheme panel, grid and buttons,
 * several XWSelectorEdit fields, a VipType drop-down and a default-scheme button. After every
 * control is fetched by name, four subscriptions go to the form's VipCzCxConditionAction: the
 * form's Loaded event, two events of vktypeFullName, and __button1's Click to doConfirm.
 */
using CarpaClient.QP.Nvip;
namespace SelneFen.QP.Nvip
{
    using Galbenia.Windows.Controls;
    using System;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public class VipCzCxConditionForm : Form
    {
        
        /// <summary>
        /// IsAddValues is a HiddenField, so it holds a value on the form without a visible editor.
        /// </summary>
        internal HiddenField IsAddValues;
        
        internal VPanel schemePanel;

        internal DataGrid SchemeGrid;

        internal Button saveAsScheme;

        internal Button delectScheme;

        internal SpeedButton showScheme;

        internal HPanel stypePanel;

        internal XWSelectorEdit stypeFullName;

        internal XWSelectorEdit vktypeFullName;

        internal XWSelectorEdit vipcardtypename;

        internal XWSelectorEdit billTypeName;

        internal XWSelectorEdit etypeFullName;

        internal DropDownEdit VipType;

        internal Button defaultScheme;
        
        [DebuggerNonUserCode()]
        protected override void InitializeAction()
        {

            this.IsAddValues= this.GetControl<HiddenField>("IsAddValues");

            this.schemePanel= this.GetControl<VPanel>("schemePanel");

            this.SchemeGrid= this.GetControl<DataGrid>("SchemeGrid");

            this.saveAsScheme= this.GetControl<Button>("saveAsScheme");

            this.delectScheme= this.GetControl<Button>("delectScheme");

            this.showScheme= this.GetControl<SpeedButton>("showScheme");

            this.stypePanel= this.GetControl<HPanel>("stypePanel");

            this.stypeFullName= this.GetControl<XWSelectorEdit>("stypeFullName");

            this.vktypeFullName= this.GetControl<XWSelectorEdit>("vktypeFullName");

            this.vipcardtypename= this.GetControl<XWSelectorEdit>("vipcardtypename");

            this.billTypeName= this.GetControl<XWSelectorEdit>("billTypeName");

            this.etypeFullName= this.GetControl<XWSelectorEdit>("etypeFullName");

            this.VipType= this.GetControl<DropDownEdit>("VipType");

            this.defaultScheme= this.GetControl<Button>("defaultScheme");
            Button __button1 = this.GetControl<Button>("__button1");
            // The cast throws InvalidCastException unless Action is a VipCzCxConditionAction.
            VipCzCxConditionAction action = ((VipCzCxConditionAction)(this.Action));

            // Loaded is subscribed on the form itself, so doFormLoaded runs once the form raises
            // Loaded, if that happens after this method has run.
            this.Loaded += new System.EventHandler(action.doFormLoaded);
            // Only vktypeFullName has handlers among the selectors. ButtonClick calls
            // doBillDataSelectorInitV, and the next line sends the selection to a second handler.
            this.vktypeFullName.ButtonClick += new System.EventHandler(action.doBillDataSelectorInitV);
            // SelectorSelected passes SelectorSelectedEventArgs, so doBillDataSelectorSelectedV
            // gets a typed argument rather than plain EventArgs.
            this.vktypeFullName.SelectorSelected += new System.EventHandler<Galbenia.Windows.Controls.SelectorSelectedEventArgs>(action.doBillDataSelectorSelectedV);
            __button1.Click += new System.EventHandler(action.doConfirm);
        }
    }
}
