/*
 * Shows a paged purchase statistics report. Price columns are masked unless the user may see cost
 * prices, and export and print are gated by report permissions. Refreshing reopens the input
 * dialog pre-filled with the current parameters, then opens a new report from the result. Line and
 * detail drill-downs and a bill-type view are delegated to traveler helpers and to a Stat instance
 * created in Initialize, which must therefore run before doBillType.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;

using CarpaClient.Base;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

using CarpaServer.Buy.Proxy;
using CarpaClient.Common;
using CarpaClient.Stat;


namespace CarpaClient.Buy
{
    public class BuyAppraisalCXListAction : ReportBasePager<BuyAppraisalCXListForm, BuyAppraisalCXListServiceProxy>
	{
        private CarpaClient.Stat.Stat statClient;





		//初始化行为方法

		public override void Initialize()
		{
            base.Initialize();
            statClient = new CarpaClient.Stat.Stat();
            // The caption shows the date range from the page parameters. A missing start or end
            // date shows as an empty string on its side.
            Form.lbldata.Text = "(" + PageParams.GetValue<string>("startdate", "") + "至" + PageParams.GetValue<string>("enddate","") + ")";

            //查看权限
            LimitSet();
		}


        public void LimitSet()
        {
            //查看价格
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["invoicemoneyex"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["invoicemoney"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }


        public override bool ExportLimit()
        {
            return Limit.LIMIT_BUYREPORT_TEMPESSTATISTICS_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BUYREPORT_TEMPESSTATISTICS_PRINT;
        }

		internal 
		void doGridPagerRefresh(object sender, EventArgs e)
		{
            // The local copy shadows the PageParams property, so setting notre does not alter this
            // report's own parameters.
            IHashObject PageParams = new HashObject();
            this.PageParams.CopyTo(PageParams);
            PageParams["notre"] = 1;
            var action = ObjectFactory.Create<PageAction>(typeof(BuyAppraisalCXInputAction));
            action.PageParams = PageParams;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) => {
                var result = action.Form.SaveData();
                // The input dialog's saved data becomes the parameters of a freshly created list
                // action, passed to doExecuteMdiClose together with this form.
                new ActionFormEvent().doExecuteMdiClose(CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BuyAppraisalCXListAction)), result, Form);

            };
		}

		internal 
		void doShowLine(object sender, EventArgs e)
		{
            IHashObject hash = Form.PageParams;

            // Statistics type "0" drills by ptype and "1" by btype. Any other value keeps the
            // ptype defaults set just below.
            string stattype = hash.GetValue<string>("statisticstype").ToUpper();
            string type = "ptype";
            string value = "00000";

            switch (stattype)
            {
                case "0"://品种
                    type = "ptype";
                    value = "00000";
                    break;
                case "1"://大类
                    type = "btype";
                    value = "00000";
                    break;
                default:
                    break;
            }

            // The traveler walks the grid by the parid and typeid columns, starting from the
            // chosen type and root value, and opens the line action for the selection.
            new LineTwoTraveler(type, "parid", "typeid", value).ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(BuyAppraisalCXLineAction)));

		}

		internal 
		void doShowDetail(object sender, EventArgs e)
		{
            // The detail action is opened for the selected grid row, linked through the parid and
            // typeid columns.
            new DetailTwoTraveler("parid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(BuyAppraisalCXDetailAction)), Form.Action);
		}

		internal 
		void doBillType(object sender, EventArgs e)
		{
            statClient.doAppraisalBillType(Form);
		}
        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }


		public BuyAppraisalCXListAction(BuyAppraisalCXListForm form)
			:base(form)
		{
		}

		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public BuyAppraisalCXListAction()
		{
			
		}
		protected override BuyAppraisalCXListForm CreateForm()
		{
			return GamlReader.LoadForm<BuyAppraisalCXListForm>("Buy/BuyAppraisalCXList.gaml");
		}
	}
}
