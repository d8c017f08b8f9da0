/*
 * Input page for the outbound progress report. Initialize presets the date range from the system
 * dates, shows the branch panel only when branches are on, and gives the bill-type list to the
 * selector. doFormLoaded then preselects all those types with their names. doConfirm saves the
 * inputs and registers them as the default scheme when saveinput is set. It then either just
 * closes (notre = 1) or opens QueryOutStockProgressAction in an MDI window with the inputs as its
 * parameters.
 */
using System;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using SelneFen.Stock;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 门店出库进度表-输入页所对应的事件.
    /// </summary>
    public class QueryOutStockProgress_InputAction : ReportBasePager<QueryOutStockProgress_InputForm, CarpaServer.Stock.Proxy.QueryOutStockProgress_InputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            Form.billTypeName.Params = GetBillTypes();
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var def = Form.SaveData(false, true);

            if (UserConfig.saveinput)
            {
                //方案自动登记
                schemeEvent.DefaultSchemeRegClick(true);
            }

                // With notre equal to 1 only DoOk runs, so the values go back to the caller and no
                // report page is opened.
                if (PageParams.GetValue<int>("notre").Equals(1))
                   Form.DoOk();
                else
                {
                    // A billtype of "-1" or an empty one is replaced by the full type list, so the
                    // report still covers every type.
                    if (def.GetValue<string>("billtype", "-1").Equals("-1") || def.GetValue<string>("billtype",string.Empty).Equals(string.Empty))
                        def["billtype"] = GetBillTypes();
                    var page = ObjectFactory.Create<PageAction>(typeof(QueryOutStockProgressAction));
                    page.PageParams = def;
                    page.ExecuteMDI();
                    // The input page closes only after the report page has been launched.
                    Form.DoOk();
                }
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            string value = GetBillTypes();

            // Both the stored value and its display text are written to the data controller, then
            // Value is set, so the selector starts with every type chosen.
            Form.DataController.SetValue(
                Form.billTypeName.DataField, value);

            Form.DataController.SetValue(
                Form.billTypeName.DisplayField,
                GetBillTypeNames());

            Form.billTypeName.Value = value;
        }

        public string GetBillTypes()
        {
            // Fourteen base codes. The optional codes are added in the same order as in
            // GetBillTypeNames; with both settings on, the list ends "...,401,12,187".
            string strType="11,402,17,21,140,6,161,202,146,139,183,160,16,401";
            
            //勾选组合品后，才显示【组合品销售】单
            if (SysData.CombinAtionProduct)
            {
                strType += ",12"; 
            }
            if (SysData.IfSType)   strType +=",187"; 
              
                return strType;
        }

        public string GetBillTypeNames()
        {
            // Names must keep the same order and count as the codes in GetBillTypes, since the two
            // strings are written side by side into the selector's data and display fields.
            string strType = "销售出库单,发出商品出库单,同价调拨单,变价调拨单,委托代销发货单,采购退货单,采购换货单,其他出库单,受托代销退货单,赠送单,积分兑换单,销售换货单,生产拆装单,暂估退货单";
          
            //勾选组合品后，才显示【组合品销售】单
            if (SysData.CombinAtionProduct)
            {
                strType += ",组合品销售单";
            }
            if (SysData.IfSType)   strType += ",分支机构调拨出库单"; 
                return strType;
        }




		public QueryOutStockProgress_InputAction(QueryOutStockProgress_InputForm form)
			: base(form)
		{
		}

		public QueryOutStockProgress_InputAction()
		{
		}

		protected override QueryOutStockProgress_InputForm CreateForm()
		{
			return GamlReader.LoadForm<QueryOutStockProgress_InputForm>("Stock/QueryOutStockProgress_Input.gaml");
		}
	}
}
