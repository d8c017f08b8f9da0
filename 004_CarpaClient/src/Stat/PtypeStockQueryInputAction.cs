/*
 * Collects the stock query filters from the form and closes it on confirm. It also configures the
 * bill-type selector used to pick document types. doBillSelect fills the selector's page
 * parameters with matching code and name lists before it opens. The two selected handlers pass the
 * picked result on to traveler helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Sale;
using CarpaClient.Buy;



namespace CarpaClient.Stat
{
    public class PtypeStockQueryInputAction : ReportBasePager<PtypeStockQueryInputForm, CarpaServer.Stat.Proxy.PtypeStockQueryInputServiceProxy>
	{

		public override void Initialize()
        {
            base.Initialize();
            
            //规格信息的控制
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }


        //确定
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject param = this.Form.SaveData();
            IHashObject _newParam = new HashObject();

            // Ten form values are copied under the same keys, except billType, which is stored as
            // billtype.
            _newParam["startDate"] = param["startDate"];
            _newParam["endDate"] = param["endDate"];
            _newParam["stypeid"] = param["stypeid"];
            _newParam["btypeid"] = param["btypeid"];
            _newParam["ptypeid"] = param["ptypeid"];
            _newParam["ktypeid"] = param["ktypeid"];
            _newParam["etypeid"] = param["etypeid"];
            _newParam["dtypeid"] = param["dtypeid"];
            _newParam["sfullname"] = param["sfullname"];
            _newParam["billtype"] = param["billType"];

            //启用保存录入
                if (UserConfig.saveinput == true)
                {
                    schemeEvent.DefaultSchemeRegClick(true);
                }

                this.Form.DoOk();

        }


        //处理选择单据对话框
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }


        //选择单据
        public void doBillSelect(object sender, EventArgs e)
        {
            String strBillType = String.Empty;
            String strBillName = String.Empty;
            IHashObject param = this.Form.SaveData();
            // The form's current billType is later passed to the selector as selectBillType,
            // alongside the two lists.
            String vBillType = param.GetValue<string>("billType");
            SelectorEdit _selector = (SelectorEdit)sender;
            // strO and strP start with a comma so they can be appended directly to the base lists.
            string strO = ",12,46";
            string strP = ",组合品销售出库单,组合品销售退货单";
            // The base code and name lists both have six entries in the same order. The optional
            // suffixes add two to each, so position n in one list matches position n in the other.
            strBillType = "11,45,305,141,160,215";
            strBillName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
            // When SysData.CombinAtionProduct is on, the two extra bill types are offered too.
            if (SysData.CombinAtionProduct)
            {
                strBillType += strO;
                strBillName += strP;
            }
            ((IDictionary<string, object>)_selector.SelectorPageParams)["billType"] = strBillType;
            ((IDictionary<string, object>)_selector.SelectorPageParams)["billName"] = strBillName;
            ((IDictionary<string, object>)_selector.SelectorPageParams)["selectBillType"] = vBillType;
            // The selector page is set after its parameters are in place.
            _selector.SelectorPage = "~/Common/BillConfig.gaml";
           
        }

        //处理选择单据对话框
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The bill-type dialog result is handled by BillTypeSelectorSelectedTraveler, while
            // the bill data dialog uses BillDataSelectorSelectedTraveler.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
		      
        public PtypeStockQueryInputAction() { }
        public PtypeStockQueryInputAction(PtypeStockQueryInputForm form) : base(form) { }
		protected override PtypeStockQueryInputForm CreateForm()
		{
            return GamlReader.LoadForm<PtypeStockQueryInputForm>("Stat/PtypeStockQueryInput.gaml");
		}
	}

}
