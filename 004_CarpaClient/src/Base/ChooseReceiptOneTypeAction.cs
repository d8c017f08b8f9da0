/*
 * Lets the user pick one bill type from a grid and hand it back to the opener. doFilter reloads
 * the grid with the filter text. doYes copies the chosen row's billtype and billtypename into the
 * form's fields and then closes the form with OK.
 */
using System.Windows.Controls;
using CarpaClient.Plug;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using System.Windows.Browser;					   
namespace CarpaClient.Base
{	
	public class ChooseReceiptOneTypeAction : PageAction<ChooseReceiptOneTypeForm, ChooseReceiptOneTypeServiceProxy>
	{
		
		public override void Initialize()
		{
			base.Initialize();
		}

		public void doFilter( object sender , EventArgs e )
		{
			// Convert.ToString turns a null value into an empty string, so the reload always sends
			// a string under the key Filter.
			string Filter = Convert.ToString(Form.Filter.Value);
			IHashObject data = new HashObject();			            
			data["Filter"] = Filter;												  

			Form.grid.Pager.Refresh(data);	
			
			
		}

		public void doYes(object sender, EventArgs e)
		{

			// Returns without closing when there is no selection or the selected row has no
			// fields.
			if (  Form.grid.SelectedRowData == null  ||  Form.grid.SelectedRowData.Count == 0 )   return;
			
			// Both columns must be present and non-null in the row, because ToString is called on
			// each value.
			Form.Billtype.Value = Form.grid.SelectedRowData["billtype"].ToString();
			Form.Billtypename.Value = Form.grid.SelectedRowData["billtypename"].ToString();
			Form.DoOk();
			
		}
		
		public ChooseReceiptOneTypeAction(ChooseReceiptOneTypeForm form) : base(form) { }

		public ChooseReceiptOneTypeAction()	{   }

		protected override ChooseReceiptOneTypeForm CreateForm()
		{
			return GamlReader.LoadForm<ChooseReceiptOneTypeForm>("Base/ChooseReceiptOneType.gaml");  
		}
	}
}
