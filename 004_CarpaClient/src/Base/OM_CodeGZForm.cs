/*
 * Binds the code rule form's grid and preview label. Grid after-data-bind goes to doDisable, grid
 * change to doDelete, selection in a grid selector column to onCodeSelected, and two unnamed
 * buttons to doPreview and doSave.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
	public class OM_CodeGZForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    grid = GetControl<XWGrid>("grid");
		    // The selector column is kept only as a local; its SelectorSelected subscription is
		    // its only wiring.
		    SelectorColumn selectorColumn1 = GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
		    previewString = GetControl<Label>("previewString");
		    Button button1 = GetControl<Button>("__button1");
		    Button button2 = GetControl<Button>("__button2");
		    OM_CodeGZAction action = (OM_CodeGZAction)Action;
		    grid.AfterDataBind += new System.EventHandler(action.doDisable);
		    grid.Change += new System.EventHandler(action.doDelete);
		    selectorColumn1.SelectorSelected += new System.EventHandler<SelectorSelectedEventArgs>(action.onCodeSelected);
		    button1.Click += new System.EventHandler(action.doPreview);
		    button2.Click += new System.EventHandler(action.doSave);
		}
		#endregion

		#region Control Declare

		internal XWGrid grid;
		internal Label previewString;
		#endregion
	}
}
