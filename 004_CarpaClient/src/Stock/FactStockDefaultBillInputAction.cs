/**
* 类名称： FactStockDefaultBillInputAction
* 描述：   进销存默认单据录入
* 创建日期时间：2010/9/24 
*/

using System;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
	public class FactStockDefaultBillInputAction : ReportBasePager<FactStockDefaultBillInputForm, FactStockDefaultBillInputServiceProxy>
	{
        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The start and end dates both default to SysData.CruDate.
            Form.startDate.Text = Form.endDate.Text = SysData.CruDate;
            // The bill type ids offered by the InOutStockName selector. The invoice and
            // combination-product system flags append more ids.
            string types = "305,11 ,160,139,140,6,161,146,17,21,202,9,87,72,16,173,183,14,16,17,21,34,45,71,88,126,142,144,160,161,174,201,215";
            if (SysData.IsInvoice) types += ",400,401,402,403";
            if (SysData.Iscombinationproduct) types += ",12,46";
            // The bill type selector itself offers only ids 418, 419 and 420.
            string itypes = "418,419,420";
            Form.billTypeName.Params = itypes;
            Form.InOutStockName.Params = types;
            // If a bill type is already chosen and it is neither the stock-in bill (仓库入库单) nor the
            // stock-out bill (仓库出库单), the stock type selector starts disabled.
            if (!Form.billTypeName.Text.Contains("仓库入库单") && !Form.billTypeName.Text.Contains("仓库出库单") && Form.billTypeName.Text != "")
            {
                Form.InOutStockName.IsEnabled = false;
            }
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            // The value is set through the DataController as "-1" with the display "所有单据类型" (all
            // bill types), so SaveData carries this default.
            Form.DataController.SetValue(Form.billTypeName.DataField, "-1");
            Form.DataController.SetValue(Form.billTypeName.DisplayField, "所有单据类型");
            Form.billTypeName.Value = "-1";
        }

        public void doLostFocus(object sender, EventArgs e)
        {
            // Clearing the bill type brings back the all-types default and re-enables the stock
            // type selector.
            if (Form.billTypeName.Text == "")
            {
                doFormLoaded(sender, e);
                Form.InOutStockName.IsEnabled = true;
            }
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // When the user config asks for it, the current input is saved as the default scheme
            // before anything else runs.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // With a "notre" page parameter, the form just closes with OK and no detail page
            // opens.
            if (PageParams.ContainsKey("notre"))
            {
                Form.DoOk();
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(FactStockDefaultBillDetailAction));
            // The detail report gets a clone of the form's data as its page parameters. The input
            // form then closes with OK once the report has been opened in the MDI area.
            action.PageParams = Form.SaveData(false, true).Clone(true);
            action.ExecuteMDI();
            Form.DoOk();
        }

        public void doChange(object sender, EventArgs e)
        {
            // Any bill type change clears the previously chosen stock type, because the allowed
            // ids change below.
            Form.InOutStockName.Text = "";
            Form.InOutStockName.Value = "";
            if (Form.billTypeName.Text.Contains("仓库入库单") || Form.billTypeName.Text.Contains("仓库出库单") || Form.billTypeName.Text.Contains("所有单据类型"))
            {
                Form.InOutStockName.IsEnabled = true;
            }
            else
            {
                Form.InOutStockName.IsEnabled = false;
            }
            // For the transfer bill (仓库调拨单), the label becomes "入库仓库：" (destination warehouse) and
            // the source warehouse field appears. The stock type is preset to 仓库调拨单, with data
            // field 420.
            if (!Form.billTypeName.Text.Contains("仓库入库单") && !Form.billTypeName.Text.Contains("仓库出库单") && Form.billTypeName.Text.Contains("仓库调拨单"))
            {
                Form.inktype.Label = "入库仓库：";
                Form.outktype.IsVisible = true;
                Form.InOutStockName.Text = "仓库调拨单";
                Form.DataController.SetValue(Form.InOutStockName.DataField, "420");
            }
            else
            {
                Form.inktype.Label = "出入仓库：";
                Form.outktype.IsVisible = false;
            }
            // The id list is built in comma-terminated pieces. The stock-in block assigns with
            // "=", so it must run before the stock-out and transfer blocks, which append with
            // "+=". The all-types block replaces whatever the earlier blocks built.
            string types = "";
            if (Form.billTypeName.Text.Contains("仓库入库单"))
            {
                // The "V1" product edition gets a shorter list, without id 188.
                types = "215,45,160,142,34,161,126,144,17,21,188,201,14,71,88,16,173,";
                if (AppUtilsClient.produceName == "V1")
                {
                    types = "215,45,160,142,34,161,126,144,17,21,201,14,71,88,16,173,";
                }
                if (SysData.IsInvoice) types += "400,403,";
                if (SysData.Iscombinationproduct) types += "46,";
            }
            if (Form.billTypeName.Text.Contains("仓库出库单"))
            {
                if (AppUtilsClient.produceName == "V1")
                {
                    types += "305,11,160,139,140,6,161,146,17,21,202,9,87,72,16,166,174,183,";
                }
                else
                {
                    types += "305,11,160,139,140,6,161,146,17,21,187,202,9,87,72,16,166,174,183,";
                }
                if (SysData.IsInvoice) types += "401,402,";
                if (SysData.Iscombinationproduct) types += "12,";
            }
            // Outside "V1", a transfer bill adds id 420. On "V1", types stays empty here and
            // Params ends up as "".
            if (Form.billTypeName.Text.Contains("仓库调拨单"))
            {
                if (!(AppUtilsClient.produceName == "V1"))
                {
                    types += "420,";
                }
            }
            if (Form.billTypeName.Text == "" || Form.billTypeName.Text == "所有单据类型")
            {
                // This applies to an empty bill type or exactly "所有单据类型", and covers both stock-in
                // and stock-out ids plus 420 outside "V1".
                types = "215,45,160,142,34,161,126,144,17,21,188,201,14,71,88,16,173,305,11,160,139,140,6,161,146,17,21,187,202,9,87,72,16,166,168,172,174,183,420,";
                if (AppUtilsClient.produceName == "V1")
                {
                    types = "215,45,160,142,34,161,126,144,17,21,201,14,71,88,16,173,305,11,160,139,140,6,161,146,17,21,202,9,87,72,16,166,168,172,174,183,";
                }
                if (SysData.IsInvoice) types += "400,401,402,403,";
                if (SysData.Iscombinationproduct) types += "12,46,";
            }
            // Removes the final comma. For example, a stock-out bill outside "V1" with invoicing
            // on builds "305,…,183,401,402,", which becomes "305,…,183,401,402".
            if (!string.IsNullOrEmpty(types)) types = types.Substring(0, types.LastIndexOf(','));
            Form.InOutStockName.Params = types;
        }
		public FactStockDefaultBillInputAction(FactStockDefaultBillInputForm form)
			: base(form)
		{ }

		public FactStockDefaultBillInputAction()
		{ }
        
        protected override FactStockDefaultBillInputForm CreateForm()
		{
			return GamlReader.LoadForm<FactStockDefaultBillInputForm>("Stock/FactStockDefaultBillInput.gaml");;
		}
	}
}
