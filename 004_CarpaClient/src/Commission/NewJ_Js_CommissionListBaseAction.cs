/*
 * Drives a paged commission settlement report whose look depends on the "type" page parameter,
 * "WJ" or "SJ". Initialize sets the title, the date range label, the masked cost columns and the
 * captions from that type, and copies type and ifLine into form fields. doLoading picks grid
 * configuration 0 or 1 from the same parameter, and export and print rights are chosen per type.
 * Row handlers open the distribution, line and detail pages for the selected row, and doInput
 * reopens the condition input for the stored type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CommonAttribute;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaClient.Commission
{
	public class NewJ_Js_CommissionListBaseAction : ReportBasePager<NewJ_Js_CommissionListBaseForm,CarpaServer.Commission.Proxy.NewJ_Js_CommissionListBaseServiceProxy>
	{
		
		public override void Initialize()
		{
			base.Initialize();
			string type=base.PageParams.GetValue<string>("type");
			string result=string.Empty;
			// Any type other than WJ or SJ leaves result empty, so the title, the label and the
			// report name are all blanked.
			switch(type)
			{
				case "WJ":
					result="委托结算查询树型表"; 
					break;
				case "SJ":
					result="受托结算查询树型表"; 
					break; 
			}
			base.Form.Title = result;
			base.Form.lblReport.Text = result;
			base.Form.tReport.ReportName = result;
			//统计日期
			base.Form.lblData.Text=base.PageParams.GetValue<string>("startdate")+"至"+base.PageParams.GetValue<string>("enddate");
			//根据（委托结算，受托结算）改变列标题
			base.Form.grid.Columns["sqnojstotal"].ReplaceText =(!Limit.LIMIT_CHECKCOSTPRICE&&type=="SJ")?"****":"";
			
			// Values are masked with **** only when the cost price right is absent and the type is
			// SJ. For WJ, or when the right is held, ReplaceText is empty and the real values
			// show.
			base.Form.grid.Columns["fhprice"].ReplaceText =(!Limit.LIMIT_CHECKCOSTPRICE&&type=="SJ")?"****":""; 
			base.Form.grid.Columns["fhtotal"].ReplaceText =(!Limit.LIMIT_CHECKCOSTPRICE&&type=="SJ")?"****":""; 
			base.Form.grid.Columns["thtotal"].ReplaceText =(!Limit.LIMIT_CHECKCOSTPRICE&&type=="SJ")?"****":"";

			base.Form.grid.Columns["jsprice"].ReplaceText =(!Limit.LIMIT_CHECKCOSTPRICE&&type=="SJ")?"****":""; 
			base.Form.grid.Columns["jstotal"].ReplaceText =(!Limit.LIMIT_CHECKCOSTPRICE&&type=="SJ")?"****":"";
			base.Form.grid.Columns["qmnojstotal"].ReplaceText =(!Limit.LIMIT_CHECKCOSTPRICE&&type=="SJ")?"****":"";
			// Only WJ gets the shipment captions; SJ or any other value gets the receipt captions.
			base.Form.grid.Columns["fhqty"].Caption =type=="WJ"?"发货数量":"收货数量"; 
			base.Form.grid.Columns["fhprice"].Caption =type=="WJ"?"发货均价":"收货均价"; 
			base.Form.grid.Columns["fhtotal"].Caption =type=="WJ"?"发货金额":"收货金额"; 
			// TypeField keeps the type on the form so that doInput can pass it on to the condition
			// page.
			base.Form.TypeField.Value=base.PageParams.GetValue<string>("type"); 
			base.Form.ifLine.Value=base.PageParams.GetValue<string>("ifLine"); 
		}
		/// <summary>
		/// 导出权限
		/// </summary>
		/// <returns></returns>
		public override bool ExportLimit()
		{
			// A missing type defaults to empty, which is not WJ, so the SJ export right is
			// checked.
			return base.PageParams.GetValue<string>("type","")=="WJ"?Limit.LIMIT_COMMISSION_WJ_STAT_EXPORT:Limit.LIMIT_COMMISSION_SJ_STAT_EXPORT; 
		}
		/// <summary>
		/// 打印权限
		/// </summary>
		/// <returns></returns>
		public override bool PrintLimit()
		{
			return base.PageParams.GetValue<string>("type","")=="WJ"?Limit.LIMIT_COMMISSION_WJ_STAT_PRINT:Limit.LIMIT_COMMISSION_SJ_STAT_PRINT; 
		}
		
		public void RowMouseEnter(object sender,DataGridRowMouseEnterEventArgs e)
		{
			new SetTipListTraveler().Set(sender,e); 
		}
		//点击事件
		public void doShowDist(object sender,EventArgs e)
		{
			IHashObject rowdata = base.Form.grid.SelectedRowData;
			if(rowdata==null) return;
			
			// The pager's current query parameters are reused with jtype set to 2 and the selected
			// row's typeid as curId. The distribution page opens only when getHaveData reports
			// that data exists.
			IHashObject Hashparams=base.Form.grid.Pager.QueryParams;
			Hashparams["jtype"]=2; 
			Hashparams["curId"]=rowdata["typeid"];
			base.Service.getHaveData(Hashparams, delegate(bool Result)
			                         {
				if (Result)
					new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof (Js_ProductFbAction)), Hashparams, base.Form);
				else
					UIUtils.CheckError(true, "没有相关的分布数据！");
			});
		}
		//录入
		public void doInput(object sender,EventArgs e)
		{
			IHashObject ExParam = new HashObject();
			ExParam["type"]=base.Form.TypeField.Value;
			// ifLine is always sent as 0, whatever value this page received.
			ExParam["ifLine"]=0; 
			new ActionFormEvent().doExecuteModal(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof (Newjs_CommissionConditionInputAction)),ExParam,base.Form); 
		}
		//查折线
		public void doShowLine(object sender,EventArgs e)
		{
			// The line traveler gets the field names ptype, ptypeid and typeid together with the
			// line action to open for the grid's row.
			new LineTwoTraveler("ptype","ptypeid","typeid","").ShowLine(base.Form.grid,
			                                                            CarpaClient.Plug.ObjectFactory
			                                                                            .Create<PageAction>(typeof(
			                                                            	                                   NewJ_Js_CommissionLineBaseAction
			                                                            	                                   	)));
		}
		//查看明细
		public void doShowDetail(object sender,EventArgs e)
		{
			new DetailTwoTraveler("ptypeid","typeid").ShowDetail(this.Form.grid,CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(NewJ_Js_CommissionDetailBaseAction))); 
		}
		
		public void doLoading(object sender, EventArgs e)
		{
			// The default here is WJ, so a missing type selects configuration 0. The export and
			// print checks instead treat a missing type as SJ.
			base.Form.grid.ConfigID=base.PageParams.GetValue<string>("type","WJ")=="WJ"?0:1;
		}
		
		public NewJ_Js_CommissionListBaseAction(NewJ_Js_CommissionListBaseForm form) : base(form)
		{
		}
		
		public NewJ_Js_CommissionListBaseAction()
		{
		}
		
		protected override NewJ_Js_CommissionListBaseForm CreateForm()
		{
			return GamlReader.LoadForm<NewJ_Js_CommissionListBaseForm>("Commission/NewJ_Js_CommissionListBase.gaml");
		}
	}
}
