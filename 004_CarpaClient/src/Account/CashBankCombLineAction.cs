/*
 * Drives a paged cash-and-bank distribution report whose columns are tied to items, loading its
 * layout from a GAML form and exposing handlers the form wires up. Opening the condition dialog,
 * paging and summary loading are handed to shared helpers. The detail handler parses the focused
 * column's DataField to find an item, asks for confirmation, and opens a details page as an MDI
 * window seeded with the pager's current query parameters. Export and print are gated by flags
 * from Limit.
 */
using System;

using CarpaClient.Utils;

using Carpa.Collections;
using Galbenia.Windows.Controls;

using CarpaServer.Account;
using CarpaServer.Account.Proxy;
using CarpaClient;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
namespace CarpaClient.Account
{
    public class CashBankCombLineAction : ReportBasePager<CashBankCombLineForm, CashBankCombLineServiceProxy>
    {
        public CashBankCombLineAction(CashBankCombLineForm form)
            : base(form)
        {
        }

        public CashBankCombLineAction()
        {
        }

        protected override CashBankCombLineForm CreateForm()
        {
            // The layout is loaded by relative resource path, so moving or renaming the .gaml file
            // breaks form creation.
            return GamlReader.LoadForm<CashBankCombLineForm>("Account/CashBankCombLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Setting the pager flag is queued on the form's dispatcher, so it runs after
            // Initialize returns; any exception there is caught and ignored, leaving the flag
            // unchanged.
            Form.Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    this.Form.grid.Pager.AutoDisableFormWhenLoading = true;
                }
                catch (Exception)
                {
                }
            });
        }

        public override bool ExportLimit()
        {
            // Returns the permission flag that decides whether export is allowed; PrintLimit does
            // the same for printing.
            return Limit.LIMIT_CASHBANKCOMB_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_CASHBANKCOMB_PRINT;
        }

        public void doInput(object sender, EventArgs e)
        {
            ActionFormEvent obj = new ActionFormEvent();
            IHashObject para = new HashObject();
            // The condition page opens modally over this form with notre set to 1 in its
            // parameters.
            para["notre"] = 1;
            obj.doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CashBankCombCondtionAction)), para, this.Form);
        }
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null)
                return;
            // Rows with a positive sonnum value do not open details.
            if (data.GetValue<int>("sonnum") > 0)
                return;
            Column col = this.Form.grid.FocusedColumn;
            string ItemFullName = "";
            string ItemTypeId = "";
            string colname = col.DataField;
            string str = "";
            // Splits the DataField on its first and last dash: the text before the first dash
            // becomes ItemTypeId and the text between the two becomes ItemFullName. For
            // "12-Cash-0" the dashes sit at 2 and 7, so ItemFullName = Substring(3, 4) = "Cash"
            // and ItemTypeId = "12". With one dash or none, both indexes are equal and the item
            // name stays empty.
            if (colname.LastIndexOf("-") > colname.IndexOf("-"))
            {
                ItemFullName = colname.Substring(colname.IndexOf("-") + 1, colname.LastIndexOf("-") - (colname.IndexOf("-") + 1));
                ItemTypeId = colname.Substring(0, colname.IndexOf("-"));
            }
            else
            {
                ItemFullName = "";
            }

            // An empty item name makes the prompt cover all items, and the item type id falls back
            // to the page's itemtypeid parameter.
            if (ItemFullName == "")
            {
                str = "将会显示" + this.ServerContext["title"].ToString() + " 【" + data["fullname"].ToString().Trim() + "】【所有科目】的明细单据\n\n是否确定继续 ？";
                ItemTypeId = this.PageParams.GetValue<string>("itemtypeid");
            }
            else
            {
                str = "将会显示" + this.ServerContext["title"].ToString() + "【" + data["fullname"].ToString().Trim() + "】科目【" + ItemFullName + "】的明细单据\n\n是否确定继续 ？";
            }

            MessageBoxConfirm.ConfirmOk(str, () =>
            {
                //单据明细
                IHashObject para = this.Form.grid.Pager.QueryParams.Clone();
                // The details parameters start from a Clone of the pager's query parameters so the
                // report's filters carry over; the row's typeid and the parsed item fields are
                // then added.
                para["typeid"] = data["typeid"];
                para["itemtypeid"] = ItemTypeId;
                para["itemname"] = ItemFullName;
                ActionFormEvent obj = new ActionFormEvent();
                PageAction pa = ObjectFactory.Create<PageAction>(typeof(CashBankCombDetailsAction));
                obj.doExecuteMDI(pa, para, this.Form);

            });
        }

        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            // Paging is handed to the shared multi-head helper together with the bpageno parameter
            // name and Form.grid.
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "bpageno", this.Form.grid);
        }
        public void doSummaryLoaded(object sender, EventArgs e)
        {
            // When the grid's summary loads, the sending grid and pgCustomer are passed to the
            // shared helper.
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, this.Form.pgCustomer);
        }
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // Runs before the full-report print: the button's own Action executes only after the
            // user confirms a warning that printing is capped at 256 columns and may stall on
            // large data.
            MessageBoxConfirm.ConfirmOk("您选择了打印所有现金银行的分布状况，本打印最多提供打印256列，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
            {
                (sender as Button).Action.Execute();
            });
        }
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Row hover tooltips are set by a shared helper for the hovered row.
            new SetTipFatherListTraveler().Set(sender, e);
        }
    }
}
