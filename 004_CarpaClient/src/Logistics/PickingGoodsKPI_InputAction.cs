/*
 * Drives the input dialog of the picking goods KPI report. Initialize fills in default dates and
 * the bill-type picker, and doFormLoaded presets the picker to "all". doConfirm turns the saved
 * form data into the parameters of PickingGoodsKPI_TreeAction, which it opens as an MDI page. Two
 * methods build the bill-type code list and its display-name list, appending extra entries under
 * the same SysData flags in the same order, so entries line up by position. A bill type of "-1" or
 * blank means all types and is replaced by the full code list before the report page opens.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Logistics
{
    using System.Windows.Controls;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Logistics;
    using CarpaClient.Utils;
    using CarpaServer.Logistics.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Gaml;
    using System.Windows;
    using Galbenia.Web;
    using System.Windows.Browser;
    using Action = System.Action;
    using CarpaClient.Plug;

    public class PickingGoodsKPI_InputAction : ReportBasePager<PickingGoodsKPI_InputForm, PickingGoodsKPI_InputServiceProxy>
    {
        
        public PickingGoodsKPI_InputAction(PickingGoodsKPI_InputForm form)
            : base(form)
        {
        
        
        
        
        
        }
        
        public PickingGoodsKPI_InputAction()
            : base()
        {
        
        
        
        
        
        }
        
        public override void Initialize()
        {
            base.Initialize();
            // The start date defaults to SysData.MonthProcDate and the end date to
            // SysData.CruDate.
            Form.startdate.Text = SysData.MonthProcDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            // The picker's Params get the comma-separated code list from GetBillTypes.
            Form.billTypeName.Params = GetBillTypes();
        }
        
        internal string GetBillTypes()
        {
            String[] typeName = BillTypeExt.GetBillTypes();
            // There are twelve base codes, and GetBillTypeNames holds twelve names; each flag
            // below adds the same number of entries to both lists.
            String billTypename = "11,17,21,140,6,161,202,146,139,183,160,16";
            if (SysData.IsInvoice)
            {
                billTypename += ",402,401";//发出商品出库单 暂估退货单
            }
            if (SysData.CombinAtionProduct) billTypename += ",12";//组合品销售
            if (SysData.IfSType) billTypename += ",187";//分支机构调拨出库单
            return billTypename;
        }
        
        internal String GetBillTypeNames()
        {
            String[] typeName = BillTypeExt.GetBillTypes();
            String billTypename = "销售出库单,同价调拨单,变价调拨单,委托代销发货单,采购退货单,采购换货单,其他出库单,受托代销退货单,赠送单,积分兑换单,销售换货单,生产拆装单";
            if (SysData.IsInvoice)
            {
                billTypename += ",发出商品出库单,暂估退货单";
            }
            if (SysData.CombinAtionProduct) billTypename += " ,组合品销售单";//组合品销售
            if (SysData.IfSType) billTypename += ",分支机构调拨出库单";
            return billTypename;
        }
        
        internal bool IsBillTypeAll(IHashObject data)
        {
            // The "-1" fallback passed to GetValue makes a missing key count as all types as well.
            return string.IsNullOrWhiteSpace(data.GetValue<string>("billtype", "-1")) || data.GetValue<string>("billtype", "-1").Equals("-1");
        }
        
        internal void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject dataSource = Form.SaveData(false, true);
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // "All" is expanded to the concrete code list, so the report page receives real codes.
            if (IsBillTypeAll(dataSource))
            {
                dataSource["billtype"] = GetBillTypes();
            }
            // With notre set to 1, the dialog only closes with the saved data and opens no report
            // page.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }
            PageAction act = ObjectFactory.Create<PageAction>(typeof(PickingGoodsKPI_TreeAction));
            act.PageParams = dataSource;
            act.ExecuteMDI();
            Form.DoOk();
        }
        
        internal void doFormLoaded(object sender, EventArgs e)
        {
            string dval = GetBillTypes();
            // The bound value "-1" is the all-types marker that IsBillTypeAll checks, while the
            // display field shows every name.
            Form.DataController.SetValue(Form.billTypeName.DataField, "-1");
            Form.DataController.SetValue(Form.billTypeName.DisplayField, GetBillTypeNames());
            Form.billTypeName.Value = dval;
        }
        
        protected override PickingGoodsKPI_InputForm CreateForm()
        {
            return GamlReader.LoadForm<PickingGoodsKPI_InputForm>("Logistics/PickingGoodsKPI_Input.gaml");
        }
    }
}
