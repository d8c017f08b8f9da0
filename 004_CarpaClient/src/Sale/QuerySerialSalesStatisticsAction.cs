/*
 * Drives the query dialog for serial-number sales statistics: it preloads the date range, and on
 * confirm either closes itself with OK or opens the statistics list page with the saved input.
 * Batch serial entry goes through a modal multi-input page. That page's result is sent to the
 * server, and the returned value becomes the form's tablename for later use.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Sale.Proxy;
using CarpaClient.Plug;
using CarpaClient.Serial;
using CarpaServer.Serial.Proxy;

namespace CarpaClient.Sale
{
	public class QuerySerialSalesStatisticsAction:ReportBasePager<QuerySerialSalesStatisticsForm,QuerySerialSalesStatisticsServiceProxy>
	{
		public override void  Initialize()
		{
		 	base.Initialize();
			Form.startDate.Text = SysData.MothFirstDay;
			Form.endDate.Text = SysData.CruDate;
		}

		#region 事件处理
		public void doConfirm(object sender, EventArgs e)
		{
			var Inc = Form.SaveData(false,true);
			if (UserConfig.saveinput)
				schemeEvent.DefaultSchemeRegClick(true);
			// When the caller passed notre = 1, the dialog just closes with OK and returns, so no
			// list page is opened.
			if(PageParams.GetValue<int>("notre") == 1){
				Form.DoOk();
				return;
			}
			new ActionFormEvent().doExecuteMdiClose( ObjectFactory.Create<PageAction>(typeof(SerialSalesStatisticsListAction)), Inc, Form);
		}

		public void dobatchInput(object sender, EventArgs e)
		{
			var action = ObjectFactory.Create<PageAction>(typeof(MultiInputSerialAction));
			action.PageParams["serialcount"] = 0;
			action.PageParams["billtype"] = "";
			action.PageParams["tablename"] = Form.tablename.Value;
			action.PageParams["durl"] = PageParams.GetValue<string>("durl","");
			action.ExecuteModal();
			// On OK, returnserial is copied into both the serialnumber and serial keys before
			// being sent to the server. The string the server hands back replaces tablename, and
			// the next batch input passes that value on.
			action.Form.Ok +=(sender1, e1) => {
                var mutiInC = action.Form.SaveData();
				mutiInC["serialnumber"] =mutiInC["returnserial"];
				mutiInC["serial"] =mutiInC["returnserial"];
				Form.serialnumber.Text =mutiInC.GetValue<string>("returnserial","");
                new SerialDealFilterServiceProxy().AddMuiSerial(mutiInC,
				str =>{
					Form.tablename.Value = str;
				});
	        };
			
		}

		#endregion

		#region 私有方法
		public QuerySerialSalesStatisticsAction(QuerySerialSalesStatisticsForm form):base(form)
		{

		}


		public QuerySerialSalesStatisticsAction()
		{
			
		}

		protected override QuerySerialSalesStatisticsForm CreateForm()
		{
			return GamlReader.LoadForm<QuerySerialSalesStatisticsForm>("Sale/QuerySerialSalesStatistics.gaml");
		}
		#endregion
	}
}
