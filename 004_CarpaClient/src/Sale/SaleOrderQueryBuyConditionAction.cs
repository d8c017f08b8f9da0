/*
 * Gathers the conditions for a sale-order buy query, with both dates defaulting to
 * SysData.CruDate. On confirm it either ends the dialog through DoOk or passes the collected
 * values to SaleOrderQueryBuyListAction via doExecuteMdiClose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Silverlight;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

using CarpaClient.Base;
using CarpaClient.Sale;
using CarpaClient.Utils;

using CarpaServer.Service.Proxy;
using CarpaServer.Sale.Proxy;
using CarpaServer.Common;
using CarpaClient.Plug;


namespace CarpaClient.Sale
{
    public class SaleOrderQueryBuyConditionAction : ReportBasePager<SaleOrderQueryBuyConditionForm, SaleOrderQueryBuyConditionServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both ends of the range start on the same date, so a form left unchanged queries a
            // single day.
            this.Form.inputStartDate.Text = SysData.CruDate;
            this.Form.inputEndDate.Text = SysData.CruDate;
        }

        internal void doConfirm(object sender, System.EventArgs e)
        {
            // The form values are read first. Only the list-opening branch below uses the
            // resulting hash object.
            IHashObject hashObject = this.Form.SaveData(false, true);
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // With "notre" set to 1 the form closes through DoOk and no list page is opened. Any
            // other value goes on to open the list.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
                return;
            }
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(SaleOrderQueryBuyListAction), new object[0]), hashObject, this.Form);
        }
        public SaleOrderQueryBuyConditionAction(SaleOrderQueryBuyConditionForm form)
            : base(form)
        {
        }
        public SaleOrderQueryBuyConditionAction()
        {
        }

        protected override SaleOrderQueryBuyConditionForm CreateForm()
        {
            return GamlReader.LoadForm<SaleOrderQueryBuyConditionForm>("Sale/SaleOrderQueryBuyCondition.gaml");
        }
    }
}
