/*
 * Filter page that opens OnShelvesCaoGaoAction. Initialize defaults the dates to
 * SysData.MonthProcDate through the current date and shows the branch panel only when
 * SysData.IfSType is set. Confirm converts the dates to strings and adds the bill status. With
 * notre 1 it only closes the form. Otherwise it copies the data into the list page's params, opens
 * that page in an MDI window and closes the form.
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
    
    public class OnShelvesCaoGaoInputAction : ReportBasePager<OnShelvesCaoGaoInputForm, OnShelvesCaoGaoInputServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MonthProcDate;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
        }
        
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject saveData = this.Form.SaveData(false, true);
            // Both dates are turned into strings by DateUtils.DateToStr before being handed on.
            saveData["startdate"] = DateUtils.DateToStr(saveData["startdate"]);
            saveData["enddate"] = DateUtils.DateToStr(saveData["enddate"]);
            // billstatus is the control's selected position, not its text.
            saveData["billstatus"] = this.Form.billstatus.SelectedIndex;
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
                PageAction params1 = ObjectFactory.Create<PageAction>(typeof(OnShelvesCaoGaoAction), new object[0]);
                saveData.CopyTo(params1.PageParams);
                params1.ExecuteMDI();
                // After opening the list page this form is closed with Close rather than DoOk.
                this.Form.Close();
            }
        }
        
        public OnShelvesCaoGaoInputAction(OnShelvesCaoGaoInputForm form) : 
                base(form)
        {
        }
        
        public OnShelvesCaoGaoInputAction()
        {
        }
        
        protected override OnShelvesCaoGaoInputForm CreateForm()
        {
            return GamlReader.LoadForm<OnShelvesCaoGaoInputForm>("Stock/OnShelvesCaoGaoInput.gaml");
        }
    }
}
