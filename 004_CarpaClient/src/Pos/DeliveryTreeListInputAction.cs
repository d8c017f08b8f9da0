/*
 * Criteria dialog for a delivery tree list. Initialize defaults the range from the month's first
 * day to the current date, and shows the stype panel only when SysData.IfSType is set. doConfirm
 * saves the input, turns both dates into strings, copies everything into a new
 * DeliveryTreeListAction's PageParams, opens it in the MDI area and closes the dialog.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Pos.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Pos
{
    public class DeliveryTreeListInputAction : ReportBasePager<DeliveryTreeListInputForm, DeliveryTreeListInputServiceProxy> 
    {
		public override void Initialize() 
		{
			base.Initialize();
            base.Form.stypePanel.IsVisible = SysData.IfSType;
            base.Form.startdate.Text = SysData.MothFirstDay;
            base.Form.enddate.Text = SysData.CruDate;
            // Without LIMIT_AUDITING_BILL_BTYPE, the etype selector is given "islimit=0".
            if (!Limit.LIMIT_AUDITING_BILL_BTYPE) base.Form.etype.Params = "islimit=0";
        }
public void doConfirm(object sender, EventArgs e)
        {
            IHashObject hash = base.Form.SaveData();
            // With UserConfig.saveinput on, the input is stored as the default scheme before the
            // report is opened.
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            hash["startdate"] = DateUtils.DateToStr(hash["startdate"]);
            hash["enddate"] = DateUtils.DateToStr(hash["enddate"]);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DeliveryTreeListAction));
            hash.CopyTo(action.PageParams);
            action.ExecuteMDI();
            base.Form.Close();
        }
        public DeliveryTreeListInputAction(DeliveryTreeListInputForm form) : base(form) {}
        public DeliveryTreeListInputAction(){}
		protected override DeliveryTreeListInputForm CreateForm() 
		{
			return GamlReader.LoadForm<DeliveryTreeListInputForm>("Pos/DeliveryTreeListInput.gaml");
		}
	}
}
