/*
 * Condition page for sale-return applications and purchases. It defaults the date range and
 * status, then on confirm either returns to its caller or opens the matching list page in an MDI
 * window with the entered conditions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Belvovel.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;


namespace CarpaClient.Belvovel
{
	public class BelvovelSaleBackApplyInputAction : ReportBasePager<BelvovelSaleBackApplyInputForm, BelvovelSaleBackApplyInputServiceProxy>
	{
        //public_begin_userFunc
		public override void Initialize()
		{
            // billtype doubles as inputtype and is set before base.Initialize.
            inputtype = PageParams.GetValue<String>("billtype", String.Empty);
			base.Initialize();
            // Dates default from the first day of the month to the current date, and the status
            // defaults to 4.
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text=SysData.CruDate;
            Form.Status.Value = 4;
            // For buybackapply and buy, the partner selector gets the sell parameter.
            if (PageParams.GetValue<String>("billtype") == "buybackapply" || PageParams.GetValue<String>("billtype") == "buy")
            {
                Form.yapibtype.Params = "sell";
            }
		}
        internal void doConfirm(Object sender, EventArgs e)
        {

            // billtype is added to the saved conditions so the opened page receives it.
            IHashObject data = Form.SaveData(false, true);
            data["billtype"] = PageParams["billtype"];
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // A notre of 1 means a caller waits for the conditions, so the form only closes with
            // OK. Otherwise buy opens the purchase page and every other billtype opens the
            // sale-return page.
            if(PageParams.GetValue<int>("notre")==1)
            {
                Form.DoOk();
            }
            else
            {
                if (PageParams.GetValue<String>("billtype") == "buy")
                    new ActionFormEvent().doExecuteMdiClose(ObjFty.New<BelvovelBuyAction>(), data, Form);
                else
                    new ActionFormEvent().doExecuteMdiClose(ObjFty.New<BelvovelSaleBackApplyAction>(), data, Form);
            }
        }
		//public_end
		//Constructors
		public BelvovelSaleBackApplyInputAction(BelvovelSaleBackApplyInputForm form) : base(form)
		{
		}
		public BelvovelSaleBackApplyInputAction()
		{
		}
		protected override BelvovelSaleBackApplyInputForm CreateForm()
		{
			return GamlReader.LoadForm<BelvovelSaleBackApplyInputForm>("Belvovel/BelvovelSaleBackApplyInput.gaml");
		}
	}
}
