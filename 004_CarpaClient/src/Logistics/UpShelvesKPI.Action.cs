/*
 * Backs the input form for an up-shelving KPI report. It presets the date range and the bill-type
 * choice. On confirm it either closes with the collected options or opens the report page with
 * them. Bill types are kept as two parallel comma lists, one of codes and one of names, both grown
 * by the same SysData flags in the same order. An empty or -1 bill type on confirm is replaced by
 * the full code list.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaServer.Logistics.Proxy;
using CarpaClient.Plug;

using CarpaClient.Common;
/****************************************
*Create Date：2015/12/18 17:54:55
* 类名：UpShelvesKPI_input
****************************************/
namespace CarpaClient.Logistics
{
    public class UpShelvesKPI_inputAction : ReportBasePager<UpShelvesKPI_inputForm, UpShelvesKPI_inputServiceProxy>
    {
        #region 属性
        #endregion

        #region 方法
		
		public override void Initialize()
		{
			base.Initialize();
            // The range starts at SysData.MonthProcDate and ends at SysData.CruDate.
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            // The selector is limited to the same codes that GetBillTypes returns.
            Form.billTypeName.Params = GetBillTypes();
		}

        internal string GetBillTypes()
        {
            // Twelve base codes come first, then extras by flag. GetBillTypeNames adds names at
            // the same positions, so a code added here needs its name at the same place there.
            string all = "17,21,142,45,201,144,34,126,161,160,16,215";

            if (SysData.IsInvoice)
            {
                all += ",400,403";
            }
            if (SysData.CombinAtionProduct)
                all += ",46";
            if (SysData.IfSType)
                all += ",188";
            return all;
        }

        internal string GetBillTypeNames()
        {
            string all = "同价调拨单,变价调拨单,委托代销退货单,销售退货单,其他入库单,受托代销收货单,采购入库单,获赠单,采购换货单,销售换货单,生产拆装单,零售退货单";
            if (SysData.IsInvoice)
            {
                all += ",暂估入库单,发出商品退货单";

            }

            if (SysData.CombinAtionProduct)
            {
                all += ",组合品销售退货单";
            }
            if (SysData.IfSType)
                all += ",分支机构调拨入库单";

            return all;
        }

        internal bool IsBillTypeAll(IHashObject data)
        {
            // A missing billtype reads as -1, so an absent, blank or -1 value all count as every
            // type.
            return string.IsNullOrWhiteSpace(data.GetValue("billtype", "-1")) || data.GetValue("billtype", "-1").Equals("-1");
        }

        #endregion

        #region 事件
        internal void doConfirm(object sender, System.EventArgs e)
        {
            // SaveData collects the form's values into the options handed on below.
            IHashObject options = Form.SaveData(false, true);

            if (UserConfig.saveinput == true)
            {//保存查询方案
                schemeEvent.DefaultSchemeRegClick(true);
            }

            if (IsBillTypeAll(options))
            {
                options["billtype"] = GetBillTypes();
            }

            // When the notre page parameter is 1, the dialog just closes with OK. Otherwise it
            // opens UpShelvesKPIAction in the MDI area with these options as its page parameters,
            // then closes.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();

            }
            else
            {
                var page = ObjectFactory.Create<PageAction>(typeof(UpShelvesKPIAction));
                page.PageParams = options;
                page.ExecuteMDI();
                Form.DoOk();
            }
        }

        internal void doFormLoaded(object sender, System.EventArgs e)
        {
            string all = GetBillTypes();
            // Both the data and display values are written, so the selector shows all names and
            // holds all codes before the user changes anything.
            Form.DataController.SetValue(Form.billTypeName.DataField, all);
            Form.DataController.SetValue(Form.billTypeName.DisplayField, GetBillTypeNames());
            Form.billTypeName.Value = all;
        }
        #endregion

        #region 构造器
        public UpShelvesKPI_inputAction(UpShelvesKPI_inputForm form) : base(form) { }
        public UpShelvesKPI_inputAction() { }
        protected override UpShelvesKPI_inputForm CreateForm()
        {
            return GamlReader.LoadForm<UpShelvesKPI_inputForm>("Logistics/UpShelvesKPI_input.gaml");
        }
        #endregion
    }
}
