/*
 * Wires the month-balance result form: the page's Loaded event, the Change events of the type and
 * gather drop-downs, and a refresh button go to Te_MonthBalanceResultAction. Its OnTypeChange
 * rewrites the stype and atype captions stored here.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.AC
{
    public class Te_MonthBalanceResultForm : global::Galbenia.Windows.Controls.Form
    {
		internal Label stype;
        
		internal DropDownEdit accountType;
        
		internal DropDownEdit IsGather;
        
		internal TextEdit atype;
        
		internal XWGrid grid;


        protected override void InitializeAction()
        {
	         this.stype = GetControl<Label>("stype");
			 this.accountType = GetControl<DropDownEdit>("accountType");
			 this.IsGather = GetControl<DropDownEdit>("IsGather");
			 this.atype = GetControl<TextEdit>("atype");
			 this.grid = GetControl<XWGrid>("grid");
	 
			  Te_MonthBalanceResultAction action =
	  			(Te_MonthBalanceResultAction)Action;
            
			  this.Loaded += new System.EventHandler(action.OnLoaded);
			    this.accountType.Change += new System.EventHandler(action.OnTypeChange);
			    this.IsGather.Change += new System.EventHandler(action.OnGather);
			    // The refresh button has no field; it is found by its generated layout name and
			    // only its Click is subscribed.
			    Button button1 = GetControl<Button>("__button1");
			    button1.Click += new System.EventHandler(action.OnRefresh);
        }
    }
} 
