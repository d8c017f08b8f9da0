/*
 * Cash and bank balance report page whose print and export are gated by the cash-bank search
 * limits. A selected row opens CashBankDetailBaseAction keyed by parid and typeid, and doShowList
 * opens this same action again as a linear list. doShowStypeSelect shows
 * AccountBankQueryCondtionAction as a modal condition dialog, and its saved values reload this
 * form. When PageParams holds paridlist, Initialize hides the navigation and stype buttons and
 * retitles the page as the linear-list view.
 */
namespace CarpaClient.Account
{
    using System;
    using System.ComponentModel;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Plug;
    using CarpaServer.Account;
    using CarpaServer.Account.Proxy;
    
    public class CashBankBaseAction : ReportBasePager<CashBankBaseForm, CashBankBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.sfullname.IsVisible = SysData.IfSType;
            AppUtils.PrintButtonVisible(this.Form.btnPrint);
            // paridlist marks the linear-list variant, the field name doShowList hands to
            // LineTwoTraveler; in that mode the stype, list and layer-navigation buttons are
            // hidden.
            if (this.Form.PageParams.ContainsKey("paridlist"))
            {
                this.Form.btnStype.IsVisible = false;
                this.Form.btnList.IsVisible = false;
                this.Form.btnPrevLayer.IsVisible = false;
                this.Form.btnNext.IsVisible = false;
                this.Form.titlelog.Text = this.Form.Title = "现金银行查询-线性表";
            }
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_CASH_BANK_SEARCH_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_CASH_BANK_SEARCH_PRINT;
        }
        public void doShowStypeSelect(object sender, EventArgs e)
        {
            PageAction action = (PageAction)ObjectFactory.Create<PageAction>(typeof(AccountBankQueryCondtionAction));
            // notre set to 1 asks the condition dialog to complete through Ok; the handler below
            // then reloads this form's Url with the dialog's saved values as parameters.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();

            action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
            {
                IHashObject value = action.Form.SaveData();
                this.Form.Refresh(this.Form.Url, value);
            };
        }
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null)
                return;
            // Rows with sonnum above 0 are parent accounts, and CheckError stops here with the
            // message that parent nodes cannot show detail, so only leaf accounts reach the detail
            // page.
            UIUtils.CheckError(Convert.ToInt32(rowData["sonnum"]) > 0, "父节点科目不能查看明细！");
            new DetailTwoTraveler("parid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(CashBankDetailBaseAction)));
        }
        public void DoubleClick(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null)
                return;
            new DetailTwoTraveler("parid", "typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(CashBankDetailBaseAction)));
        }
        public void OnRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
        public void doGridRowKeyDown(object sender, DataGridRowKeyDownEventArgs e)
        {
        }
        public void doShowList(object sender, EventArgs e)
        {
            string paridListField = "";
            // Opens another CashBankBaseAction as the linear list, passing the atype, paridlist
            // and ntypeid names to the traveler.
            new LineTwoTraveler("atype", "paridlist", "ntypeid", paridListField).ShowLine(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(CashBankBaseAction)));
        }
        public CashBankBaseAction(CashBankBaseForm form)
            : base(form)
        {
        }
        public CashBankBaseAction()
            : base()
        {
        }
        protected override CashBankBaseForm CreateForm()
        {
            return GamlReader.LoadForm<CashBankBaseForm>("Account/CashBankBase.gaml");
        }
    }
}
