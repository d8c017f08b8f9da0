/*
 * Report page for the invoice reconciliation list. The "type" page parameter decides which print
 * and export permissions apply and which grid configuration is loaded. From the grid, the user can
 * open a modal condition input, drill down to detail or line pages, and see row tooltips on hover.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Crm;
using CarpaClient.Plug;
using CarpaServer.Invoice.Proxy;

namespace CarpaClient.Invoice
{
	// X发票对账单
   public class InVoiceHkListBaseAction : ReportBasePager<InVoiceHkListBaseForm, InVoiceHkListBaseServiceProxy>
    {
        public InVoiceHkListBaseAction(InVoiceHkListBaseForm form) : base(form) { }

        public InVoiceHkListBaseAction() { }

        public override void Initialize()
        {
            base.Initialize();   
			// The stype control shows the sfullname page parameter, or a fixed label when that
			// parameter is empty. Its visibility follows SysData.IfSType.
			this.Form.stype.Text = this.PageParams["sfullname"].ToString() == "" ? "所辖分支机构" : this.PageParams["sfullname"].ToString();
			this.Form.stype.IsVisible = SysData.IfSType;
			this.Form.printPannel.IsVisible = AppUtils.PrintButtonVisible(this.Form.btnPrint);
        }


		public override bool PrintLimit()
		{
			// Any type other than "sale" falls through to the buy permissions, and the same holds
			// in ExportLimit.
			string type = this.PageParams["type"].ToString();
			if (type == "sale")
				return Limit.LIMIT_INVOICE_SALEMONEYQUERY_PRINT;
			else return Limit.LIMIT_INVOICE_BUYMONEYQUERY_PRINT;
		}


		public override bool ExportLimit()
		{
			string type = this.PageParams["type"].ToString();
			if (type == "sale")
				return Limit.LIMIT_INVOICE_SALEMONEYQUERY_EXPORT;
			else return Limit.LIMIT_INVOICE_BUYMONEYQUERY_EXPORT;
		}



        public void doInput(object sender, EventArgs e)
        {
            // The condition input page runs modally and gets the form's current type value as its
            // own "type" parameter.
            PageAction inVoiceInput = ObjectFactory.Create<PageAction>(typeof(InVoiceHkConditionInputAction));
            inVoiceInput.PageParams["type"] = this.Form.type.Value;
            inVoiceInput.ExecuteModal();
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            DetailTwoTraveler detailTwoTraveler = new DetailTwoTraveler("btypeid", "typeid");
            // The detail page is opened for the grid row, keyed by its btypeid and typeid fields.
            detailTwoTraveler.ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(InVoiceHkDetailBaseAction)));
        }
        public void doShowLine(object sender, EventArgs e)
        {
            LineTwoTraveler lineTwoTraveler = new LineTwoTraveler("btype", "btypeid", "typeid", "00000");
            lineTwoTraveler.ShowLine(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(InVoiceHkLineBaseAction)));
        }

        /// <summary>
        /// 鼠标悬浮显示详细信息
        /// </summary> 
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // A new tooltip helper is made for each row the mouse enters, and it is given that
            // event's sender and arguments.
            ArapMouseTipTraveler toolTipTraveler = new ArapMouseTipTraveler();
            toolTipTraveler.Set(sender, e);
        }

		public void doLoading(object sender, EventArgs e)
		{
			// The grid config id is 2 for "sale" and 1 for any other type. It is set here, while
			// the page is loading.
			var type = this.PageParams["type"].ToString();
			int id = 1;
			if (type == "sale")
			{			
				id =2;
			}
			this.Form.grid.ConfigID = id;
		}

        protected override InVoiceHkListBaseForm CreateForm()
        {
            return GamlReader.LoadForm<InVoiceHkListBaseForm>("Invoice/InVoiceHkListBase.gaml");
        }
    }
}
