/*
 * Serves as the query dialog for sales receipts. Initialize presets the begin date to
 * SysData.MonthProcDate and the end date to the current date, and shows the stype panel only when
 * SysData.IfSType is set. doConfirm turns both dates into strings and maps the status radio
 * buttons to a BillStatus value. It then either closes with Ok for a notre-1 caller or opens
 * SalesReceiptsListAction as an MDI window with these values and closes.
 */
using System;
using System.Collections.Generic;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CarpaClient.Sale
{
    public class SalesReceiptsQueryInputAction : PageAction<SalesReceiptsQueryInputForm, CarpaServer.Sale.Proxy.SalesReceiptsQueryInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.begindate.Text = SysData.MonthProcDate;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }
        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject hbj = Form.SaveData();
            // Both dates are replaced by DateUtils.DateToStr's string form before anything is
            // forwarded.
            hbj["begindate"] = DateUtils.DateToStr(hbj["begindate"]);
            hbj["enddate"] =   DateUtils.DateToStr(hbj["enddate"]) ;
            // The buttons are tested in the order all, yjs, wjs, and the first checked one
            // decides; if none is checked the status is tj. For example, yjs checked gives
            // BillStatus.dsh.
            var bills = Form.all.IsChecked ? BillStatus.all : Form.yjs.IsChecked ? BillStatus.dsh : Form.wjs.IsChecked ? BillStatus.ysh : BillStatus.tj;     
            hbj["billstatus"] = bills;
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                // The list action is created only in this branch, so nothing extra is built for a
                // DoOk caller.
                PageAction action = ObjectFactory.Create<PageAction>(typeof(SalesReceiptsListAction));
                hbj.CopyTo(action.PageParams);
                action.ExecuteMDI();
                this.Form.Close();
            }      
        }

        public SalesReceiptsQueryInputAction(SalesReceiptsQueryInputForm form)
            : base(form)
        {
        }

        public SalesReceiptsQueryInputAction()
        {
        }
        protected override SalesReceiptsQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<SalesReceiptsQueryInputForm>("Sale/SalesReceiptsQueryInput.gaml");
        }

    }
}
