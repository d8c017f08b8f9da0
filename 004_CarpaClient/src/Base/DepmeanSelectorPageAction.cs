/*
 * Lets the user tick rows in a grid and returns the ticked ones through the public returnRowData.
 * doOk reads every row back with SaveData, keeps only rows whose selected field is true, and then
 * closes the form with OK.
 */
using System.Windows.Controls;
using CarpaClient.Plug;
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using System.Windows.Browser;					   
namespace CarpaClient.Base
{	
	public class DepmeanSelectorPageAction : PageAction<DepmeanSelectorPageForm, DepmeanSelectorPageServiceProxy>
	{
		
		public override void Initialize()
		{
			base.Initialize();
		}
		
		/// <summary>
		/// Maps each ticked row's depmeanid text to its depmeancomment value. The opener reads it
		/// after OK.
		/// </summary>
		public IHashObject returnRowData = new HashObject();

		internal void doOk( object sender , EventArgs e )
		{
			IList list=Form.grid.SaveData();
			foreach (object obj in list)
	  		{
				IHashObject hash = obj as IHashObject;
				// The comparison is done on lowercased text, so "True" and "true" both count as
				// ticked, and rows without the key are skipped.
				if ( hash.ContainsKey("selected") && hash["selected"].ToString().ToLower() =="true")
				{					
					returnRowData.Add( hash["depmeanid"].ToString(), hash["depmeancomment"]);
	  			}
     		}
			Form.DoOk();   
		}

        public DepmeanSelectorPageAction(DepmeanSelectorPageForm form) : base(form) { }

		public DepmeanSelectorPageAction()	{   }
		
		protected override DepmeanSelectorPageForm CreateForm()
		{
			return GamlReader.LoadForm<DepmeanSelectorPageForm>("Base/DepmeanSelectorPage.gaml");  
		}
	}
}
