/*
 * Runs a paged balance-adjustment list. Rights from Limit gate export, print and the two transit
 * buttons. Loading the page, changing the bank and confirming the filter page all end in
 * BankChange. BankChange shows the chosen account's name and refreshes the grid pager with the
 * page params plus the current bankid. A bankid of -1 is the all-accounts choice named in CanAdd's
 * message.
 */
using System;
using CarpaServer.Teller.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Teller
{
    public class BalanceRegulateListAction : ReportBasePager<BalanceRegulateListForm, BalanceRegulateListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Form.BalanceRegulateList.AllowExport = Limit.LIMIT_TELLER_BALANCEADJUSTMENT_EXPORT;
            this.Form.grid.AllowExport = Limit.LIMIT_TELLER_BALANCEADJUSTMENT_EXPORT;
            this.Form.BalanceRegulateList.AllowPrint = Limit.LIMIT_TELLER_BALANCEADJUSTMENT_PRINT;
            // Both transit buttons need the add and the view pending rights together.
            this.Form.btnBussTransit.IsEnabled = Limit.LIMIT_TELLER_PENDING_ADD && Limit.LIMIT_TELLER_PENDING_VIEW;
            this.Form.btnBankTransit.IsEnabled = Limit.LIMIT_TELLER_PENDING_ADD && Limit.LIMIT_TELLER_PENDING_VIEW;
        }

        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject DT;
            PageAction action;
            DT = new HashObject();
            // The condition page receives notre = 1 and the current isinit flag.
            DT["notre"] = 1;
            DT["isinit"] = this.PageParams["isinit"];
            action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BalanceRegulateConditionAction));
            action.PageParams = DT;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The bank list is reloaded before its Value is set, so the returned bankid can be
                // selected.
                this.Form.ddlBank.DataSource = this.Service.GetBankDataSource();
                IHashObject temp = action.Form.SaveData();
                // A typeid of -1 forces bankid to -1 whatever bank was picked; for example typeid
                // -1 with bankid 5 gives bankid -1.
                temp["bankid"] = temp.GetValue<int>("typeid") == -1 ? -1 : temp["bankid"];
                this.Form.ddlBank.Value = temp["bankid"];
                // The condition form's data replaces PageParams as a whole.
                this.PageParams = temp;
                BankChange();
            };
        }

        internal void doChange(object sender, EventArgs e)
        {
            BankChange();
        }

        internal void doLoaded(object sender, EventArgs e)
        {
            BankChange();
        }

        private void BankChange()
        {

            IHashObject Param = new HashObject();
            Param["bankid"] = this.Form.ddlBank.Value;
            // For -1 the account text is set directly. Any other bank is looked up, and its
            // fullname arrives in the callback.
            if (Param.GetValue<int>("bankid") == -1)
            {
                this.Form.txtAccount.Text = "银行存款";
            }
            else
            {
                this.Service.doSearchAtype(Param, result =>
                {
                    this.Form.txtAccount.Text = result.GetValue<string>("fullname");
                });
            }
            
            // Param now refers to the page params themselves, so bankid is stored there as well as
            // being sent to the pager.
            Param = base.PageParams;
            Param["bankid"] = this.Form.ddlBank.Value;
            this.Form.grid.Pager.RefreshPage(Param);
        }

        private bool CanAdd()
        {

            // The cast requires ddlBank.Value to be a boxed int.
            int bankid = (int)this.Form.ddlBank.Value;
            if (bankid == -1)
            {
                Galbenia.Windows.Common.MessageBox.Show("当前选择【全部账户】，无法新建未达账");
                return false;
            }
            else if (base.PageParams.GetValue<int>("isinit") != 1 && base.Service.IfNoInit(bankid))
            {
                Galbenia.Windows.Common.MessageBox.Show("未完成初始化，不能录入未达账！");
                return false;
            }
            else if (base.PageParams.GetValue<int>("isinit") == 1 && !base.Service.IfNoInit(bankid))
            {
                Galbenia.Windows.Common.MessageBox.Show("已初始化，不能录入期初未达账！");
                return false;
            }

            return true;
        }

        internal void doBankTransit(object sender, EventArgs e)
        {
            PageAction Action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(Te_AccountTransitAction));
            Action.PageParams["stypeid"] = this.Form.stype.Value;
            // The type comes from the Tag of the clicked button.
            Action.PageParams["type"] = (sender as Button).Tag;
            Action.PageParams["operatorid"] = UserInfo.UserID;
            Action.PageParams["bankaccountid"] = this.Form.ddlBank.Value;
            // sorbtype is 1 for the all-accounts choice (-1) and 2 for a single bank.
            Action.PageParams["sorbtype"] = this.Form.ddlBank.Value.ToString() == "-1" ? 1 : 2;
            Action.ExecuteModal();
        }

        public BalanceRegulateListAction(BalanceRegulateListForm form)
            : base(form)
        {
        }

        public BalanceRegulateListAction()
        {
        }

        protected override BalanceRegulateListForm CreateForm()
        {
            return GamlReader.LoadForm<BalanceRegulateListForm>("Teller/BalanceRegulateList.gaml");
        }
    }
}
