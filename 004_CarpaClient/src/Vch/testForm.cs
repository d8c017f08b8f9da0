/*
 * Binds the Btype selector to its field and casts Action to testAction, but attaches no event
 * handlers.
 */
using System; 
using System.Windows; 
using System.Windows.Controls; 
using System.Windows.Ink; 
using System.Windows.Media.Animation; 
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;


namespace CarpaClient.Vch
{
	public class testForm : Form {	
	
	    internal XWSelectorEdit Btype;
	
		protected override void InitializeAction() {
			this.Btype = this.GetControl<XWSelectorEdit>(@"Btype");
			
            // Throws InvalidCastException if Action is not a testAction.
            var myAction = (testAction)this.Action;
		}
	
	
	}
}
