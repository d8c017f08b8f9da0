/*
 * A serial-number filter dialog whose behaviour turns on whether the "durl" page parameter is
 * non-empty. When it is, the user, comment and ztPanel fields are hidden and state selection opens
 * a different modal page. Adding serials opens a modal multi-input page and, on its Ok, sends the
 * entered serials to the service; the string the service returns is stored in tablename, which the
 * next add passes along again. Pressing Enter in a non-empty serial box confirms the dialog.
 */
namespace CarpaClient.Serial
{
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	using Carpa.Collections;
	using Galbenia.Windows.Gaml;
	using CarpaClient.Plug;
	using CarpaServer.Serial.Proxy;
	public class SerialDealFilterAction : PageAction<SerialDealFilterForm, SerialDealFilterServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// Typing in the serial box is limited to the characters returned by
			// AppUtils.GetSerialFilterChars.
			this.Form.serial.FilterChars = AppUtils.GetSerialFilterChars();
			if(!string.IsNullOrEmpty(this.PageParams.GetValue<string>("durl","")))
			{
				this.Form.user.IsVisible=false;
				this.Form.comment1.IsVisible=false;
				this.Form.comment2.IsVisible=false;
				this.Form.comment3.IsVisible=false;
				this.Form.ztPanel.IsVisible=false;
			}
		}

		public void doAddSerial(object sender, EventArgs e)
		{
			PageAction action=ObjectFactory.Create<PageAction>(typeof(MultiInputSerialAction));

			// The multi-input page starts with a count of zero and an empty bill type, and it
			// receives the current tablename value, which an earlier add may have set.
			action.PageParams["serialcount"]=0;
			action.PageParams["billtype"] = "";
			action.PageParams["tablename"]=this.Form.tablename.Value;
			action.PageParams["durl"]=this.PageParams.GetValue<string>("durl","");
			action.ExecuteModal();
			// The Ok handler is attached only after ExecuteModal has been called. The returnserial
			// value is copied under the serial key before the map goes to AddMuiSerial, and the
			// callback overwrites tablename with the string it gets back.
			action.Form.Ok+=(sender1, e1) => {
					IHashObject returnResult=action.Form.SaveData();
					returnResult["serial"]=returnResult["returnserial"];
                    this.Service.AddMuiSerial(returnResult, (str) =>
                    {
                        this.Form.tablename.Value = str; 
                    });
               };
		}

		public void doSelState(object sender, EventArgs e)
		{
			// Both branches pass the same three parameters and write back state, hint and tag the
			// same way on Ok; they differ only in the page type opened. The return keeps the
			// standard page from opening as well.
			if(!string.IsNullOrEmpty(this.PageParams.GetValue<string>("durl","")))
			{
				PageAction fcaction=ObjectFactory.Create<PageAction>(typeof(FactSerialDealSelStateAction));

				fcaction.PageParams["state"]=this.Form.state.Text;
					fcaction.PageParams["hstate"]=this.Form.hstate.Value.ToString();
					fcaction.PageParams["durl"]=this.PageParams.GetValue<string>("durl","");
				fcaction.ExecuteModal();
				fcaction.Form.Ok+=(sender1, e1) => {
						IHashObject returnResult=fcaction.Form.SaveData();
						this.Form.hstate.Value=returnResult["state"].ToString();
						this.Form.state.Text = returnResult["hint"].ToString();
						this.Form.tag.Value=returnResult["tag"].ToString();
				};
				return;
			}
			PageAction action=ObjectFactory.Create<PageAction>(typeof(SerialDealSelStateAction));

			action.PageParams["state"]=this.Form.state.Text;
			action.PageParams["hstate"]=this.Form.hstate.Value.ToString();
			action.PageParams["durl"]=this.PageParams.GetValue<string>("durl","");
			action.ExecuteModal();
			action.Form.Ok+=(sender1, e1) => {
					IHashObject returnResult=action.Form.SaveData();
					this.Form.hstate.Value=returnResult["state"].ToString();
					this.Form.state.Text = returnResult["hint"].ToString();
					this.Form.tag.Value=returnResult["tag"].ToString();
			};
		}

		public void doSerialEnterPress(object sender, EnterPressEventArgs e) {
			// Enter on an empty serial box does nothing.
			if(!string.IsNullOrEmpty(this.Form.serial.Text)) this.Form.DoOk();
		}

		public SerialDealFilterAction(SerialDealFilterForm form) : base(form) {
		}

		public SerialDealFilterAction() : base() {
		}

		#region IPageAction 成员

		protected override SerialDealFilterForm CreateForm() {
			SerialDealFilterForm form = GamlReader.LoadForm<SerialDealFilterForm>("Serial/SerialDealFilter.gaml");
			return form;
		}

		#endregion
	}
}
