/*
 * Drives the detail report of other-in or other in/out bills. It fills the date range from page
 * parameters and hides cost figures from users without the cost-price right. The "billtype"
 * parameter picks both the grid configuration and which export and print rights apply. Unit
 * conversion settings, row tooltips and opening the source bill are passed to helper travelers.
 */
using System.Windows.Controls;
using Carpa.Collections;
using CarpaClient.Plug;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using System;

namespace CarpaClient.OtherInOutBill
{
    public class OtherInBillDetailAction : ReportBasePager<OtherInBillDetailForm, CarpaServer.OtherInOutBill.Proxy.OtherInBillDetailServiceProxy>
    {
        public OtherInBillDetailAction(OtherInBillDetailForm form)
            : base(form)
        {
        }

        public OtherInBillDetailAction()
        {
        }

        protected override OtherInBillDetailForm CreateForm()
        {
            return GamlReader.LoadForm<OtherInBillDetailForm>("OtherInOutBill/OtherInBillDetail.gaml");
        }

        public override void Initialize()
        {           
            CsShowDetail = true;
            CsShowIndex = true;
            base.Initialize();
            // Start and end dates come from the caller's page parameters, so both keys must be
            // present before Initialize runs.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();                                   
            // When LIMIT_CHECKCOSTPRICE is false, the price and total columns get "****" as
            // replace text; when it is true, their replace text is empty.
            Form.grid.Columns["inprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ?"" : "****";
            Form.grid.Columns["outprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["outtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["intotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        public override bool ExportLimit()
        {
            // "INOUTTYPE" selects the combined in/out bill rights, and any other billtype uses the
            // other-in bill rights. PrintLimit below uses the same switch.
            return PageParams.GetValue<string>("billtype").Equals("INOUTTYPE") ? Limit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_EXPORT : Limit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return PageParams.GetValue<string>("billtype").Equals("INOUTTYPE") ? Limit.LIMIT_OTHERINOUTBILLL_VCHTYPE_QUERY_PRINT : Limit.LIMIT_OTHERINBILLL_VCHTYPE_QUERY_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        
     
        public override void setUnitsProperty()
        {
            DropDownEditName = "UnitsName";//换算单位的名称
            defaultUnits = UnitsType.saleunitrate;  //显示的计量单位类型
            xwGridName = "grid";//DataGrid列表
            // Example with a rate of 12: a price of 5 becomes 60 and a quantity of 24 becomes 2,
            // so price times quantity stays 120 in either unit.
            StrChengColumsNames = "inprice,outprice";//成转化率的列名
            StrChuColumsNames = "inqty,outqty";  //除转化率的列名
            StrTypeName = "ptypeid";  //商品类别名称
        }
       /// <summary>
       /// 显示原始单
       /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
         
        }

        public void doFormLoading(object sender, EventArgs e)
        {
            string str = PageParams.GetValue<string>("billtype");
            // Uses the same billtype switch as the rights checks: "INOUTTYPE" gets grid
            // configuration 0 and anything else gets 1.
            Form.grid.ConfigID = str == "INOUTTYPE" ? 0 : 1;
        }

    }
}
