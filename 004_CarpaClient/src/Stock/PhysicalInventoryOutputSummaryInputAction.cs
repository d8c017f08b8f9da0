/*
 * Filter page that opens PhysicalInventoryOutputSummaryListAction. Initialize defaults the dates
 * to the first day of the month through the current date and shows the branch panel only on the A8
 * version. Confirm adds a fixed parid to the saved data and saves the scheme when saveinput is on.
 * With notre 1 it only closes the form. Otherwise it passes the data on to ActionFormEvent.
 */
namespace CarpaClient.Stock
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Windows;
    using System.Windows.Browser;
    using System.Windows.Controls;
    using Carpa.Collections;
    using Galbenia.Common;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Init;
    using CarpaClient.Plug;
    using CarpaClient.Stock;
    using CarpaClient.Utils;
    using CarpaServer.Stock.Proxy;
    
    public class PhysicalInventoryOutputSummaryInputAction : ReportBasePager<PhysicalInventoryOutputSummaryInputForm, PhysicalInventoryOutputSummaryInputServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            // Branch panel visibility depends on IsA8Version here, not on SysData.IfSType.
            this.Form.stypePanel.IsVisible = AppUtilsClient.IsA8Version();
        }
        
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject saveData = this.Form.SaveData(false, true);
            // parid is set to "00000" on every confirm, whatever the form held.
            saveData["parid"] = "00000";
            if (UserConfig.saveinput)
            {
                this.schemeEvent.DefaultSchemeRegClick(true);
            }
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                PageAction params1 = ObjectFactory.Create<PageAction>(typeof(PhysicalInventoryOutputSummaryListAction), new object[0]);
                // Opening the list and handling this form are left to doExecuteMdiClose, which
                // gets the target action, the data and this form.
                new ActionFormEvent().doExecuteMdiClose(params1, saveData, this.Form);
            }
        }
        
        public PhysicalInventoryOutputSummaryInputAction(PhysicalInventoryOutputSummaryInputForm form) : 
                base(form)
        {
        }
        
        public PhysicalInventoryOutputSummaryInputAction()
        {
        }
        
        protected override PhysicalInventoryOutputSummaryInputForm CreateForm()
        {
            return GamlReader.LoadForm<PhysicalInventoryOutputSummaryInputForm>("Stock/PhysicalInventoryOutputSummaryInput.gaml");
        }
    }
}
