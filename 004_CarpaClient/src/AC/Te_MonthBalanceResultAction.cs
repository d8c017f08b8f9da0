/*
 * Shows month-end balance reconciliation results for tellers. The account-type and gather
 * selectors set the atype filter text and reload the grid, using the form's own values as
 * parameters. OnLoaded turns stored 1-based values into selector indexes and sets column
 * visibility from them. OnRefresh opens Te_MonthBalanceAction modally with notre = 1, then reloads
 * this page with that dialog's values.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.AC.Proxy;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.AC;
using Galbenia.Windows;



namespace CarpaClient.AC
{
    public class Te_MonthBalanceResultAction : ReportBasePager<Te_MonthBalanceResultForm, Te_MonthBalanceResultServiceProxy>
    {
      
        public override void Initialize()
        {
            base.Initialize();
            // The branch selector is shown only when SysData.IfSType is set.
            this.Form.stype.IsVisible = SysData.IfSType;
        }

       

        public override bool ExportLimit()
        {
            // Exporting and printing are each governed by their own teller reconciliation limit
            // flag.
            return Limit.LIMIT_TELLER_FINALRECONCILIATION_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_TELLER_FINALRECONCILIATION_PRINT;
        }

        
        internal void OnTypeChange(object sender, EventArgs e)
        {
            // Account type 1 means cash: the gather selector is disabled and cleared, the filter
            // text becomes 现金, and the grid reloads; other types re-enable gather and empty the
            // grid instead.
            if ((int)this.Form.accountType.Value == 1)
            {
                this.Form.IsGather.IsEnabled = false;
                this.Form.IsGather.SelectedIndex = -1;
                this.Form.IsGather.SelectedText = "";
                this.Form.atype.Text = "现金";
                GridDataRefresh();
            }
            else
            {
                this.Form.IsGather.IsEnabled = true;
                this.Form.atype.Text = "";
                this.Form.grid.Clear();
            }
            
        }

        internal void OnGather(object sender, EventArgs e)
        {
            // Gather index 0 filters on 银行存款, and any other index clears the filter; the grid
            // reloads either way.
            this.Form.atype.Text = this.Form.IsGather.SelectedIndex == 0 ? "银行存款" : "";
            GridDataRefresh();
           
        }

        private void GridDataRefresh()
        {
            // Reloads the same Url, using the current form values as parameters.
            IHashObject nhash = this.Form.SaveData(false, true);
            this.Form.Refresh(this.Form.Url, nhash);
        }

        internal void OnLoaded(object sender, EventArgs e)
        {
            HashObject hash = this.Form.DataSource as HashObject;
            if (hash.ContainsKey("accounttype"))
            {
                // The stored values are 1-based and the indexes 0-based, so accounttype 1 selects
                // index 0.
                this.Form.accountType.SelectedIndex = hash.GetValue<int>("accounttype") - 1;
            }
            if (hash.ContainsKey("isgather"))
            {
                this.Form.IsGather.SelectedIndex = hash.GetValue<int>("isgather") - 1;
                // Gather stays enabled only when the second account type is selected.
                this.Form.IsGather.IsEnabled = this.Form.accountType.SelectedIndex == 1;
            }
            // The bank account name column appears only for gather index 1, and the account full
            // name column for the first account type or gather index 1.
            this.Form.grid.FindColumn("bankaccountname").IsVisible = this.Form.IsGather.SelectedIndex == 1;
            this.Form.grid.FindColumn("atypefullname").IsVisible = this.Form.accountType.SelectedIndex == 0 || this.Form.IsGather.SelectedIndex == 1;
        }

        internal void OnRefresh(object sender, EventArgs e)
        {
            HashObject hash = new HashObject();
            // notre = 1 is passed as a page parameter to the condition page opened below.
            hash["notre"] = 1;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(Te_MonthBalanceAction));
            action.PageParams = hash;
            action.ExecuteModal();
            // When that page reports OK, its values are copied into this page's parameters and the
            // page refreshes with them.
            action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject objh1= action.Form.SaveData(); 
                    objh1.CopyTo(this.PageParams);
                    this.Form.Refresh(this.Form.Url, objh1);
                };
        }

        /// <summary>
        /// 构造函数，注册表单及事件
        /// </summary>
        /// <param name="form"></param>
        public Te_MonthBalanceResultAction(Te_MonthBalanceResultForm form)
            : base(form)
        {

        }

        /// <summary>
        /// 构造函数，自动创建表单对象，注册事件
        /// </summary>
        public Te_MonthBalanceResultAction()
        {

        }

        protected override Te_MonthBalanceResultForm CreateForm()
        {
            return GamlReader.LoadForm<Te_MonthBalanceResultForm>("AC/Te_MonthBalanceResult.gaml");
        }
     
    }
}
