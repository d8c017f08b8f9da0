/*
 * Collects the search conditions for the item purchase report and hands them on. Initialize
 * presets the date range from the first day of the month to the current date. doConfirm reads the
 * form and, depending on the notre page parameter, either opens PtypeItemBuySearchAction in an MDI
 * window or only confirms this form for the calling page. The bill-type selector is set up just
 * before it opens, and its result goes to BillTypeSelectorSelectedTraveler.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Buy
{
    public class PtypeItemBuySearchInputAction : ReportBasePager<PtypeItemBuySearchInputForm,PtypeItemBuySearchInputServiceProxy> 
    {
        #region 重写基类函数

        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.MothFirstDay;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }


        #endregion


        public void doConfirm(object sender, EventArgs e)
        {
            // When saving input is enabled in the user settings, the current entries are
            // registered as the default scheme before the form is read.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            IHashObject condition = Form.SaveData(false,true);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeItemBuySearchAction));
            int notre = PageParams.GetValue<int>("notre");
            // With notre 1 the created action is never run: the wildcard "%" is written into its
            // usercode, fullname and itemname parameters and only Form.DoOk is called.
            if (notre == 1)
            {
                action.PageParams = condition;
                action.PageParams["usercode"] = "%";
                action.PageParams["fullname"] = "%";
                action.PageParams["itemname"] = "%";
                Form.DoOk();
            }
            else
            { 
                action.PageParams = condition;
                action.ExecuteMDI();
                Form.DoOk();
            }
           
        }

        public void doBillSelect(object sender, System.EventArgs e)
        {
            string billType =  "34,6,145,161"; //入库，采购退货，受托代销结算单, 采购换货
            string billName = "采购入库单,采购退货单,受托代销结算单,采购换货单";
            IHashObject conditions = this.Form.SaveData();
            string selectBillType = conditions.GetValue<string>("billType");
            SelectorEdit editor = (SelectorEdit)sender;
            // The selector page receives the offered bill type ids and names as comma-separated
            // lists, plus the type already chosen on this form.
            editor.SelectorPageParams["billType"] = billType;
            editor.SelectorPageParams["billName"] = billName;
            editor.SelectorPageParams["selectBillType"] = selectBillType;
            editor.SelectorPage = "~/Common/BillConfig.gaml"; 
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }


        #region  构造函数

        public PtypeItemBuySearchInputAction(PtypeItemBuySearchInputForm form)
            : base(form)
        {
        }
        public PtypeItemBuySearchInputAction()
        {
        }

        protected override PtypeItemBuySearchInputForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeItemBuySearchInputForm>("Buy/PtypeItemBuySearchInput.gaml");
        }

        #endregion
    }
}
