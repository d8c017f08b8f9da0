/*
 * Query page for initial serial-number dealing records. The state filter is picked in a separate
 * modal page whose result is written back into this form's state editors. doQuery then collects
 * all filter editors into a copy of the pager's query parameters and refreshes the grid. The
 * cargo-space editor is shown only when the user configuration manages cargo space.
 */
using System;
using CarpaServer.Serial;
using CarpaServer.Serial.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;


using CarpaClient.Serial;
using CarpaClient.Selector;
namespace CarpaClient.Serial
{
	public class InitSerialDealAction : PageAction<InitSerialDealForm, InitSerialDealServiceProxy>
    {
		public override void Initialize()
		{
			base.Initialize();
			(Form.cargoid as XWSelectorEdit).IsVisible = true;//启用仓位
			if(!UserConfig.mngcargospace)
			{
				(Form.cargoid as XWSelectorEdit).IsVisible = false;//停用仓位
			}
		}
		
		
		public void doSelState(object sender,EventArgs e)
		{
			
			PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(InitSerialDealSelStateAction));
			// The current selection is passed in, so the state page can open with it preselected;
			// a null value is sent as an empty string.
			action.PageParams["stateChoseIndex"] = Form.stateChoseIndex.Value==null?string.Empty:Form.stateChoseIndex.Value;
			action.PageParams["type"] = PageParams["type"].ToString();
			action.ExecuteModal();
			// Only Ok updates the editors; closing the dialog any other way leaves the previous
			// state filter in place.
			action.Form.Ok += (sender1, e1) =>
			{
				IHashObject hashObject = action.Form.SaveData();
				Form.stateChoseIndex.Value = hashObject["stateChoseIndex"].ToString();
				Form.state.Value = hashObject["state"].ToString();
				// The editor keeps the state code as Value and the readable state names as Text.
				Form.state.Text=hashObject["statevalues"].ToString();
			};
		}

		public void doQuery(object sender, EventArgs e)
		{
			// Cloning keeps the pager's own parameters unchanged until Refresh receives the new
			// set.
			IHashObject queryParams = Form.grid.Pager.QueryParams.Clone();
			// An unset editor (null Value) contributes an empty string.
			string stateIndex=Convert.ToString(Form.state.Value);
			string serial=Convert.ToString(Form.serial.Value);
			string ktypeSelector=Convert.ToString(Form.ktypeSelector.Value);
			string cargoId=Convert.ToString(Form.cargoid.Value);
			string btypeId = Convert.ToString(Form.btypeid.Value);
			queryParams["state"] = stateIndex ;
			queryParams["serial"] = serial;
			// Editor names differ from query keys: ktypeSelector maps to ktypeid and btypeid to
			// dealbtypeid.
			queryParams["ktypeid"] = ktypeSelector;
			queryParams["cargoid"] = cargoId;
			queryParams["dealbtypeid"] = btypeId;
			Form.grid.Pager.Refresh(queryParams);
		}
		
		public InitSerialDealAction(InitSerialDealForm form) : base(form) { }
		public InitSerialDealAction() { }

		protected override InitSerialDealForm CreateForm()
		{
			return GamlReader.LoadForm<InitSerialDealForm>("Serial/InitSerialDeal.gaml");
		}
	}
}
